/*
 * Binds a Presentation wrapper to its native object using a value read from a native structure.
 */
using System.Runtime.CompilerServices;

using Sylenix.Utils;

namespace Sylenix.Dental
{
	/// <summary>
	/// Wrapped unmanaged class gxPresentation.
	/// </summary>
	public partial class Presentation : WrappedUnmanaged
    {
        private unsafe void setPresentation(NativeCore.nx* pPres)
        {
            // The int at byte offset 4 is reinterpreted as uint, so -1 becomes 4294967295. Only
            // zero skips the call to SetUnmanaged.
            uint ufPresentation = (uint)*(int*)((byte*)pPres + 4);
            if (ufPresentation != 0)
                SetUnmanaged(ufPresentation);
        }
    }
}
