/*
 * Disposable wrapper that plugs into WrappedUnmanaged disposal. Its release hooks are empty, so
 * disposal does only what the base class does.
 */
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Security.Permissions;

using Sylenix.Utils;

namespace Sylenix.DentalDB
{
  public sealed class HDDBExport : WrappedUnmanaged
  {
    #region unspecified
    void ReleaseManaged()
    {
    }

    void ReleaseUnmanaged()
    {
    }
    #endregion
    #region dispose
    /// <summary>
    /// The finally blocks make base.Dispose run with the same flag even if a release hook throws.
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
  }
}
