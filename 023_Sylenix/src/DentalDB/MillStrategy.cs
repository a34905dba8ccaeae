/*
 * Mill strategy domain object that answers validity, protection and license checks by forwarding
 * to NativeModule, and serves the IProperties lookups with default flags. A native observer is
 * created lazily when the first PropertyInfoChanged handler is added. checkObserverRequired runs
 * once the last handler is removed. raise_PropertyInfoChanged invokes the stored delegate chain,
 * which is how property info changes reach subscribers.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;

using Sylenix.Utils;
using Sylenix.Geo;

namespace Sylenix.DentalDB
{
  public sealed partial class MillStrategy : Dental.DomainObject, Dental.IProperties
  {
    /// <summary>
    /// Combined delegate chain for PropertyInfoChanged; it is null when there are no subscribers.
    /// </summary>
    private Dental.PropertyInfoChangedHandler mpPropinfoChanged = null;
    
#region IProperties
    unsafe private millstrategyObserver* mpObserver = null;

    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe bool IsValid()        
    {
      return NativeModule.IsMillStrategyValid(millStrategy());
    }

    [return: MarshalAs(UnmanagedType.U1)]
    public unsafe bool ContainsLocalOnlyData()
    {
      return NativeModule.MillStrategyContainsLocalOnlyData(millStrategy());
    }

    /// <summary>
    /// These overloads call the three-argument forms with both flags false.
    /// </summary>
    public Dental.PropertyInfo GetInfo(string n) { return GetInfo(n, false, false); }
    public object GetValue(string n) { return GetValue(n, false, false); }
    [return: MarshalAs(UnmanagedType.U1)]
    public bool SetValue(string n, object o) { return SetValue(n, o, false, false); }

    unsafe public event Dental.PropertyInfoChangedHandler PropertyInfoChanged
    {
      add
      {
        unsafe
        {
          // The observer is set up before the handler is stored, and only while no observer
          // exists.
          if (mpObserver == null) setupObserver();
        }
        mpPropinfoChanged = (Dental.PropertyInfoChangedHandler)Delegate.Combine(mpPropinfoChanged, value);
      }
      remove
      {
        mpPropinfoChanged = (Dental.PropertyInfoChangedHandler)Delegate.Remove(mpPropinfoChanged, value);
        // The observer is checked for removal only when the chain becomes empty.
        if (mpPropinfoChanged == null) { checkObserverRequired(); }
      }
    }

    unsafe public void raise_PropertyInfoChanged(object pSender, string fn)
    {
      if (mpPropinfoChanged != null)
      {
        mpPropinfoChanged(pSender, fn);
      }
    }
    
    unsafe public new void raise_FieldChanged(object pSender, string fn)
    {
      base.raise_FieldChanged(pSender, fn);
    }
        
#endregion


    [return: MarshalAs(UnmanagedType.U1)]
    public bool IsEqualToBaseProfile() { return IsEqualToBaseProfile(false); }
    
    [return: MarshalAs(UnmanagedType.U1)]
    unsafe public bool IsPasswordProtected()
    {
      return NativeModule.IsMillStrategyPasswordProtected(millStrategy());
    }

    [return: MarshalAs(UnmanagedType.U1)]
    unsafe public bool IsCodeProtected()
    {
      return NativeModule.IsMillStrategyCodeProtected(millStrategy());
    }

    /// <summary>
    /// In an unchecked context the cast keeps the low byte. For example, 'A' (0x41) passes
    /// unchanged, while 0xE9 becomes -23.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    unsafe public bool IsLicensed([MarshalAs(UnmanagedType.U2)]char licenseChar)
    {
      return NativeModule.IsMillStrategyLicensed(millStrategy(), (sbyte)(licenseChar));  // trim to 8 bit
    }


    
#region dispose
    /// <summary>
    /// The non-disposing path skips ReleaseManaged and goes straight to base.Dispose(false).
    /// </summary>
    [HandleProcessCorruptedStateExceptions]
    protected sealed override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
      if (disposing)
      {
        try
        {
          ReleaseManaged();
        }
        finally
        {
          base.Dispose(true);
        }
      }
      else
      {
        base.Dispose(false);
      }
    }
#endregion

  }
}
