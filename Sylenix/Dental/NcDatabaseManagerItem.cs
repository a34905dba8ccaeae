/*
 * Remark:
 * - Handling pointer to nc_database_item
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

// velteZo interface
using Sylenix.GS;
using Sylenix.Utils;
using Sylenix.DentalBase;
using Sylenix.AppBase;
using GUIApplication = Sylenix.AppBase.Application;

namespace Sylenix.Dental
{
    public partial class NcDatabaseManagerItem : IDisposable
    {
        /// <summary>
        /// Native item owned by this wrapper; null means there is nothing to release.
        /// </summary>
        private unsafe veltezo.ncDatabaseManagerItem* mpInfo;

        /// <summary>
        /// Starts with no native item, so GetInfoPointer returns null until mpInfo is assigned.
        /// </summary>
        public NcDatabaseManagerItem()
        {
            unsafe
            {
                mpInfo = null;
            }
        }
        #region Dispose Code

        /// <summary>
        /// Calls ncDatabaseManagerItem_destroy before handing the 504-sized block to
        /// Module1.delete. It then nulls mpInfo, so a repeated Dispose finds null and does nothing.
        /// </summary>
        private void DisposeThread()
        {
            unsafe
            {
                veltezo.ncDatabaseManagerItem* self;
                if ((self = mpInfo) != null)
                {
                    Module1.ncDatabaseManagerItem_destroy(self);
                    Module1.delete(self, 504);
                }
                mpInfo = null;
            }
        }
        /// <summary>
        /// Performs the same release as DisposeThread, so the native item is freed the same way
        /// whichever path runs.
        /// </summary>
        private void DisposeFinalizer()
        {
            unsafe
            {
                veltezo.ncDatabaseManagerItem* self;
                if ((self = mpInfo) != null)
                {
                    Module1.ncDatabaseManagerItem_destroy(self);
                    Module1.delete(self, 504);
                }
                mpInfo = null;
            }
        }
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
                DisposeThread();
            else
                DisposeFinalizer();
        }
        public void Dispose()
        {
            Dispose(true);
            // After the native item has been released, GC.SuppressFinalize stops any later
            // finalizer call for this object.
            GC.SuppressFinalize(this);
        }
        #endregion Dispose Code

        internal unsafe veltezo.ncDatabaseManagerItem* GetInfoPointer()
        {
            return mpInfo;
        }
    }
}
