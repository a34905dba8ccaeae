/*
 * Mirrors a native exception pointer as a 16-byte struct whose copy and destroy operations call
 * into Module1.
 */
namespace std
{
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using System;

    /// <summary>
    /// Size forces the struct to occupy 16 bytes even though only one 8-byte field is declared.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [NativeCppClass()]
    struct exception_ptr
    {
        private Int64 mInternal;

        [SpecialName]
        unsafe public static void CopyFrom(exception_ptr* A_0, exception_ptr* A_1)
        {
            Module1.__ExceptionPtrCopy(A_0, A_1);
        }

        [SpecialName]
        unsafe public static void Destroy(exception_ptr* A_0)
        {
            Module1.__ExceptionPtrDestroy(A_0);
        }
    }
}
