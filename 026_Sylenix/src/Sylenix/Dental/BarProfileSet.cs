/*
 * Owns a pointer to a native bar profile set and releases it on disposal. Dispose() runs the
 * release path with true and then suppresses finalization. releaseInstance clears the pointer
 * before calling into veltezo, so a second Dispose finds it null and makes no native call.
 */
namespace Sylenix.Dental
{
    using System.Runtime.InteropServices;
    
    using System;
    
    #line 1 "Sylenix.Dental"
    public sealed class BarProfileSet : IDisposable
    {
            private unsafe veltezo.barProfileSet* mpInstance = null;
            protected void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
            {
                if (A_0)
                    this.releaseInstance();
            }

            private unsafe void releaseInstance()
            {
                if (mpInstance != null)
                {
                    mpInstance = (veltezo.barProfileSet*)0;
                    veltezo.ajij();
                }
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
