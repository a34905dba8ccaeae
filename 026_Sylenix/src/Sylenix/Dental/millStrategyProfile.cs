/*
 * Wraps a native named profile as a MillStrategyProfile with three events, ObjectAdded,
 * ObjectRemoved and NamedProfileInitialized, that share one native observer in
 * mpNamedProfileObserver. Subscribing to any of them creates the observer if none exists, and
 * removing the last handler of any one of them calls checkObserverRequired. The raise_ methods
 * forward notifications to the managed handlers. Profiles are ordered, compared, hashed and
 * printed by Name.
 */
using System;
using System.Runtime.InteropServices;
using Sylenix.Graphics;
using Sylenix.Utils;
using Sylenix.Dental;

namespace Sylenix.Dental
{
    public sealed partial class MillStrategyProfile : WrappedUnmanaged, IComparable
    {
        /// <summary>
        /// One observer serves all three events, which is why each add checks this same field.
        /// </summary>
        unsafe private namedProfileInitializedObserver* mpNamedProfileObserver;
        private ObjectAddedHandler mpObjectAdded;
        private ObjectRemovedHandler mpObjectRemoved;
        private NamedProfileObjectInitializedHandler mpNamedProfileInitialized;

        /// <summary>
        /// Short form that passes true as the third argument.
        /// </summary>
        public void AssignOverridden(MillStrategy strategy, [MarshalAs(UnmanagedType.U1)] bool byJobName)
        {
            AssignOverridden(strategy, byJobName, true);
        }

        unsafe public event ObjectAddedHandler ObjectAdded
        {
            add
            {
                if (mpNamedProfileObserver == null)
                    setupObserver();

                mpObjectAdded = (ObjectAddedHandler) Delegate.Combine(mpObjectAdded, value);
            }
            // Delegate.Remove returns null only once no handler is left, so checkObserverRequired
            // runs when this event's list becomes empty, whether or not the other two events still
            // have handlers.
            remove
            {
                var del = Delegate.Remove(mpObjectAdded, value);
                mpObjectAdded = (ObjectAddedHandler) del;

                if (del == null)
                    checkObserverRequired();
            }
        }

        /// <summary>
        /// Does nothing when no handler is subscribed.
        /// </summary>
        public void raise_ObjectAdded(object pSender, object pObj)
        {
            if (mpObjectAdded != null)
                mpObjectAdded(pSender, pObj);
        }

        unsafe public event ObjectRemovedHandler ObjectRemoved
        {
            add
            {
                if (mpNamedProfileObserver == null)
                    setupObserver();

                mpObjectRemoved = (ObjectRemovedHandler) Delegate.Combine(mpObjectRemoved, value);
            }
            remove
            {
                var del = Delegate.Remove(mpObjectRemoved, value);
                mpObjectRemoved = (ObjectRemovedHandler) del;

                if (del == null)
                    checkObserverRequired();
            }
        }

        public void raise_ObjectRemoved(object pSender, object pObj)        
        {
            if (mpObjectRemoved != null)
                mpObjectRemoved(pSender, pObj);            
        }

        unsafe public event NamedProfileObjectInitializedHandler NamedProfileInitialized
        {
            add
            {
                if (mpNamedProfileObserver == null)
                    setupObserver();

                mpNamedProfileInitialized = (NamedProfileObjectInitializedHandler) Delegate.Combine(mpNamedProfileInitialized, value);
            }
            remove
            {
                var del = Delegate.Remove(mpNamedProfileInitialized, value);
                mpNamedProfileInitialized = (NamedProfileObjectInitializedHandler) del;
                
                if (del == null)
                    checkObserverRequired();
            }
        }

        public void raise_NamedProfileInitialized(object pSender)
        {
            if (mpNamedProfileInitialized != null)
                mpNamedProfileInitialized(pSender);
        }
    
        /// <summary>
        /// Culture-sensitive comparison of the names; null or any other type gives -1, so Equals
        /// returns false for them.
        /// </summary>
        public int CompareTo(object obj)
        {
            var other = obj as MillStrategyProfile;
            if (other == null)
                return -1;

            return string.Compare(Name, other.Name);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public sealed override bool Equals(object obj)
        {
            return ((CompareTo(obj)==0) ? true : false);
        }

        public sealed override int GetHashCode()
        {
            return Name.GetHashCode();
        }

        public sealed override string ToString()
        {
            return Name;
        }
    }
}
