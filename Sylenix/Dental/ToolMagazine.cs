/*
 * Wraps a native tool magazine. It reports the magazine size through the native pointer from
 * toolMagazine() and returns 0 when that pointer is null. ToString returns Name. Disposal runs an
 * empty hook for its path and then disposes the base class with the same flag.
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
  public sealed partial class ToolMagazine
    : WrappedUnmanaged
  {
    /// <summary>
    /// The finally blocks make sure base.Dispose runs even if the hook throws, and it receives the
    /// same flag.
    /// </summary>
    [HandleProcessCorruptedStateExceptions]
    protected sealed override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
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
    public unsafe uint MagazineSize
    {
      get
      {
        uint result;
        // With no native magazine the size is 0. The accessor is called twice, once for the check
        // and once for the call.
        if (this.toolMagazine() != null)
        {
          result = Module1.g_velteZo_dll_ToolMagazine_MagazineSize(this.toolMagazine());
        }
        else
        {
          result = 0u;
        }
        return result;
      }
    }
    // ---------------------------------------------------------------------------	
    public sealed override string ToString()
    {
      // Returns Name as it is, so the result is null when no name is set.
      return this.Name;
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
