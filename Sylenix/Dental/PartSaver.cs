/*
 * Wraps the native part saver. Its own cleanup hooks are empty, so WrappedUnmanaged does all of
 * the disposal work.
 */
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

using Sylenix.DentalBase;
using Sylenix.Graphics;
using Sylenix.Utils;

// velteZo internal
using Sylenix.AppBase;

using GUIApplication = Sylenix.AppBase.Application;

namespace Sylenix.Dental
{
    public sealed partial class PartSaver : WrappedUnmanaged
    {
        private NestedPart mpNPart;
        #region Dispose Code

        private void DisposeThread()
        {
        }

        private void DisposeFinalizer()
        {
        }

        /// <summary>
        /// base.Dispose is in finally, so the base class releases its resources with the same
        /// disposing flag even when a hook throws.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected sealed override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
                try { DisposeThread(); }
                finally { base.Dispose(true); }
            else
                try { DisposeFinalizer(); }
                finally { base.Dispose(false); }
        }
        #endregion Dispose Code
    }
}
