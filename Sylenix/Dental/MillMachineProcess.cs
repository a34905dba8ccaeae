/*
 * Extends WrappedUnmanaged with only a Dispose(bool) override. The flag chooses which local hook
 * runs, onDispose for an explicit call or onFinalize for finalization, and is passed unchanged to
 * base.Dispose.
 */
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;
using Sylenix.Utils;

// ---------------------------------------------------------------------------
namespace Sylenix.Dental
{
  // ---------------------------------------------------------------------------	
  public sealed partial class MillMachineProcess
    : WrappedUnmanaged
  {
    [HandleProcessCorruptedStateExceptions]
    protected sealed override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
      // The hook runs first. Base cleanup in finally always follows, even if the hook throws.
      if (disposing)
      {
        try
        {
          this.onDispose();
        }
        finally
        {
          base.Dispose(true);
        }
        // Returning here keeps an explicit dispose from also running the finalizer branch and
        // calling base.Dispose twice.
        return;
      }
      try
      {
        this.onFinalize();
      }
      finally
      {
        base.Dispose(false);
      }
    }
    // ---------------------------------------------------------------------------	
    private void onDispose()
    {
    }
    // ---------------------------------------------------------------------------	
    private void onFinalize()
    {
    }
  }
}
