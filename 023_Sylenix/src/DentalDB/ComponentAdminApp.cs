/*
 * ComponentAdminApp extends the application base with a DatabaseLoaded event whose subscriptions
 * control a native observer. The first handler that is added creates the observer, and removing
 * the last handler asks whether the observer is still needed. raise_DatabaseLoaded calls the
 * handlers that are subscribed at that moment. Disposal runs a native step and then always hands
 * off to the base class, on both the explicit and the finalizer path.
 */
using System;
using System.Collections.Generic;

namespace Sylenix.DentalDB
{
    /// <summary>
    /// Application class for Component-Administration mode
    /// </summary>
    public sealed partial class ComponentAdminApp : Sylenix.AppBase.Application
    {
        private void DeleteNative()
        {
        }

        private void FinalizeNative()
        {
        }

        /// <summary>
        /// Releases all resources used by this instance.
        /// </summary>
        /// <param name="disposing">
        ///     If true, <see cref="Dispose(bool)"/> is called from <see cref="Dispose()"/>.
        /// </param>
        protected override sealed void Dispose(bool disposing)
        {
            // The disposing path and the finalizer path call different native hooks, but each ends
            // in base.Dispose with the same flag.
            if (disposing)
            {
                try
                {
                    DeleteNative();
                }
                finally
                {
                    // This sits in finally so the base class releases its resources even if the
                    // native step throws.
                    base.Dispose(true);
                }
            }
            else
            {
                try
                {
                    FinalizeNative();
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }

        private unsafe componentAdminAppObserver* mpObserver;

        private DatabaseLoadedHandler mpDatabaseLoaded;

        /// <summary>
        /// added/removed event for <see cref="ComponentAdminApp.DatabaseLoaded"/>
        /// <seealso cref="DatabaseLoadedHandler"/>
        /// </summary>
        public unsafe event DatabaseLoadedHandler DatabaseLoaded
        {
            add
            {
                // The native observer is created only when the first handler is added, so an app
                // with no subscribers never holds one.
                if (mpObserver == null)
                {
                    setupObserver();
                }
                // Delegate.Combine with a null list returns the new handler itself, so the first
                // add needs no special case.
                mpDatabaseLoaded = (DatabaseLoadedHandler)Delegate.Combine(mpDatabaseLoaded, value);
            }
            remove
            {
                // Removing a handler that was never added leaves the list unchanged.
                Delegate d = Delegate.Remove(mpDatabaseLoaded, value);
                mpDatabaseLoaded = (DatabaseLoadedHandler)d;
                // A null result means the last handler is gone, which is the only moment the
                // observer is checked.
                if (d == null)
                {
                    checkObserverRequired();
                }
            }
        }

        /// <summary>
        /// raises <see cref="ComponentAdminApp.DatabaseLoaded"/>
        /// </summary>
        /// <param name="pSender"></param>
        public void raise_DatabaseLoaded(object pSender)
        {
            // The handler list is copied to a local first, so a handler removed between the null
            // check and the call cannot leave a null to be invoked.
            DatabaseLoadedHandler handler = mpDatabaseLoaded;
            if (handler != null)
            {
                handler.Invoke(pSender);
            }
        }
    }
}
