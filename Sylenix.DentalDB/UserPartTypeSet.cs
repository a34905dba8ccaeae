/*
 * Owns an unmanaged pointer of type mellanor.userPartTypeSet and releases it through IDisposable.
 * Dispose() calls Dispose(true), which runs Unloader, and then suppresses finalization.
 * Dispose(false) releases nothing.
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
        public sealed class UserPartTypeSet : IDisposable
        {
            // ----------------------------------------------------------------------------------------------------------------------------
            // member variables:
            // ----------------------------------------------------------------------------------------------------------------------------

            unsafe private mellanor.userPartTypeSet* mpInstance = null;

            unsafe private void Unloader()
            {
                // The pointer is cleared before Module1.qsm is called, so a repeated Dispose finds
                // null and does not call qsm again.
                if (mpInstance != null)
                {
                    mpInstance = null;
                    Module1.qsm();
                }
                // Keeps the set reachable until the unload step has finished.
                GC.KeepAlive(this);
            }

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
