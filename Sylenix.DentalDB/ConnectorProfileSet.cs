/*
 * Owns an unmanaged pointer of type mellanor.connectorProfileSet and releases it through
 * IDisposable. Dispose() calls Dispose(true), which runs Unloader, and then suppresses
 * finalization. Unloader clears the pointer before calling Module1.pvu. Dispose(false) does
 * nothing.
 */
using Sylenix;
using Sylenix.DentalBase;
using Sylenix.Dental;
using Sylenix.DentalUtils;
using Sylenix.DentalCoreUtils;
using Sylenix.Utils;
using Sylenix.Mfc;
using Sylenix.Geo;

using System;
using System.Runtime;
using System.Runtime.InteropServices;

namespace Sylenix
{
    namespace DentalDB
    {
        // --------------------------------------------------------------------------------------------------------------------------------
        // class:
        // --------------------------------------------------------------------------------------------------------------------------------
        public sealed class ConnectorProfileSet : IDisposable
        {
            // ----------------------------------------------------------------------------------------------------------------------------
            // member variables:
            // ----------------------------------------------------------------------------------------------------------------------------

            unsafe private mellanor.connectorProfileSet * mpInstance = null;

            unsafe private void Unloader()
            {
                // The null check keeps Unloader from repeating its work: the pointer is cleared
                // before pvu runs, so a second Dispose finds null and skips the call.
                if (mpInstance != null)
                {
                    mpInstance = null;
                    Module1.pvu();
                }
                GC.KeepAlive(this);
            }
            
            /// <summary>
            /// Only the disposing path unloads; a false argument leaves the pointer untouched.
            /// </summary>
            protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
            {
                if (disposing)
                {
                    Unloader();
                }
            }

            public void Dispose()
            {
                Dispose(true);
                GC.SuppressFinalize(this);
            }
        }
    }
}
