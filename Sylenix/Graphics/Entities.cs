using System;
using System.Collections.Generic;
using Sylenix.Geo;
using Sylenix.Utils;

namespace Sylenix.Graphics
{
/// <summary>
/// A drawable's geometry is kept with its native drawable as the points it draws.
/// </summary>
public partial class Drawable
{
protected unsafe Drawable(zendaRo.iDrawable* pDrawable) : base((valmebex.iRefObj*)pDrawable, true)
{
}

internal unsafe List<Point3d> GetPoints()
{
var points = Module1.DrawablePoints(Unmanaged());
GC.KeepAlive(this);
return points ?? new List<Point3d>();
}

internal BoundingBox3d GetBoundingBox()
{
BoundingBox3d box = new BoundingBox3d();
foreach (Point3d p in GetPoints())
box.Grow(p);
return box;
}
}

public sealed partial class PolylineEntity
{
/// <summary>
/// An entity drawing the polyline's points as connected lines.
/// </summary>
public unsafe PolylineEntity(Polyline3d poly) : this((zendaRo.polylineEntity*)Module1.@new(16))
{
var points = new List<Point3d>();
for (uint i = 0; i < poly.Count; i++)
points.Add(poly.Point(i));
Module1.DrawableSetPoints(Unmanaged(), points);
}

public unsafe RgbColor Color
{
get { return Module1.PolylineEntityColor(Unmanaged()); }
set { Module1.PolylineEntitySetColor(Unmanaged(), value); }
}

public unsafe double Linewidth
{
get { return Module1.PolylineEntityLinewidth(Unmanaged()); }
set { Module1.PolylineEntitySetLinewidth(Unmanaged(), value); }
}
}

public sealed partial class entity
{
private unsafe void ReleaseUnmanaged()
{
this.mpDrawable = null;
}
}

/// <summary>
/// An offscreen target of Width x Height pixels that the scene is rendered into.
/// </summary>
public sealed partial class FrameBuffer
{
private readonly Scene mScene;

public unsafe FrameBuffer(Scene scene, int width, int height)
{
mScene = scene;
mpFrameBuffer = (zendaRo.iFrameBuffer*)Module1.@new(16);
Module1.FrameBufferSetSize(mpFrameBuffer, width, height);
}

[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
public unsafe bool IsValid()
{
return mpFrameBuffer != null;
}

public unsafe void RenderBefore()
{
Module1.FrameBufferRenderBefore(mpFrameBuffer);
}

public unsafe void RenderAfter()
{
Module1.FrameBufferRenderAfter(mpFrameBuffer);
}

/// <summary>
/// The pixels rendered into the buffer, 4 bytes a pixel; null when the buffer is gone.
/// </summary>
public unsafe void WriteToBuffer(out byte[] managedBuffer)
{
managedBuffer = mpFrameBuffer == null ? null : Module1.FrameBufferPixels(mpFrameBuffer);
GC.KeepAlive(this);
}

private unsafe void ReleaseUnmanaged()
{
Module1.delete(mpFrameBuffer);
mpFrameBuffer = null;
}
}

public sealed partial class MoveRotationControl
{
[Flags]
public enum HoverFlags : uint
{
Zpos = 1
}

/// <summary>
/// A move/rotate gizmo in scene; its settings live with its native control.
/// </summary>
public unsafe MoveRotationControl(Scene scene)
{
mpControl = (zendaRo.moveRotationControl*)Module1.@new(16);
Module1.MoveRotationControlSetScene(mpControl, scene);
}

/// <summary>
/// The coordinate system the handles are placed in.
/// </summary>
public unsafe Matrix3d BaseSystem
{
get { return Module1.MoveRotationControlBaseSystem(mpControl) ?? new Matrix3d(); }
set { Module1.MoveRotationControlSetBaseSystem(mpControl, value); }
}

/// <summary>
/// The view transformation applied to the moved drawables.
/// </summary>
public unsafe Matrix3d AddViewTrafo
{
get { return Module1.MoveRotationControlAddViewTrafo(mpControl) ?? new Matrix3d(); }
set { Module1.MoveRotationControlSetAddViewTrafo(mpControl, value); }
}

/// <summary>
/// Adds a drawable that moves with an XY move.
/// </summary>
public unsafe void AddToXYMove(Drawable drawable)
{
Module1.MoveRotationControlAddToXYMove(mpControl, drawable);
}

/// <summary>
/// Sets the functor the control's moves are handed to.
/// </summary>
public unsafe void SetFunctor(object functor)
{
Module1.MoveRotationControlSetFunctor(mpControl, functor);
}

private unsafe void ReleaseUnmanaged()
{
Module1.delete(mpControl);
mpControl = null;
}
}
} // namespace Sylenix.Graphics
