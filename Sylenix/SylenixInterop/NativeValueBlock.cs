/*
 * Mirrors a native value block whose copying is done by Module1.abzq.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace SylenixInterop
{
    /// <summary>
    /// Size=0x18 makes the struct 24 bytes, though only the 8-byte mValue is declared, so sizeof
    /// and pointer steps cover all 24 bytes.
    /// </summary>
    [NativeCppClass, StructLayout(LayoutKind.Sequential, Size=0x18)]
    internal struct NativeValueBlock
    {
        private long mValue;

        [SpecialName]
        public static unsafe void CopyFrom(NativeValueBlock* destination, NativeValueBlock* source)
        {
            Module1.abzq(destination, source);
        }
    }
}
