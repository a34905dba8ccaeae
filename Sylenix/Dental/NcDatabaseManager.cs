/*
 * Wraps the native database manager for managed callers. UseManager reaches the native object
 * through ncDatabaseManager() and asks whether the manager is in use, while Dispose hands both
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

// fm interface
using Sylenix.Geo;
using Sylenix.Graphics;
using Sylenix.Utils;
using Sylenix.AppBase;
using GUIApplication = Sylenix.AppBase.Application;

namespace Sylenix.Dental
{
    public sealed partial class NcDatabaseManager : WrappedUnmanaged
    {
        #region Dispose Code

        private void DisposeThread()
        {
        }
        private void DisposeFinalizer()
        {
        }
        /// <summary>
        /// The local hooks are empty. The try/finally makes sure base.Dispose runs with the same
        /// disposing flag even if a hook throws.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override sealed void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
                try { DisposeThread(); }
                finally { base.Dispose(true); }
            else
                try { DisposeFinalizer(); }
                finally { base.Dispose(false); }
        }
        #endregion Dispose Code

        public bool UseManager
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                unsafe
                {
                    // Returns false when ncDatabaseManager() gives null. The && short-circuit
                    // means the native useManager query is made only on an existing manager.
                    if (ncDatabaseManager() != null &&
                            Module1.ncDatabaseManager_useManager(ncDatabaseManager()))
                    {
                        return true;
                    }
                }

                return false;
            }
        }
    }
}
