/*
 * Wraps a native autonesting object and relays its notifications to three managed events: status
 * changes, message text, and a result summary of sheet area, cut area and nested part count. The
 * first subscription to any of the events creates the shared native observer through
 * setupObserver. When a removal leaves one event's handler list empty, checkObserverRequired
 * decides whether the observer is still needed. The raise_ methods call whatever handlers are
 * registered at that moment and do nothing when none are.
 */
namespace Sylenix.Dental
{
    using System.Runtime.CompilerServices;
    using System.Runtime.ExceptionServices;
    
    using Sylenix.Utils;
    using System;
    
    #line 1 "Sylenix.Dental"
    public sealed partial class AutonestingModule : WrappedUnmanaged
    {
            /// <summary>
            /// Raw handle passed in through setHDLL and kept exactly as given, with no null or
            /// validity check.
            /// </summary>
            unsafe void *mhDLL;
            internal unsafe void setHDLL(void* hDLL)
            {
                mhDLL = hDLL;
            }

            /// <summary>
            /// Reinterprets the pointer held by the WrappedUnmanaged base as the native autonesting
            /// interface; there is no null check, so callers get whatever Unmanaged() returns,
            /// cast.
            /// </summary>
            public unsafe veltezo.iAutonesting* nestingModule()
            {
                return (veltezo.iAutonesting*)this.Unmanaged();
            }
    
            /// <summary>
            /// Shared by all three events and null until the first handler is added, so these
            /// accessors create no observer for a module that has no subscribers.
            /// </summary>
            private unsafe AutonestingObserver* mpObserver; // unmanaged observer instance
    
            public unsafe event NestingStatusChangedHandler NestingStatusChanged
            {
                add
                {
                    // The observer is created before the handler is combined, so the native hookup
                    // exists by the time the handler is in the list.
                    if (this.mpObserver == null)
                        this.setupObserver();
    
                    mpNestingStatusChanged = (NestingStatusChangedHandler)Delegate.Combine(mpNestingStatusChanged, value);
                }
                remove
                {
                    Delegate __pTmp = Delegate.Remove(this.mpNestingStatusChanged, value);
                    // Delegate.Remove returns null once the last handler is gone, and also when
                    // the list was already empty; only then is the observer checked. Removing one
                    // of two handlers leaves a non-null list and skips the check.
                    if (ReferenceEquals((this.mpNestingStatusChanged = (NestingStatusChangedHandler)__pTmp), null))
                        this.checkObserverRequired();
                }
            }
            
            private NestingStatusChangedHandler mpNestingStatusChanged; // managed event handler
            [SpecialName]
            public void raise_NestingStatusChanged(object pSender, Sylenix.Dental.NestingStatus ns)
            {
                // Skipping when null turns a raise with no subscribers into a no-op instead of a
                // NullReferenceException.
                if (!ReferenceEquals(this.mpNestingStatusChanged, null))
                {
                    // call registered event handlers
                    this.mpNestingStatusChanged(pSender, ns);
                }
            }
            public unsafe event NestingMessageOutputHandler NestingMessageOutput
            {
                add
                {
                    if (mpObserver == null)
                        setupObserver();
    
                    mpNestingMessageOutput = (NestingMessageOutputHandler)Delegate.Combine(mpNestingMessageOutput, value);
                }
                remove
                {
                    Delegate __pTmp = Delegate.Remove(this.mpNestingMessageOutput, value);
                    if (ReferenceEquals((this.mpNestingMessageOutput = (NestingMessageOutputHandler)__pTmp), null))
                        this.checkObserverRequired();
                }
            }
            
            private NestingMessageOutputHandler mpNestingMessageOutput; // managed event handler
            [SpecialName]
            public void raise_NestingMessageOutput(object pSender, string message)
            {
                if (!ReferenceEquals(this.mpNestingMessageOutput, null))
                {
                    // call registered event handlers
                    this.mpNestingMessageOutput(pSender, message);
                }
            }
            public unsafe event NestingResultOutputHandler NestingResultOutput
            {
                add
                {
                    if (mpObserver == null)
                        setupObserver();
    
                    mpNestingResultOutput = (NestingResultOutputHandler)Delegate.Combine(mpNestingResultOutput, value);
                }
                remove
                {
                    Delegate __pTmp = Delegate.Remove(this.mpNestingResultOutput, value);
                    if (ReferenceEquals((this.mpNestingResultOutput = (NestingResultOutputHandler)__pTmp), null))
                        this.checkObserverRequired();
                }
            }
            
            private NestingResultOutputHandler mpNestingResultOutput; // managed event handler
            /// <summary>
            /// Passes the three result figures through unchanged; nothing here checks that cut area
            /// stays within sheet area or that the part count is non-negative.
            /// </summary>
            [SpecialName]
            public void raise_NestingResultOutput(object pSender, double totalSheetArea, double totalCutArea, int totalPartsNested)
            {
                if (!ReferenceEquals(this.mpNestingResultOutput, null))
                {
                    // call registered event handlers
                    this.mpNestingResultOutput(pSender, totalSheetArea, totalCutArea, totalPartsNested);
                }
            }
    }
    
    #line default
}
