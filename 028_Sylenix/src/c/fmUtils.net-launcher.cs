using System;

using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Security;
using System.Threading;

namespace c
{
    /// <summary>
    /// A stack of unload handlers. Run order is the reverse of registration because it enumerates
    /// as a stack.
    /// </summary>
    class ModuleUninitializer : System.Collections.Stack
    {
        [SecurityCritical]
        static ModuleUninitializer()
        {
            // Ensure that _lock is initialized BEFORE _ModuleUninitializer is
            // initialized to avoid recursive static initialization calls.              

            _ModuleUninitializer = new ModuleUninitializer();
        }

        [SecuritySafeCritical]
        internal void AddHandler(EventHandler handler)
        {
            bool lockTaken = false;

            // Use a lock instead of Interlocked.CompareExchange to ensure that the current
            // handler cannot be Invoked until after PrepareDelegate has completed on the 
            // current handler.
            RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
                RuntimeHelpers.PrepareConstrainedRegions();
                Monitor.Enter(_lock, ref lockTaken);                
                // Prepares the handler while the lock is held, so it cannot run before it is ready
                // for a constrained region.
                RuntimeHelpers.PrepareDelegate(handler);
                Push(handler);
            }
            finally
            {
                if (lockTaken) Monitor.Exit(_lock);
            }
        }

        /// <summary>
        /// Declared before _ModuleUninitializer; static field initializers run in textual order
        /// ahead of the static constructor.
        /// </summary>
        private static object _lock = new object();
        internal static ModuleUninitializer _ModuleUninitializer;

        [SecuritySafeCritical]
        private ModuleUninitializer()
        {
            EventHandler handler = new System.EventHandler(SingletonDomainUnload);
            // Both events are hooked, so handlers run whether only the domain unloads or the whole
            // process exits.
            AppDomain.CurrentDomain.DomainUnload += handler;
            AppDomain.CurrentDomain.ProcessExit += handler;
        }

        [PrePrepareMethod]
        [SecurityCritical]
        private void SingletonDomainUnload(Object source, EventArgs arguments)
        {
            // Even though this method is triggered in the case where the second AppDomain dies as well as the
            // case where the process is terminating, it is possible to get an asynchronous abort during the 
            // second case. So we still need a lock.
            bool lockTaken = false;
            RuntimeHelpers.PrepareConstrainedRegions();
            try
            {
                RuntimeHelpers.PrepareConstrainedRegions();
                Monitor.Enter(_lock, ref lockTaken);

                // Handlers run under the lock, so AddHandler calls from another thread wait until
                // unloading completes.
                foreach (EventHandler handler in this)
                {
                    handler(source, arguments);
                }
            }
            finally
            {
                if (lockTaken) Monitor.Exit(_lock);
            }
        }
    }
}
