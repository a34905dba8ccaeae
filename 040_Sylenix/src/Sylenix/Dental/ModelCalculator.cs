/*
 * Wraps a native model calculator. Suspend, resume, stop and cancel are forwarded to the object
 * from modelCalculator(). IsRunning and Success report its state, and when that object is null
 * they fall back to false and None while the commands do nothing. Five events share one observer
 * pointer: a handler added while mpObserver is null triggers setupObserver, and removing the last
 * handler of any one event calls checkObserverRequired. The raise_ methods pass their arguments to
 * the stored handlers and do nothing when none are attached; a question then returns
 * Answer.Unknown.
 */
using System;
using System.Runtime.CompilerServices;
using Sylenix.Utils;

namespace Sylenix.Dental
{
    public partial class ModelCalculator : WrappedUnmanaged
    {
        /// <summary>
        /// Shared by all five events; the add accessors call setupObserver only while this is null.
        /// </summary>
        unsafe ModelCalculatorObserver* mpObserver;
        private CalculationStatusChangedHandler mpCalculationStatusChanged;

        /// <summary>
        /// Null whenever the event has no handlers, which is what the remove accessor tests.
        /// </summary>
        private NCCalculationStatusChangedHandler mpNCCalculationStatusChanged;
        private MessageOutputHandler mpMessageOutput;
        private ProgressOutputHandler mpProgressOutput;
        private QuestionOutputHandler mpQuestionOutput;

        void checkNotifyDataAdded()
        {
        }

        void checkNotifyDataRemoved()
        {
        }

        public unsafe void SuspendCalculations()
        {
            // Held in a local so the check and the call use one pointer; without a native
            // calculator the request is ignored.
            veltezo.modelCalculator* p = this.modelCalculator();
            if (p != null) p->suspendCalculations();
        }

        public unsafe void ResumeCalculations()
        {
            veltezo.modelCalculator* p = this.modelCalculator();
            if (p != null) p->resumeCalculations();
        }

        public unsafe void TryStopCalculations()
        {
            veltezo.modelCalculator* p = this.modelCalculator();
            if (p != null) p->tryStopCalculations();
        }

        public unsafe void CancelCalculations()
        {
            veltezo.modelCalculator* p = this.modelCalculator();
            if (p != null) p->cancelCalculations();
        }

        public unsafe bool IsRunning
        {
            get
            {
                // modelCalculator() is called again for the query; a missing native calculator
                // reads as not running.
                if (this.modelCalculator() != null)
                {
                    return this.modelCalculator()->isRunning();
                }
                else return false;
            }
        }

        public unsafe CalculationSuccess Success
        {
            get
            {
                if (this.modelCalculator() != null)
                {
                    // The native result is converted by numeric value, so both enums must keep
                    // matching values; no native calculator gives None.
                    return (CalculationSuccess)this.modelCalculator()->getSuccess();
                }
                else
                {
                    return CalculationSuccess.None;
                }
            }
        }

        public unsafe event CalculationStatusChangedHandler CalculationStatusChanged
        {
            add
            {
                if (mpObserver == null)
                {
                    setupObserver();
                }
                mpCalculationStatusChanged += value;
            }
            remove
            {
                // Delegate subtraction removes the last matching occurrence; if value was never
                // added the list is unchanged and stays non-null.
                CalculationStatusChangedHandler h = mpCalculationStatusChanged - value; 
                mpCalculationStatusChanged = h;
                if (h == null) checkObserverRequired();
           }
        }

        [SpecialName]
        public void raise_CalculationStatusChanged(Object pSender, CalculationStatus cs)
        {
            if (mpCalculationStatusChanged != null)
            {
                mpCalculationStatusChanged(pSender, cs);
            }
        }

        public unsafe event NCCalculationStatusChangedHandler NCCalculationStatusChanged
        {
            add
            {
                if (mpObserver == null)
                {
                    setupObserver();
                }
                mpNCCalculationStatusChanged += value;
            }
            remove
            {
                // With one handler A, removing A leaves null and checkObserverRequired runs; with
                // A and B, removing A leaves B and nothing else happens.
                NCCalculationStatusChangedHandler h = mpNCCalculationStatusChanged - value; 
                mpNCCalculationStatusChanged = h;
                if (h == null) checkObserverRequired();
           }
        }

        [SpecialName]
        public void raise_NCCalculationStatusChanged(Object pSender, bool finalEvent, string file)
        {
            if (mpNCCalculationStatusChanged != null)
            {
                // finalEvent and file are handed on unchanged; handlers run synchronously in
                // subscription order.
                mpNCCalculationStatusChanged(pSender, finalEvent, file);
            }
        }

        public unsafe event MessageOutputHandler MessageOutput
        {
            add
            {
                if (mpObserver == null)
                {
                    setupObserver();
                }
                mpMessageOutput += value;
            }
            remove
            {
                MessageOutputHandler h = mpMessageOutput - value; 
                mpMessageOutput = h;
                if (h == null) checkObserverRequired();
           }
        }

        [SpecialName]
        public void raise_MessageOutput(Object pSender, string message, bool overwrite, bool serious)
        {
            if (mpMessageOutput != null)
            {
                mpMessageOutput(pSender, message, overwrite, serious);
            }
        }

        public unsafe event ProgressOutputHandler ProgressOutput
        {
            add
            {
                if (mpObserver == null)
                {
                    setupObserver();
                }
                mpProgressOutput += value;
            }
            remove
            {
                ProgressOutputHandler h = mpProgressOutput - value; 
                mpProgressOutput = h;
                if (h == null) checkObserverRequired();
           }
        }

        [SpecialName]
        public void raise_ProgressOutput(Object pSender, int nth, int nall)
        {
            if (mpProgressOutput != null)
            {
                mpProgressOutput(pSender, nth, nall);
            }
        }

        public unsafe event QuestionOutputHandler QuestionOutput
        {
            add
            {
                if (mpObserver == null)
                {
                    setupObserver();
                }
                mpQuestionOutput += value;
            }
            remove
            {
                QuestionOutputHandler h = mpQuestionOutput - value; 
                mpQuestionOutput = h;
                if (h == null) checkObserverRequired();
           }
        }

        [SpecialName]
        public Answer raise_QuestionOutput(Object pSender, string message, Buttons buttons)
        {
            if (mpQuestionOutput != null)
            {
                // With several handlers, only the last one's answer is returned.
                return mpQuestionOutput(pSender, message, buttons);
            }
            else return Answer.Unknown;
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
