/*
 * Drives a native laser sintering calculation and relays its notifications as .NET events. The
 * control methods and Success each look up the native process through laserSinteringProcess().
 * When it is null they do nothing, or Success reports CalculationSuccess.None. The four events
 * share one observer in mpObserver: adding a handler calls setupObserver while none exists, and
 * emptying an event's list calls checkObserverRequired. The raise_ methods invoke the stored
 * handler lists.
 */
using Sylenix.Utils;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Sylenix.Dental
{
    public sealed partial class LaserSinteringProcess : WrappedUnmanaged
    {
        /// <summary>
        /// Null until a handler is first added to any of the four events; the add accessors call
        /// setupObserver only while it is null.
        /// </summary>
        private unsafe LaserSinteringProcessObserver* mpObserver;
        /// <summary>
        /// Each of these four fields holds the combined handler list of one event; null means no
        /// subscribers.
        /// </summary>
        private CalculationStatusChangedHandler mpCalculationStatusChanged;
        private MessageOutputHandler mpMessageOutput;
        private ProgressOutputHandler mpProgressOutput;
        private QuestionOutputHandler mpQuestionOutput;


        private void ReleaseUnmanaged()
        {
        }

        private void ReleaseManaged()
        {
        }


        /// <summary>
        /// The pointer is fetched fresh on each call, so these methods become no-ops rather than
        /// throwing once it is null.
        /// </summary>
        public unsafe void StartCalculations()
        {
            fmdental.laserSinteringProcess* process = this.laserSinteringProcess();
            if (process != null)
            {
                Module1.akuh(process);
            }
        }

        public unsafe void SuspendCalculations()
        {
            fmdental.laserSinteringProcess* process = this.laserSinteringProcess();
            if (process != null)
            {
                Module1.akui(process);
            }
        }

        public unsafe void ResumeCalculations()
        {
            fmdental.laserSinteringProcess* process = this.laserSinteringProcess();
            if (process != null)
            {
                Module1.akuj(process);
            }
        }

        public unsafe void TryStopCalculations()
        {
            fmdental.laserSinteringProcess* process = this.laserSinteringProcess();
            if (process != null)
            {
                Module1.akuk(process);
            }
        }

        public unsafe void CancelCalculations()
        {
            fmdental.laserSinteringProcess* process = this.laserSinteringProcess();
            if (process != null)
            {
                Module1.akul(process);
            }
        }

        public unsafe CalculationSuccess Success
        {
            get
            {
                CalculationSuccess success;
                // laserSinteringProcess() is called twice, once for the test and once for the
                // query. The cast maps the native result to CalculationSuccess by number.
                if (this.laserSinteringProcess() != null)
                {
                    success = (CalculationSuccess)Module1.akum(this.laserSinteringProcess());
                }
                else
                {
                    success = CalculationSuccess.None;
                }
                return success;
            }
        }

        public unsafe event CalculationStatusChangedHandler CalculationStatusChanged
        {
            add
            {
                // The observer is set up before the handler is stored, so it exists by the time
                // the first handler is registered. Later adds see a non-null mpObserver and skip
                // setup.
                if (this.mpObserver == null)
                {
                    setupObserver();
                }
                // Delegate.Combine with a null value returns the existing list, so adding null
                // leaves the event unchanged.
                mpCalculationStatusChanged = (CalculationStatusChangedHandler)Delegate.Combine(this.mpCalculationStatusChanged, value);
            }
            remove
            {
                // Removing a handler that is not in the list leaves the list unchanged. Whenever
                // the list ends up null, checkObserverRequired is called, including when it was
                // already empty.
                this.mpCalculationStatusChanged = (CalculationStatusChangedHandler)Delegate.Remove(this.mpCalculationStatusChanged, value);
                if (mpCalculationStatusChanged == null)
                {
                    checkObserverRequired();
                }
            }
        }
        [SpecialName]
        public unsafe void raise_CalculationStatusChanged(object pSender, Sylenix.Dental.CalculationStatus cs)
        {
            // Copying the field to a local means a remove on another thread between the null test
            // and the call cannot turn the invocation into a null dereference.
            CalculationStatusChangedHandler mpCalculationStatusChanged = this.mpCalculationStatusChanged;
            if (mpCalculationStatusChanged != null)
            {
                mpCalculationStatusChanged(pSender, cs);
            }
        }


        public unsafe event MessageOutputHandler MessageOutput
        {
            add
            {
                if (this.mpObserver == null)
                {
                    setupObserver();
                }
                mpMessageOutput = (MessageOutputHandler)Delegate.Combine(this.mpMessageOutput, value);
            }
            remove
            {
                this.mpMessageOutput = (MessageOutputHandler)Delegate.Remove(this.mpMessageOutput, value);
                if (mpMessageOutput == null)
                {
                    checkObserverRequired();
                }
            }
        }
        [SpecialName]
        public unsafe void raise_MessageOutput(object pSender, string message, [MarshalAs(UnmanagedType.U1)] bool overwrite, [MarshalAs(UnmanagedType.U1)] bool serious)
        {
            // message, overwrite and serious go unchanged to every subscribed handler, in
            // subscription order.
            MessageOutputHandler mpMessageOutput = this.mpMessageOutput;
            if (mpMessageOutput != null)
            {
                mpMessageOutput(pSender, message, overwrite, serious);
            }
        }

        public unsafe event ProgressOutputHandler ProgressOutput
        {
            add
            {
                if (this.mpObserver == null)
                {
                    setupObserver();
                }
                mpProgressOutput = (ProgressOutputHandler)Delegate.Combine(this.mpProgressOutput, value);
            }
            remove
            {
                this.mpProgressOutput = (ProgressOutputHandler)Delegate.Remove(this.mpProgressOutput, value);
                if (mpProgressOutput == null)
                {
                    checkObserverRequired();
                }
            }
        }
        [SpecialName]
        public unsafe void raise_ProgressOutput(object pSender, int nth, int nall)
        {
            ProgressOutputHandler mpProgressOutput = this.mpProgressOutput;
            if (mpProgressOutput != null)
            {
                // nth and nall are forwarded as given, with no check on their values.
                mpProgressOutput(pSender, nth, nall);
            }
        }

        public unsafe event QuestionOutputHandler QuestionOutput
        {
            add
            {
                if (this.mpObserver == null)
                {
                    setupObserver();
                }
                mpQuestionOutput = (QuestionOutputHandler)Delegate.Combine(this.mpQuestionOutput, value);
            }
            remove
            {
                this.mpQuestionOutput = (QuestionOutputHandler)Delegate.Remove(this.mpQuestionOutput, value);
                if (mpQuestionOutput == null)
                {
                    checkObserverRequired();
                }
            }
        }
        [SpecialName]
        public unsafe Sylenix.Dental.Answer raise_QuestionOutput(object pSender, string message, Sylenix.Dental.Buttons buttons)
        {
            // With no subscriber the answer is Answer.Unknown. With several subscribers, every
            // handler runs in order but only the last handler's result is returned: handlers
            // returning a and then b yield b.
            QuestionOutputHandler mpQuestionOutput = this.mpQuestionOutput;
            if (mpQuestionOutput != null)
            {
                return mpQuestionOutput(pSender, message, buttons);
            }
            return Answer.Unknown;
        }

        [HandleProcessCorruptedStateExceptions()]
        protected sealed override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Both branches call base.Dispose from a finally, so base cleanup still runs if
            // ReleaseManaged or ReleaseUnmanaged throws.
            if (disposing)
            {
                try
                {
                    this.ReleaseManaged();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                try
                {
                    this.ReleaseUnmanaged();
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }
    }
}
