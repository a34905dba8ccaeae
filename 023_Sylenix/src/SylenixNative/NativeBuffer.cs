/*
 * Fixed 24-byte sequential layout that mirrors a native buffer. Copying goes through NativeModule
 * rather than a managed field copy.
 */
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.Versioning;
using System.Security;
using System.Security.Permissions;

using Sylenix.Geo;

using ImpFlags = System.Reflection.BindingFlags;

namespace SylenixNative
{
  [StructLayout(LayoutKind.Sequential, Size = 24)]
  [NativeCppClass]
  internal struct NativeBuffer
  {
    /// <summary>
    /// Only the first 8 bytes are named; Size reserves the rest of the 24.
    /// </summary>
    private long mStorage;

    [SpecialName]
    unsafe public static void CopyFrom(NativeBuffer* target, NativeBuffer* source)
    {
      NativeModule.CopyNativeBuffer(target, source);
    }
  }
}
