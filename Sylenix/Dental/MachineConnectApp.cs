/*
 * Ends the life of this Application subclass with a two-branch dispose. Disposing true runs
 * ReleaseManaged and disposing false runs ReleaseUnmanaged. Either way, base.Dispose receives the
 * same flag from a finally block, so the Application base still cleans up if a release step
 * throws.
 */
using Sylenix.AppBase;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Sylenix.Dental
{
    public sealed partial class MachineConnectApp : Sylenix.AppBase.Application
    {
        private void ReleaseManaged()
        {
        }

        private void ReleaseUnmanaged()
        {
        }

        [HandleProcessCorruptedStateExceptions()]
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
