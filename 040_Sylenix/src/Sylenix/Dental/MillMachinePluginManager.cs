/*
 * Gives static access to a native mill machine plugin manager singleton. Each call fetches
 * instance() and passes it to the native release or try-unload function only when it is non-null.
 * Instances of the class carry no state, and disposing them does nothing.
 */
using System;

namespace Sylenix.Dental
{
    public class MillMachinePluginManager : IDisposable
    {
        public MillMachinePluginManager()
        {
        }

        void checkNotifyDataAdded()
        {
        }

        void checkNotifyDataRemoved()
        {
        }

        internal static unsafe veltezo.millMachinePluginManager* millMachinePluginManager()
        {
            return veltezo.millMachinePluginManager.instance();
        }

        public static unsafe void Release()
        {
            // With no native instance the call is a no-op.
            if (veltezo.millMachinePluginManager.instance() != null)
            {
                veltezo.externs.millMachinePluginManager_release(veltezo.millMachinePluginManager.instance());
            }
        }

        public static unsafe void TryUnload()
        {
            if (veltezo.millMachinePluginManager.instance() != null)
            {
                veltezo.externs.millMachinePluginManager_tryUnload(veltezo.millMachinePluginManager.instance());
            }
        }

        
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool dispose)
        {
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
		
    }
}
