/*
 * Forwards prep-line editing input to native code through mpControl. The calls cover hovering, a
 * start, modify and end sequence, erasing points, and attaching to the scene.
 */
using System;
using System.Runtime.InteropServices;
using Sylenix.Geo;
using Sylenix.Graphics;
using Sylenix.Utils;

namespace Sylenix.Dental
{
	public partial class PreplineEditControl : IDisposable
	{
		private unsafe veltezo.preplineEditControl* mpControl;
		/// <summary>
		/// Read and written on the native control on every access, with no range enforced here.
		/// </summary>
		public unsafe double Size
		{
			get
			{
				return Module1.isr(this.mpControl);
			}
			set
			{
				Module1.iss(this.mpControl, value);
			}
		}

		internal unsafe veltezo.preplineEditControl* unmanaged()
		{
			return mpControl;
		}

		public unsafe void Hover(uint x, uint y, uint selSize)
		{
			Module1.ist(this.mpControl, x, y, selSize);
		}

		/// <summary>
		/// Only StartModify and ErasePoint report a result. Modify and EndModify take no selection
		/// size and return nothing, and nothing here makes them depend on a successful StartModify.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool StartModify(uint x, uint y, uint selSize)
		{
			return Module1.isu(this.mpControl, x, y, selSize);
		}

		public unsafe void Modify(uint x, uint y)
		{
			Module1.isv(this.mpControl, x, y);
		}

		public unsafe void EndModify(uint x, uint y)
		{
			Module1.isw(this.mpControl, x, y);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool ErasePoint(uint x, uint y, uint selSize)
		{
			return Module1.isx(this.mpControl, x, y, selSize);
		}

		public unsafe void AttachToScene()
		{
			Module1.iso(this.mpControl);
		}

		public unsafe void DetachFromScene()
		{
			Module1.isp(this.mpControl);
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
