/*
 * Disposes this Application subclass in the standard two-branch way. Disposing true runs
 * ReleaseManaged and disposing false runs ReleaseUnmanaged. Each branch then calls base.Dispose
 * with the same flag inside a finally, so the base class's cleanup is not skipped when a release
 * step throws.
 */
using Sylenix.AppBase;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Sylenix.Dental
{
    public sealed class hyperDENTMonitorApp : Sylenix.AppBase.Application
    {
        private void ReleaseManaged()
        {
        }

        private void ReleaseUnmanaged()
        {
        }

        [HandleProcessCorruptedStateExceptions]
        protected sealed override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    this.ReleaseManaged();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                try
                {
                    this.ReleaseUnmanaged();
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }
    }

}
