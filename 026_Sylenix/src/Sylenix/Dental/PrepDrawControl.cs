/*
 * Gives managed callers a front for a native prepDrawControl held in mpControl. Each method passes
 * its arguments unchanged together with that pointer and returns the native result. The wrapper
 * keeps no drawing state of its own, so the point path and the scene attachment exist only on the
 * native side.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using veltezo;
using static NativeModule;

namespace Sylenix.Dental
{
	public sealed partial class PrepDrawControl : IDisposable
	{
		private unsafe prepDrawControl* mpControl;

		internal unsafe prepDrawControl* @unmanaged()
		{
			return mpControl;
		}

		public unsafe void Hover(uint x, uint y, uint selSize)
		{
			prepDrawControl_Hover_(mpControl, x, y, selSize);
			// KeepAlive keeps this wrapper reachable until the native call returns, so the GC
			// cannot collect or finalize it while mpControl is in use.
			GC.KeepAlive(this);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool AddPoint(uint x, uint y, uint selSize, [MarshalAs(UnmanagedType.U1)] bool saveOldPath)
		{
			// saveOldPath and the bool result cross as one-byte values because of the U1
			// marshalling attributes. The managed side does not check x, y or selSize.
			bool result = prepDrawControl_AddPoint_(mpControl, x, y, selSize, saveOldPath);
			GC.KeepAlive(this);
			return result;
		}

		public unsafe void ReInit()
		{
			prepDrawControl_ReInit_(mpControl);
			GC.KeepAlive(this);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool RemoveLastPoint()
		{
			bool result = prepDrawControl_RemoveLastPoint_(mpControl);
			GC.KeepAlive(this);
			return result;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool Switch()
		{
			bool result = prepDrawControl_Switch_(mpControl);
			GC.KeepAlive(this);
			return result;
		}

		public unsafe void Interrupt([MarshalAs(UnmanagedType.U1)] bool ir)
		{
			prepDrawControl_Interrupt_(mpControl, ir);
			GC.KeepAlive(this);
		}

		public unsafe void AttachToScene()
		{
			prepDrawControl_3D_AttachToScene_(mpControl);
			GC.KeepAlive(this);
		}

		public unsafe void DetachFromScene()
		{
			prepDrawControl_3D_DetachFromScene_(mpControl);
			GC.KeepAlive(this);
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

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
