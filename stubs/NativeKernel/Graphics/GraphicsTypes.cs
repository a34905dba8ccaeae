/*
 * Stand-in for the native types of the OpenGL scene engine behind Sylenix.Graphics (zendaRo:
 * scene, camera, drawer, drawables, frame buffer, move/rotate gizmo; telsaLor.polyline2d) that
 * the 042 wrappers point at. Each is an opaque kernel block; what the engine keeps for it is in
 * NativeKernel's side table (see GraphicsKernel.cs).
 */
namespace zendaRo
{
	public struct scene { }
	public struct iCamera { }
	public struct iDrawer { }
	public struct iDrawable { }
	public struct pointEntity { }
	public struct polylineEntity { }
	public struct iFrameBuffer { }
	public struct moveRotationControl { }

	public enum eMoveRotOperation { }
	public enum eMoveRotDirection { }
}

namespace telsaLor
{
	public struct polyline2d { }
}

public struct sceneObserver { }
