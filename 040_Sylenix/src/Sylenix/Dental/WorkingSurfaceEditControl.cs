/*
 * Managed wrapper around a native working-surface edit control held in mpControl. Every member
 * forwards to a veltezo.velteZo function with that pointer, so size, corner type and the
 * open-curve flag live natively rather than in fields. Pointer input passes as unsigned x and y,
 * plus a selection size for hover, start and erase. Dispose runs Dispose(true), then suppresses
 * finalization.
 */
namespace Sylenix.Dental
{
	using System;
	using System.Runtime.InteropServices;
	using fmUtils;

	public partial class WorkingSurfaceEditControl : IDisposable
	{
		public unsafe double Size
		{

			get
			{
				return veltezo.velteZo.getWorkingSurfaceEditControlSize(mpControl);
			}

			set
			{
				veltezo.velteZo.setWorkingSurfaceEditControlSize(mpControl, value);
			}
		}
		/// <summary>
		/// Returns the raw native pointer for use within the assembly, without copying or checking
		/// it.
		/// </summary>
		internal unsafe veltezo.workingSurfaceEditControl* unmanaged()
		{
			return (mpControl);
		}

		/// <summary>
		/// Takes the same x, y and selection size as StartModify and ErasePoint, but returns
		/// nothing.
		/// </summary>
		public unsafe void Hover(UInt32 x, UInt32 y, UInt32 selSize)
		{
			veltezo.velteZo.hoverWorkingSurfaceEditControl(mpControl, x, y, selSize);
		}

		/// <summary>
		/// The native bool result marshals as one byte; Modify and EndModify take only coordinates
		/// and no selection size.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool StartModify(UInt32 x, UInt32 y, UInt32 selSize)
		{
			return veltezo.velteZo.startModifyWorkingSurfaceEditControl(mpControl, x, y, selSize);
		}

		public unsafe void Modify(UInt32 x, UInt32 y)
		{

			veltezo.velteZo.modifyWorkingSurfaceEditControl(mpControl, x, y);
		}

		public unsafe void EndModify(UInt32 x, UInt32 y)
		{

			veltezo.velteZo.endModifyWorkingSurfaceEditControl(mpControl, x, y);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool ErasePoint(UInt32 x, UInt32 y, UInt32 selSize)
		{
			return veltezo.velteZo.erasePointWorkingSurfaceEditControl(mpControl, x, y, selSize);
		}

		/// <summary>
		/// AttachToScene and DetachFromScene pass only the control pointer, with no coordinates.
		/// </summary>
		public unsafe void AttachToScene()
		{
			veltezo.velteZo.attachToSceneWorkingSurfaceEditControl(mpControl);
		}

		public unsafe void DetachFromScene()
		{
			veltezo.velteZo.detachFromSceneWorkingSurfaceEditControl(mpControl);
		}

		/// <summary>
		/// The getter casts the native eCornerType back by value, so a native value outside 1 to 3
		/// yields an unnamed CornerType.
		/// </summary>
		public unsafe CornerType CornerEditType
		{

			get
			{
				return (CornerType)veltezo.velteZo.getCornerEditTypeWorkingSurfaceEditControl(mpControl);
			}

			set
			{
				// The cast keeps the numeric value, so CornerType numbers must keep matching
				// veltezo.eCornerType.
				veltezo.velteZo.setCornerEditTypeWorkingSurfaceEditControl(mpControl, (veltezo.eCornerType)value);
			}
		}

		/// <summary>
		/// Both accessors marshal the flag as a single byte.
		/// </summary>
		public unsafe bool OpenCurve
		{

			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return veltezo.velteZo.getOpenCurveWorkingSurfaceEditControl(mpControl);
			}

			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				veltezo.velteZo.setOpenCurveWorkingSurfaceEditControl(mpControl, value);
			}
		}
		#region Members
		// type velteZo::WorkingSurfaceEditControl
		private unsafe veltezo.workingSurfaceEditControl* mpControl;
		#endregion
		// IDisposable
		public void Dispose()
		{
			// Dispose(true) runs first, then GC.SuppressFinalize takes this object off the
			// finalization queue.
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
