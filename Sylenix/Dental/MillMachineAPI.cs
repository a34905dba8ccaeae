/*
 * Exposes machine notifications through three events: machine data changed, machines added and
 * machines removed. Each event keeps its handlers in a public delegate field. Adding a handler to
 * any of the events creates a shared native observer first, if none exists. When removing a
 * handler leaves an event with no handlers, checkObserverRequired is called. The raise_ methods
 * invoke a delegate only when it has handlers. Two instances are equal only when both have a
 * non-null InterfaceName and the names are equal.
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
  public sealed partial class MillMachineAPI
    : WrappedUnmanaged
  {
    public void Deinitialize()
    {
    }
    /// <summary>
    /// The managed path runs onDispose and the finalizer path runs onFinalize. Each finally block
    /// passes the same flag on to the base class, even if the hook throws.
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
    public unsafe event MachineDataChangedHandler MachineDataChanged
    {
      add
      {
        // The observer is created lazily, on the first subscription to any of the three events, so
        // no observer exists until someone listens.
        if(this.mpObserver == null)
        {
          this.setupObserver();
        }
        this.mpMachineDataChanged = (MachineDataChangedHandler)Delegate.Combine(this.mpMachineDataChanged, value);
      }
      remove
      {
        // Delegate.Remove returns null once the last handler is gone. Only then is
        // checkObserverRequired called, because the other events may still need the shared
        // observer.
        MulticastDelegate remainingHandlers = (MulticastDelegate)Delegate.Remove(this.mpMachineDataChanged, value);
        this.mpMachineDataChanged = (MachineDataChangedHandler)remainingHandlers;
        if(remainingHandlers == null)
        {
          this.checkObserverRequired();
        }
      }
    }
    // ---------------------------------------------------------------------------	
    [SpecialName]
    public void raise_MachineDataChanged(object pSender)
    {
      // The null check skips the call when no handler is subscribed. Handlers run in the order
      // they were added.
      if(this.mpMachineDataChanged != null)
      {
        this.mpMachineDataChanged(pSender);
      }
    }
    // ---------------------------------------------------------------------------	
    public unsafe event MachinesAddedHandler MachinesAdded
    {
      add
      {
        if(this.mpObserver == null)
        {
          this.setupObserver();
        }
        this.mpMachinesAdded = (MachinesAddedHandler)Delegate.Combine(this.mpMachinesAdded, value);
      }
      remove
      {
        MulticastDelegate remainingHandlers = (MulticastDelegate)Delegate.Remove(this.mpMachinesAdded, value);
        this.mpMachinesAdded = (MachinesAddedHandler)remainingHandlers;
        if(remainingHandlers == null)
        {
          this.checkObserverRequired();
        }
      }
    }
    // ---------------------------------------------------------------------------	
    [SpecialName]
    public void raise_MachinesAdded(object pSender, List<string> machines)
    {
      // Every handler receives the same List instance, so changes one handler makes to the list
      // are seen by the handlers after it.
      if(this.mpMachinesAdded != null)
      {
        this.mpMachinesAdded(pSender, machines);
      }
    }
    // ---------------------------------------------------------------------------	
    public unsafe event MachinesRemovedHandler MachinesRemoved
    {
      add
      {
        if(this.mpObserver == null)
        {
          this.setupObserver();
        }
        this.mpMachinesRemoved = (MachinesRemovedHandler)Delegate.Combine(this.mpMachinesRemoved, value);
      }
      remove
      {
        MulticastDelegate remainingHandlers = (MulticastDelegate)Delegate.Remove(this.mpMachinesRemoved, value);
        this.mpMachinesRemoved = (MachinesRemovedHandler)remainingHandlers;
        if(remainingHandlers == null)
        {
          this.checkObserverRequired();
        }
      }
    }
    // ---------------------------------------------------------------------------	
    [SpecialName]
    public void raise_MachinesRemoved(object pSender, List<string> machines)
    {
      if(this.mpMachinesRemoved != null)
      {
        this.mpMachinesRemoved(pSender, machines);
      }
    }
    // ---------------------------------------------------------------------------	
    [return: MarshalAs(UnmanagedType.U1)]
    public sealed override bool Equals(object obj)
    {
      bool result;
      // Equality requires both InterfaceName values to be non-null, and string.Equals then
      // compares them ordinally. An instance whose InterfaceName is null is unequal to everything,
      // including itself.
      if (obj == null)
      {
        result = false;
      }
      else
      {
        MillMachineAPI millMachineAPI = obj as MillMachineAPI;
        if (millMachineAPI == null)
        {
          result = false;
        }
        else
        {
          if (this.InterfaceName != null && millMachineAPI.InterfaceName != null)
          {
            result = this.InterfaceName.Equals(millMachineAPI.InterfaceName);
          }
          else
          {
            result = false;
          }
        }
      }
      return result;
    }
    // ---------------------------------------------------------------------------	
    public sealed override int GetHashCode()
    {
      int result;
      // A null InterfaceName hashes to 0. Equal instances always have equal non-null names, so
      // their hashes match.
      if (this.InterfaceName != null)
      {
        result = this.InterfaceName.GetHashCode();
      }
      else
      {
        result = 0;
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
    /// Backing delegate for MachineDataChanged; it is null while the event has no handlers. Because
    /// the field is public, it can also be read or replaced without going through the event
    /// accessors.
    /// </summary>
    public MachineDataChangedHandler mpMachineDataChanged;
    public MachinesAddedHandler mpMachinesAdded;
    public MachinesRemovedHandler mpMachinesRemoved;
    /// <summary>
    /// The shared native observer. It is null until the first subscription to any of the three
    /// events.
    /// </summary>
    public unsafe MachineAPIObserver* mpObserver;
  }
}
