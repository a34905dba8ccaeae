/*
 * Disposable holder of a mellanor.blankGeometryGroupSet pointer. Dispose clears the pointer and
 * calls Module1.pmy.
 */
using System;

using Sylenix.Dental;
using NativeObjects;

namespace Sylenix.DentalDB {
    public sealed partial class BlankGeometryGroupSet : System.IDisposable
    {
        private unsafe mellanor.blankGeometryGroupSet* mpInstance;

        #region Methods
        unsafe private void Destroy()
        {
            // The null check makes Destroy idempotent: a second Dispose finds the field already
            // cleared and does not call Module1.pmy again.
            if (mpInstance != null)
            {
                mpInstance = null;
                Module1.pmy();
            }
            GC.KeepAlive( this );
        }

        protected void Dispose(bool disposing)
        {
            if (disposing)
            {
                Destroy();
            }
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize( this );
        }
        #endregion
    }
}
