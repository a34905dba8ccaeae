/*
 * Tool magazine wrapper that reports its native size and its name. Disposal goes through
 * WrappedUnmanaged with empty release hooks guarded by finally.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Security;

using Sylenix.Utils;

namespace Sylenix.DentalDB
{
  public sealed partial class ToolMagazine : WrappedUnmanaged
  {
    #region unspecified
    void ReleaseManaged()
    {
    }

    void ReleaseUnmanaged()
    {
    }
    #endregion

    /// <summary>
    /// Returns 0 without calling native code when toolMagazine() yields null; otherwise returns the
    /// native size.
    /// </summary>
    unsafe public uint MagazineSize
    {
      get
      {
        return toolMagazine() != null ? NativeModule.GetMagazineSize(toolMagazine()) : 0;
      }
    }
    #region overrides
    #region Object.ToString

    public sealed override String ToString()
    {
      return Name;
    }

    /// <summary>
    /// Either path reaches base.Dispose with the same flag, even when a hook throws.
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
        try
        {
          ReleaseUnmanaged();
        }
        finally
        {
          base.Dispose(false);
        }
      }
    }
    #endregion
    #endregion
  }
}
