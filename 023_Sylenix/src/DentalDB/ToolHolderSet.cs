/*
 * Holds a native tool holder set pointer and releases it through NativeModule when disposed with
 * disposing true.
 */
using System;
using System.Runtime.InteropServices;

namespace Sylenix.DentalDB
{
  public sealed class ToolHolderSet : IDisposable
  {
    unsafe private mellanor.toolHolderSet* mpInstance = null;

#region dispose
    /// <summary>
    /// The null check plus clearing means the release runs at most once per pointer assignment.
    /// </summary>
    unsafe private void ReleaseInstance()
    {
      if (mpInstance != null)
      {
        mpInstance = null;
        NativeModule.ReleaseToolHolderSet();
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
