/*
 * Wraps a native locator set control held in mpControl. It forwards Hover, StartSet, Reset, both
 * SetStart overloads and scene attach or detach to Module1, then calls GC.KeepAlive(this). Unlike
 * the other controls, Hover returns a native bool here. StartSet and Reset check for a null
 * pointer before any native call.
 */
using System;
using System.Runtime;


namespace Sylenix
{
namespace Dental
{

public sealed partial class LocatorSetControl : System.IDisposable
{
  unsafe veltezo.locatorSetControl * mpControl;

  unsafe internal veltezo.locatorSetControl * unmanaged() { return mpControl; }
  unsafe public bool Hover(uint x, uint y, uint selSize)
  {
    bool result = Module1.aknx(mpControl, x, y, selSize);

    GC.KeepAlive(this);
    return result;
  }

  /// <summary>
  /// When mpControl is null, no native call is made and the method returns false. Otherwise it
  /// returns whatever Module1.aknz reports.
  /// </summary>
  unsafe public bool StartSet()
  {
    {
      veltezo.locatorSetControl * control = mpControl;
      if (control != null)
      {
        bool result = Module1.aknz(control);

        GC.KeepAlive(this);
        return result;
      }
    }

    GC.KeepAlive(this);
    return false;
  }

  /// <summary>
  /// With no native control this only calls KeepAlive, so Reset on an empty wrapper does nothing.
  /// </summary>
  unsafe public void Reset()
  {
    {
      veltezo.locatorSetControl * control = mpControl;
      if (control != null)
        Module1.akoa(control);
    }

    GC.KeepAlive(this);
  }

  /// <summary>
  /// Both overloads call Module1.akny, one with no position and one passing x, y and selSize.
  /// </summary>
  unsafe public void SetStart()
  {
    Module1.akny(mpControl);

    GC.KeepAlive(this);
  }

  unsafe public void SetStart(uint x, uint y, uint selSize)
  {
    Module1.akny(mpControl, x, y, selSize);

    GC.KeepAlive(this);
  }

  unsafe public void AttachToScene()
  {
    Module1.aknq(mpControl);

    GC.KeepAlive(this);
  }

  unsafe public void DetachFromScene()
  {
    Module1.aknr(mpControl);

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
