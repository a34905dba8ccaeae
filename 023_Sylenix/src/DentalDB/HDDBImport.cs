/*
 * Holds a native importer pointer and follows the WrappedUnmanaged disposal pattern. Both release
 * hooks are empty, so disposal here does not touch the importer pointer.
 */
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Security.Permissions;

using Sylenix.Utils;

namespace Sylenix.DentalDB
{
  public sealed class HDDBImport : WrappedUnmanaged 
  {
    unsafe mellanor.hddbImporter* mpImporter = null;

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
    /// HandleProcessCorruptedStateExceptions lets this method observe corrupted-state exceptions
    /// from native code. The finally blocks still pass the flag on to base.Dispose.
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
