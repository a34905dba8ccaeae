/*
 * Tool properties object that exposes a native local-only flag and orders by Name. Disposal runs
 * an empty managed hook before the base cleanup.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;

using Sylenix.Utils;


namespace Sylenix.DentalDB
{
  public sealed partial class Tool : Dental.Properties, System.IComparable
  {
    void ReleaseManaged()
    {
    }
    
    /// <summary>
    /// The finally guarantees base.Dispose(true) after ReleaseManaged. The non-disposing path goes
    /// straight to the base.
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

    /// <summary>
    /// Read-only; each get queries the native tool.
    /// </summary>
    public unsafe bool IsLocalOnly
    {
      [return: MarshalAs(UnmanagedType.U1)]
      get
      {
        return NativeModule.IsToolLocalOnly(tool());
      }
    }    

#region IComparable Members

    public int CompareTo(object obj)
    {
      Tool pSOther = obj as Tool;
      if (pSOther == null){ return -1; }
      return string.Compare(this.Name, pSOther.Name);
    }
#endregion

  }
}
