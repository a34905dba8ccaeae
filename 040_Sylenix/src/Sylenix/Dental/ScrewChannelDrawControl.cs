/*
 * Forwards screw-channel point input to native code via mpControl and releases that control
 * through ReleaseUnmanaged on disposal.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Sylenix.Geo;
using Sylenix.Graphics;
using Sylenix.Utils;

namespace Sylenix.Dental
{
	public partial class ScrewChannelDrawControl : IDisposable
	{
		private unsafe veltezo.screwChannelDrawControl* mpControl;

		internal unsafe veltezo.screwChannelDrawControl* unmanaged()
		{
			return mpControl;
		}

		/// <summary>
		/// Unlike PrepDrawControl.AddPoint, gives no success result; NrOfPoints is the only count
		/// this wrapper exposes.
		/// </summary>
		public unsafe void AddPoint(uint x, uint y, uint selSize)
		{
			Module1.iwa(this.mpControl, x, y, selSize);
		}

		public unsafe void RemoveLastPoint()
		{
			Module1.iwb(this.mpControl);
		}

		/// <summary>
		/// The native count is cast to int on each call; nothing is cached.
		/// </summary>
		public unsafe int NrOfPoints()
		{
			return (int)Module1.iwe(this.mpControl);
		}

		public unsafe void ReInit()
		{
			Module1.iwf(this.mpControl);
		}

		public unsafe void AttachToScene()
		{
			Module1.ivx(this.mpControl);
		}

		public unsafe void DetachFromScene()
		{
			Module1.ivy(this.mpControl);
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// Both paths release the native control through ReleaseUnmanaged.
			this.ReleaseUnmanaged();
		}

		/// <summary>
		/// Runs the release through the overload and then suppresses finalization.
		/// </summary>
		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
