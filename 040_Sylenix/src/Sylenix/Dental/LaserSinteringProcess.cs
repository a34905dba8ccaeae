/*
 * Wraps a native laser sintering process. Start, suspend, resume, stop and cancel are forwarded to
 * the object from laserSinteringProcess(), and each does nothing when that object is null. Four
 * events share one observer pointer. Adding a handler to any of them first calls setupObserver
 * while mpObserver is null, and removing the last handler of one event calls
 * checkObserverRequired. The raise_ methods invoke the stored handler lists and do nothing when no
 * one subscribed; a question then returns Answer.Unknown.
 */
using System;
using System.Runtime.CompilerServices;
using Sylenix.Utils;

namespace Sylenix.Dental
{
    public partial class LaserSinteringProcess : WrappedUnmanaged
    {
        /// <summary>
        /// Shared by all four events; the add accessors treat null as the signal to call
        /// setupObserver.
        /// </summary>
        unsafe LaserSinteringProcessObserver* mpObserver;
        /// <summary>
        /// Handler lists behind the events; each is null when empty, which the remove accessors
        /// test before calling checkObserverRequired.
        /// </summary>
        private CalculationStatusChangedHandler mpCalculationStatusChanged;
        private MessageOutputHandler mpMessageOutput;
        private ProgressOutputHandler mpProgressOutput;
        private QuestionOutputHandler mpQuestionOutput;

        void checkNotifyDataAdded()
        {
        }

        void checkNotifyDataRemoved()
        {
        }

        public unsafe void StartCalculations()
        {
            // The pointer is held in a local so the null check and the call use the same one; with
            // no native object the request is silently ignored.
            veltezo.laserSinteringProcess* p = this.laserSinteringProcess();
            if (p != null) p->startCalculations();
        }

        public unsafe void SuspendCalculations()
        {
            veltezo.laserSinteringProcess* p = this.laserSinteringProcess();
            if (p != null) p->suspendCalculations();
        }

        public unsafe void ResumeCalculations()
        {
            veltezo.laserSinteringProcess* p = this.laserSinteringProcess();
            if (p != null) p->resumeCalculations();
        }

        public unsafe void TryStopCalculations()
        {
            veltezo.laserSinteringProcess* p = this.laserSinteringProcess();
            if (p != null) p->tryStopCalculations();
        }

        public unsafe void CancelCalculations()
        {
            veltezo.laserSinteringProcess* p = this.laserSinteringProcess();
            if (p != null) p->cancelCalculations();
        }

        public unsafe CalculationSuccess Success
        {
            get
            {
                // With no native process the result is CalculationSuccess.None rather than an
                // error; the native code is cast by numeric value, so both enums must agree.
                if (this.laserSinteringProcess() != null)
                {
                    return (CalculationSuccess)this.laserSinteringProcess()->getSuccess();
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
                // Runs before the handler is stored, and only while mpObserver is still null.
                if (mpObserver == null)
                {
                    setupObserver();
                }
                mpCalculationStatusChanged += value;
            }
            remove
            {
                // Delegate subtraction removes the last matching occurrence and leaves the list
                // unchanged if value was never added. With a single handler A, A - A is null,
                // which triggers checkObserverRequired.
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
                // Handlers run synchronously on the calling thread, in subscription order.
                mpCalculationStatusChanged(pSender, cs);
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
                // With several handlers, only the last handler's answer is returned.
                return mpQuestionOutput(pSender, message, buttons);
            }
            else return Answer.Unknown;
        }

		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            // Either branch passes the disposing flag unchanged to base.Dispose.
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
