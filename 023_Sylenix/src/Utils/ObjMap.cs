/*
 * Wraps a native object map pointer passed in at construction and exposes it through map().
 * Disposal picks the managed or unmanaged release path by the disposing flag.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

using Sylenix.Utils;

namespace Sylenix.Utils
{
  public sealed partial class ObjMap : IDisposable
  {
    unsafe public ObjMap(NativeLayouts.NativeObjMap* pObjMap) { mpObjMap = pObjMap; }
    unsafe private NativeLayouts.NativeObjMap* mpObjMap;

    unsafe public NativeLayouts.NativeObjMap* map() { return mpObjMap; }
        
    #region dispose
    [HandleProcessCorruptedStateExceptions]
    unsafe protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
      if( disposing )
      {
        ReleaseManaged();
      }
      else
      {
        ReleaseUnmanaged();
      }
    }
    
    /// <summary>
    /// Suppresses finalization after the managed release path has run.
    /// </summary>
    unsafe public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }
    #endregion
    
  }
}
