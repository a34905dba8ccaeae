/*
 * Holds a native part information set pointer and releases it through NativeModule on explicit
 * disposal.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Sylenix.DentalDB
{
  public sealed class PartInformationSet : IDisposable
  {
    unsafe private mellanor.partInformationSet* mpInstance = null;

#region dispose
    /// <summary>
    /// Clearing the pointer before the release call keeps a second Dispose from releasing again.
    /// </summary>
    unsafe private void ReleaseInstance()
    {
      if (mpInstance != null)
      {
        mpInstance = null;
        NativeModule.ReleasePartInformationSet();
      }
    }
    
    protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
      if (disposing)
      {
        ReleaseInstance();
      }
    }

    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }
#endregion
  }
}
