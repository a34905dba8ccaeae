/*
 * Stand-in for the native scene engine and geometry kernel: the entities, frame buffers and gizmo
 * controls of Sylenix.Graphics and the native polyline of Sylenix.Geo keep their settings with
 * their native blocks (NativeKernel side table); the pixels come from GlRenderer.
 */
using System.Collections.Generic;
using Sylenix.Geo;
using Sylenix.Graphics;
using Sylenix.Utils;

internal unsafe partial class Module1
{
	internal static List<Point3d> DrawablePoints(void* p) => NativeKernel.Get<List<Point3d>>(p, "points");
	internal static void DrawableSetPoints(void* p, List<Point3d> points) => NativeKernel.Set(p, "points", points);

	internal static RgbColor PolylineEntityColor(void* p) => NativeKernel.Get<RgbColor>(p, "color");
	internal static void PolylineEntitySetColor(void* p, RgbColor color) => NativeKernel.Set(p, "color", color);
	internal static double PolylineEntityLinewidth(void* p) => NativeKernel.Get<double>(p, "linewidth", 1.0);
	internal static void PolylineEntitySetLinewidth(void* p, double width) => NativeKernel.Set(p, "linewidth", width);

	internal static void FrameBufferSetSize(zendaRo.iFrameBuffer* p, int width, int height)
	{
		NativeKernel.Set(p, "width", width);
		NativeKernel.Set(p, "height", height);
	}
	internal static byte[] FrameBufferPixels(zendaRo.iFrameBuffer* p) => GlRenderer.Pixels(p, NativeKernel.Get<int>(p, "width"), NativeKernel.Get<int>(p, "height"));
	internal static void FrameBufferRenderBefore(zendaRo.iFrameBuffer* p) => GlRenderer.Begin(p);
	internal static void FrameBufferRenderAfter(zendaRo.iFrameBuffer* p) => GlRenderer.End(p);
	internal static void SceneDrawEntity(Scene scene, Drawable drawable) => GlRenderer.Draw(scene, drawable);

	internal static void MoveRotationControlSetScene(zendaRo.moveRotationControl* p, Scene scene) => NativeKernel.Set(p, "scene", scene);
	internal static Matrix3d MoveRotationControlBaseSystem(zendaRo.moveRotationControl* p) => NativeKernel.Get<Matrix3d>(p, "baseSystem");
	internal static void MoveRotationControlSetBaseSystem(zendaRo.moveRotationControl* p, Matrix3d m) => NativeKernel.Set(p, "baseSystem", m);
	internal static Matrix3d MoveRotationControlAddViewTrafo(zendaRo.moveRotationControl* p) => NativeKernel.Get<Matrix3d>(p, "addViewTrafo");
	internal static void MoveRotationControlSetAddViewTrafo(zendaRo.moveRotationControl* p, Matrix3d m) => NativeKernel.Set(p, "addViewTrafo", m);
	internal static void MoveRotationControlAddToXYMove(zendaRo.moveRotationControl* p, Drawable drawable) => NativeKernel.List(p, "xyMove").Add(drawable);
	internal static void MoveRotationControlSetFunctor(zendaRo.moveRotationControl* p, object functor) => NativeKernel.Set(p, "functor", functor);

	/// <summary>
	/// The native polyline the kernel calls take: a block that carries the managed polyline.
	/// </summary>
	internal static void* ConstructPolyline2d(Polyline2d polyline)
	{
		void* p = NativeKernel.Alloc(24);
		NativeKernel.Set(p, "polyline", polyline);
		return p;
	}
	internal static void DestructPolyline2d(void* p) => NativeKernel.Free(p);
}
