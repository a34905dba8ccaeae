/*
 * Wraps a native locator prep drawing control held in mpControl. It builds a path point by point.
 * AddPoint takes coordinates, a selection size and a saveOldPath flag, and RemoveLastPoint takes
 * one back. Switch, Interrupt and ReInit change the drawing state, and each forwards to Module1
 * and then calls GC.KeepAlive(this). The bools that AddPoint, RemoveLastPoint and Switch return
 * come unchanged from the native calls.
 */
using System;
using System.Runtime;


namespace Sylenix
{
namespace Dental
{

public sealed partial class LocatorPrepDrawControl : System.IDisposable
{
  unsafe veltezo.locatorPrepDrawControl * mpControl;

  unsafe internal veltezo.locatorPrepDrawControl * unmanaged() { return mpControl; }
  unsafe public void Hover(uint x, uint y, uint selSize)
  {
    Module1.aknj(mpControl, x, y, selSize);

    GC.KeepAlive(this);
  }

  /// <summary>
  /// saveOldPath goes to the native side unchanged. The returned flag is the native result.
  /// </summary>
  unsafe public bool AddPoint(uint x, uint y, uint selSize, bool saveOldPath)
  {
    bool result = Module1.aknk(mpControl, x, y, selSize, saveOldPath);

    GC.KeepAlive(this);
    return result;
  }

  unsafe public void ReInit()
  {
    Module1.aknp(mpControl);

    GC.KeepAlive(this);
  }

  unsafe public bool RemoveLastPoint()
  {
    bool result = Module1.aknl(mpControl);

    GC.KeepAlive(this);
    return result;
  }

  unsafe public bool Switch()
  {
    bool result = Module1.aknm(mpControl);

    GC.KeepAlive(this);
    return result;
  }

  unsafe public void Interrupt(bool ir)
  {
    Module1.aknn(mpControl, ir);

    GC.KeepAlive(this);
  }

  unsafe public void AttachToScene()
  {
    Module1.akne(mpControl);

    GC.KeepAlive(this);
  }

  unsafe public void DetachFromScene()
  {
    Module1.aknf(mpControl);

    GC.KeepAlive(this);
  }

  /// <summary>
  /// Exactly one release routine runs per call. Disposing true calls
  /// releaseUnmanagedObjectsReferencedByThisManagedObject, and false calls
  /// releaseAndFreeUnmanagedMemoryOwnedByClientAssembly.
  /// </summary>
  [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
  protected void Dispose(bool disposing)
  {
    if (disposing)
      releaseUnmanagedObjectsReferencedByThisManagedObject();
    else
      releaseAndFreeUnmanagedMemoryOwnedByClientAssembly();
  }

  public void Dispose()
  {
    Dispose(true);
    System.GC.SuppressFinalize(this);
  }


}

}
}
