/*
 * Wraps a native milling-machine connection for managed callers. Status flags are read and written
 * through native calls, process actions are forwarded, and native notifications reach subscribers
 * as events. Each member first fetches the native connection through machineConnect(), checks it,
 * and then fetches it again for the call itself, so no pointer is held between members. The three
 * events share one native observer pointer, which the first subscription creates through
 * setupObserver; a removal that empties a list calls checkObserverRequired. Dispose(bool) runs a
 * local hook before the base WrappedUnmanaged cleanup on both the explicit path and the finalizer
 * path.
 */
using System;
using System.Collections.Generic;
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
  public sealed partial class MillMachineConnect
    : WrappedUnmanaged
  {
    /// <summary>
    /// Read-only, with no lazy creation: it returns whatever mpMachAPI holds, including null.
    /// </summary>
    public MillMachineAPI MachineAPI
    {
      get
      {
        // Returns the wrapper this connection keeps.
        return this.mpMachAPI;
      }
    }
    // ---------------------------------------------------------------------------	
    public unsafe bool IsInProcess
    {
      // U1 marshals the native result as a one-byte bool, where any nonzero byte reads as true,
      // instead of the default four-byte BOOL layout.
      [return: MarshalAs(UnmanagedType.U1)]
      get
      {
        bool result;
        // Every member checks the native connection. When it is absent, getters return false and
        // setters or actions are skipped silently.
        if (this.machineConnect() != null)
        {
          // machineConnect() is called a second time here instead of reusing the value that was
          // just tested.
          result = Module1.g_velteZo_dll_MillMachineConnect_IsInProcess(this.machineConnect());
        }
        else
        {
          result = false;
        }
        return result;
      }
      // With U1, value crosses to native code as a single byte: 1 for true, 0 for false.
      [param: MarshalAs(UnmanagedType.U1)]
      set
      {
        // With no native connection the assignment is dropped, so setting true and then reading
        // gives false.
        if(this.machineConnect() != null)
        {
          // The flag is written on the native side. There is no managed copy.
          Module1.g_velteZo_dll_MillMachineConnect_SetIsInProcess(this.machineConnect(), value);
        }
      }
    }
    // ---------------------------------------------------------------------------	
    public unsafe bool IsOnMachine
    {
      [return: MarshalAs(UnmanagedType.U1)]
      get
      {
        bool result;
        if (this.machineConnect() != null)
        {
          result = Module1.g_velteZo_dll_MillMachineConnect_IsOnMachine(this.machineConnect());
        }
        else
        {
          result = false;
        }
        return result;
      }
      [param: MarshalAs(UnmanagedType.U1)]
      set
      {
        if(this.machineConnect() != null)
        {
          Module1.g_velteZo_dll_MillMachineConnect_SetIsOnMachine(this.machineConnect(), value);
        }
      }
    }
    // ---------------------------------------------------------------------------	
    public unsafe bool IsRunning
    {
      // Read-only. The running, finished and process-started states come only from the native side
      // and cannot be set through this wrapper.
      [return: MarshalAs(UnmanagedType.U1)]
      get
      {
        bool result;
        if (this.machineConnect() != null)
        {
          result = Module1.g_velteZo_dll_MillMachineConnect_IsRunning(this.machineConnect());
        }
        else
        {
          result = false;
        }
        return result;
      }
    }
    // ---------------------------------------------------------------------------	
    public unsafe bool IsFinished
    {
      // Each flag is its own native query, with no combined snapshot. Reading IsRunning and then
      // IsFinished makes two independent native calls.
      [return: MarshalAs(UnmanagedType.U1)]
      get
      {
        bool result;
        if (this.machineConnect() != null)
        {
          result = Module1.g_velteZo_dll_MillMachineConnect_IsFinished(this.machineConnect());
        }
        else
        {
          result = false;
        }
        return result;
      }
    }
    // ---------------------------------------------------------------------------	
    public unsafe bool ProcessStarted
    {
      [return: MarshalAs(UnmanagedType.U1)]
      get
      {
        bool result;
        if (this.machineConnect() != null)
        {
          result = Module1.g_velteZo_dll_MillMachineConnect_ProcessStarted(this.machineConnect());
        }
        else
        {
          result = false;
        }
        return result;
      }
    }
    // ---------------------------------------------------------------------------	
    public unsafe bool CanBeQueued
    {
      [return: MarshalAs(UnmanagedType.U1)]
      get
      {
        bool result;
        if (this.machineConnect() != null)
        {
          result = Module1.g_velteZo_dll_MillMachineConnect_CanBeQueued(this.machineConnect());
        }
        else
        {
          result = false;
        }
        return result;
      }
    }
    // ---------------------------------------------------------------------------	
    public unsafe bool CalcDataExists
    {
      [return: MarshalAs(UnmanagedType.U1)]
      get
      {
        bool result;
        if (this.machineConnect() != null)
        {
          result = Module1.g_velteZo_dll_MillMachineConnect_CalcDataExists(this.machineConnect());
        }
        else
        {
          result = false;
        }
        return result;
      }
    }
    // ---------------------------------------------------------------------------	
    public unsafe bool CalcStatusFailed
    {
      [return: MarshalAs(UnmanagedType.U1)]
      get
      {
        // A false here does not prove the calculation succeeded, because an absent native
        // connection also yields false.
        bool result;
        if (this.machineConnect() != null)
        {
          result = Module1.g_velteZo_dll_MillMachineConnect_CalcStatusFailed(this.machineConnect());
        }
        else
        {
          result = false;
        }
        return result;
      }
    }
    // ---------------------------------------------------------------------------	
    public unsafe bool WaitForErrorSolved
    {
      [return: MarshalAs(UnmanagedType.U1)]
      get
      {
        bool result;
        if (this.machineConnect() != null)
        {
          result = Module1.g_velteZo_dll_MillMachineConnect_WaitForErrorSolved(this.machineConnect());
        }
        else
        {
          result = false;
        }
        return result;
      }
    }
    // ---------------------------------------------------------------------------	
    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe bool TryCancelJob()
    {
      bool result;
      if (this.machineConnect() != null)
      {
        // False can mean either that there is no native connection or that the native side refused
        // the cancel.
        result = Module1.g_velteZo_dll_MillMachineConnect_TryCancelJob(this.machineConnect());
      }
      else
      {
        result = false;
      }
      return result;
    }
    // ---------------------------------------------------------------------------	
    public unsafe void StartProcess()
    {
      // Returns nothing and reports no outcome here. Callers read the flag properties afterwards
      // to see the native state.
      if (this.machineConnect() != null)
      {
        Module1.g_velteZo_dll_MillMachineConnect_StartProcess(this.machineConnect());
      }
    }
    // ---------------------------------------------------------------------------	
    public unsafe void StopProcess()
    {
      if (this.machineConnect() != null)
      {
        Module1.g_velteZo_dll_MillMachineConnect_StopProcess(this.machineConnect());
      }
    }
    // ---------------------------------------------------------------------------	
    public unsafe void CancelProcess()
    {
      if (this.machineConnect() != null)
      {
        Module1.g_velteZo_dll_MillMachineConnect_CancelProcess(this.machineConnect());
      }
    }
    // ---------------------------------------------------------------------------	
    public unsafe void ResetProcess()
    {
      // No order among stop, cancel and reset is enforced on this side. Calling StopProcess and
      // then ResetProcess simply sends two native calls in that order.
      if (this.machineConnect() != null)
      {
        Module1.g_velteZo_dll_MillMachineConnect_ResetProcess(this.machineConnect());
      }
    }
    // ---------------------------------------------------------------------------	
    public unsafe void ConfirmToolStockConfig()
    {
      if (this.machineConnect() != null)
      {
        // Forwards confirmation of the tool stock configuration.
        Module1.g_velteZo_dll_MillMachineConnect_ConfirmToolStockConfig(this.machineConnect());
      }
    }
    // ---------------------------------------------------------------------------	
    public unsafe event MachineDataChangedHandler MachineDataChanged
    {
      add
      {
        // The first subscription to any event creates the shared native observer.
        if(this.mpObserver == null)
        {
          this.setupObserver();
        }
        // Delegate.Combine accepts a null current list, so the first handler becomes the whole
        // list. Adding the same handler twice puts it in the list twice.
        this.mpMachineDataChanged = (MachineDataChangedHandler)Delegate.Combine(this.mpMachineDataChanged, value);
      }
      remove
      {
        // Delegate.Remove takes out only the last matching entry. A handler added twice must be
        // removed twice before the list becomes null.
        MulticastDelegate remainingHandlers = (MulticastDelegate)Delegate.Remove(this.mpMachineDataChanged, value);
        this.mpMachineDataChanged = (MachineDataChangedHandler)remainingHandlers;
        // Only emptying this event's list triggers the observer check.
        if(remainingHandlers == null)
        {
          // Example: with one MachineDataChanged handler and one MachineStatusChanged handler,
          // removing the first empties this list and calls checkObserverRequired while the status
          // list is still set.
          this.checkObserverRequired();
        }
      }
    }
    // ---------------------------------------------------------------------------	
    [SpecialName]
    public void raise_MachineDataChanged(object pSender)
    {
      if(this.mpMachineDataChanged != null)
      {
        // Handlers run in subscription order on the raising thread. An exception from one handler
        // stops the remaining ones and propagates to the caller of the raise method.
        this.mpMachineDataChanged(pSender);
      }
    }
    // ---------------------------------------------------------------------------	
    public unsafe event MachineStatusChangedHandler MachineStatusChanged
    {
      add
      {
        if(this.mpObserver == null)
        {
          this.setupObserver();
        }
        // Each event keeps its own list, so subscribing here adds nothing to the other two lists.
        this.mpMachineStatusChanged = (MachineStatusChangedHandler)Delegate.Combine(this.mpMachineStatusChanged, value);
      }
      remove
      {
        MulticastDelegate remainingHandlers = (MulticastDelegate)Delegate.Remove(this.mpMachineStatusChanged, value);
        this.mpMachineStatusChanged = (MachineStatusChangedHandler)remainingHandlers;
        if(remainingHandlers == null)
        {
          this.checkObserverRequired();
        }
      }
    }
    // ---------------------------------------------------------------------------	
    [SpecialName]
    public void raise_MachineStatusChanged(object pSender, MachineConnect status)
    {
      // status passes through unchanged.
      if(this.mpMachineStatusChanged != null)
      {
        this.mpMachineStatusChanged(pSender, status);
      }
    }
    // ---------------------------------------------------------------------------	
    public unsafe event MachineProgressChangedHandler MachineProgressChanged
    {
      add
      {
        if(this.mpObserver == null)
        {
          this.setupObserver();
        }
        this.mpMachineProgressChanged = (MachineProgressChangedHandler)Delegate.Combine(this.mpMachineProgressChanged, value);
      }
      remove
      {
        MulticastDelegate remainingHandlers = (MulticastDelegate)Delegate.Remove(this.mpMachineProgressChanged, value);
        this.mpMachineProgressChanged = (MachineProgressChangedHandler)remainingHandlers;
        if(remainingHandlers == null)
        {
          this.checkObserverRequired();
        }
      }
    }
    // ---------------------------------------------------------------------------	
    [SpecialName]
    public void raise_MachineProgressChanged(object pSender, string message, string jobName, int partIdx, TimeSpan timePassed, TimeSpan timeRemain, uint percComplete)
    {
      if(this.mpMachineProgressChanged != null)
      {
        // All progress values are forwarded without range checks, percComplete included.
        this.mpMachineProgressChanged(pSender, message, jobName, partIdx, timePassed, timeRemain, percComplete);
      }
    }
    public void Destroy()
    {
    }
    /// <summary>
    /// This attribute lets exception handling in this method see corrupted-state exceptions such as
    /// access violations, which .NET Framework otherwise does not deliver to managed handlers.
    /// </summary>
    [HandleProcessCorruptedStateExceptions]
    protected sealed override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
      // True means an explicit Dispose call. False means the finalizer path, which runs onFinalize
      // instead of onDispose.
      if (disposing)
      {
        try
        {
          this.onDispose();
        }
        finally
        {
          // This runs even if onDispose throws. That exception still propagates after the base
          // cleanup.
          base.Dispose(true);
        }
        // Returning here keeps an explicit dispose from also running the finalizer branch and
        // calling the base a second time.
        return;
      }
      try
      {
        this.onFinalize();
      }
      finally
      {
        // The finally block again guarantees base.Dispose(false) after onFinalize, whatever that
        // hook does.
        base.Dispose(false);
      }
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
    /// Public handler lists, writable from outside the event accessors.
    /// </summary>
    public MachineDataChangedHandler mpMachineDataChanged;
    /// <summary>
    /// Each list is null when it has no handlers, and the matching raise method tests for that null
    /// before invoking.
    /// </summary>
    public MachineStatusChangedHandler mpMachineStatusChanged;
    public MachineProgressChangedHandler mpMachineProgressChanged;
    /// <summary>
    /// Native observer shared by all three events. It stays null until a subscription calls
    /// setupObserver, and because it is public, outside code can read or overwrite it.
    /// </summary>
    public unsafe MachineConnectObserver* mpObserver;
    /// <summary>
    /// Related wrappers this connection keeps.
    /// </summary>
    private MillMachineAPI mpMachAPI;
    private MillMachineProcess mpMachProc;
  }
}
