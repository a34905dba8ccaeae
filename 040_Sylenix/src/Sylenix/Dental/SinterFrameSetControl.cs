/*
 * Forwards hover and scene-attachment calls for a sinter frame set to native code through
 * mpControl. It also reports a SinterFrameSide read from the native control.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Sylenix.Geo;
using Sylenix.Graphics;
using Sylenix.Utils;

namespace Sylenix.Dental
{
	public partial class SinterFrameSetControl : IDisposable
	{
		private unsafe veltezo.sinterFrameSetControl* mpControl;

		internal unsafe veltezo.sinterFrameSetControl* unmanaged()
		{
			return mpControl;
		}

		public unsafe void Hover(uint x, uint y, uint selSize)
		{
			Module1.iwy(this.mpControl, x, y, selSize);
		}

		public unsafe void AttachToScene()
		{
			Module1.iwv(this.mpControl);
		}

		public unsafe void DetachFromScene()
		{
			Module1.iww(this.mpControl);
		}

		/// <summary>
		/// The native value is cast to SinterFrameSide without a check, so a number with no named
		/// member passes through as is.
		/// </summary>
		public unsafe SinterFrameSide Side
		{
			get
			{
				return (SinterFrameSide)Module1.iwz(this.mpControl);
			}
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// On both paths the native control is released through ReleaseUnmanaged.
			this.ReleaseUnmanaged();
		}

		/// <summary>
		/// Dispose(true) ends in ReleaseUnmanaged, and finalization is then suppressed.
		/// </summary>
		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
