/*
 * An Application subclass with a DatabaseLoaded event that has custom accessors. The first
 * subscription calls setupObserver while mpObserver is null, and removing the last handler calls
 * checkObserverRequired. raise_DatabaseLoaded invokes the handlers. Dispose routes to
 * ReleaseManaged or ReleaseUnmanaged before calling the base class.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;

using Sylenix.Dental;
using Sylenix.AppBase;

namespace Sylenix.DentalDB {
    public delegate void DatabaseLoadedHandler(object pSender);

    public sealed unsafe partial class ComponentAdminApp : Application
    {
        private componentAdminAppObserver* mpObserver;
        private DatabaseLoadedHandler mpDatabaseLoaded;

        public event DatabaseLoadedHandler DatabaseLoaded
        {
            add
            {
                if (mpObserver == null)
                    setupObserver();
                mpDatabaseLoaded = (DatabaseLoadedHandler)Delegate.Combine(mpDatabaseLoaded, value);
            }
            remove
            {
                DatabaseLoadedHandler result = (DatabaseLoadedHandler)Delegate.Remove(mpDatabaseLoaded, value);
                mpDatabaseLoaded = result;
                if (result == null)
                    checkObserverRequired();
            }
        }

        [SpecialName]
        public void raise_DatabaseLoaded(object pSender)
        {
            // Copying the field into a local means that a handler removed between the null check
            // and the call cannot turn the invocation into a null dereference.
            DatabaseLoadedHandler handler = mpDatabaseLoaded;
            if (handler != null)
            {
                handler(pSender);
            }
        }

        [HandleProcessCorruptedStateExceptions]
        protected sealed override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The finally blocks make base.Dispose run with the same flag even if the release
                // step throws.
                try
                {
                    ReleaseManaged();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                try
                {
                    ReleaseUnmanaged();
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }

        private void ReleaseManaged()
        {
        }

        private void ReleaseUnmanaged()
        {
        }
    }
}
