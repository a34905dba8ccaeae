/*
 * Exposes the native part exporter to managed code. DoExport fetches the native instance through
 * partExporter() and starts the export. Dispose runs empty local hooks and then hands both
 * disposal paths on to the WrappedUnmanaged base class.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Security.Permissions;
using System.Security.Authentication;

using System.Reflection;
using Reflect = System.Reflection.MethodInfo;
using System.Windows.Forms;
using System.Xml.Serialization;

using Sylenix.DentalBase;

// fm interface
using Sylenix.GS;
using Sylenix.Geo;
using Sylenix.Graphics;
using Sylenix.AppBase;
using Sylenix.Utils;
using GUIApplication      = Sylenix.AppBase.Application;

namespace Sylenix.Dental
{
    public partial class PartExporter : WrappedUnmanaged
    {
        #region Dispose Code

        private void DisposeThread()
        {
        }
        private void DisposeFinalizer()
        {
        }
        /// <summary>
        /// base.Dispose sits in finally, so it runs with the same disposing flag even if a hook
        /// throws.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
                try { DisposeThread(); }
                finally { base.Dispose(true); }
            else
                try { DisposeFinalizer(); }
                finally { base.Dispose(false); }
        }
        #endregion Dispose Code

        // Methods
        public void DoExport()
        {
            unsafe
            {
                veltezo.partExporter* instance = partExporter();
                // When partExporter() gives null, nothing is exported and no error is raised.
                if (instance != null)
                {
                    Module1.partExporter_doExport(instance);
                }
            }
        }
    }
}
