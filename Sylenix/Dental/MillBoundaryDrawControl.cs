/*
 * Wraps a native boundary-drawing control held as a raw pointer. Each public method forwards to
 * one native library function with that pointer and adds no logic of its own. Points are added
 * with a coordinate and a selection size and can be removed from the end. The control can be
 * reinitialised and attached to or detached from a scene. Disposal goes through releaseControl.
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
  public sealed partial class MillBoundaryDrawControl
    : IDisposable
  {
    /// <summary>
    /// Every public method passes this pointer to native code as it is, without checking it first.
    /// </summary>
    private unsafe veltezo.millBoundaryDrawControl* mpControl;
    // ---------------------------------------------------------------------------	
    internal unsafe veltezo.millBoundaryDrawControl* @unmanaged()
    {
      return mpControl;
    }
    // ---------------------------------------------------------------------------	
    public unsafe void AddPoint(uint x, uint y, uint selSize)
    {
      // x, y and selSize are passed to native code unchanged.
      Module1.g_velteZo_dll_MillBoundaryDrawControl_AddPoint(mpControl, x, y, selSize);
    }
    // ---------------------------------------------------------------------------	
    public unsafe void RemoveLastPoint()
    {
      Module1.g_velteZo_dll_MillBoundaryDrawControl_RemoveLastPoint(mpControl);
    }
    // ---------------------------------------------------------------------------	
    public unsafe int NrOfPoints()
    {
      // The native point count is cast to int before it is returned.
      return (int)Module1.g_velteZo_dll_MillBoundaryDrawControl_NrOfPoints(mpControl);
    }
    // ---------------------------------------------------------------------------	
    public unsafe void ReInit()
    {
      Module1.g_velteZo_dll_MillBoundaryDrawControl_ReInit(mpControl);
    }
    // ---------------------------------------------------------------------------	
    public unsafe void AttachToScene()
    {
      Module1.g_velteZo_dll_MillBoundaryDrawControl_AttachToScene(mpControl);
    }
    // ---------------------------------------------------------------------------	
    public unsafe void DetachFromScene()
    {
      Module1.g_velteZo_dll_MillBoundaryDrawControl_DetachFromScene(mpControl);
    }
    // ---------------------------------------------------------------------------	
    [HandleProcessCorruptedStateExceptions]
    protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
      // The disposing flag is not consulted, so both the explicit path and the finalizer path
      // release the control in the same way.
      releaseControl();
    }
    // ---------------------------------------------------------------------------	
    public void Dispose()
    {
      // Finalization is suppressed only after Dispose(true) returns, so a throw in releaseControl
      // leaves the object finalizable.
      Dispose(true);
      GC.SuppressFinalize(this);
    }
  }
}
