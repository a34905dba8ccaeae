/*
 * Wraps a native labeled-tag edit control held in mpControl and exposes its grip and axis sizes,
 * its movement and rotation switches, and pointer interaction. Each property or method passes that
 * one pointer to a Module1 function, cast to fmGraphics.moveRotationControl* where the function
 * takes that type. Most calls end with GC.KeepAlive(this), so the wrapper stays reachable until
 * the native call has returned. Pointer input arrives through Hover, StartModify, Modify and
 * EndModify as unsigned x and y values. HotOperation turns the native operation code into
 * HotOperationType.
 */
using System;
using System.Runtime;


namespace Sylenix
{
namespace Dental
{

public sealed partial class LabeledTagEditControl : System.IDisposable
{
  /// <summary>
  /// The values match the native operation codes only for 0 to 3 and 10 to 12. Native 15 becomes
  /// FreeRot (13) and native 17 becomes VZRot (14), so a plain cast between the two enums would
  /// give wrong results. HotOperation maps them case by case.
  /// </summary>
  public enum HotOperationType
  {
    None = -1,
    XMove = 0,
    YMove = 1,
    ZMove = 2,
    XYMove = 3,
    XRot = 10,
    YRot = 11,
    ZRot = 12,
    FreeRot = 13,
    VZRot = 14,
  }

  /// <summary>
  /// This is the native control pointer that every member here uses. It is neither assigned nor
  /// released in this file.
  /// </summary>
  unsafe veltezo.labeledTagEditControl * mpControl;

  public unsafe double GripSize
  {
    get
    {
      double result = Module1.akjc((fmGraphics.moveRotationControl *) mpControl);

      // KeepAlive after the native call stops this wrapper from being collected or finalized while
      // Module1 is still using mpControl. The same reason applies to every KeepAlive in these
      // files.
      GC.KeepAlive(this);
      return result;
    }
    set
    {
      Module1.akjd((fmGraphics.moveRotationControl *) mpControl, value);

      GC.KeepAlive(this);
    }
  }

  public unsafe double XSize
  {
    get
    {
      double result = Module1.akje((fmGraphics.moveRotationControl *) mpControl);

      GC.KeepAlive(this);
      return result;
    }
    set
    {
      Module1.akjf((fmGraphics.moveRotationControl *) mpControl, value);

      GC.KeepAlive(this);
    }
  }

  public unsafe double YSize
  {
    get
    {
      double result = Module1.akjg((fmGraphics.moveRotationControl *) mpControl);

      GC.KeepAlive(this);
      return result;
    }
    set
    {
      Module1.akjh((fmGraphics.moveRotationControl *) mpControl, value);

      GC.KeepAlive(this);
    }
  }

  public unsafe double ZSize
  {
    get
    {
      double result = Module1.akji((fmGraphics.moveRotationControl *) mpControl);

      GC.KeepAlive(this);
      return result;
    }
    set
    {
      Module1.akjj((fmGraphics.moveRotationControl *) mpControl, value);

      GC.KeepAlive(this);
    }
  }

  public unsafe bool LocalXYZOperations
  {
    get
    {
      bool result = Module1.akjl((fmGraphics.moveRotationControl *) mpControl);

      GC.KeepAlive(this);
      return result;
    }
    set
    {
      Module1.akjk((fmGraphics.moveRotationControl *) mpControl, value);

      GC.KeepAlive(this);
    }
  }

  /// <summary>
  /// This property is write-only. Unlike most setters here, it checks mpControl for null first, so
  /// setting it on a wrapper with no native control does nothing.
  /// </summary>
  public unsafe double RotationShpereRadius
  {
    set
    {
      {
        veltezo.labeledTagEditControl * control = mpControl;
        if (control != null)
          Module1.akkf((fmGraphics.moveRotationControl *) control, value);
      }

      GC.KeepAlive(this);
    }
  }

  /// <summary>
  /// This property is write-only and does nothing if the native control or the given polyline is
  /// null. Otherwise it passes the pointer returned by value.polyline().
  /// </summary>
  public unsafe Sylenix.Geo.Polyline2d ZRotationArea
  {
    set
    {
      if (mpControl != null && value != null)
        Module1.akjs((fmGraphics.moveRotationControl *) mpControl, (fmGeo.polyline2d *) value.polyline());

      GC.KeepAlive(this);
    }
  }

  public unsafe bool ZRotationEnabled
  {
    get
    {
      bool result = Module1.akju((fmGraphics.moveRotationControl *) mpControl);

      GC.KeepAlive(this);
      return result;
    }
    set
    {
      Module1.akjt((fmGraphics.moveRotationControl *) mpControl, value);

      GC.KeepAlive(this);
    }
  }

  public unsafe bool XRotationEnabled
  {
    get
    {
      bool result = Module1.akjy((fmGraphics.moveRotationControl *) mpControl);

      GC.KeepAlive(this);
      return result;
    }
    set
    {
      Module1.akjx((fmGraphics.moveRotationControl *) mpControl, value);

      GC.KeepAlive(this);
    }
  }

  public unsafe bool YRotationEnabled
  {
    get
    {
      bool result = Module1.akka((fmGraphics.moveRotationControl *) mpControl);

      GC.KeepAlive(this);
      return result;
    }
    set
    {
      Module1.akjz((fmGraphics.moveRotationControl *) mpControl, value);

      GC.KeepAlive(this);
    }
  }

  public unsafe bool ShowRotationArea
  {
    get
    {
      bool result = Module1.akjw((fmGraphics.moveRotationControl *) mpControl);

      GC.KeepAlive(this);
      return result;
    }
    set
    {
      Module1.akjv((fmGraphics.moveRotationControl *) mpControl, value);

      GC.KeepAlive(this);
    }
  }

  public unsafe bool TiltInsteadMove
  {
    get
    {
      bool result = Module1.akjo((fmGraphics.moveRotationControl *) mpControl);

      GC.KeepAlive(this);
      return result;
    }
    set
    {
      Module1.akjn((fmGraphics.moveRotationControl *) mpControl, value);

      GC.KeepAlive(this);
    }
  }

  public unsafe bool XYMovementEnabled
  {
    get
    {
      bool result = Module1.akkc((fmGraphics.moveRotationControl *) mpControl);

      GC.KeepAlive(this);
      return result;
    }
    set
    {
      Module1.akkb((fmGraphics.moveRotationControl *) mpControl, value);

      GC.KeepAlive(this);
    }
  }

  public unsafe bool ZMovementEnabled
  {
    get
    {
      bool result = Module1.akke((fmGraphics.moveRotationControl *) mpControl);

      GC.KeepAlive(this);
      return result;
    }
    set
    {
      Module1.akkd((fmGraphics.moveRotationControl *) mpControl, value);

      GC.KeepAlive(this);
    }
  }

  public unsafe bool ModifyInMainViewsOnly
  {
    get
    {
      bool result = Module1.akjq((fmGraphics.moveRotationControl *) mpControl);

      GC.KeepAlive(this);
      return result;
    }
    set
    {
      Module1.akjp((fmGraphics.moveRotationControl *) mpControl, value);

      GC.KeepAlive(this);
    }
  }

  /// <summary>
  /// Returns the raw pointer without KeepAlive. A caller must keep this wrapper reachable for as
  /// long as it uses the pointer.
  /// </summary>
  unsafe internal veltezo.labeledTagEditControl * unmanaged() { return mpControl; }
  unsafe public void Hover(uint x, uint y, uint selSize)
  {
    Module1.akir(mpControl, x, y, selSize);

    GC.KeepAlive(this);
  }

  /// <summary>
  /// selSize goes to the native side together with the coordinates, as in Hover. The returned flag
  /// comes straight from Module1.akis.
  /// </summary>
  unsafe public bool StartModify(uint x, uint y, uint selSize)
  {
    bool result = Module1.akis(mpControl, x, y, selSize);

    GC.KeepAlive(this);
    return result;
  }

  unsafe public void Modify(uint x, uint y)
  {
    Module1.akit(mpControl, x, y);

    GC.KeepAlive(this);
  }

  unsafe public void EndModify(uint x, uint y)
  {
    Module1.akiu(mpControl, x, y);

    GC.KeepAlive(this);
  }

  /// <summary>
  /// AttachToScene and DetachFromScene take no arguments and act only on the native control.
  /// </summary>
  unsafe public void AttachToScene()
  {
    Module1.akiv(mpControl);

    GC.KeepAlive(this);
  }

  unsafe public void DetachFromScene()
  {
    Module1.akiw(mpControl);

    GC.KeepAlive(this);
  }

  /// <summary>
  /// Native codes 0 to 3 and 10 to 12 map to the same numbers. Code 15 gives FreeRot and 17 gives
  /// VZRot. Codes 4 to 9, 13, 14, 16 and any other value reach the final return of None. For
  /// example, native 15 returns FreeRot, whose value is 13.
  /// </summary>
  unsafe public HotOperationType HotOperation
  {
    get
    {
      switch (Module1.akkg((fmGraphics.moveRotationControl *) mpControl))
      {
      case (fmGraphics.eMoveRotOperation) 0:
        return HotOperationType.XMove;
      case (fmGraphics.eMoveRotOperation) 1:
        return HotOperationType.YMove;
      case (fmGraphics.eMoveRotOperation) 2:
        return HotOperationType.ZMove;
      case (fmGraphics.eMoveRotOperation) 3:
        return HotOperationType.XYMove;
        case (fmGraphics.eMoveRotOperation) 4:
        break;
        case (fmGraphics.eMoveRotOperation) 5:
        break;
        case (fmGraphics.eMoveRotOperation) 6:
        break;
        case (fmGraphics.eMoveRotOperation) 7:
        break;
        case (fmGraphics.eMoveRotOperation) 8:
        break;
        case (fmGraphics.eMoveRotOperation) 9:
        break;
      case (fmGraphics.eMoveRotOperation) 10:
        return HotOperationType.XRot;
      case (fmGraphics.eMoveRotOperation) 11:
        return HotOperationType.YRot;
      case (fmGraphics.eMoveRotOperation) 12:
        return HotOperationType.ZRot;
        case (fmGraphics.eMoveRotOperation) 13:
        break;
        case (fmGraphics.eMoveRotOperation) 14:
        break;
      case (fmGraphics.eMoveRotOperation) 15:
        return HotOperationType.FreeRot;
        case (fmGraphics.eMoveRotOperation) 16:
        break;
      case (fmGraphics.eMoveRotOperation) 17:
        return HotOperationType.VZRot;
      }

      GC.KeepAlive(this);
      return HotOperationType.None;
    }
  }

  /// <summary>
  /// With disposing true this calls apbz. With false it does nothing.
  /// </summary>
  [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
  protected void Dispose(bool disposing)
  {
    if (disposing)
      apbz();
  }

  /// <summary>
  /// Runs the disposing path and then suppresses finalization for this object.
  /// </summary>
  public void Dispose()
  {
    Dispose(true);
    System.GC.SuppressFinalize(this);
  }


}

}
}
