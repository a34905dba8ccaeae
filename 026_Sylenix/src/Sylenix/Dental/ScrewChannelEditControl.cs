/*
 * Wraps a native screwChannelEditControl held in mpControl. Mode and component are read as native
 * enums and cast to SC_Mode and SC_Components. Size and transparency pass straight through.
 * Pointer edits use StartModify, Modify, EndModify and ErasePoint. Init sets the mode by casting
 * SC_Mode back to eSCMode, and InitPosition passes a position unchanged. All state lives on the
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
	public sealed partial class ScrewChannelEditControl : IDisposable
	{
		private unsafe screwChannelEditControl* mpControl;

		public unsafe SC_Mode Mode
		{
			get
			{
				// The cast keeps the numeric value, so the two enums must share values. A native
				// value with no matching SC_Mode member still converts without error.
				eSCMode result = screwChannelEditControl_GetMode_(mpControl);
				GC.KeepAlive(this);
				return (SC_Mode)result;
			}
		}

		public unsafe SC_Components Component
		{
			get
			{
				// The same rule holds for components: eSCComponents values map to SC_Components by
				// number only.
				eSCComponents result = screwChannelEditControl_GetComponent_(mpControl);
				GC.KeepAlive(this);
				return (SC_Components)result;
			}
		}

		public unsafe double Size
		{
			get
			{
				double result = screwChannelEditControl_GetSize_(mpControl);
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				screwChannelEditControl_SetSize_(mpControl, value);
				GC.KeepAlive(this);
			}
		}

		public unsafe bool Transparency
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				bool result = screwChannelEditControl_GetTransparency_(mpControl);
				GC.KeepAlive(this);
				return result;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				screwChannelEditControl_SetTransparency_(mpControl, value);
				GC.KeepAlive(this);
			}
		}

		/// <summary>
		/// Flips the value in one native call, rather than a managed read of Transparency followed
		/// by a write.
		/// </summary>
		public unsafe void SwitchTransparency()
		{
			screwChannelEditControl_SwitchTransparency_(mpControl);
			GC.KeepAlive(this);
		}

		internal unsafe screwChannelEditControl* @unmanaged()
		{
			return mpControl;
		}

		public unsafe void Hover(uint x, uint y, uint selSize)
		{
			screwChannelEditControl_Hover_(mpControl, x, y, selSize);
			GC.KeepAlive(this);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool StartModify(uint x, uint y, uint selSize)
		{
			// The result comes from native code, and the wrapper keeps no record of an active
			// modification.
			bool result = screwChannelEditControl_StartModify_(mpControl, x, y, selSize);
			GC.KeepAlive(this);
			return result;
		}

		public unsafe void Modify(uint x, uint y)
		{
			screwChannelEditControl_Modify_(mpControl, x, y);
			GC.KeepAlive(this);
		}

		public unsafe void EndModify(uint x, uint y)
		{
			screwChannelEditControl_EndModify_(mpControl, x, y);
			GC.KeepAlive(this);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool ErasePoint(uint x, uint y, uint selSize)
		{
			bool result = screwChannelEditControl_ErasePoint_(mpControl, x, y, selSize);
			GC.KeepAlive(this);
			return result;
		}

		public unsafe void InitPosition(uint x, uint y)
		{
			screwChannelEditControl_InitPosition_(mpControl, x, y);
			GC.KeepAlive(this);
		}

		public unsafe void Init(SC_Mode mode)
		{
			// The cast works by number: an SC_Mode whose underlying value is 1 becomes the eSCMode
			// whose value is 1, whatever its name.
			screwChannelEditControl_Init_(mpControl, (eSCMode)mode);
			GC.KeepAlive(this);
		}

		public unsafe void AttachToScene()
		{
			screwChannelEditControl_3D_AttachToScene_(mpControl);
			GC.KeepAlive(this);
		}

		public unsafe void DetachFromScene()
		{
			screwChannelEditControl_3D_DetachFromScene_(mpControl);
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
