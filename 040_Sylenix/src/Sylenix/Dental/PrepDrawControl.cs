/*
 * Forwards point-picking input for a prep drawing to native code through mpControl, passing x, y
 * and selSize as given. AddPoint, RemoveLastPoint and Switch report back only the native result.
 */
using System;
using System.Runtime.InteropServices;
using Sylenix.Geo;
using Sylenix.Graphics;
using Sylenix.Utils;

namespace Sylenix.Dental
{
	public partial class PrepDrawControl : IDisposable
	{
		private unsafe veltezo.prepDrawControl* mpControl;
		internal unsafe veltezo.prepDrawControl* unmanaged()
		{
			return mpControl;
		}

		public unsafe void Hover(uint x, uint y, uint selSize)
		{
			Module1.ish(this.mpControl, x, y, selSize);
		}

		/// <summary>
		/// Returns the native result unchanged. saveOldPath is only forwarded, and its effect is
		/// decided natively.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool AddPoint(uint x, uint y, uint selSize, [MarshalAs(UnmanagedType.U1)] bool saveOldPath)
		{
			return Module1.isi(this.mpControl, x, y, selSize, saveOldPath);
		}

		public unsafe void ReInit()
		{
			Module1.isn(this.mpControl);
		}

		/// <summary>
		/// This wrapper keeps no point list, so it cannot check for an empty path before the native
		/// call.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool RemoveLastPoint()
		{
			return Module1.isj(this.mpControl);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool Switch()
		{
			return Module1.isk(this.mpControl);
		}

		/// <summary>
		/// ir is forwarded as a one-byte bool.
		/// </summary>
		public unsafe void Interrupt([MarshalAs(UnmanagedType.U1)] bool ir)
		{
			Module1.isl(this.mpControl, ir);
		}

		public unsafe void AttachToScene()
		{
			Module1.isc(this.mpControl);
		}

		public unsafe void DetachFromScene()
		{
			Module1.isd(this.mpControl);
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
