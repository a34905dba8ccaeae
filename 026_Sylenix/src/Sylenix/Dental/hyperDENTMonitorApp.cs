/*
 * Application subclass whose sealed Dispose routes explicit disposal to Destruct and finalization
 * to FinalizeNative.
 */
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Diagnostics.CodeAnalysis;

using Sylenix.Utils;
using veltezo;

namespace Sylenix.Dental
{
    public sealed class hyperDENTMonitorApp : Sylenix.AppBase.Application
    {
        private void Destruct()
        {
        }

        private void FinalizeNative()
        {

        }

        [HandleProcessCorruptedStateExceptions]
        protected sealed override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // The flag chooses the path, and both paths end with the base class's Dispose.
            if (disposing)
            {
                // try/finally keeps base.Dispose(true) running even if Destruct throws. The
                // finalizer branch does the same with FinalizeNative and base.Dispose(false).
                try
                {
                    Destruct();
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
                    FinalizeNative();
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }
    }
}
