/*
 * Managed face of a native calculation merger, with commands to suspend, resume, try to stop and
 * cancel, a Success status, and four events for status, messages, progress and questions. Commands
 * and Success fetch the native instance through calculationMerger() on each call. When that
 * instance is null, a command does nothing and Success reports CalculationSuccess.None. All four
 * events share one observer: the first subscription to any of them calls setupObserver if
 * mpObserver is null, and emptying a handler list calls checkObserverRequired. The raise_ methods
 * invoke the stored delegates.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using Sylenix.Utils;
using Sylenix.AppBase;
using std;


namespace Sylenix.Dental
{
    public sealed partial class CalculationMerger : WrappedUnmanaged
    {
        #region Members

        /// <summary>
        /// Null until the first event subscription. All four events share it, so setupObserver is
        /// called only while it is still null.
        /// </summary>
        private unsafe CalculationMergerObserver *mpObserver = null;
        #endregion

        #region IDisposable

        private void DisposeWrappedUnmanagedStart()
        {
        }

        private void DisposeWrappedUnmanagedEnd()
        {
        }
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected sealed override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Explicit disposal runs the start hook and finalization runs the end hook; in both
            // cases the finally passes the same flag on to the base class.
            if (disposing)
            {
                try
                {
                    this.DisposeWrappedUnmanagedStart();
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
                    this.DisposeWrappedUnmanagedEnd();
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }
        #endregion


        unsafe public void SuspendCalculations()
        {
            // The instance is looked up on each call instead of being cached, and a null instance
            // turns the command into a no-op.
            var _mpInstance = this.calculationMerger();
            if (_mpInstance != null)
                global::Module1.ajwp(_mpInstance);
            GC.KeepAlive(this);
        }
        unsafe public void ResumeCalculations()
        {
            var _mpInstance = this.calculationMerger();
            if (_mpInstance != null)
                global::Module1.ajwq(_mpInstance);
            GC.KeepAlive(this);
        }
        unsafe public void TryStopCalculations()
        {
            var _mpInstance = this.calculationMerger();
            if (_mpInstance != null)
                global::Module1.ajwr(_mpInstance);
            GC.KeepAlive(this);
        }
        unsafe public void CancelCalculations()
        {
            var _mpInstance = this.calculationMerger();
            if (_mpInstance != null)
                global::Module1.ajws(_mpInstance);
            GC.KeepAlive(this);
        }
        unsafe public CalculationSuccess Success
        {
            get
            {
                var _mpInstance = this.calculationMerger();
                CalculationSuccess _result;
                // A null instance gives CalculationSuccess.None. Otherwise the native integer is
                // cast to the enum without validation, so a value with no named member passes
                // through unchanged.
                if (_mpInstance == null)
                    _result = CalculationSuccess.None;
                else
                    _result = (CalculationSuccess)global::Module1.ajwt(_mpInstance);
                GC.KeepAlive(this);
                return _result;
            }
        }

        /// <summary>
        /// Backing delegate for MergerStatusChanged. It is null when no handler is attached, which
        /// the remove accessor tests.
        /// </summary>
        private MergerStatusChangedHandler mpMergerStatusChanged;

        unsafe public event MergerStatusChangedHandler MergerStatusChanged
        {
            add
            {
                // The observer is set up before the handler is added, and only if none exists yet,
                // so later subscriptions to any of the four events reuse it.
                if (this.mpObserver == null)
                    this.setupObserver();
                this.mpMergerStatusChanged += value;
            }
            remove
            {
                this.mpMergerStatusChanged -= value;
                // checkObserverRequired is called only when this event's list becomes empty;
                // removing one of several handlers does not call it.
                if (this.mpMergerStatusChanged == null)
                    this.checkObserverRequired();
            }
        }

        /// <summary>
        /// SpecialName marks this as the event's raise method. It does nothing when no handler is
        /// attached.
        /// </summary>
        [SpecialName]
        public void raise_MergerStatusChanged(object pSender, MergerStatus cs)
        {
            if (this.mpMergerStatusChanged != null)
                this.mpMergerStatusChanged(pSender, cs);
        }

        private MessageOutputHandler mpMessageOutput;

        unsafe public event MessageOutputHandler MessageOutput
        {
            add
            {
                if (this.mpObserver == null)
                    this.setupObserver();
                this.mpMessageOutput += value;
            }
            remove
            {
                this.mpMessageOutput -= value;
                if (this.mpMessageOutput == null)
                    this.checkObserverRequired();
            }
        }
        /// <summary>
        /// The message and the overwrite and serious flags go unchanged to every subscribed
        /// handler.
        /// </summary>
        [SpecialName]
        public void raise_MessageOutput(object pSender, string message, [MarshalAs(UnmanagedType.U1)] bool overwrite, [MarshalAs(UnmanagedType.U1)] bool serious)
        {
            if (this.mpMessageOutput != null)
                this.mpMessageOutput(pSender, message, overwrite, serious);
        }

        private ProgressOutputHandler mpProgressOutput;

        unsafe public event ProgressOutputHandler ProgressOutput
        {
            add
            {
                if (this.mpObserver == null)
                    this.setupObserver();
                this.mpProgressOutput += value;
            }
            remove
            {
                this.mpProgressOutput -= value;
                if (this.mpProgressOutput == null)
                    this.checkObserverRequired();
            }
        }
        /// <summary>
        /// nth and nall are passed through as given, for example nth 3 and nall 10; no ratio is
        /// computed here.
        /// </summary>
        [SpecialName]
        public void raise_ProgressOutput(object pSender, int nth, int nall, [MarshalAs(UnmanagedType.U1)] bool useColor, RgbColor color)
        {
            if (this.mpProgressOutput != null)
                this.mpProgressOutput(pSender, nth, nall, useColor, color);
        }

        private QuestionOutputHandler mpQuestionOutput;

        unsafe public event QuestionOutputHandler QuestionOutput
        {
            add
            {
                if (this.mpObserver == null)
                    this.setupObserver();
                this.mpQuestionOutput += value;
            }
            remove
            {
                this.mpQuestionOutput -= value;
                if (this.mpQuestionOutput == null)
                    this.checkObserverRequired();
            }
        }
        [SpecialName]
        public Answer raise_QuestionOutput(object pSender, string message, Buttons buttons)
        {
            // With several handlers attached, the multicast call returns only the last handler's
            // Answer.
            if (this.mpQuestionOutput != null)
                return this.mpQuestionOutput(pSender, message, buttons);
            // With no handler attached, the question is answered with Answer.Unknown instead of a
            // user choice.
            return Answer.Unknown;
        }

    }
}
