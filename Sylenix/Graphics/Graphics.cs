/*
 * Wraps native graphics objects (scenes, cameras, drawables, frame buffers and a move/rotate
 * manipulator) in managed classes. Each class holds a raw native pointer and forwards its calls to
 * Module1 functions, passing that pointer first. After each native call a wrapper calls
 * GC.KeepAlive(this), so the object stays reachable until the call returns. Release follows the
 * dispose pattern: the public Dispose runs the protected overload with true and suppresses
 * finalization, while the false path skips managed cleanup. Scene also keeps its own delegate
 * fields for four events and raises them through explicit raise_ methods.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Sylenix.Utils;

namespace Sylenix.Graphics
{
public partial class Drawable : WrappedUnmanaged
{
/// <summary>
/// Passes 0L and true to the WrappedUnmanaged base; the derived constructors below pass a native
/// pointer to another Drawable constructor instead.
/// </summary>
protected unsafe Drawable() : base(0L, true)
{
}
}
public sealed class PointEntity : Drawable
{
/// <summary>
/// Upcasts the point pointer to iDrawable* so the shared Drawable constructor can take it;
/// PolylineEntity does the same with its polyline pointer.
/// </summary>
public unsafe PointEntity(zendaRo.pointEntity* pPoint) : base((zendaRo.iDrawable*) pPoint)
{
}
}
public sealed partial class PolylineEntity : Drawable
{
public unsafe PolylineEntity(zendaRo.polylineEntity* poly) : base((zendaRo.iDrawable*) poly)
{
}
}
} // namespace Sylenix.Graphics

namespace Sylenix.geo
{
public struct vector3d
{
/// <summary>
/// Public mutable fields with no validation, so NaN or infinite components are stored as given.
/// </summary>
public double x, y, z;
public vector3d(double x, double y, double z)
{
this.x = x;
this.y = y;
  this.z = z; }
}
} // namespace Sylenix.geo

namespace Sylenix.Graphics
{
public class Globals
{
/// <summary>
/// MarshalAs U1 sends the flag as a single byte; the call goes to a module-wide function and takes
/// no scene or drawer pointer.
/// </summary>
public static void EnableOGLShader([MarshalAs(UnmanagedType.U1)] bool value)
{
Module1.enableGlShadersGlobally(value);
}
}
internal sealed class realDrawer : iDrawer
{
public unsafe zendaRo.iDrawer* mpDrawer;
/// <summary>
/// Stores the pointer as given; nothing is copied or checked, so null is accepted.
/// </summary>
public unsafe realDrawer(zendaRo.iDrawer* pDrawer)
{
this.mpDrawer = pDrawer; 
}
}
public sealed partial class entity : IDisposable
{
private unsafe valmebex.iRefObj* mpDrawable;

    private void ReleaseManaged(){
    }
/// <summary>
/// Returns the raw field with no GC.KeepAlive, so the caller must keep the wrapper alive while
/// using the pointer.
/// </summary>
public unsafe valmebex.iRefObj* @unmanaged()
{
return this.mpDrawable;
}

/// <summary>
/// ReleaseUnmanaged runs on both paths, after ReleaseManaged when disposing is true; ReleaseManaged
/// has an empty body.
/// </summary>
[HandleProcessCorruptedStateExceptions]
protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
{
if (disposing) {
ReleaseManaged();
}
ReleaseUnmanaged();
}
/// <summary>
/// Runs the full release and then SuppressFinalize, so no finalizer runs for this object
/// afterwards.
/// </summary>
public void Dispose()
{
Dispose(true);
GC.SuppressFinalize(this);
}
}
public sealed partial class Camera : WrappedUnmanaged
{
private unsafe zendaRo.iCamera* mpCamera;

    private void ReleaseManaged(){
    }

/// <summary>
/// Each branch wraps its own cleanup in try/finally, so base.Dispose still runs if that cleanup
/// throws; the disposing flag is forwarded to the base unchanged.
/// </summary>
[HandleProcessCorruptedStateExceptions]
protected sealed override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
{
if (disposing) {
try
{
ReleaseManaged();
}
finally
{
base.Dispose(true);
}
}
else
{
try
{
ReleaseUnmanaged();
}
finally
{
base.Dispose(false);
}
}
}
}
public partial class Scene : WrappedUnmanaged
{
private unsafe sceneObserver* mpObserver;
/// <summary>
/// Null when the object is built through the protected constructor; the methods that test it then
/// do nothing or return false.
/// </summary>
private unsafe zendaRo.scene* mpScene;
private Camera mpCamera;
/// <summary>
/// Backing delegates for the four events below; each is null until a handler is added.
/// </summary>
private SceneInvalidHandler mpSceneInvalid;
private ScenePaintHandler mpScenePaint;
private SceneSmoothEndedHandler mpSceneSmoothEnded;
private SceneLoadEndedHandler mpSceneLoadEnded;
public new unsafe zendaRo.scene* @unmanaged()
{
return this.mpScene;
}
public unsafe zendaRo.scene* scene()
{
return this.mpScene;
}
/// <summary>
/// mpScene is set before setScene runs. If setScene throws, success stays false, and the finally
/// runs base.Dispose(true) before the exception leaves the constructor. Base cleanup therefore
/// happens even though no object reaches the caller.
/// </summary>
public unsafe Scene(zendaRo.scene* p) : base(true)
{
this.mpScene = p;
Boolean success = false;
try
{
setScene(p);
success = true; }
finally
{
if (!success) {
base.Dispose(true); } }
}
protected unsafe Scene() : base(true)
{
this.mpScene = null;
}
/// <summary>
/// Reads the three components of vec and forwards them to the camera returned by Camera().
/// </summary>
public void SetPosition(Geo.Vector3d vec)
{
Camera().setPosition(vec.X, vec.Y, vec.Z);
}
public unsafe void InitGfxApiState()
{
// Copies the field into a local, skips the call when it is null, and calls GC.KeepAlive after the
// native call. That keeps the wrapper from being collected and cleaned up while native code still
// uses the pointer. The methods below repeat this pattern.
var scene = this.mpScene;
if (scene != null) {
Module1.cgo(scene);
GC.KeepAlive(this); }
}
/// <summary>
/// This overload passes an explicit width and height to cgp; the next one passes only the scene.
/// </summary>
public unsafe void SetupForPainting(Int32 width, Int32 height)
{
var scene = this.mpScene;
if (scene != null) {
Module1.cgp(scene, width, height);
GC.KeepAlive(this); }
}
public unsafe void SetupForPainting()
{
var scene = this.mpScene;
if (scene != null) {
Module1.cgp(scene);
GC.KeepAlive(this); }
}
public unsafe void SetUseTransparentBackground([MarshalAs(UnmanagedType.U1)] Boolean useTB)
{
var scene = this.mpScene;
if (scene != null) {
Module1.cgr(scene, useTB);
GC.KeepAlive(this); }
}
public unsafe void SetBackgroundImageTrans(Double backgroundImageTrans)
{
Module1.cgs(this.mpScene, backgroundImageTrans);
GC.KeepAlive(this);
}
public unsafe void SetBackgroundImageSizing(Int32 backgroundImageSizing)
{
Module1.cgt(this.mpScene, backgroundImageSizing);
GC.KeepAlive(this);
}
public unsafe void SetBackgroundImageAlignment(Int32 backgroundImageAlignment)
{
Module1.cgu(this.mpScene, backgroundImageAlignment);
GC.KeepAlive(this);
}
/// <summary>
/// U1 marshals the return value as a one-byte bool.
/// </summary>
[return: MarshalAs(UnmanagedType.U1)]
public unsafe Boolean TempBackgroundImageUsed()
{
var result = Module1.cgv(this.mpScene);
GC.KeepAlive(this);
return result;
}
public unsafe Int32 Multisamples()
{
var result = Module1.cgw(this.mpScene);
GC.KeepAlive(this);
return result;
}
public unsafe void InitFBOWithMultiSampling(Int32 width, Int32 height)
{
Module1.cgy(this.mpScene, width, height);
GC.KeepAlive(this);
}
public unsafe void SetMultisamples(Int32 samples)
{
Module1.cgx(this.mpScene, samples);
GC.KeepAlive(this);
}
/// <summary>
/// InitFBOWithMultiSampling calls cgy, while both RefreshFBOWithMultiSampling overloads call cgz,
/// with or without a size.
/// </summary>
public unsafe void RefreshFBOWithMultiSampling(Int32 width, Int32 height)
{
Module1.cgz(this.mpScene, width, height);
GC.KeepAlive(this);
}
public unsafe void RefreshFBOWithMultiSampling()
{
Module1.cgz(this.mpScene);
GC.KeepAlive(this);
}
/// <summary>
/// RenderBefore and RenderAfter call separate native functions, cha and chb; nothing here enforces
/// that they are called in pairs.
/// </summary>
public unsafe void RenderBefore()
{
Module1.cha(this.mpScene);
GC.KeepAlive(this);
}
public unsafe void RenderAfter()
{
Module1.chb(this.mpScene);
GC.KeepAlive(this);
}
public unsafe Double GetViewPreAngle()
{
var result = Module1.cim(this.mpScene);
GC.KeepAlive(this);
return result;
}
public unsafe Double GetViewOrientationAngle()
{
var result = Module1.cip(this.mpScene);
GC.KeepAlive(this);
return result;
}
/// <summary>
/// Virtual so subclasses can replace the interaction; the current and last coordinates are passed
/// to chc as given.
/// </summary>
public virtual unsafe void MoveCamera(Int32 x, Int32 y, Int32 xLast, Int32 yLast)
{
var scene = this.mpScene;
if (scene != null) {
Module1.chc(scene, x, y, xLast, yLast);
GC.KeepAlive(this); }
}
public virtual unsafe void RotateCamera(Int32 x, Int32 y, Int32 xLast, Int32 yLast)
{
var scene = this.mpScene;
if (scene != null) {
Module1.bjh(scene, x, y, xLast, yLast);
GC.KeepAlive(this); }
}
public virtual unsafe void Zoom(Int32 x1, Int32 y1, Int32 x2, Int32 y2)
{
var scene = this.mpScene;
if (scene != null) {
Module1.bji(scene, x1, y1, x2, y2);
GC.KeepAlive(this); }
}
public virtual unsafe void PushLoadEnded()
{
var scene = this.mpScene;
if (scene != null) {
Module1.chd(scene);
GC.KeepAlive(this); }
}
/// <summary>
/// All three zoom-all variants call che. Only ZoomAll passes true as the first flag, and the second
/// flag is false unless ZoomAllImmediate(exactBB) is called with true.
/// </summary>
public virtual unsafe void ZoomAll()
{
var scene = this.mpScene;
if (scene != null) {
Module1.che(scene, true, false);
GC.KeepAlive(this); }
}
public virtual unsafe void ZoomAllImmediate([MarshalAs(UnmanagedType.U1)] Boolean exactBB)
{
var scene = this.mpScene;
if (scene != null) {
Module1.che(scene, false, exactBB);
GC.KeepAlive(this); }
}
public virtual unsafe void ZoomAllImmediate()
{
var scene = this.mpScene;
if (scene != null) {
Module1.che(scene, false, false);
GC.KeepAlive(this); }
}
public virtual unsafe void ZoomOut()
{
var scene = this.mpScene;
if (scene != null) {
Module1.chf(scene);
GC.KeepAlive(this); }
}
public virtual unsafe void ZoomSelected()
{
var scene = this.mpScene;
if (scene != null) {
Module1.chg(scene);
GC.KeepAlive(this); }
}
public virtual unsafe void Regenerate()
{
var scene = this.mpScene;
if (scene != null) {
Module1.cic(scene);
GC.KeepAlive(this); }
}
/// <summary>
/// Corner coordinates are unsigned, so negative positions cannot be passed; they go to cid in the
/// order lower-left, then upper-right.
/// </summary>
public virtual unsafe void DrawRubberRect(UInt32 llx, UInt32 lly, UInt32 urx, UInt32 ury)
{
var scene = this.mpScene;
if (scene != null) {
Module1.cid(scene, llx, lly, urx, ury);
GC.KeepAlive(this); }
}
public virtual unsafe void SetRubberRect(UInt32 llx, UInt32 lly, UInt32 urx, UInt32 ury)
{
var scene = this.mpScene;
if (scene != null) {
Module1.cie(scene, llx, lly, urx, ury);
GC.KeepAlive(this); }
}
[return: MarshalAs(UnmanagedType.U1)]
public virtual unsafe Boolean ClearRubberRect()
{
var scene = this.mpScene;
if (scene == null) {
return false; }
var result = Module1.cif(scene);
GC.KeepAlive(this);
return result;
}
public virtual unsafe void clearSelection()
{
var scene = this.mpScene;
if (scene != null) {
Module1.cij(scene);
GC.KeepAlive(this); }
}
/// <summary>
/// The out buffer is set to null first, so it stays null if cly returns null. Otherwise its length
/// is viewport width times height times four; for example, 800 x 600 gives 1,920,000 bytes. The
/// native pixels are copied into it, and only then is the pointer passed to cjc, so the copy
/// finishes before that call.
/// </summary>
public virtual unsafe void WriteToBuffer(out Byte[] managedBuffer)
{
managedBuffer = null;
var ptr = Module1.cly(this.mpScene);
if (ptr != null) {
var length = ((this.ViewportWidth() * this.ViewportHeight()) * 4);
managedBuffer = new byte[length];
Marshal.Copy((IntPtr)ptr, managedBuffer, 0, length);
Module1.cjc(ptr);
}
GC.KeepAlive(this);
}
/// <summary>
/// Reports false when there is no scene instead of calling bjr.
/// </summary>
public virtual unsafe Boolean SmoothViewActive
{
[return: MarshalAs(UnmanagedType.U1)]
get
{
var scene = this.mpScene;
if (scene == null) {
return false; }
var result = Module1.bjr(scene);
GC.KeepAlive(this);
return result;
}
}

/// <summary>
/// The explicit add and remove combine handlers into, and remove them from, the private delegate
/// field; removing a handler that was never added leaves the field unchanged.
/// </summary>
public event SceneInvalidHandler SceneInvalid { add { mpSceneInvalid = (SceneInvalidHandler)System.Delegate.Combine(mpSceneInvalid, value); } remove { mpSceneInvalid = (SceneInvalidHandler)System.Delegate.Remove(mpSceneInvalid, value); } }

/// <summary>
/// SpecialName marks this as the event's raise method. It invokes the attached handlers in
/// invocation-list order and does nothing when there are none.
/// </summary>
[SpecialName] public void raise_SceneInvalid() { if ((mpSceneInvalid != null)) mpSceneInvalid(); }

public event ScenePaintHandler ScenePaint { add { mpScenePaint = (ScenePaintHandler)System.Delegate.Combine(mpScenePaint, value); } remove { mpScenePaint = (ScenePaintHandler)System.Delegate.Remove(mpScenePaint, value); } }

[SpecialName] public void raise_ScenePaint() { if ((mpScenePaint != null)) mpScenePaint(); }

public event SceneSmoothEndedHandler SceneSmoothEnded { add { mpSceneSmoothEnded = (SceneSmoothEndedHandler)System.Delegate.Combine(mpSceneSmoothEnded, value); } remove { mpSceneSmoothEnded = (SceneSmoothEndedHandler)System.Delegate.Remove(mpSceneSmoothEnded, value); } }

[SpecialName] public void raise_SceneSmoothEnded() { if ((mpSceneSmoothEnded != null)) mpSceneSmoothEnded(); }

public event SceneLoadEndedHandler SceneLoadEnded { add { mpSceneLoadEnded = (SceneLoadEndedHandler)System.Delegate.Combine(mpSceneLoadEnded, value); } remove { mpSceneLoadEnded = (SceneLoadEndedHandler)System.Delegate.Remove(mpSceneLoadEnded, value); } }

[SpecialName] public void raise_SceneLoadEnded() { if ((mpSceneLoadEnded != null)) mpSceneLoadEnded(); }

/// <summary>
/// Same order as Camera: when disposing, managed cleanup then base.Dispose(true); otherwise
/// ReleaseUnmanaged then base.Dispose(false). Each base call sits in a finally.
/// </summary>
[HandleProcessCorruptedStateExceptions]
protected override void Dispose([MarshalAs(UnmanagedType.U1)] Boolean disposing)
{
if (disposing) {
try
{
ReleaseManaged();
}
finally
{
base.Dispose(true);
}
}
else
{
try
{
ReleaseUnmanaged();
}
finally
{
base.Dispose(false);
}
}
}
}
public sealed partial class FrameBuffer :IDisposable
{
private unsafe zendaRo.iFrameBuffer* mpFrameBuffer;
/// <summary>
/// Unlike entity, ReleaseUnmanaged runs only when disposing is true; a call with false does
/// nothing.
/// </summary>
protected void Dispose([MarshalAs(UnmanagedType.U1)] Boolean disposing)
{
if (disposing) {
ReleaseUnmanaged(); }
}
public void Dispose()
{
Dispose(true);
GC.SuppressFinalize(this);
}
}
} // namespace Sylenix.Graphics

namespace Sylenix.Graphics {
public sealed partial class MoveRotationControl :IDisposable
{
private unsafe zendaRo.moveRotationControl* mpControl;

/// <summary>
/// Values start at 1, and PerformModify casts them straight to zendaRo.eMoveRotDirection, so the
/// native side receives these numbers.
/// </summary>
public enum OperationDirection : int
{
Up = 1,
UpLeft = 2,
UpRight = 3,
Down = 4,
DownLeft = 5,
DownRight = 6,
Left = 7,
Right = 8
}

/// <summary>
/// Many names alias earlier members and share their number; for example, RotateX, ROTATE_X_POS and
/// XRot are all 10. Values 30 to 37 exist only under alias names. StartModify and PerformModify
/// pass the number unchanged, and HotOperation casts back without checking, so an unknown native
/// value becomes an unnamed enum value.
/// </summary>
public enum HotOperationType : int
{
None = -1,
XMove = 0,
YMove = 1,
ZMove = 2,
XYMove = 3,
XYFixedMove = 4,
XRot = 10,
YRot = 11,
ZRot = 12,
ZFixedRot = 13,
XYRot = 14,
XY2Rot = 15,
XYFixedRot = 16,
VZRot = 17,
Move = 20,
Scale = 21,
Rotate = 22,
Undefined = 23,
MoveX = XMove,
MoveY = YMove,
MoveZ = ZMove,
MoveCenter = Move,
RotateX = XRot,
RotateY = YRot,
RotateZ = ZRot,
RotateZAxis = ZFixedRot,
RotateXAxis = 30,
TRANSLATE_X = XMove,
TRANSLATE_Y = YMove,
TRANSLATE_Z = ZMove,
TRANSLATE_XY = XYMove,
TRANSLATE_XZ = 31,
TRANSLATE_YZ = 32,
ROTATE_X_POS = XRot,
ROTATE_X_NEG = 33,
ROTATE_Y_POS = YRot,
ROTATE_Y_NEG = 34,
ROTATE_Z_POS = ZRot,
ROTATE_Z_NEG = 35,
ROTATE_XY = XYRot,
ROTATE_XZ = 36,
ROTATE_YZ = 37,
ROTATE_XYZ = Rotate
}

/// <summary>
/// Each property pairs a getter and a setter that call two different native functions on the same
/// pointer, each followed by GC.KeepAlive.
/// </summary>
public unsafe Double GripSize { get {
var result = Module1.ckc(this.mpControl);
GC.KeepAlive(this);
return result; } set {
Module1.ckd(this.mpControl, value);
GC.KeepAlive(this); } }

public unsafe Double XSize { get {
var result = Module1.cke(this.mpControl);
GC.KeepAlive(this);
return result; } set {
Module1.ckf(this.mpControl, value);
GC.KeepAlive(this); } }

public unsafe Double YSize { get {
var result = Module1.ckg(this.mpControl);
GC.KeepAlive(this);
return result; } set {
Module1.ckh(this.mpControl, value);
GC.KeepAlive(this); } }

public unsafe Double ZSize { get {
var result = Module1.cki(this.mpControl);
GC.KeepAlive(this);
return result; } set {
Module1.ckj(this.mpControl, value);
GC.KeepAlive(this); } }

public unsafe Boolean LocalXYZOperations { [return: MarshalAs(UnmanagedType.U1)]get {
var result = Module1.ckm(this.mpControl);
GC.KeepAlive(this);
return result; } [param: MarshalAs(UnmanagedType.U1)]set {
Module1.ckl(this.mpControl, value);
GC.KeepAlive(this); } }

/// <summary>
/// Write-only; the native call is skipped when mpControl is null, but KeepAlive runs either way.
/// </summary>
public unsafe Double RotationShpereRadius {
set {
var control = this.mpControl;
if (control != null) {
Module1.clj(control, value);
} 
GC.KeepAlive(this);
}
}

/// <summary>
/// Write-only; nothing happens when there is no control or the value is null. Otherwise the
/// polyline's own native pointer is cast to telsaLor.polyline2d* and passed to ckv.
/// </summary>
public unsafe Geo.Polyline2d ZRotationArea {
set {
if ((this.mpControl != null) && (value != null)) {
Module1.ckv(this.mpControl, (telsaLor.polyline2d*)(value).polyline());
} 
GC.KeepAlive(this);
}
}

public unsafe Boolean ZRotationEnabled { [return: MarshalAs(UnmanagedType.U1)]get {
var result = Module1.ckx(this.mpControl);
GC.KeepAlive(this);
return result; } [param: MarshalAs(UnmanagedType.U1)]set {
Module1.ckw(this.mpControl, value);
GC.KeepAlive(this); } }

public unsafe Boolean XRotationEnabled { [return: MarshalAs(UnmanagedType.U1)]get {
var result = Module1.clb(this.mpControl);
GC.KeepAlive(this);
return result; } [param: MarshalAs(UnmanagedType.U1)]set {
Module1.cla(this.mpControl, value);
GC.KeepAlive(this); } }

public unsafe Boolean YRotationEnabled { [return: MarshalAs(UnmanagedType.U1)]get {
var result = Module1.cld(this.mpControl);
GC.KeepAlive(this);
return result; } [param: MarshalAs(UnmanagedType.U1)]set {
Module1.clc(this.mpControl, value);
GC.KeepAlive(this); } }

public unsafe Boolean ShowRotationArea { [return: MarshalAs(UnmanagedType.U1)]get {
var result = Module1.ckz(this.mpControl);
GC.KeepAlive(this);
return result; } [param: MarshalAs(UnmanagedType.U1)]set {
Module1.cky(this.mpControl, value);
GC.KeepAlive(this); } }

public unsafe Boolean TiltInsteadMove { [return: MarshalAs(UnmanagedType.U1)]get {
var result = Module1.ckp(this.mpControl);
GC.KeepAlive(this);
return result; } [param: MarshalAs(UnmanagedType.U1)]set {
Module1.cko(this.mpControl, value);
GC.KeepAlive(this); } }

public unsafe Boolean MaskBlankEnabled { [return: MarshalAs(UnmanagedType.U1)]get {
var result = Module1.ckr(this.mpControl);
GC.KeepAlive(this);
return result; } [param: MarshalAs(UnmanagedType.U1)]set {
Module1.ckq(this.mpControl, value);
GC.KeepAlive(this); } }

public unsafe Boolean XYMovementEnabled { [return: MarshalAs(UnmanagedType.U1)]get {
var result = Module1.clf(this.mpControl);
GC.KeepAlive(this);
return result; } [param: MarshalAs(UnmanagedType.U1)]set {
Module1.cle(this.mpControl, value);
GC.KeepAlive(this); } }

public unsafe Boolean ZMovementEnabled { [return: MarshalAs(UnmanagedType.U1)]get {
var result = Module1.clh(this.mpControl);
GC.KeepAlive(this);
return result; } [param: MarshalAs(UnmanagedType.U1)]set {
Module1.clg(this.mpControl, value);
GC.KeepAlive(this); } }

public unsafe Boolean ModifyInMainViewsOnly { [return: MarshalAs(UnmanagedType.U1)]get {
var result = Module1.ckt(this.mpControl);
GC.KeepAlive(this);
return result; } [param: MarshalAs(UnmanagedType.U1)]set {
Module1.cks(this.mpControl, value);
GC.KeepAlive(this); } }

/// <summary>
/// Read-only; there is no setter.
/// </summary>
public unsafe Boolean ZMovementViewDirValid { [return: MarshalAs(UnmanagedType.U1)]get {
var result = Module1.cli(this.mpControl);
GC.KeepAlive(this);
return result; } }

private void ReleaseManaged() {  }
internal unsafe zendaRo.moveRotationControl* @unmanaged()
{
return this.mpControl;
}
[return: MarshalAs(UnmanagedType.U1)]
public unsafe Boolean IsFinished()
{
var control = this.mpControl;
Byte result;
if ((control != null) && Module1.cju(control)) {
result = 1;
} else {
result = 0;
}
GC.KeepAlive(this);
return result != 0;
}
public unsafe void Hover(UInt32 x, UInt32 y, UInt32 selSize)
{
Module1.clk(this.mpControl, x, y, selSize);
GC.KeepAlive(this);
}
/// <summary>
/// This overload names the operation explicitly and returns nothing; the next one passes a
/// selection size instead and returns the native result.
/// </summary>
public unsafe void StartModify(HotOperationType op, UInt32 x, UInt32 y)
{
Module1.clm(this.mpControl, (zendaRo.eMoveRotOperation)op, x, y);
GC.KeepAlive(this);
}
[return: MarshalAs(UnmanagedType.U1)]
public unsafe Boolean StartModify(UInt32 x, UInt32 y, UInt32 selSize)
{
var result = Module1.clm(this.mpControl, x, y, selSize);
GC.KeepAlive(this);
return result;
}
public unsafe void PerformModify(HotOperationType op, OperationDirection dir, Double value)
{
Module1.clp(this.mpControl, (zendaRo.eMoveRotOperation)op, (zendaRo.eMoveRotDirection)dir, value);
GC.KeepAlive(this);
}
/// <summary>
/// The four view-plane checks each pass the same constant 0.005 to their own native function.
/// </summary>
public unsafe Boolean IsViewMainPlane { [return: MarshalAs(UnmanagedType.U1)]get {
var result = Module1.clq(this.mpControl, 0.005);
GC.KeepAlive(this);
return result; } }

public unsafe Boolean IsViewXYPlane { [return: MarshalAs(UnmanagedType.U1)]get {
var result = Module1.clr(this.mpControl, 0.005);
GC.KeepAlive(this);
return result; } }

public unsafe Boolean IsViewXZPlane { [return: MarshalAs(UnmanagedType.U1)]get {
var result = Module1.cls(this.mpControl, 0.005);
GC.KeepAlive(this);
return result; } }

public unsafe Boolean IsViewYZPlane { [return: MarshalAs(UnmanagedType.U1)]get {
var result = Module1.clt(this.mpControl, 0.005);
GC.KeepAlive(this);
return result; } }

public unsafe void Modify(UInt32 x, UInt32 y)
{
Module1.cln(this.mpControl, x, y);
GC.KeepAlive(this);
}
public unsafe void EndModify(UInt32 x, UInt32 y)
{
Module1.clo(this.mpControl, x, y);
GC.KeepAlive(this);
}
/// <summary>
/// cjz and cka are separate calls; nothing in this class tracks whether the control is attached.
/// </summary>
public unsafe void AttachToScene()
{
Module1.cjz(this.mpControl);
GC.KeepAlive(this);
}
public unsafe void DetachFromScene()
{
Module1.cka(this.mpControl);
GC.KeepAlive(this);
}
/// <summary>
/// Casts the native int result straight to HotOperationType.
/// </summary>
public unsafe HotOperationType HotOperation { get {
var result = Module1.cll(this.mpControl);
GC.KeepAlive(this);
return (HotOperationType)result; } }

/// <summary>
/// Same shape as entity.Dispose: ReleaseUnmanaged runs whether or not disposing is true, after the
/// empty ReleaseManaged when it is.
/// </summary>
[HandleProcessCorruptedStateExceptions]
protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
{
if (disposing) {
ReleaseManaged();
}
ReleaseUnmanaged();
}
public void Dispose()
{
Dispose(true);
GC.SuppressFinalize(this);
}
}
} // namespace Sylenix.Graphics
