using System.Runtime.CompilerServices;
using Sylenix.Utils;
using Sylenix.Dental;
using NPRuntime = Sylenix.Mesa.NativePluginLoader.AgmntDependendNPRuntime;

#pragma warning disable 109
namespace Sylenix.DentalDB
{
    /// <summary>
    /// Wrapper to represent user defined C++ NamedProfile structure
    /// </summary>
    public sealed class NamedProfile
    {
        /// <summary>
        /// Holds no state of its own.
        /// </summary>
        public unsafe NamedProfile()
        {
        }
    }
}
#pragma warning restore 109
