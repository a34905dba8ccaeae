/*
 * Disposable holder of a mellanor.blankGeometrySet pointer. Dispose(true) clears the pointer and
 * then calls Module1.pks; Dispose(false) does nothing.
 */
using System;

using Sylenix.Dental;
using NativeObjects;

namespace Sylenix.DentalDB {
    public sealed partial class BlankGeometrySet : System.IDisposable
    {
        private unsafe mellanor.blankGeometrySet* mpInstance;

        #region Methods
        unsafe private void Destroy()
        {
            // The field is cleared before the call, so repeated Dispose calls reach Module1.pks at
            // most once.
            if (mpInstance != null)
            {
                mpInstance = null;
                Module1.pks();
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
