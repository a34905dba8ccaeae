/*
 * Wraps a native mill machine interface and raises three events: machine data changed, machines
 * added and machines removed. Adding a handler to any of them calls setupObserver while mpObserver
 * is null, and emptying one handler list calls checkObserverRequired. Instances are equal and hash
 * by InterfaceName.
 */
using System;
using System.Collections.Generic;
using Sylenix.Utils;


namespace Sylenix.Dental
{
    public partial class MillMachineAPI : WrappedUnmanaged
    {
        /// <summary>
        /// Public handler lists behind the events; changing them directly skips both the observer
        /// setup in add and the checkObserverRequired call in remove.
        /// </summary>
        public MachineDataChangedHandler mpMachineDataChanged;
        public MachinesAddedHandler mpMachinesAdded;
        public MachinesRemovedHandler mpMachinesRemoved;

        /// <summary>
        /// One observer pointer serves all three events; the add accessors check it for null before
        /// calling setupObserver.
        /// </summary>
        unsafe public MachineAPIObserver* mpObserver;
        void checkNotifyDataAdded()
        {
        }

        void checkNotifyDataRemoved()
        {
        }

        public void Deinitialize()
        {
        }

        public unsafe event MachineDataChangedHandler MachineDataChanged
        {
            add
            {
                if (mpObserver == null)
                {
                    setupObserver();
                }
                mpMachineDataChanged += value;
            }
            remove
            {
                // Subtracting a handler that was never added leaves the list as is; removing the
                // only one yields null and triggers checkObserverRequired.
                MachineDataChangedHandler h = mpMachineDataChanged - value; 
                mpMachineDataChanged = h;
                if (h == null) checkObserverRequired();
           }
        }

        [System.Runtime.CompilerServices.SpecialName]
        public void raise_MachineDataChanged(Object pSender)
        {
            if (mpMachineDataChanged != null)
            {
                mpMachineDataChanged(pSender);
            }
        }

        public unsafe event MachinesAddedHandler MachinesAdded
        {
            add
            {
                if (mpObserver == null)
                {
                    setupObserver();
                }
                mpMachinesAdded += value;
            }
            remove
            {
                MachinesAddedHandler h = mpMachinesAdded - value; 
                mpMachinesAdded = h;
                if (h == null) checkObserverRequired();
           }
        }

        [System.Runtime.CompilerServices.SpecialName]
        public void raise_MachinesAdded(Object pSender, List<string> machines)
        {
            // The list is passed on as is, so every handler sees, and may alter, the same List
            // instance.
            if (mpMachinesAdded != null)
            {
                mpMachinesAdded(pSender, machines);
            }
        }

        public unsafe event MachinesRemovedHandler MachinesRemoved
        {
            add
            {
                if (mpObserver == null)
                {
                    setupObserver();
                }
                mpMachinesRemoved += value;
            }
            remove
            {
                MachinesRemovedHandler h = mpMachinesRemoved - value; 
                mpMachinesRemoved = h;
                if (h == null) checkObserverRequired();
           }
        }

        [System.Runtime.CompilerServices.SpecialName]
        public void raise_MachinesRemoved(Object pSender, List<string> machines)
        {
            if (mpMachinesRemoved != null)
            {
                mpMachinesRemoved(pSender, machines);
            }
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            MillMachineAPI other = obj as MillMachineAPI;
            if (other == null)
                return false;
                
            // Equal only when both names are non-null and match ordinally; if either name is null
            // the result is false, even for the same instance.
            if (InterfaceName != null && other.InterfaceName != null)
                return InterfaceName.Equals(other.InterfaceName);

            return false;
        }

        public override int GetHashCode()
        {
            // Equal instances always have the same non-null name, so this hash agrees with Equals;
            // a null name hashes to 0.
            if (InterfaceName != null)
                return InterfaceName.GetHashCode();
            return 0;
        }

		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            // Both branches pass the disposing flag unchanged to base.Dispose.
            if (disposing)
            {
                base.Dispose(true);
            }
            else
            {
                try
                {
                    
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }
    }
}
