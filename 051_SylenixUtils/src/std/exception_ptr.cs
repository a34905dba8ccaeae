/*
 * Exposes a 16-byte native exception pointer layout to managed code. Copying and destroying are
 * done by Module1 helpers that work on the raw struct addresses.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Security.Permissions;

namespace std
{
  [StructLayout(LayoutKind.Sequential, Size = 16)]
  [NativeCppClass]
  internal struct exception_ptr
  {
    private long data;

    [SpecialName]
    public static unsafe void CopyFrom(exception_ptr* dest, exception_ptr* src)
    {
      // A null destination returns without calling the copy helper.
      if ((IntPtr) dest == IntPtr.Zero)
        return;
      Module1.__ExceptionPtrCopy((void*)dest, (void*)src);
    }

    [SpecialName]
    public static unsafe void Destroy(exception_ptr* dest) => Module1.__ExceptionPtrDestroy((void*)dest);
  }
}
