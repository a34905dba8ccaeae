/*
 * Owns one native autoFeatureDetection block, allocated with Module1.@new in the constructor and
 * released with Module1.delete. Dispose(true) and freeNative both free it with the same size
 * argument that was used for allocation, then null the pointer. GC.KeepAlive keeps the wrapper
 * reachable until the native call finishes, and Dispose(false) frees nothing.
 */
namespace Sylenix.Dental
{
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using System.Runtime.ExceptionServices;
    
    using System;
    
    #line 1 "Sylenix.Dental"
    // @CLR: THIS CLASS WRAPS SINGLE INSTANCES ONLY
    
    public sealed class AutoFeatureDetection :IDisposable
    {
            private unsafe veltezo.autoFeatureDetection* mpAutoFeatureDetection;
            public unsafe AutoFeatureDetection()
            {
                mpAutoFeatureDetection = (veltezo.autoFeatureDetection*)Module1.@new(1UL);
                GC.KeepAlive(this);
            }
            protected unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
            {
                if (disposing)
                {
                        Module1.delete((void*)mpAutoFeatureDetection, 1UL);
                        mpAutoFeatureDetection = null;
                        GC.KeepAlive(this);
                }
            }
            private unsafe void freeNative()
            {
                // Free mpAutoFeatureDetection
                Module1.delete((void*)mpAutoFeatureDetection, 1UL);
                mpAutoFeatureDetection = null;
                GC.KeepAlive(this);
            }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
    
    #line default
}
