/*
 * Stand-in for the native OpenGL scene engine behind Sylenix.Graphics (the 3-letter Module1
 * functions 042 calls). The camera and view state these calls change is the scene's managed view
 * state (042 Scene.View.cs); gizmo settings are kept with the native control (NativeKernel side
 * table). The pixel output is GlRenderer below: it draws nothing and hands out blank frames.
 */
using System;
using Sylenix.Geo;
using Sylenix.Graphics;

internal unsafe partial class Module1
{
	private static bool sGlShaders;
	internal static void enableGlShadersGlobally(bool value) => sGlShaders = value;

	// Scene: camera and view
	internal static void chc(zendaRo.scene* s, int x, int y, int xLast, int yLast) => Scene.Of(s)?.Move(x, y, xLast, yLast);
	internal static void bjh(zendaRo.scene* s, int x, int y, int xLast, int yLast) => Scene.Of(s)?.Rotate(x, y, xLast, yLast);
	internal static void bji(zendaRo.scene* s, int x1, int y1, int x2, int y2) => Scene.Of(s)?.ZoomRect(x1, y1, x2, y2);
	internal static void che(zendaRo.scene* s, bool smooth, bool exactBB) => Scene.Of(s)?.ZoomAll(exactBB);
	internal static void chf(zendaRo.scene* s) => Scene.Of(s)?.ZoomOutStep();
	internal static void chg(zendaRo.scene* s) => Scene.Of(s)?.ZoomSelectedEntities();
	internal static bool bjr(zendaRo.scene* s) => false;
	internal static double cim(zendaRo.scene* s) => Scene.Of(s)?.PreAngle ?? 0;
	internal static double cip(zendaRo.scene* s) => Scene.Of(s)?.OrientationAngle ?? 0;
	internal static void cic(zendaRo.scene* s) => Scene.Of(s)?.raise_SceneInvalid();
	internal static void chd(zendaRo.scene* s) => Scene.Of(s)?.raise_SceneLoadEnded();
	internal static void cij(zendaRo.scene* s) => Scene.Of(s)?.ClearSelection();
	internal static void cid(zendaRo.scene* s, uint llx, uint lly, uint urx, uint ury) => cie(s, llx, lly, urx, ury);
	internal static void cie(zendaRo.scene* s, uint llx, uint lly, uint urx, uint ury) { Scene sc = Scene.Of(s); if (sc != null) { sc.RubberRect = new[] { llx, lly, urx, ury }; sc.raise_SceneInvalid(); } }
	internal static bool cif(zendaRo.scene* s) { Scene sc = Scene.Of(s); bool had = sc?.RubberRect != null; if (had) { sc.RubberRect = null; sc.raise_SceneInvalid(); } return had; }

	// Scene: painting set-up
	internal static void cgp(zendaRo.scene* s) { }
	internal static void cgp(zendaRo.scene* s, int width, int height) { Scene sc = Scene.Of(s); if (sc != null) { sc.Camera().Width = width; sc.Camera().Height = height; } }
	internal static void cgo(zendaRo.scene* s) => GlRenderer.Init(s);
	internal static void cha(zendaRo.scene* s) => GlRenderer.Begin(s);
	internal static void chb(zendaRo.scene* s) => GlRenderer.End(s);
	internal static void cgr(zendaRo.scene* s, bool useTB) => NativeKernel.Set(s, "transparentBackground", useTB);
	internal static void cgs(zendaRo.scene* s, double trans) => NativeKernel.Set(s, "backgroundImageTrans", trans);
	internal static void cgt(zendaRo.scene* s, int sizing) => NativeKernel.Set(s, "backgroundImageSizing", sizing);
	internal static void cgu(zendaRo.scene* s, int alignment) => NativeKernel.Set(s, "backgroundImageAlignment", alignment);
	internal static bool cgv(zendaRo.scene* s) => false;
	internal static int cgw(zendaRo.scene* s) => NativeKernel.Get<int>(s, "multisamples");
	internal static void cgx(zendaRo.scene* s, int samples) => NativeKernel.Set(s, "multisamples", samples);
	internal static void cgy(zendaRo.scene* s, int width, int height) => GlRenderer.Begin(s);
	internal static void cgz(zendaRo.scene* s) { }
	internal static void cgz(zendaRo.scene* s, int width, int height) { }
	internal static byte* cly(zendaRo.scene* s) { Scene sc = Scene.Of(s); return sc == null ? null : GlRenderer.Capture(sc.ViewportWidth(), sc.ViewportHeight()); }
	internal static void cjc(byte* frame) => NativeKernel.Free(frame);

	// MoveRotationControl: settings
	internal static double ckc(zendaRo.moveRotationControl* c) => NativeKernel.Get<double>(c, "gripSize");
	internal static void ckd(zendaRo.moveRotationControl* c, double v) => NativeKernel.Set(c, "gripSize", v);
	internal static double cke(zendaRo.moveRotationControl* c) => NativeKernel.Get<double>(c, "xSize");
	internal static void ckf(zendaRo.moveRotationControl* c, double v) => NativeKernel.Set(c, "xSize", v);
	internal static double ckg(zendaRo.moveRotationControl* c) => NativeKernel.Get<double>(c, "ySize");
	internal static void ckh(zendaRo.moveRotationControl* c, double v) => NativeKernel.Set(c, "ySize", v);
	internal static double cki(zendaRo.moveRotationControl* c) => NativeKernel.Get<double>(c, "zSize");
	internal static void ckj(zendaRo.moveRotationControl* c, double v) => NativeKernel.Set(c, "zSize", v);
	internal static bool ckm(zendaRo.moveRotationControl* c) => NativeKernel.Get<bool>(c, "localXYZOperations");
	internal static void ckl(zendaRo.moveRotationControl* c, bool v) => NativeKernel.Set(c, "localXYZOperations", v);
	internal static bool ckp(zendaRo.moveRotationControl* c) => NativeKernel.Get<bool>(c, "tiltInsteadMove");
	internal static void cko(zendaRo.moveRotationControl* c, bool v) => NativeKernel.Set(c, "tiltInsteadMove", v);
	internal static bool ckr(zendaRo.moveRotationControl* c) => NativeKernel.Get<bool>(c, "maskBlankEnabled");
	internal static void ckq(zendaRo.moveRotationControl* c, bool v) => NativeKernel.Set(c, "maskBlankEnabled", v);
	internal static bool ckt(zendaRo.moveRotationControl* c) => NativeKernel.Get<bool>(c, "modifyInMainViewsOnly");
	internal static void cks(zendaRo.moveRotationControl* c, bool v) => NativeKernel.Set(c, "modifyInMainViewsOnly", v);
	internal static void ckv(zendaRo.moveRotationControl* c, telsaLor.polyline2d* area) => NativeKernel.Set(c, "zRotationArea", NativeKernel.Get<Polyline2d>(area, "polyline"));
	internal static bool ckx(zendaRo.moveRotationControl* c) => NativeKernel.Get<bool>(c, "zRotationEnabled", true);
	internal static void ckw(zendaRo.moveRotationControl* c, bool v) => NativeKernel.Set(c, "zRotationEnabled", v);
	internal static bool ckz(zendaRo.moveRotationControl* c) => NativeKernel.Get<bool>(c, "showRotationArea");
	internal static void cky(zendaRo.moveRotationControl* c, bool v) => NativeKernel.Set(c, "showRotationArea", v);
	internal static bool clb(zendaRo.moveRotationControl* c) => NativeKernel.Get<bool>(c, "xRotationEnabled", true);
	internal static void cla(zendaRo.moveRotationControl* c, bool v) => NativeKernel.Set(c, "xRotationEnabled", v);
	internal static bool cld(zendaRo.moveRotationControl* c) => NativeKernel.Get<bool>(c, "yRotationEnabled", true);
	internal static void clc(zendaRo.moveRotationControl* c, bool v) => NativeKernel.Set(c, "yRotationEnabled", v);
	internal static bool clf(zendaRo.moveRotationControl* c) => NativeKernel.Get<bool>(c, "xyMovementEnabled", true);
	internal static void cle(zendaRo.moveRotationControl* c, bool v) => NativeKernel.Set(c, "xyMovementEnabled", v);
	internal static bool clh(zendaRo.moveRotationControl* c) => NativeKernel.Get<bool>(c, "zMovementEnabled", true);
	internal static void clg(zendaRo.moveRotationControl* c, bool v) => NativeKernel.Set(c, "zMovementEnabled", v);
	internal static void clj(zendaRo.moveRotationControl* c, double radius) => NativeKernel.Set(c, "rotationSphereRadius", radius);

	// MoveRotationControl: the view seen in the control's base system
	private static Vector3d viewDir(zendaRo.moveRotationControl* c)
	{
		Scene sc = NativeKernel.Get<Scene>(c, "scene");
		Matrix3d bs = NativeKernel.Get<Matrix3d>(c, "baseSystem") ?? new Matrix3d();
		return sc == null ? new Vector3d() : (bs.Inverse() * sc.Camera().Direction).Normalized();
	}
	private static bool along(double component, double tol) => Math.Abs(component) >= 1 - tol;
	internal static bool clr(zendaRo.moveRotationControl* c, double tol) => along(viewDir(c).Z, tol);
	internal static bool cls(zendaRo.moveRotationControl* c, double tol) => along(viewDir(c).Y, tol);
	internal static bool clt(zendaRo.moveRotationControl* c, double tol) => along(viewDir(c).X, tol);
	internal static bool clq(zendaRo.moveRotationControl* c, double tol) => clr(c, tol) || cls(c, tol) || clt(c, tol);
	internal static bool cli(zendaRo.moveRotationControl* c) => !clr(c, 0.005);

	// MoveRotationControl: interaction. The handles are hit on the rendered gizmo, which the
	// renderer stand-in does not draw, so no handle is ever hot.
	internal static void cjz(zendaRo.moveRotationControl* c) => NativeKernel.Set(c, "attached", true);
	internal static void cka(zendaRo.moveRotationControl* c) => NativeKernel.Set(c, "attached", false);
	internal static void clk(zendaRo.moveRotationControl* c, uint x, uint y, uint flags) => NativeKernel.Set(c, "hot", -1);
	internal static int cll(zendaRo.moveRotationControl* c) => NativeKernel.Get<int>(c, "hot", -1);
	internal static bool clm(zendaRo.moveRotationControl* c, uint x, uint y, uint flags) => cll(c) != -1;
	internal static void clm(zendaRo.moveRotationControl* c, zendaRo.eMoveRotOperation op, uint x, uint y) { NativeKernel.Set(c, "operation", (int)op); NativeKernel.Set(c, "finished", false); }
	internal static void cln(zendaRo.moveRotationControl* c, uint x, uint y) => NativeKernel.Set(c, "position", new[] { x, y });
	internal static void clo(zendaRo.moveRotationControl* c, uint x, uint y) => NativeKernel.Set(c, "finished", true);
	internal static void clp(zendaRo.moveRotationControl* c, zendaRo.eMoveRotOperation op, zendaRo.eMoveRotDirection dir, double value) { }
	internal static bool cju(zendaRo.moveRotationControl* c) => NativeKernel.Get<bool>(c, "finished");
}

namespace Sylenix.Graphics
{
	/// <summary>
	/// Stand-in for the OpenGL renderer: draws nothing; captured frames are blank (zeroed, 4 bytes
	/// a pixel).
	/// </summary>
	internal static unsafe class GlRenderer
	{
		public static void Init(void* target) { }
		public static void Begin(void* target) { }
		public static void End(void* target) { }
		public static void Draw(Scene scene, Drawable drawable) { }
		public static byte* Capture(int width, int height) => (byte*)NativeKernel.Alloc((ulong)System.Math.Max(0, width * height * 4));
		public static byte[] Pixels(void* frameBuffer, int width, int height) => new byte[System.Math.Max(0, width * height * 4)];
	}
}
