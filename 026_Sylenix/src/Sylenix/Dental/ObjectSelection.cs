/*
 * Wraps a native object selection and turns its notifications into four managed events: object
 * added, object removed, cleared and changed. All four share one native observer, created by
 * setupObserver on the first add to any event while mpObserver is null. When a removal empties one
 * event's handler list, checkObserverRequired decides whether the observer is still needed. Clear
 * and EnableSelectionChangedEvent forward to the native selection only when mpSelection is
 * non-null. Dispose routes true and false to different cleanup methods.
 */
namespace Sylenix.Dental
{
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using System.Runtime.ExceptionServices;
    
    using System;
    
    #line 1 "Sylenix.Dental"
    public sealed partial class ObjectSelection : IDisposable
    {
            /// <summary>
            /// Created on demand by the event add accessors and shared by all four events.
            /// </summary>
            private unsafe objectSelectionObserver* mpObserver;
            /// <summary>
            /// Native selection; when it is null, Clear and the EnableSelectionChangedEvent setter
            /// do nothing except call GC.KeepAlive.
            /// </summary>
            private unsafe veltezo.objectSelection* mpSelection;

            public unsafe event ObjectAddedHandler ObjectAdded
            {
                add
                {
                    // Subscribing to any one event is enough to create the observer; later
                    // subscriptions to the other events reuse it.
                    if (this.mpObserver == null)
                        this.setupObserver();
    
                    mpObjectAdded = (ObjectAddedHandler)Delegate.Combine(mpObjectAdded, value);
                }
                remove
                {
                    Delegate __pTmp = Delegate.Remove(this.mpObjectAdded, value);
                    // The field is assigned first and then tested, so checkObserverRequired runs
                    // only when no ObjectAdded handler remains. Removing a handler from an already
                    // empty list also yields null and triggers the check.
                    if (ReferenceEquals((this.mpObjectAdded = (ObjectAddedHandler)__pTmp), null))
                        this.checkObserverRequired();
                }
            }
            
            private ObjectAddedHandler mpObjectAdded; // managed event handler
            [SpecialName]
            public void raise_ObjectAdded(object pSender, object pObj)
            {
                // A multicast call runs the handlers synchronously, in subscription order, and an
                // exception from one handler stops the ones after it.
                if (!ReferenceEquals(this.mpObjectAdded, null))
                {
                    // call registered event handlers
                    this.mpObjectAdded(pSender, pObj);
                }
            }
            public unsafe event ObjectRemovedHandler ObjectRemoved
            {
                add
                {
                    if (mpObserver == null)
                        setupObserver();
    
                    mpObjectRemoved = (ObjectRemovedHandler)Delegate.Combine(mpObjectRemoved, value);
                }
                remove
                {
                    Delegate __pTmp = Delegate.Remove(this.mpObjectRemoved, value);
                    if (ReferenceEquals((this.mpObjectRemoved = (ObjectRemovedHandler)__pTmp), null))
                        this.checkObserverRequired();
                }
            }
            
            private ObjectRemovedHandler mpObjectRemoved; // managed event handler
            [SpecialName]
            public void raise_ObjectRemoved(object pSender, object pObj)
            {
                if (!ReferenceEquals(this.mpObjectRemoved, null))
                {
                    // call registered event handlers
                    this.mpObjectRemoved(pSender, pObj);
                }
            }
            public unsafe event ClearedHandler Cleared
            {
                add
                {
                    if (mpObserver == null)
                        setupObserver();
    
                    mpCleared = (ClearedHandler)Delegate.Combine(mpCleared, value);
                }
                remove
                {
                    Delegate __pTmp = Delegate.Remove(this.mpCleared, value);
                    if (ReferenceEquals((this.mpCleared = (ClearedHandler)__pTmp), null))
                        this.checkObserverRequired();
                }
            }
            
            private ClearedHandler mpCleared; // managed event handler
            [SpecialName]
            public void raise_Cleared(object pSender)
            {
                if (!ReferenceEquals(this.mpCleared, null))
                {
                    // call registered event handlers
                    this.mpCleared(pSender);
                }
            }
            public unsafe event ChangedHandler Changed
            {
                add
                {
                    if (this.mpObserver == null)
                        this.setupObserver();
    
                    mpChanged = (ChangedHandler)Delegate.Combine(mpChanged, value);
                }
                remove
                {
                    Delegate __pTmp = Delegate.Remove(this.mpChanged, value);
                    if (ReferenceEquals((this.mpChanged = (ChangedHandler)__pTmp), null))
                        this.checkObserverRequired();
                }
            }
            
            private ChangedHandler mpChanged; // managed event handler
            [SpecialName]
            public void raise_Changed(object pSender)
            {
                if (!ReferenceEquals(this.mpChanged, null))
                {
                    // call registered event handlers
                    this.mpChanged(pSender);
                }
            }
    
            private object[] mSelObjects;
    
            /// <summary>
            /// Write-only: there is no getter, so the current state cannot be read back through
            /// this property.
            /// </summary>
            public unsafe bool EnableSelectionChangedEvent
            {
                [param: MarshalAs(UnmanagedType.U1)]
                set
                {
                    veltezo.objectSelection* __pTmp = this.mpSelection;
                    if (__pTmp != null)
                    {
                        // The native call receives the negated value: setting true passes false to
                        // ajpv, and setting false passes true.
                        bool flag;
                        if (!value)
                            flag = true;
                        else
                            flag = false;
    
                        bool t = flag;
                        veltezo.ajpv(__pTmp, t);
                    }
                    GC.KeepAlive(this);
                }
            }
    
            public unsafe void Clear()
            {
                veltezo.objectSelection* __pTmp = this.mpSelection;
                if (__pTmp != null)
                    veltezo.alhc(__pTmp);
    
                GC.KeepAlive(this);
            }

            /// <summary>
            /// True goes to aodu and false to aodv, so explicit disposal and the other path use
            /// separate cleanup.
            /// </summary>
            [HandleProcessCorruptedStateExceptions]
            protected void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
            {
                if (A_0)
                    this.aodu();
                else
                {
                    this.aodv();
                }
            }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
    
    #line default
}
