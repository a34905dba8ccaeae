/*
 * Keeps a process-wide stack of cleanup handlers and runs them when the current AppDomain unloads
 * or the process exits. The static constructor builds the single instance, whose constructor
 * subscribes one method to both events. AddHandler pushes handlers under a shared lock, and the
 * event method walks the stack under the same lock. The file also declares a serializable
 * exception type with a deserialization constructor.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Threading;

namespace e
{
    internal class ModuleUninitializer : Stack
    {
        /// <summary>
        /// Guards the stack for both AddHandler and the unload walk.
        /// </summary>
        private readonly static object @lock;

        internal readonly static ModuleUninitializer _ModuleUninitializer;

        [System.Security.SecuritySafeCritical]
        internal void AddHandler(EventHandler handler) {
            bool lockTaken = false;
            RuntimeHelpers.PrepareConstrainedRegions();
            try {
                RuntimeHelpers.PrepareConstrainedRegions();
                Monitor.Enter(ModuleUninitializer.@lock, ref lockTaken);
                // Prepares the delegate ahead of time, so it can run inside the constrained region
                // at unload.
                RuntimeHelpers.PrepareDelegate(handler);
                base.Push(handler);
            } finally {
                if (lockTaken) {
                    Monitor.Exit(ModuleUninitializer.@lock);
                }
            }
        }

        [System.Security.SecurityCritical]
        static ModuleUninitializer() {
            // The lock is assigned before the instance exists, so it is ready for any AddHandler
            // call on the singleton.
            ModuleUninitializer.@lock = new object();
            ModuleUninitializer._ModuleUninitializer = new ModuleUninitializer();
        }

        [System.Security.SecuritySafeCritical]
        private ModuleUninitializer() {
            EventHandler value = new EventHandler(SingletonDomainUnload);
            // The same method handles both DomainUnload and ProcessExit.
            AppDomain.CurrentDomain.DomainUnload += value;
            AppDomain.CurrentDomain.ProcessExit += value;
        }

        [System.Runtime.ConstrainedExecution.PrePrepareMethod]
        [System.Security.SecurityCritical]
        private void SingletonDomainUnload(object source, EventArgs arguments) {
            bool lockTaken = false;
            RuntimeHelpers.PrepareConstrainedRegions();
            try {
                RuntimeHelpers.PrepareConstrainedRegions();
                Monitor.Enter(ModuleUninitializer.@lock, ref lockTaken);
                // A Stack enumerates from top to bottom, so handlers run in reverse order of their
                // AddHandler calls: the one added last runs first.
                foreach (EventHandler item in this) {
                    item(source, arguments);
                }
            } finally {
                if (lockTaken) {
                    Monitor.Exit(ModuleUninitializer.@lock);
                }
            }
        }
    }
}
namespace e
{
    [Serializable]
    internal class OpenMPWithMultipleAppdomainsException : Exception
    {
        /// <summary>
        /// Used when the exception is deserialized.
        /// </summary>
        protected OpenMPWithMultipleAppdomainsException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context) {
        }

        public OpenMPWithMultipleAppdomainsException() {
        }
    }
}
