/*
 * Controls a native model calculation and passes its notifications to .NET event handlers. Every
 * control method and query gets the native calculator through modelCalculator(). When that returns
 * null, control methods do nothing and queries return false or CalculationSuccess.None. Five
 * events share one native observer: subscribing to any of them creates the observer if it is
 * missing. When removing a handler empties one event, checkObserverRequired is called. The raise_
 * methods forward their arguments to the subscribed handlers. QuestionOutput also returns an
 * answer to the caller, which is Answer.Unknown when nobody listens.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;
using Sylenix.Utils;

// ---------------------------------------------------------------------------
namespace Sylenix.Dental
{
  // ---------------------------------------------------------------------------	
  public sealed partial class ModelCalculator
    : WrappedUnmanaged
  {
    /// <summary>
    /// The managed path runs onDispose and the finalizer path runs onFinalize. The finally blocks
    /// make sure base.Dispose receives the same flag even if a hook throws.
    /// </summary>
    [HandleProcessCorruptedStateExceptions]
    protected sealed override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
      if (disposing)
      {
        try
        {
          this.onDispose();
        }
        finally
        {
          base.Dispose(true);
        }
        return;
      }
      try
      {
        this.onFinalize();
      }
      finally
      {
        base.Dispose(false);
      }
    }
    // ---------------------------------------------------------------------------	
    public unsafe void SuspendCalculations()
    {
      // The pointer is fetched once and reused, so the null check and the native call use the same
      // value. Resume, TryStop and Cancel follow the same pattern.
      veltezo.modelCalculator* pCalculator = this.modelCalculator();
      if (pCalculator != null)
      {
        Module1.g_velteZo_dll_ModelCalculator_SuspendCalculations(pCalculator);
      }
    }
    // ---------------------------------------------------------------------------	
    public unsafe void ResumeCalculations()
    {
      veltezo.modelCalculator* pCalculator = this.modelCalculator();
      if (pCalculator != null)
      {
        Module1.g_velteZo_dll_ModelCalculator_ResumeCalculations(pCalculator);
      }
    }
    // ---------------------------------------------------------------------------	
    public unsafe void TryStopCalculations()
    {
      veltezo.modelCalculator* pCalculator = this.modelCalculator();
      if (pCalculator != null)
      {
        Module1.g_velteZo_dll_ModelCalculator_TryStopCalculations(pCalculator);
      }
    }
    // ---------------------------------------------------------------------------	
    public unsafe void CancelCalculations()
    {
      veltezo.modelCalculator* pCalculator = this.modelCalculator();
      if (pCalculator != null)
      {
        Module1.g_velteZo_dll_ModelCalculator_CancelCalculations(pCalculator);
      }
    }
    // ---------------------------------------------------------------------------	
    public unsafe bool IsRunning
    {
      [return: MarshalAs(UnmanagedType.U1)]
      get
      {
        bool result;
        // The getter calls modelCalculator() twice, once for the check and once for the call. It
        // returns false when no native calculator is present.
        if (this.modelCalculator() != null)
        {
          result = Module1.g_velteZo_dll_ModelCalculator_IsRunning(this.modelCalculator());
        }
        else
        {
          result = false;
        }
        return result;
      }
    }
    // ---------------------------------------------------------------------------	
    public unsafe CalculationSuccess Success
    {
      get
      {
        CalculationSuccess result;
        if (this.modelCalculator() != null)
        {
          // The native result is cast straight to CalculationSuccess without a range check, so an
          // unknown native value comes through as an undeclared enum value.
          result = (CalculationSuccess)Module1.g_velteZo_dll_ModelCalculator_Success(this.modelCalculator());
        }
        else
        {
          // With no native calculator, the result is None rather than an exception.
          result = CalculationSuccess.None;
        }
        return result;
      }
    }
    // ---------------------------------------------------------------------------	
    public unsafe event CalculationStatusChangedHandler CalculationStatusChanged
    {
      add
      {
        if(this.mpObserver == null)
        {
          // One observer serves all five events, so subscribing to any of them is enough to create
          // it.
          this.setupObserver();
        }
        this.mpCalculationStatusChanged = (CalculationStatusChangedHandler)Delegate.Combine(this.mpCalculationStatusChanged, value);
      }
      remove
      {
        // Delegate.Remove returns null after the last handler is gone. Only then is the observer
        // checked, since the other events may still have handlers.
        MulticastDelegate remainingHandlers = (MulticastDelegate)Delegate.Remove(this.mpCalculationStatusChanged, value);
        this.mpCalculationStatusChanged = (CalculationStatusChangedHandler)remainingHandlers;
        if(remainingHandlers == null)
        {
          this.checkObserverRequired();
        }
      }
    }
    // ---------------------------------------------------------------------------	
    [SpecialName]
    public void raise_CalculationStatusChanged(object pSender, CalculationStatus cs)
    {
      if(this.mpCalculationStatusChanged != null)
      {
        // The status value is passed to every handler unchanged.
        this.mpCalculationStatusChanged(pSender, cs);
      }
    }
    // ---------------------------------------------------------------------------	
    public unsafe event NCCalculationStatusChangedHandler NCCalculationStatusChanged
    {
      add
      {
        if(this.mpObserver == null)
        {
          this.setupObserver();
        }
        this.mpNCCalculationStatusChanged = (NCCalculationStatusChangedHandler)Delegate.Combine(this.mpNCCalculationStatusChanged, value);
      }
      remove
      {
        MulticastDelegate remainingHandlers = (MulticastDelegate)Delegate.Remove(this.mpNCCalculationStatusChanged, value);
        this.mpNCCalculationStatusChanged = (NCCalculationStatusChangedHandler)remainingHandlers;
        if(remainingHandlers == null)
        {
          this.checkObserverRequired();
        }
      }
    }
    // ---------------------------------------------------------------------------	
    [SpecialName]
    public void raise_NCCalculationStatusChanged(object pSender, [MarshalAs(UnmanagedType.U1)] bool finalEvent, string file)
    {
      // finalEvent and the file string are forwarded as they are; nothing here interprets them.
      if(this.mpNCCalculationStatusChanged != null)
      {
        this.mpNCCalculationStatusChanged(pSender, finalEvent, file);
      }
    }
    // ---------------------------------------------------------------------------	
    public unsafe event MessageOutputHandler MessageOutput
    {
      add
      {
        if(this.mpObserver == null)
        {
          this.setupObserver();
        }
        this.mpMessageOutput = (MessageOutputHandler)Delegate.Combine(this.mpMessageOutput, value);
      }
      remove
      {
        MulticastDelegate remainingHandlers = (MulticastDelegate)Delegate.Remove(this.mpMessageOutput, value);
        this.mpMessageOutput = (MessageOutputHandler)remainingHandlers;
        if(remainingHandlers == null)
        {
          this.checkObserverRequired();
        }
      }
    }
    // ---------------------------------------------------------------------------	
    [SpecialName]
    public void raise_MessageOutput(object pSender, string message, [MarshalAs(UnmanagedType.U1)] bool overwrite, [MarshalAs(UnmanagedType.U1)] bool serious)
    {
      // The overwrite and serious flags are passed through without interpretation.
      if(this.mpMessageOutput != null)
      {
        this.mpMessageOutput(pSender, message, overwrite, serious);
      }
    }
    // ---------------------------------------------------------------------------	
    public unsafe event ProgressOutputHandler ProgressOutput
    {
      add
      {
        if(this.mpObserver == null)
        {
          this.setupObserver();
        }
        this.mpProgressOutput = (ProgressOutputHandler)Delegate.Combine(this.mpProgressOutput, value);
      }
      remove
      {
        MulticastDelegate remainingHandlers = (MulticastDelegate)Delegate.Remove(this.mpProgressOutput, value);
        this.mpProgressOutput = (ProgressOutputHandler)remainingHandlers;
        if(remainingHandlers == null)
        {
          this.checkObserverRequired();
        }
      }
    }
    // ---------------------------------------------------------------------------	
    [SpecialName]
    public void raise_ProgressOutput(object pSender, int nth, int nall)
    {
      if(this.mpProgressOutput != null)
      {
        // nth and nall are forwarded unchanged; nothing checks that nth is at most nall or that
        // nall is nonzero.
        this.mpProgressOutput(pSender, nth, nall);
      }
    }
    // ---------------------------------------------------------------------------	
    public unsafe event QuestionOutputHandler QuestionOutput
    {
      add
      {
        if(this.mpObserver == null)
        {
          this.setupObserver();
        }
        this.mpQuestionOutput = (QuestionOutputHandler)Delegate.Combine(this.mpQuestionOutput, value);
      }
      remove
      {
        MulticastDelegate remainingHandlers = (MulticastDelegate)Delegate.Remove(this.mpQuestionOutput, value);
        this.mpQuestionOutput = (QuestionOutputHandler)remainingHandlers;
        if(remainingHandlers == null)
        {
          this.checkObserverRequired();
        }
      }
    }
    // ---------------------------------------------------------------------------	
    [SpecialName]
    public Answer raise_QuestionOutput(object pSender, string message, Buttons buttons)
    {
      Answer result;
      if(this.mpQuestionOutput != null)
      {
        // With several handlers, the multicast call returns only the last handler's Answer and
        // discards the earlier ones.
        result = this.mpQuestionOutput(pSender, message, buttons);
      }
      else
      {
        // With no handlers, Answer.Unknown is returned, so the native side always gets a value.
        result = Answer.Unknown;
      }
      return result;
    }
    // ---------------------------------------------------------------------------	
    private void onDispose()
    {
    }
    // ---------------------------------------------------------------------------	
    private void onFinalize()
    {
    }
    /// <summary>
    /// The shared observer for all five events. It is null until the first subscription.
    /// </summary>
    private unsafe ModelCalculatorObserver* mpObserver;
    /// <summary>
    /// Backing delegates for the five events. Each is null while its event has no handlers.
    /// </summary>
    private CalculationStatusChangedHandler mpCalculationStatusChanged;
    private NCCalculationStatusChangedHandler mpNCCalculationStatusChanged;
    private MessageOutputHandler mpMessageOutput;
    private ProgressOutputHandler mpProgressOutput;
    private QuestionOutputHandler mpQuestionOutput;
  }
}
