/*
 * Disposes this WrappedUnmanaged subclass through a sealed override. With disposing true it runs
 * ReleaseManaged, and with disposing false it runs ReleaseUnmanaged. It hands the same flag to
 * base.Dispose from a finally block.
 */
using Sylenix.Utils;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Sylenix.Dental
{
    public sealed class HFConnector : WrappedUnmanaged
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
                // Without the finally, an exception from the release step would skip the base
                // class's own cleanup.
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
