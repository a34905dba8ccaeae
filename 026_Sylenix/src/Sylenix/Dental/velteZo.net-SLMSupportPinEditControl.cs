/*
 * Wraps a native pin-edit control, held as a raw pointer, for managed callers. Every property
 * accessor and operation method passes mpControl and its arguments straight to one Module1
 * function and returns that function's result, if there is one. It does not check the pointer or
 * the order of calls, so any state such as a marked pin or a modification in progress lives on the
 * native side. GC.KeepAlive(this) after each native call keeps the wrapper reachable until the
 * call returns.
 */
namespace Sylenix.Dental
{

	using System;
	using System.CodeDom;
	using System.Runtime.CompilerServices;
	using System.Runtime.ExceptionServices;
	using System.Runtime.InteropServices;
	using System.Runtime.InteropServices.ComTypes;
	using System.Runtime.InteropServices.WindowsRuntime;

	public sealed partial class SLMSupportPinEditControl : IDisposable
	{
		private unsafe veltezo.slmSupportPinEditControl* mpControl;

		public unsafe double Size
		{
			get
			{
				double result = Module1.alrz(mpControl);
				GC.KeepAlive(this);
				return result;
			}
			set
			{
				Module1.alsa(mpControl, value);
				GC.KeepAlive(this);
			}
		}

		/// <summary>
		/// Hands out the raw pointer without a KeepAlive, so a caller using it must keep this
		/// wrapper reachable itself.
		/// </summary>
		internal unsafe veltezo.slmSupportPinEditControl* @unmanaged()
		{
			return this.mpControl;
		}

		public unsafe void ShowTriangleRegion()
		{
			Module1.alsb(mpControl);
			GC.KeepAlive(this);
		}

		public unsafe void ShowLocalMinima()
		{
			Module1.alsc(mpControl);
			GC.KeepAlive(this);
		}

		public unsafe void MarkPin(uint x, uint y, uint selSize)
		{
			Module1.alse(mpControl, x, y, selSize);
			GC.KeepAlive(this);
		}

		public unsafe void ReleasePin()
		{
			Module1.alsd(mpControl);
			GC.KeepAlive(this);
		}

		public unsafe void Hover(uint x, uint y, uint selSize)
		{
			Module1.alsf(mpControl, x, y, selSize);
			GC.KeepAlive(this);
		}

		/// <summary>
		/// The bool crosses the native boundary as a single byte (U1) and is returned exactly as
		/// the native call reports it.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool StartModify(uint x, uint y, uint selSize)
		{
			bool result = Module1.alsg(mpControl, x, y, selSize);
			GC.KeepAlive(this);
			return result;
		}

		public unsafe void Modify(uint x, uint y)
		{
			Module1.alsh(mpControl, x, y);
			GC.KeepAlive(this);
		}

		public unsafe void EndModify(uint x, uint y)
		{
			Module1.alsi(mpControl, x, y);
			GC.KeepAlive(this);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool ErasePoint(uint x, uint y, uint selSize)
		{
			bool result = Module1.alsj(mpControl, x, y, selSize);
			GC.KeepAlive(this);
			return result;
		}

		public unsafe void AttachToScene()
		{
			Module1.alrv(mpControl);
			GC.KeepAlive(this);
		}

		public unsafe void DetachFromScene()
		{
			Module1.alrw(mpControl);
			GC.KeepAlive(this);
		}

		public unsafe void FireSceneInvalid()
		{
			Module1.alrx(mpControl);
			GC.KeepAlive(this);
		}

		/// <summary>
		/// When disposing is true, the method runs DestroyControl and returns early. Only a call
		/// with disposing false reaches FinalizeControl.
		/// </summary>
		[HandleProcessCorruptedStateExceptions]
		protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				this.DestroyControl();
				return;
			}
			this.FinalizeControl();
		}
		/// <summary>
		/// SuppressFinalize after Dispose(true) stops the runtime from finalizing an object whose
		/// control DestroyControl has already released.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

	}

}
