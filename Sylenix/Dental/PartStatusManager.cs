/*
 * Remark:
 * - PartStatusManager observes addition and removal of objects and changes.
 *   These changes will notified by events
 *     ObjectAdded(object pSender, object pObj)
 *     ObjectRemoved(object pSender, object pObj)
 *     Cleared(object pSender)
 *     Changed(object pSender)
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
    public sealed partial class PartStatusManager : WrappedUnmanaged
    {
        #region Events
        #region Attributes
        /// <summary>
        /// Stays null until the first add on any of the four events calls setupObserver. The add
        /// accessors test it so an existing observer is not set up again.
        /// </summary>
        unsafe partInqueueObserver* mpObserver;
        /// <summary>
        /// Backing delegates for the four events; each becomes null again when its last handler is
        /// removed.
        /// </summary>
        ObjectAddedHandler mpObjectAdded;
        ObjectRemovedHandler mpObjectRemoved;
        ClearedHandler mpCleared;
        ChangedHandler mpChanged;
        #endregion
        #region Events OO-style
        public unsafe event ObjectAddedHandler ObjectAdded
        {
            add
            {
                // The observer is set up before the handler is stored, so if setupObserver throws,
                // the handler is not added.
                if (mpObserver == null) setupObserver();
                mpObjectAdded += value;
            }
            remove
            {
                // Only a removal that leaves this event with no handlers calls
                // checkObserverRequired; removals that leave other handlers in place skip it.
                if ((mpObjectAdded -= value) == null) checkObserverRequired();
            }
        }

        /// <summary>
        /// Invokes the ObjectAdded handlers in the order they were added, with the given sender and
        /// object; with no handlers it does nothing.
        /// </summary>
        public void raise_ObjectAdded(object pSender, object pObj)
        {
            if (mpObjectAdded != null)
                mpObjectAdded(pSender, pObj);
        }

        /// <summary>
        /// Uses the same observer setup on add and observer check on last removal as ObjectAdded.
        /// </summary>
        public unsafe event ObjectRemovedHandler ObjectRemoved
        {
            add
            {
                if (mpObserver == null) setupObserver();
                mpObjectRemoved += value;
            }
            remove
            {
                if ((mpObjectRemoved -= value) == null) checkObserverRequired();
            }
        }

        public void raise_ObjectRemoved(object pSender, object pObj)
        {
            if (mpObjectRemoved != null)
                mpObjectRemoved(pSender, pObj);
        }

        /// <summary>
        /// Uses the same observer pattern as ObjectAdded, for Cleared handlers.
        /// </summary>
        public unsafe event ClearedHandler Cleared
        {
            add
            {
                if (mpObserver == null) setupObserver();
                mpCleared += value;
            }
            remove
            {
                if ((mpCleared -= value) == null) checkObserverRequired();
            }
        }

        /// <summary>
        /// Does nothing when no Cleared handler is attached.
        /// </summary>
        public void raise_Cleared(object pSender)
        {
            if (mpCleared != null)
                mpCleared(pSender);
        }

        /// <summary>
        /// Uses the same observer pattern as ObjectAdded, for Changed handlers.
        /// </summary>
        public unsafe event ChangedHandler Changed
        {
            add
            {
                if (mpObserver == null) setupObserver();
                mpChanged += value;
            }
            remove
            {
                if ((mpChanged -= value) == null) checkObserverRequired();
            }
        }

        public void raise_Changed(object pSender)
        {
            if (mpChanged != null)
                mpChanged(pSender);
        }
        #endregion
        #endregion
        #region Dispose Code

        private void DisposeThread()
        {
        }
        private void DisposeFinalizer()
        {
        }
        /// <summary>
        /// Both hooks are empty. base.Dispose in finally carries out the release with the matching
        /// flag even if a hook throws.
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
