/*
 * Holds a native fixture type properties set pointer and releases it through NativeModule on
 * disposal. Only the disposing path releases it.
 */
using Sylenix.DentalDB;
using System;
using System.Runtime.InteropServices;

namespace Sylenix.DentalDB
{
  public sealed class FixtureTypePropertiesSet : IDisposable
  {
    unsafe private mellanor.fixtureTypePropertiesSet* mpInstance = null;

#region dispose
    unsafe private void ReleaseInstance()
    {
      if (mpInstance != null)
      {
        // Clearing the pointer first makes a repeated release call do nothing.
        mpInstance = null;
        NativeModule.ReleaseFixtureTypePropertiesSet();
      }
    }
    
    unsafe protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
      if (disposing)
      {
        if (mpInstance != null)
        {
          mpInstance = null;
          NativeModule.ReleaseFixtureTypePropertiesSet();
        }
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
