/*
 * Wraps a native preplineEditControl held in mpControl and passes size, transparency and
 * pointer-driven edits to it. Nothing is stored on the managed side: Size and Transparency read or
 * write native values on every access. Edits go through StartModify, Modify, EndModify and
 * ErasePoint with the same pointer, and the wrapper enforces no order between these calls.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using veltezo;
using static NativeModule;

namespace Sylenix.Dental
{
	public sealed partial class PreplineEditControl : IDisposable
	{
		private unsafe preplineEditControl* mpControl;

		public unsafe double Size
		{
			get
			{
				// Not cached. Each read asks native code, so it shows any native-side change made
				// since the last read.
				double result = preplineEditControl_GetSize_(mpControl);
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				preplineEditControl_SetSize_(mpControl, value);
				GC.KeepAlive(this);
			}
		}

		/// <summary>
		/// Hands the raw pointer to code inside the assembly without copying or checking it.
		/// </summary>
		internal unsafe preplineEditControl* @unmanaged()
		{
			return mpControl;
		}

		public unsafe bool Transparency
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				bool result = preplineEditControl_GetTransparency_(mpControl);
				GC.KeepAlive(this);
				return result;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				preplineEditControl_SetTransparency_(mpControl, value);
				GC.KeepAlive(this);
			}
		}

		public unsafe void SwitchTransparency()
		{
			preplineEditControl_SwitchTransparency_(mpControl);
			GC.KeepAlive(this);
		}

		public unsafe void Hover(uint x, uint y, uint selSize)
		{
			preplineEditControl_Hover_(mpControl, x, y, selSize);
			GC.KeepAlive(this);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool StartModify(uint x, uint y, uint selSize)
		{
			// The bool comes back from native code unchanged. The wrapper does not track whether a
			// modification started, and it does not block Modify or EndModify when StartModify
			// returned false.
			bool result = preplineEditControl_StartModify_(mpControl, x, y, selSize);
			GC.KeepAlive(this);
			return result;
		}

		public unsafe void Modify(uint x, uint y)
		{
			preplineEditControl_Modify_(mpControl, x, y);
			GC.KeepAlive(this);
		}

		public unsafe void EndModify(uint x, uint y)
		{
			preplineEditControl_EndModify_(mpControl, x, y);
			GC.KeepAlive(this);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool ErasePoint(uint x, uint y, uint selSize)
		{
			bool result = preplineEditControl_ErasePoint_(mpControl, x, y, selSize);
			GC.KeepAlive(this);
			return result;
		}

		public unsafe void AttachToScene()
		{
			preplineEditControl_3D_AttachToScene_(mpControl);
			GC.KeepAlive(this);
		}

		public unsafe void DetachFromScene()
		{
			preplineEditControl_3D_DetachFromScene_(mpControl);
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
