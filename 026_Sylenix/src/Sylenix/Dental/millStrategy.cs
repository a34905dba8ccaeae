/*
 * Adds managed conveniences to the MillStrategy domain object: short overloads that pass false for
 * the extra flags, a PropertyInfoChanged event backed by a native observer created lazily on the
 * first subscription, and a Dispose that releases the strategy's own resources before those of
 * DomainObject. Flag queries go to Module1 with the pointer from millStrategy() and end with
 * GC.KeepAlive(this).
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using Sylenix.Dental;

namespace Sylenix.Dental
{
    public sealed partial class MillStrategy : DomainObject, IProperties
    {
        private PropertyInfoChangedHandler    mpPropinfoChanged;
        private unsafe millstrategyObserver*  mpObserver;

        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool ContainsLocalOnlyData()
        {
            var res = Module1.aiuw(millStrategy()) ? true : false;
            GC.KeepAlive(this);
            return res;
        }

        public PropertyInfo GetInfo(string n)
        {
            return GetInfo(n, false, false);
        }

        public object GetValue(string n)
        {
            return GetValue(n, false, false);
        }

        [return:MarshalAs(UnmanagedType.U1)]
        public bool SetValue(string n, object o)
        {
            return SetValue(n, o, false, false);
        }

        /// <summary>
        /// The observer is set up on the first add while mpObserver is null; when the last handler
        /// is removed, Delegate.Remove returns null and checkObserverRequired is called.
        /// </summary>
        unsafe public event PropertyInfoChangedHandler PropertyInfoChanged
        {
            add
            {
                if (mpObserver == null)
                    setupObserver();

                mpPropinfoChanged = (PropertyInfoChangedHandler) Delegate.Combine(mpPropinfoChanged, value);
            }
            remove
            {
                var del = Delegate.Remove(mpPropinfoChanged, value);
                mpPropinfoChanged = (PropertyInfoChangedHandler) del;
                
                if (del == null)
                    checkObserverRequired();
            }
        }

        /// <summary>
        /// Invokes the handlers only when at least one is subscribed, so raising with none does
        /// nothing.
        /// </summary>
        public void raise_PropertyInfoChanged(object pSender, string fn)
        {
            if (mpPropinfoChanged != null)
                mpPropinfoChanged(pSender, fn);
        }

        public new void raise_FieldChanged(object pSender, string fn)
        {
            base.raise_FieldChanged(pSender, fn);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool IsEqualToBaseProfile()
        {
            return IsEqualToBaseProfile(false);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool IsEqualToStrategy(MillStrategy otherStrat)
        {
            return IsEqualToStrategy(otherStrat, false);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        unsafe public bool IsPasswordProtected()
        {
            var res = Module1.aiuz(millStrategy()) ? true : false;
            GC.KeepAlive(this);
            return res;
        }


        /// <summary>
        /// The attribute lets this method see corrupted-state exceptions such as access violations
        /// from native code, so the finally block still calls base.Dispose(true) when amex fails
        /// that way; with disposing false only the base runs.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected sealed override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try 
                { 
                    amex(); 
                } 
                finally 
                { 
                    base.Dispose(true); 
                }
            }
            else
            {
                base.Dispose(false);
            }
        }
    }
}
