/*
 * Holds a native tool set pointer, releases it through NativeModule on explicit disposal, and
 * offers a parameterless GetAll.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Sylenix.DentalDB
{
  public sealed partial class ToolSet : IDisposable
  {
    unsafe private mellanor.toolSet* mpInstance = null;

#region dispose
    unsafe private void ReleaseInstance()
    {
      if (mpInstance != null)
      {
        mpInstance = null;
        NativeModule.ReleaseToolSet();
      }
    }

    /// <summary>
    /// Passes the fixed value -10 to the one-argument overload.
    /// </summary>
    public Tool[] GetAll()
    {
      return GetAll(-10);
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
