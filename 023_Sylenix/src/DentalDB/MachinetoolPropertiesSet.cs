/*
 * Holds a native machinetool properties set pointer and releases it through NativeModule on
 * explicit disposal.
 */
using System;
using System.Runtime.InteropServices;

namespace Sylenix.DentalDB
{
  public sealed class MachinetoolPropertiesSet : IDisposable
  {
    unsafe private mellanor.machinetoolPropertiesSet* mpInstance = null;

#region dispose
    unsafe private void ReleaseInstance()
    {
      if (mpInstance != null)
      {
        mpInstance = null;
        NativeModule.ReleaseMachinetoolPropertiesSet();
      }
    }

    /// <summary>
    /// With disposing false nothing is released. The null check in ReleaseInstance makes repeated
    /// Dispose calls skip the native call.
    /// </summary>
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
