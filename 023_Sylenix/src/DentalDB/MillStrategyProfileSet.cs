/*
 * Holds two native pointers, a named profile set and its default set, and releases each one
 * independently through NativeModule when disposed.
 */
using System;
using System.Runtime.InteropServices;

using Sylenix.Utils;

namespace Sylenix.DentalDB
{
  public sealed partial class MillStrategyProfileSet : IDisposable
  {
    unsafe private mellanor.namedProfileSet* mpInstance = null;
    unsafe private mellanor.namedProfileDefaultSet* mpInstanceDefault = null;

#region dispose
    /// <summary>
    /// Each pointer is checked and cleared on its own, so one can be released even if the other was
    /// never set.
    /// </summary>
    unsafe private void ReleaseInstance()
    {
      if (mpInstance != null)
      {
        mpInstance = null;
        NativeModule.ReleaseNamedProfileSet();
      }

      if (mpInstanceDefault != null)
      {
        mpInstanceDefault = null;
        NativeModule.ReleaseNamedProfileDefaultSet();
      }
    }

    /// <summary>
    /// Passes null as the second argument.
    /// </summary>
    public MillStrategyProfile[] GetAll(ProfileLevel level)
    {
      return GetAll(level, null);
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
