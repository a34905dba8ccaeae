/*
 * Disposes this Application subclass through a sealed override. The disposing flag selects
 * ReleaseManaged (true) or ReleaseUnmanaged (false). A finally block then passes the same flag to
 * base.Dispose, so the base class's cleanup runs even when the selected release step throws.
 */
using Sylenix.AppBase;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Sylenix.Dental
{
    public sealed partial class MeshReducerApp : Sylenix.AppBase.Application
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
