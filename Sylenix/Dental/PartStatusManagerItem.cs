/*
 * Remark:
 * - Handling pointer to part_status_manager_item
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
    /// <summary>
    /// Wraps an optional native veltezo.partStatusManagerItem. Each property first checks mpInfo,
    /// so a wrapper with no native item still answers with default values.
    /// </summary>
    public sealed class PartStatusManagerItem : IDisposable
    {
        private unsafe veltezo.partStatusManagerItem* mpInfo;

        /// <summary>
        /// Begins with no native item; until mpInfo is assigned, PartHeight reads 0.0 and
        /// IsPrepared reads false.
        /// </summary>
        public PartStatusManagerItem()
        {
            unsafe
            {
                mpInfo = null;
            }
        }
        #region Dispose Code

        /// <summary>
        /// Destroys the native item, frees its 416-sized block through Module1.delete, then sets
        /// mpInfo to null. A second Dispose finds null and skips both steps.
        /// </summary>
        private void DisposeThread()
        {
            unsafe
            {
                veltezo.partStatusManagerItem* self;
                if ((self = mpInfo) != null)
                {
                    Module1.partStatusManagerItem_destroy(self);
                    Module1.delete(self, 416);
                }
                mpInfo = null;
            }
        }
        /// <summary>
        /// Performs the same release as DisposeThread.
        /// </summary>
        private void DisposeFinalizer()
        {
            unsafe
            {
                veltezo.partStatusManagerItem* self;
                if ((self = mpInfo) != null)
                {
                    Module1.partStatusManagerItem_destroy(self);
                    Module1.delete(self, 416);
                }
                mpInfo = null;
            }
        }
        [HandleProcessCorruptedStateExceptions]
        protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
                DisposeThread();
            else
                DisposeFinalizer();
        }
        public void Dispose()
        {
            Dispose(true);
            // Suppresses finalization once the native item has been released.
            GC.SuppressFinalize(this);
        }
        #endregion Dispose Code

        #region Class
        internal unsafe veltezo.partStatusManagerItem* GetInfoPointer()
        {
            return mpInfo;
        }
        #endregion Class
        // Properties
        public double PartHeight
        {
            get
            {
                unsafe
                {
                    veltezo.partStatusManagerItem* self;
                    // With mpInfo null, the conditional returns 0.0 without calling the native
                    // getter; otherwise it returns the native height unchanged.
                    return (self = mpInfo) != null ?
                        Module1.partStatusManagerItem_getPartHeight(self) : 0.0;
                }
            }
        }
        public bool IsPrepared
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                unsafe
                {
                    veltezo.partStatusManagerItem* self;
                    // The && short-circuit means partStatusManagerItem_isPrepared is called only
                    // when a native item exists.
                    return (self = mpInfo) != null &&
                        Module1.partStatusManagerItem_isPrepared(self);
                }
            }
        }
    }
}
