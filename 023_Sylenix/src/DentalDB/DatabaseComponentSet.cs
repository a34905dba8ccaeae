/*
 * A managed set type with only an empty public constructor; it holds no fields and no native
 * handle.
 */
using System.Runtime.CompilerServices;
using Sylenix.Utils;
using Sylenix.Dental;
using NPRuntime = Sylenix.Mesa.NativePluginLoader.AgmntDependendNPRuntime;

#pragma warning disable 109
namespace Sylenix.DentalDB
{
    public sealed class DatabaseComponentSet
    {
        public unsafe DatabaseComponentSet()
        {
        }
    }
}
#pragma warning restore 109
