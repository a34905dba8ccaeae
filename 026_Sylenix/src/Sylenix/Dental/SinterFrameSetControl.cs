/*
 * Passes hover and scene attach and detach calls to a native sinterFrameSetControl held in
 * mpControl, and reports the frame side the control currently has.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using veltezo;
using static NativeModule;

namespace Sylenix.Dental
{
	public sealed partial class SinterFrameSetControl : IDisposable
	{
		private unsafe sinterFrameSetControl* mpControl;

		private void Dispose_DispM()
		{
		}

		internal unsafe sinterFrameSetControl* @unmanaged()
		{
			return mpControl;
		}

		public unsafe void Hover(uint x, uint y, uint selSize)
		{
			sinterFrameSetControl_Hover_(mpControl, x, y, selSize);
			GC.KeepAlive(this);
		}

		public unsafe void AttachToScene()
		{
			sinterFrameSetControl_3D_AttachToScene_(mpControl);
			GC.KeepAlive(this);
		}

		public unsafe void DetachFromScene()
		{
			sinterFrameSetControl_3D_DetachFromScene_(mpControl);
			GC.KeepAlive(this);
		}

		public unsafe SinterFrameSide Side
		{
			get
			{
				// The native sinterFrameSide is cast to SinterFrameSide by numeric value, so both
				// enums must keep matching numbers. A value with no match passes through
				// unchecked.
				sinterFrameSide result = sinterFrameSetControl_GetSide_(mpControl);
				GC.KeepAlive(this);
				return (SinterFrameSide)result;
			}
		}

		[HandleProcessCorruptedStateExceptions]
		protected void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
		{
			if (A_0)
			{
				Dispose_DispM();
				return;
			}
			Dispose_Fin();
		}

		/// <summary>
		/// SuppressFinalize follows Dispose(true), so no finalizer runs for this wrapper after
		/// explicit disposal.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
