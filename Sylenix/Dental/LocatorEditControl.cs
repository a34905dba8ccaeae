/*
 * Wraps a native locator edit control held in mpControl. Each member forwards to one Module1
 * function and then calls GC.KeepAlive(this). The members cover transparency, Init, attaching to
 * and detaching from the scene, and pointer input through Hover followed by StartModify, Modify
 * and EndModify. StartModify is the only method here that returns a native result.
 */
using System;
using System.Runtime;


namespace Sylenix
{
namespace Dental
{

public sealed partial class LocatorEditControl : System.IDisposable
{
  unsafe veltezo.locatorEditControl * mpControl;

  public unsafe bool Transparency
  {
    get
    {
      bool result = Module1.akmx(mpControl);

      GC.KeepAlive(this);
      return result;
    }
    set
    {
      Module1.akmy(mpControl, value);

      GC.KeepAlive(this);
    }
  }

  /// <summary>
  /// No value is passed, so the native side decides the new state. Read Transparency afterwards to
  /// learn which state it chose.
  /// </summary>
  unsafe public void SwitchTransparency()
  {
    Module1.akmz(mpControl);

    GC.KeepAlive(this);
  }

  /// <summary>
  /// Returns the raw pointer without KeepAlive. A caller must keep this wrapper reachable while
  /// using the pointer.
  /// </summary>
  unsafe internal veltezo.locatorEditControl * unmanaged() { return mpControl; }
  unsafe public void Hover(uint x, uint y, uint selSize)
  {
    Module1.akna(mpControl, x, y, selSize);

    GC.KeepAlive(this);
  }

  unsafe public bool StartModify(uint x, uint y, uint selSize)
  {
    bool result = Module1.aknb(mpControl, x, y, selSize);

    GC.KeepAlive(this);
    return result;
  }

  unsafe public void Modify(uint x, uint y)
  {
    Module1.aknc(mpControl, x, y);

    GC.KeepAlive(this);
  }

  unsafe public void EndModify(uint x, uint y)
  {
    Module1.aknd(mpControl, x, y);

    GC.KeepAlive(this);
  }

  unsafe public void Init()
  {
    Module1.akmt(mpControl);

    GC.KeepAlive(this);
  }

  unsafe public void AttachToScene()
  {
    Module1.akmu(mpControl);

    GC.KeepAlive(this);
  }

  unsafe public void DetachFromScene()
  {
    Module1.akmv(mpControl);

    GC.KeepAlive(this);
  }

  [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
  protected void Dispose(bool disposing)
  {
    if (!disposing)
      ReleaseUnmanaged();
  }

  public void Dispose()
  {
    Dispose(true);
    System.GC.SuppressFinalize(this);
  }


}

}
}
