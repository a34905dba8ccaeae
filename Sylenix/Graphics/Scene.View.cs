using System;
using System.Collections.Generic;
using Sylenix.Geo;
using Sylenix.Utils;

namespace Sylenix.Graphics
{
public delegate void SceneInvalidHandler();
public delegate void ScenePaintHandler();
public delegate void SceneSmoothEndedHandler();
public delegate void SceneLoadEndedHandler();

/// <summary>
/// The drawing interface the scene hands its drawer.
/// </summary>
internal interface iDrawer
{
}

/// <summary>
/// The viewer: an orthographic camera looking along Direction at Target, Extent world units high
/// in a viewport of Width x Height pixels.
/// </summary>
public sealed partial class Camera
{
internal Point3d Target = new Point3d();
internal Vector3d Direction = new Vector3d(0, 0, -1);
internal Vector3d Up = new Vector3d(0, 1, 0);
internal double Extent = 100;
internal double Distance = 1000;
internal int Width = 800, Height = 600;
internal int OffsetLeft, OffsetTop, OffsetRight, OffsetBottom;

internal Camera() : base(true)
{
}

internal Vector3d Right
{
get { return Direction.Cross(Up); }
}

/// <summary>
/// World units per pixel.
/// </summary>
internal double Scale
{
get { return Extent / System.Math.Max(1, Height); }
}

/// <summary>
/// Puts the eye at (x, y, z), still looking at the target.
/// </summary>
public void setPosition(double x, double y, double z)
{
Vector3d d = Target - new Point3d(x, y, z);
if (d.Length == 0)
return;
Distance = d.Length;
Orient(d, Up);
}

/// <summary>
/// Sets the view direction; up is made orthogonal to it (world Z, then Y, if up is parallel).
/// </summary>
internal void Orient(Vector3d dir, Vector3d up)
{
Direction = dir.Normalized();
foreach (Vector3d u in new[] { up, new Vector3d(0, 0, 1), new Vector3d(0, 1, 0) })
{
Vector3d r = Direction.Cross(u);
if (r.Length > 1e-9)
{
Up = r.Normalized().Cross(Direction);
return;
}
}
}

/// <summary>
/// Turns the camera by the rotation m about center: direction, up and target turn with it.
/// </summary>
internal void Rotate(Matrix3d m, Point3d center)
{
Target = center + m * (Target - center);
Orient(m * Direction, m * Up);
}

internal void ReleaseUnmanaged()
{
}

internal sealed class View
{
internal Point3d Target;
internal Vector3d Direction, Up;
internal double Extent, Distance;
}

internal View Save()
{
return new View { Target = Target.Copy(), Direction = Direction.Copy(), Up = Up.Copy(), Extent = Extent, Distance = Distance };
}

internal void Restore(View v)
{
Target = v.Target.Copy();
Direction = v.Direction.Copy();
Up = v.Up.Copy();
Extent = v.Extent;
Distance = v.Distance;
}
}

/// <summary>
/// The view state of the scene: camera, view rotations, entities, shown and hidden objects,
/// selection and rubber rectangle. The pixels are drawn by the renderer.
/// </summary>
public partial class Scene
{
private readonly List<Drawable> mEntities = new List<Drawable>();
private readonly HashSet<object> mHidden = new HashSet<object>();
private readonly HashSet<object> mShownWhileAllHidden = new HashSet<object>();
private readonly List<object> mSelected = new List<object>();
private readonly HashSet<object> mModifyEnabled = new HashSet<object>();
private bool mAllHidden;
private double mPreAngle, mOrientationAngle;
private Vector3d mPreAxis = new Vector3d(0, 0, 1), mOrientationAxis = new Vector3d(0, 0, 1);
internal uint[] RubberRect;

internal static unsafe Scene Of(zendaRo.scene* p)
{
return Module1.GetManagedWrapper(p) as Scene;
}

/// <summary>
/// Binds the native scene; the wrapper is registered for it so the engine finds its view state.
/// </summary>
protected unsafe void setScene(zendaRo.scene* p)
{
this.mpScene = p;
SetUnmanaged((valmebex.iRefObj*)p);
}

public Camera Camera()
{
if (mpCamera == null)
mpCamera = new Camera();
return mpCamera;
}

public int ViewportWidth()
{
return Camera().Width;
}

public int ViewportHeight()
{
return Camera().Height;
}

private unsafe void ReleaseManaged()
{
ReleaseUnmanaged();
}

private unsafe void ReleaseUnmanaged()
{
if (mpScene != null)
Module1.delete(mpScene);
mpScene = null;
}

#region view directions

/// <summary>
/// Turns the camera to look along the world direction dir with up on top, about pivot: the view
/// centre turns about pivot with the camera.
/// </summary>
private void SetView(Vector3d dir, Vector3d up, Point3d pivot)
{
Camera c = Camera();
Vector3d r0 = c.Right, u0 = c.Up, d0 = c.Direction;
c.Orient(dir, up);
Vector3d r1 = c.Right, u1 = c.Up, d1 = c.Direction;
Point3d centre = pivot ?? c.Target;
Vector3d t = c.Target - centre;
c.Target = centre + r1 * t.Dot(r0) + u1 * t.Dot(u0) + d1 * t.Dot(d0);
raise_SceneInvalid();
}

/// <summary>
/// A standard view: dir and up are given in the coordinate system cs (world to context) and
/// turned by the view rotations.
/// </summary>
private void SetView(Vector3d dir, Vector3d up, Matrix3d cs, Point3d pivot)
{
Matrix3d toWorld = GetAddViewMatrix() * (cs ?? new Matrix3d()).Inverse();
SetView(toWorld * dir, toWorld * up, pivot);
}

private void SetViewSmooth(Vector3d dir, Vector3d up, Matrix3d cs, Point3d pivot)
{
SetView(dir, up, cs, pivot);
raise_SceneSmoothEnded();
}

/// <summary>
/// Looks down -Z with Y up; rotAxis only decides the bottom view (SetBottomView).
/// </summary>
public void SetTopView(Matrix3d cs, Point3d pivot, Vector3d rotAxis)
{
SetViewSmooth(new Vector3d(0, 0, -1), new Vector3d(0, 1, 0), cs, pivot);
}

/// <summary>
/// The top view turned half round rotAxis: about X the up direction becomes -Y, about Y it stays Y.
/// </summary>
public void SetBottomView(Matrix3d cs, Point3d pivot, Vector3d rotAxis)
{
SetViewSmooth(new Vector3d(0, 0, 1), Matrix3d.Rotation(rotAxis ?? new Vector3d(1, 0, 0), 180) * new Vector3d(0, 1, 0), cs, pivot);
}

public void SetTopViewImmediate(Matrix3d cs, Point3d pivot)
{
SetView(new Vector3d(0, 0, -1), new Vector3d(0, 1, 0), cs, pivot);
}

public void SetBottomViewImmediate(Matrix3d cs, Point3d pivot)
{
SetView(new Vector3d(0, 0, 1), new Vector3d(0, -1, 0), cs, pivot);
}

public void SetFrontView(Matrix3d cs, Point3d pivot)
{
SetViewSmooth(new Vector3d(0, 1, 0), new Vector3d(0, 0, 1), cs, pivot);
}

public void SetBackView(Matrix3d cs, Point3d pivot)
{
SetViewSmooth(new Vector3d(0, -1, 0), new Vector3d(0, 0, 1), cs, pivot);
}

public void SetLeftView(Matrix3d cs, Point3d pivot)
{
SetViewSmooth(new Vector3d(1, 0, 0), new Vector3d(0, 0, 1), cs, pivot);
}

public void SetRightView(Matrix3d cs, Point3d pivot)
{
SetViewSmooth(new Vector3d(-1, 0, 0), new Vector3d(0, 0, 1), cs, pivot);
}

public void SetFrontLeftView(Matrix3d cs, Point3d pivot)
{
SetViewSmooth(new Vector3d(1, 1, -1), new Vector3d(0, 0, 1), cs, pivot);
}

public void SetFrontLeftViewImmediate(Matrix3d cs, Point3d pivot)
{
SetView(new Vector3d(1, 1, -1), new Vector3d(0, 0, 1), cs, pivot);
}

public void SetFrontRightView(Matrix3d cs, Point3d pivot)
{
SetViewSmooth(new Vector3d(-1, 1, -1), new Vector3d(0, 0, 1), cs, pivot);
}

public void SetBackLeftView(Matrix3d cs, Point3d pivot)
{
SetViewSmooth(new Vector3d(1, -1, -1), new Vector3d(0, 0, 1), cs, pivot);
}

public void SetBackRightView(Matrix3d cs, Point3d pivot)
{
SetViewSmooth(new Vector3d(-1, -1, -1), new Vector3d(0, 0, 1), cs, pivot);
}

/// <summary>
/// Looks along the world direction (x, y, z), turning about pivot.
/// </summary>
public void SetCustomViewDirection(double x, double y, double z, Point3d pivot)
{
SetCustomViewDirectionImmediate(x, y, z, pivot);
raise_SceneSmoothEnded();
}

public void SetCustomViewDirectionImmediate(double x, double y, double z, Point3d pivot)
{
Vector3d dir = new Vector3d(x, y, z);
if (dir.Length == 0)
return;
SetView(dir, Camera().Up, pivot);
}

public void RotateCamera(Vector3d axis, double angle, Point3d center, bool smooth)
{
Camera().Rotate(Matrix3d.Rotation(axis, angle), center ?? Camera().Target);
raise_SceneInvalid();
if (smooth)
raise_SceneSmoothEnded();
}

/// <summary>
/// Turns the camera about pivot by the mouse move from (xLast, yLast) to (x, y): half a degree a
/// pixel, sideways about the up direction, up and down about the right direction.
/// </summary>
public void RotateCamera(int x, int y, int xLast, int yLast, Point3d pivot)
{
Camera c = Camera();
Matrix3d m = Matrix3d.Rotation(c.Right, (y - yLast) * 0.5) * Matrix3d.Rotation(c.Up, (xLast - x) * 0.5);
c.Rotate(m, pivot ?? c.Target);
raise_SceneInvalid();
}

internal void Rotate(int x, int y, int xLast, int yLast)
{
RotateCamera(x, y, xLast, yLast, null);
}

/// <summary>
/// Moves the camera by the pixel move from (xLast, yLast) to (x, y); screen y runs down.
/// </summary>
internal void Move(int x, int y, int xLast, int yLast)
{
Camera c = Camera();
c.Target = c.Target + c.Right * ((x - xLast) * c.Scale) + c.Up * ((yLast - y) * c.Scale);
raise_SceneInvalid();
}

public Point3d CurrentViewCentre()
{
return Camera().Target.Copy();
}

/// <summary>
/// The eye-plane point under pixel (x, y) (origin top left) and the view direction there.
/// </summary>
public void GetViewRayAt(int x, int y, out Point3d point, out Vector3d dir)
{
Camera c = Camera();
point = c.Target + c.Right * ((x - c.Width / 2.0) * c.Scale) + c.Up * ((c.Height / 2.0 - y) * c.Scale) + c.Direction * -c.Distance;
dir = c.Direction.Copy();
}

public void SetViewPreRotation(double angle, Vector3d axis)
{
mPreAngle = angle;
mPreAxis = axis.Copy();
}

public Vector3d GetViewPreAxis()
{
return mPreAxis.Copy();
}

public void SetViewOrientationRotation(double angle, Vector3d axis)
{
mOrientationAngle = angle;
mOrientationAxis = axis.Copy();
}

public Vector3d GetViewOrientationAxis()
{
return mOrientationAxis.Copy();
}

internal double PreAngle
{
get { return mPreAngle; }
}

internal double OrientationAngle
{
get { return mOrientationAngle; }
}

/// <summary>
/// The view rotations as one matrix: the pre rotation, then the orientation rotation.
/// </summary>
public Matrix3d GetAddViewMatrix()
{
return Matrix3d.Rotation(mOrientationAxis, mOrientationAngle) * Matrix3d.Rotation(mPreAxis, mPreAngle);
}

public object SaveView()
{
return Camera().Save();
}

public void RestoreView(object view)
{
Camera.View v = view as Camera.View;
if (v == null)
return;
Camera().Restore(v);
raise_SceneInvalid();
}

#endregion

#region zoom

/// <summary>
/// Centres box in the view and sizes the view to it: to its outline as seen along the view
/// direction when exact, else to its surrounding sphere.
/// </summary>
private void Fit(BoundingBox3d box, bool exact)
{
if (box == null || box.IsEmpty)
return;
Camera c = Camera();
Point3d centre = box.Center;
Vector3d half = box.Maximum - centre;
double w, h;
if (exact)
{
Vector3d r = c.Right, u = c.Up;
w = System.Math.Abs(half.X * r.X) + System.Math.Abs(half.Y * r.Y) + System.Math.Abs(half.Z * r.Z);
h = System.Math.Abs(half.X * u.X) + System.Math.Abs(half.Y * u.Y) + System.Math.Abs(half.Z * u.Z);
}
else
{
w = h = half.Length;
}
int width = System.Math.Max(1, c.Width - c.OffsetLeft - c.OffsetRight);
int height = System.Math.Max(1, c.Height - c.OffsetTop - c.OffsetBottom);
double extent = 2 * System.Math.Max(h, w * height / width) * c.Height / height;
c.Target = centre;
if (extent > 0)
c.Extent = extent;
c.Distance = System.Math.Max(c.Distance, 2 * half.Length);
raise_SceneInvalid();
}

private BoundingBox3d BoxOf(IEnumerable<object> objects)
{
BoundingBox3d box = new BoundingBox3d();
foreach (object o in objects)
{
Drawable d = o as Drawable;
if (d != null && Shown(d))
box.Grow(d.GetBoundingBox());
}
return box;
}

internal void ZoomAll(bool exact)
{
Fit(BoxOf(mEntities), exact);
}

internal void ZoomSelectedEntities()
{
Fit(BoxOf(mSelected), true);
}

/// <summary>
/// Shows twice as much around the same centre.
/// </summary>
internal void ZoomOutStep()
{
Camera().Extent *= 2;
raise_SceneInvalid();
}

/// <summary>
/// Zooms to the pixel rectangle (x1, y1)-(x2, y2).
/// </summary>
internal void ZoomRect(int x1, int y1, int x2, int y2)
{
Camera c = Camera();
Point3d p;
Vector3d d;
GetViewRayAt((x1 + x2) / 2, (y1 + y2) / 2, out p, out d);
c.Target = p + d * c.Distance;
double f = System.Math.Max(System.Math.Abs(y2 - y1) / (double)c.Height, System.Math.Abs(x2 - x1) / (double)c.Width);
if (f > 0)
c.Extent *= f;
raise_SceneInvalid();
}

/// <summary>
/// Zooms by factor about the pixel (x, y), given from the viewport centre: the point there stays
/// put. A factor above 1 zooms in; a negative factor zooms out by its size.
/// </summary>
public void ZoomDynamic(int x, int y, double factor)
{
if (factor == 0)
return;
if (factor < 0)
factor = -1 / factor;
Camera c = Camera();
double s = c.Scale * (1 - 1 / factor);
c.Target = c.Target + c.Right * (x * s) + c.Up * (-y * s);
c.Extent /= factor;
raise_SceneInvalid();
}

public void ZoomTo(BoundingBox3d box)
{
Fit(box, true);
raise_SceneSmoothEnded();
}

public void ZoomToImmediate(BoundingBox3d box)
{
Fit(box, true);
}

/// <summary>
/// Moves the view centre to the box centre, keeping the zoom, with the eye just outside the box.
/// </summary>
public void TranslateToMinDistImmediate(BoundingBox3d box)
{
if (box == null || box.IsEmpty)
return;
Camera c = Camera();
c.Target = box.Center;
c.Distance = (box.Maximum - box.Center).Length;
raise_SceneInvalid();
}

public void Resize(int width, int height, int fieldOfView)
{
Camera c = Camera();
c.Width = width;
c.Height = height;
raise_SceneInvalid();
}

/// <summary>
/// Margins in pixels that bars cover at the viewport's edges; zooming fits into the rest.
/// </summary>
public void ResizeOffset(int left, int top, int right, int bottom)
{
Camera c = Camera();
c.OffsetLeft = left;
c.OffsetTop = top;
c.OffsetRight = right;
c.OffsetBottom = bottom;
}

#endregion

#region content

public void AddEntity(Drawable entity)
{
if (entity != null && !mEntities.Contains(entity))
mEntities.Add(entity);
raise_SceneInvalid();
}

public void RemoveEntity(Drawable entity)
{
mEntities.Remove(entity);
mSelected.Remove(entity);
raise_SceneInvalid();
}

/// <summary>
/// Shows o; with redraw the scene is repainted.
/// </summary>
public void Show(object o, bool redraw)
{
mHidden.Remove(o);
if (mAllHidden)
mShownWhileAllHidden.Add(o);
if (redraw)
raise_SceneInvalid();
}

public void Hide(object o, bool redraw)
{
mHidden.Add(o);
mShownWhileAllHidden.Remove(o);
if (redraw)
raise_SceneInvalid();
}

public void HideAll()
{
mAllHidden = true;
mShownWhileAllHidden.Clear();
raise_SceneInvalid();
}

public void ShowAll()
{
mAllHidden = false;
mHidden.Clear();
mShownWhileAllHidden.Clear();
raise_SceneInvalid();
}

public bool Shown(object o)
{
return mAllHidden ? mShownWhileAllHidden.Contains(o) : !mHidden.Contains(o);
}

public void SetModifyEnabled(WrappedUnmanaged presentation, bool enabled)
{
if (enabled)
mModifyEnabled.Add(presentation);
else
mModifyEnabled.Remove(presentation);
}

/// <summary>
/// Selects and returns the shown entity that passes within tolerance pixels of (x, y); null
/// when none does.
/// </summary>
public object PickSelect(uint x, uint y, uint tolerance)
{
Camera c = Camera();
for (int i = mEntities.Count - 1; i >= 0; i--)
{
Drawable d = mEntities[i];
if (!Shown(d))
continue;
foreach (Point3d p in d.GetPoints())
{
Vector3d v = p - c.Target;
double px = c.Width / 2.0 + v.Dot(c.Right) / c.Scale;
double py = c.Height / 2.0 - v.Dot(c.Up) / c.Scale;
if (System.Math.Abs(px - x) <= tolerance && System.Math.Abs(py - y) <= tolerance)
{
if (!mSelected.Contains(d))
mSelected.Add(d);
return d;
}
}
}
return null;
}

internal void ClearSelection()
{
mSelected.Clear();
raise_SceneInvalid();
}

/// <summary>
/// Draws the shown entities.
/// </summary>
public void Draw()
{
foreach (Drawable d in mEntities)
{
if (Shown(d))
Module1.SceneDrawEntity(this, d);
}
}

#endregion
}
} // namespace Sylenix.Graphics
