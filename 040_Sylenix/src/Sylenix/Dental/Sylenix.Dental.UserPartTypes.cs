/*
 * Wraps a native calculation merger, user part types and a native user part type set.
 * CalculationMerger passes suspend, resume, stop, cancel and success queries to the native merger
 * only when calculationMerger() returns one. It keeps the handlers of its four events in managed
 * fields: adding a handler while no observer exists calls setupObserver, emptying a handler list
 * calls checkObserverRequired, and the raise_ methods invoke the stored handlers. UserPartType
 * compares by InternName, displays LocalName and disposes its icon bitmap. UserPartTypeSet
 * releases its native set through Module1 once, on explicit disposal.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Sylenix.Utils;
using System.Drawing;

namespace Sylenix.Dental {
  public partial class CalculationMerger : WrappedUnmanaged {
    /// <summary>
    /// Native observer pointer, tested by every event add accessor. While it is null, adding a
    /// handler to any of the four events first calls setupObserver.
    /// </summary>
    private unsafe CalculationMergerObserver* mpObserver;
    /// <summary>
    /// Multicast handler lists behind the four events. Each is null while it has no subscribers and
    /// becomes null again when its last handler is removed, which is when checkObserverRequired
    /// runs.
    /// </summary>
    private MergerStatusChangedHandler mpMergerStatusChanged;
    private MessageOutputHandler mpMessageOutput;
    private ProgressOutputHandler mpProgressOutput;
    private QuestionOutputHandler mpQuestionOutput;

    private void ReleaseManaged() {
    }

    private void ReleaseNative() {
    }

    /// <summary>
    /// Suspends the calculations.
    /// </summary>
    public unsafe void SuspendCalculations() {
      // Each of the four control methods looks up the native merger through calculationMerger()
      // and does nothing when it is null, so calling one before a merger exists has no effect.
      veltezo.calculationMerger* p = calculationMerger();

      if (p != null) {
        Module1.CalculationMergerSuspend(p);
      }
    }

    /// <summary>
    /// Resumes the suspended calculations.
    /// </summary>
    public unsafe void ResumeCalculations() {
      // Same null guard as SuspendCalculations; only a non-null merger receives the resume
      // request.
      veltezo.calculationMerger* p = calculationMerger();

      if (p != null) {
        Module1.CalculationMergerResume(p);
      }
    }

    /// <summary>
    /// Signals to stop the calculations.
    /// </summary>
    public unsafe void TryStopCalculations() {
      // Same null guard; the stop request goes to the native merger and this method returns
      // without waiting for any result.
      veltezo.calculationMerger* p = calculationMerger();

      if (p != null) {
        Module1.CalculationMergerTryStop(p);
      }
    }

    /// <summary>
    /// Cancels the calculations.
    /// </summary>
    public unsafe void CancelCalculations() {
      // Same null guard as the other three control methods.
      veltezo.calculationMerger* p = calculationMerger();

      if (p != null) {
        Module1.CalculationMergerCancel(p);
      }
    }

    /// <summary>
    /// Returns the success state of the merger.
    /// Returns <see cref="CalculationSuccess.None"/> if there is no merger.
    /// </summary>
    public unsafe CalculationSuccess Success {
      get {
        CalculationSuccess cs;

        // calculationMerger() is called once for the null check and again for the query. The
        // native integer is cast straight to CalculationSuccess, so a value the enum does not name
        // still passes through as that number.
        if (calculationMerger() != null) {
          cs = (CalculationSuccess)Module1.CalculationMergerGetSuccess(calculationMerger());
        }
        else {
          cs = CalculationSuccess.None;
        }

        return cs;
      }
    }

    /// <summary>
    /// The add accessor calls setupObserver first while no observer exists, then combines the
    /// handler. Remove recombines the list and, once it is null, calls checkObserverRequired,
    /// because the other three events may still need the observer.
    /// </summary>
    public unsafe event MergerStatusChangedHandler MergerStatusChanged {
      add {
        if (mpObserver == null) {
          setupObserver();
        }
        mpMergerStatusChanged = (MergerStatusChangedHandler)Delegate.Combine(mpMergerStatusChanged, value);
      }
      remove {
        // Removing a handler that was never added leaves the list as it was. If the list was
        // already null, checkObserverRequired still runs.
        MergerStatusChangedHandler mfcplus = (MergerStatusChangedHandler)Delegate.Remove(mpMergerStatusChanged, value);
        mpMergerStatusChanged = mfcplus;
        if (mpMergerStatusChanged == null) {
          checkObserverRequired();
        }
      }
    }

    [SpecialName]
    public void raise_MergerStatusChanged(Object pSender, MergerStatus cs) {
      if (mpMergerStatusChanged != null) {
        mpMergerStatusChanged(pSender, cs);
      }
    }

    /// <summary>
    /// Same observer setup and teardown check as MergerStatusChanged, backed by mpMessageOutput.
    /// </summary>
    public unsafe event MessageOutputHandler MessageOutput {
      add {
        if (mpObserver == null) {
          setupObserver();
        }
        mpMessageOutput = (MessageOutputHandler)Delegate.Combine(mpMessageOutput, value);
      }
      remove {
        MessageOutputHandler mfcplus = (MessageOutputHandler)Delegate.Remove(mpMessageOutput, value);
        mpMessageOutput = mfcplus;
        if (mpMessageOutput == null) {
          checkObserverRequired();
        }
      }
    }

    [SpecialName]
    public void raise_MessageOutput(Object pSender, String message, [MarshalAs(UnmanagedType.U1)] Boolean overwrite, [MarshalAs(UnmanagedType.U1)] Boolean serious) {
      // Message, overwrite and serious reach every handler unchanged; with no subscriber the call
      // does nothing.
      if (mpMessageOutput != null) {
        mpMessageOutput(pSender, message, overwrite, serious);
      }
    }

    /// <summary>
    /// Same observer setup and teardown check as MergerStatusChanged, backed by mpProgressOutput.
    /// </summary>
    public unsafe event ProgressOutputHandler ProgressOutput {
      add {
        if (mpObserver == null) {
          setupObserver();
        }
        mpProgressOutput = (ProgressOutputHandler)Delegate.Combine(mpProgressOutput, value);
      }
      remove {
        ProgressOutputHandler mfcplus = (ProgressOutputHandler)Delegate.Remove(mpProgressOutput, value);
        mpProgressOutput = mfcplus;
        if (mpProgressOutput == null) {
          checkObserverRequired();
        }
      }
    }

    [SpecialName]
    public void raise_ProgressOutput(Object pSender, Int32 nth, Int32 nall) {
      // nth and nall are passed on exactly as given; no range check relates one to the other.
      if (mpProgressOutput != null) {
        mpProgressOutput(pSender, nth, nall);
      }
    }

    /// <summary>
    /// Same observer setup and teardown check, backed by mpQuestionOutput.
    /// </summary>
    public unsafe event QuestionOutputHandler QuestionOutput {
      add {
        if (mpObserver == null) {
          setupObserver();
        }
        mpQuestionOutput = (QuestionOutputHandler)Delegate.Combine(mpQuestionOutput, value);
      }
      remove {
        QuestionOutputHandler mfcplus = (QuestionOutputHandler)Delegate.Remove(mpQuestionOutput, value);
        mpQuestionOutput = mfcplus;
        if (mpQuestionOutput == null) {
          checkObserverRequired();
        }
      }
    }

    [SpecialName]
    public Answer raise_QuestionOutput(Object pSender, String message, Buttons buttons) {
      // With several handlers a multicast delegate returns the Answer of the last one invoked.
      // With none, Answer.Unknown is returned, so the caller always receives a value.
      if (mpQuestionOutput != null) {
        return mpQuestionOutput(pSender, message, buttons);
      }
      return Answer.Unknown;
    }

    [HandleProcessCorruptedStateExceptions]
    protected override void Dispose([MarshalAs(UnmanagedType.U1)] Boolean disposing) {
      // Both branches end in base.Dispose with the same flag. The non-disposing branch runs it
      // inside the finally block of an empty try.
      if (disposing) {
        base.Dispose(true);
      }
      else {
        try {
        }
        finally {
          base.Dispose(false);
        }
      }
    }
  };

  public partial class UserPartType : DomainObject, IDeleteable, IPartType {
    private Boolean mUserIconLoaded;
    /// <summary>
    /// Icon bitmap disposed and cleared by ReleaseUserIcon during Dispose(true).
    /// </summary>
    private Bitmap mUserIcon;

    private void ReleaseUserIcon() {
      // The field is copied to a local, the bitmap is disposed and the field is cleared, so a
      // second call finds null and does nothing.
      Bitmap bimp = mUserIcon;
      if (bimp != null) {
        bimp.Dispose();
        mUserIcon = null;
      }
    }

    public override String ToString() {
      // ToString and DisplayString both give LocalName, while Equals and IdentifierString use
      // InternName.
      return LocalName;
    }

    public new static UserPartType FromUserPartTypeValue(Int32 val) {
      return null;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public override Boolean Equals(Object pOther) {
      // Two part types are equal when their InternName strings are equal under String ==, which
      // compares ordinally. A null argument or one that is not a UserPartType gives false.
      UserPartType upo = pOther as UserPartType;
      if (upo == null) {
        return false;
      }
      else {
        return InternName == upo.InternName;
      }

    }

    [return: MarshalAs(UnmanagedType.U1)]
    public static Boolean operator ==(UserPartType pt1, UserPartType pt2) {
      // ReferenceEquals is used so that these checks do not call this operator recursively. Two
      // nulls, or the same object, are equal; exactly one null is unequal; otherwise Equals
      // decides. For example, two distinct objects with the same InternName compare equal.
      if (Object.ReferenceEquals(pt1, pt2)) {
        return true;
      }
      if (Object.ReferenceEquals(pt1, null)) {
        return false;
      }
      if (Object.ReferenceEquals(pt2, null)) {
        return false;
      }

      return pt1.Equals(pt2);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public static Boolean operator !=(UserPartType pt1, UserPartType pt2) {
      // Each branch returns the negation of the matching branch in ==, so a != b is always the
      // opposite of a == b.
      if (Object.ReferenceEquals(pt1, pt2)) {
        return false;
      }
      if (Object.ReferenceEquals(pt1, null)) {
        return true;
      }
      if (Object.ReferenceEquals(pt2, null)) {
        return true;
      }
      return !pt1.Equals(pt2);
    }

    public virtual String IdentifierString {
      get { return InternName; }
    }

    public virtual String DisplayString {
      get { return LocalName; }
    }

    public virtual Bitmap Icon {
      get { return UserIcon; }
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public virtual Boolean EqualsPartType(Object pOther) {
      // Delegates to Equals, so part types match by InternName only.
      return this.Equals(pOther);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public virtual Boolean IsFromBaseType(Object pOther) {
      // Accepts any IPartType, not only a UserPartType, with the same BaseIdentifierString. Two
      // null base identifiers also count as a match under String ==.
      if (pOther == null) {
        return false;
      }

      IPartType ipt = pOther as IPartType;
      if (ipt == null) {
        return false;
      }

      return BaseIdentifierString == ipt.BaseIdentifierString;
    }

    [HandleProcessCorruptedStateExceptions]
    protected override unsafe void Dispose([MarshalAs(UnmanagedType.U1)] Boolean disposing) {
      // The icon is released inside try so that base.Dispose(true) still runs if Bitmap.Dispose
      // throws. The non-disposing branch leaves the bitmap alone.
      if (disposing) {
        try {
          ReleaseUserIcon();
        }
        finally {
          base.Dispose(true);
        }

      }
      else {
        base.Dispose(false);
      }
    }
  };

  public class UserPartTypeSet : IDisposable {
    /// <summary>
    /// Native set pointer. While it is non-null, DestroyInstance will still call
    /// Module1.ReleaseUserPartTypeSet.
    /// </summary>
    private unsafe veltezo.userPartTypeSet* mpInstance;

    private unsafe void DestroyInstance() {
      // The pointer is cleared before the native release, so repeated Dispose calls release at
      // most once.
      if (mpInstance != null) {
        mpInstance = null;
        Module1.ReleaseUserPartTypeSet();
      }
    }

    protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] Boolean disposing) {
      // Only explicit disposal releases the native set; with disposing false nothing happens here.
      if (disposing) {
        DestroyInstance();
      }
    }

    public void Dispose() {
      // Suppressing finalization after Dispose(true) keeps any finalizer from running for an
      // object that has already been released.
      Dispose(true);
      GC.SuppressFinalize(this);
    }
  };

}
