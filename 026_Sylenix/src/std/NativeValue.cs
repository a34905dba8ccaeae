/*
 * Opaque 24-byte struct laid out to match a native C++ class and handled through pointers. Destroy
 * hands it to veltezo for teardown. CopyFrom copies on the native side when the target is
 * non-null, and the source is passed without a check.
 */
namespace std
{
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using System.Runtime.ExceptionServices;
    
    #line 1 "std"
    [StructLayout(LayoutKind.Sequential, Size = 24), NativeCppClass]
             internal unsafe struct NativeValue
             {
                 private long mStorage;
    
                 [SpecialName]
                 public static void Destroy(NativeValue* value)
                 {
                     veltezo.aevj(value);
                 }
    
                 [SpecialName]
                 public static void CopyFrom(NativeValue* target, NativeValue* source)
                 {
                     if (target != null)
                         veltezo.arob(target, source);
                 }
    
             }
    
    #line default
}
