/*
 * Disposes this WrappedUnmanaged subclass in two ways. With disposing true it runs ReleaseManaged,
 * and with disposing false it runs ReleaseUnmanaged. In either case it passes the same flag to
 * base.Dispose from a finally block.
 */
using Sylenix.Utils;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Sylenix.Dental
{
    public sealed partial class HDDBExport : WrappedUnmanaged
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
                // Both release methods have empty bodies, so the actual work is done in
                // base.Dispose. The finally keeps that call running even if a release step throws.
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
