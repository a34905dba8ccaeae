/*
 * Gives static access to a native mill machine plugin manager. The native pointer is fetched anew
 * on every call, and Release and TryUnload do nothing when it is null. The instance members carry
 * no state: the constructor and Dispose(bool) are empty, and Dispose() only calls them and
 * suppresses finalization.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;

// ---------------------------------------------------------------------------
namespace Sylenix.Dental
{
  // ---------------------------------------------------------------------------	
  public sealed partial class MillMachinePluginManager
    : IDisposable
  {
    public MillMachinePluginManager()
    {
      
    }
    /// <summary>
    /// Instances hold no fields, so this method has nothing to release.
    /// </summary>
    [HandleProcessCorruptedStateExceptions]
    protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
    }
    // ---------------------------------------------------------------------------	
    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }
    internal static unsafe veltezo.millMachinePluginManager* millMachinePluginManager()
    {
      // The pointer is not cached; each call asks native code for it again.
      return Module1.g_velteZo_dll_MillMachinePluginManager_MillMachinePluginManager();
    }
    // ---------------------------------------------------------------------------	
    public unsafe static void Release()
    {
      // The accessor is called twice, once for the null check and once for the argument. Both
      // calls must return the same manager for the release to reach the object that was checked.
      if (Module1.g_velteZo_dll_MillMachinePluginManager_MillMachinePluginManager() != null)
      {
        Module1.g_velteZo_dll_MillMachinePluginManager_Release(Module1.g_velteZo_dll_MillMachinePluginManager_MillMachinePluginManager());
      }
    }
    // ---------------------------------------------------------------------------	
    public unsafe static void TryUnload()
    {
      if (Module1.g_velteZo_dll_MillMachinePluginManager_MillMachinePluginManager() != null)
      {
        // TryUnload is forwarded only when a manager exists. Otherwise the call is silently
        // skipped.
        Module1.g_velteZo_dll_MillMachinePluginManager_TryUnload(Module1.g_velteZo_dll_MillMachinePluginManager_MillMachinePluginManager());
      }
    }
  }
}
