/*
 * Drives a point-based bar tool from mouse coordinates by forwarding hover, add, remove and
 * move-point requests to the native barSetControl. The same native control holds the bar's
 * dimensions and types. The query and hover members check mpControl for null and then return false
 * or do nothing. AddPoint, the move-point calls, scene attach/detach and the dimension properties
 * pass the pointer on unchecked, so they require a live control.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using System.Security;
using System.Windows.Forms;


namespace Sylenix.Dental
{
	#region BarSetControl

	public sealed partial class BarSetControl : IDisposable
	{
		/// <summary>
		/// This is the native control that every member forwards to. It can be null, and the
		/// guarded members treat null as having no control.
		/// </summary>
		unsafe private veltezo.barSetControl* mpControl;

		#region Dispose implementation

		private void releaseUnmanagedObjectsReferencedByThisManagedObject()
		{
		}

		/// <summary>
		/// Both the true and false paths call releaseAndFreeUnmanagedMemoryOwnedByClientAssembly,
		/// because the disposing flag is not consulted.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			releaseAndFreeUnmanagedMemoryOwnedByClientAssembly();
		}

		/// Caution: We need to call Dispose here even if this is the dispose intended to be called from the destructor.  Else the 
		///  derived classes will not clean up properly.
		public void Dispose()
		{
			Dispose(true);
			// Runs after Dispose(true) so that the runtime skips finalizing an object that is
			// already released.
			GC.SuppressFinalize(this);
		}

		#endregion // Dispose implementation

		/// Giving access to the unmanaged 
		internal unsafe veltezo.barSetControl * unmanaged()
		{
			// Internal, so only this assembly can reach the raw pointer, which can be null.
			return mpControl;
		}

		public unsafe void EnablePartTransparency([MarshalAs(UnmanagedType.U1)] bool t)
		{
			if (mpControl != null)
				veltezo.Module1.barSetControl_enablePartTransparency(mpControl, t);
		}

		/// <summary>
		/// U1 marshals the bool result as a one-byte value.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool Hover(uint x, uint y, [MarshalAs(UnmanagedType.U1)] bool mayAddPoint)
		{
			// Returns false without a native call when there is no control, so a false result can
			// mean either that nothing is hovered or that no control exists.
			if (mpControl != null)
				return veltezo.Module1.barSetControl_hover(mpControl, x, y, mayAddPoint);
			return false;
		}

		public unsafe void OnMouseMove(uint x, uint y)
		{
			if (mpControl != null)
				veltezo.Module1.barSetControl_onMouseMove(mpControl, x, y);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool AddPoint(uint x, uint y)
		{
			// Unlike Hover, this method has no null check, so mpControl must be non-null before it
			// is called.
			return veltezo.Module1.barSetControl_addPoint(mpControl, x, y);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool IsStarted()
		{
			if (mpControl != null)
				return veltezo.Module1.barSetControl_isStarted(mpControl);
			return false;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool IsOverPoint()
		{
			if (mpControl != null)
				return veltezo.Module1.barSetControl_isOverPoint(mpControl);
			return false;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool IsOverManipulator()
		{
			if (mpControl != null)
				return veltezo.Module1.barSetControl_isOverManipulator(mpControl);
			return false;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool RemovePoint(uint x, uint y)
		{
			if (mpControl != null)
				return veltezo.Module1.barSetControl_removePoint(mpControl, x, y);
			return false;
		}

		public unsafe void Reset()
		{
			if (mpControl != null)
				veltezo.Module1.barSetControl_reset(mpControl);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool StartMovePoint(uint x, uint y)
		{
			// Forwards without a null check, like AddPoint, so a control must exist.
			return veltezo.Module1.barSetControl_startMovePoint(mpControl, x, y);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool ReleaseMovePoint()
		{
			return veltezo.Module1.barSetControl_releaseMovePoint(mpControl);
		}

		public unsafe void AttachToScene()
		{
			// Also unguarded, so call it only after the control exists.
			veltezo.Module1.barSetControl_attachToScene(mpControl);
		}

		public unsafe void DetachFromScene()
		{
			veltezo.Module1.barSetControl_detachFromScene(mpControl);
		}

		#region Bar Dimensions

		/// <summary>
		/// Each dimension get and set is a direct native call on mpControl, with no null check and
		/// no managed caching.
		/// </summary>
		public unsafe double Radius
		{
			get { return veltezo.Module1.barSetControl_radius(mpControl); }
			set { veltezo.Module1.barSetControl_setRadius(mpControl, value); }
		}

		public unsafe double Width
		{
			get { return veltezo.Module1.barSetControl_width(mpControl); }
			set { veltezo.Module1.barSetControl_setWidth(mpControl, (double)value); }
		}

		public unsafe double Height
		{
			get { return veltezo.Module1.barSetControl_height(mpControl); }
			set { veltezo.Module1.barSetControl_setHeight(mpControl, value); }
		}

		public unsafe double ConeHeight
		{
			get { return veltezo.Module1.barSetControl_coneHeight(mpControl); }
			set { veltezo.Module1.barSetControl_setConeHeight(mpControl, value); }
		}

		public unsafe double IntrusionDistance
		{
			get { return veltezo.Module1.barSetControl_intrusionDistance(mpControl); }
			set { veltezo.Module1.barSetControl_setIntrusionDistance(mpControl, value); }
		}

		public unsafe BarEndsType EndsType
		{
			get { return (BarEndsType)veltezo.Module1.barSetControl_endsType(mpControl); }
			// The enum casts convert by numeric value, so the managed and native enumerations must
			// stay aligned.
			set { veltezo.Module1.barSetControl_setEndsType(mpControl, (veltezo.barEndsType)value); }
		}

		public unsafe BarProfileType ProfileType
		{
			get { return (BarProfileType) veltezo.Module1.barSetControl_profileType(mpControl); }
			set { veltezo.Module1.barSetControl_setProfileType(mpControl, (veltezo.barProfileType)value); }
		}
		#endregion // Bar Dimensions
	}

	#endregion // BarSetControl
}
