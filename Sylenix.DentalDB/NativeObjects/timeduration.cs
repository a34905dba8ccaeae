/*
 * Fixed 32-byte sequential layout of a native C++ type with one declared long field. CopyFrom
 * passes both pointers to Module1.tdo and skips a null target.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace NativeObjects {

    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 32)]
    internal struct timeduration
    {
        long r_duration;
        [SpecialName]
        public static unsafe void CopyFrom(timeduration* target, timeduration* source)
        {
            if (target != null)
            {
                Module1.tdo(target, source);
            }
        }
    }
}
