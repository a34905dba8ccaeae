/*
 * Wraps a native top-plane control for sinter pins. Hover calls and a StartModify, Modify,
 * EndModify sequence are forwarded with the native pointer to Module1, and the forwarding methods
 * call GC.KeepAlive(this) afterwards so the wrapper outlives each call. HotOperation converts the
 * native move/rotate operation into the graphics layer's HotOperationType through the alias
 * declared here.
 */
using fmGraphics;
using HotOperationType = Sylenix.Graphics.MoveRotationControl.HotOperationType;

namespace Sylenix.Dental
{

	using System;
	using System.CodeDom;
	using System.Runtime.CompilerServices;
	using System.Runtime.ExceptionServices;
	using System.Runtime.InteropServices;
	using System.Runtime.InteropServices.ComTypes;
	using System.Runtime.InteropServices.WindowsRuntime;

	public sealed partial class SinterPinTopPlaneControl : IDisposable
	{
		private unsafe veltezo.sinterPinTopPlaneControl* mpControl;

		/// <summary>
		/// Returns the raw pointer without a KeepAlive, so callers must keep this wrapper reachable
		/// while they use it.
		/// </summary>
		internal unsafe veltezo.sinterPinTopPlaneControl* @unmanaged()
		{
			return this.mpControl;
		}

		public unsafe void Hover(uint x, uint y, uint selSize)
		{
			Module1.alva(mpControl, x, y, selSize);
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Maps each of the five listed native operations to a HotOperationType; for example,
		/// eRotateZ becomes ROT_ROT_Z. Any other native value falls through to
		/// (HotOperationType)(-1).
		/// </summary>
		public unsafe HotOperationType HotOperation
		{
			get
			{
				eMoveRotOperation x = Module1.alvb(mpControl);
                switch (x)
                {
                    case eMoveRotOperation.eMove:
                        return HotOperationType.ROT_MOVE;
                    case eMoveRotOperation.eRotateXY:
                        return HotOperationType.ROT_ROT_XY;
                    case eMoveRotOperation.eRotateZ:
                        return HotOperationType.ROT_ROT_Z;
                    case eMoveRotOperation.eZoom:
                        return HotOperationType.ROT_ZOOM;
                    case eMoveRotOperation.eNoOperation:
                        return HotOperationType.ROT_NOOPERATION;
                }
				
				GC.KeepAlive(this);
				return (HotOperationType)(-1);
			}
		}

		/// <summary>
		/// The native bool comes back as a single byte (U1) and is returned unchanged.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool StartModify(uint x, uint y, uint selSize)
		{
			bool result = Module1.alvc(mpControl, x, y, selSize);
			GC.KeepAlive(this);
			return result;
		}

		public unsafe void Modify(uint x, uint y)
		{
			Module1.alvd(mpControl, x, y);
			GC.KeepAlive(this);
		}

		public unsafe void EndModify(uint x, uint y)
		{
			Module1.alve(mpControl, x, y);
			GC.KeepAlive(this);
		}

		public unsafe void AttachToScene()
		{
			Module1.alux(mpControl);
			GC.KeepAlive(this);
		}

		public unsafe void DetachFromScene()
		{
			Module1.aluy(mpControl);
			GC.KeepAlive(this);
		}

		[HandleProcessCorruptedStateExceptions]
		protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// Explicit Dispose and the finalizer path both release the native control through
			// FinalizeControl.
			this.FinalizeControl();
		}
		/// <summary>
		/// After Dispose(true) releases the native control, SuppressFinalize stops the runtime from
		/// finalizing this object as well.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
