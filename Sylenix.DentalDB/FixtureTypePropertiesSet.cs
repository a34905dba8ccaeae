/*
 * Wraps a native fixture type properties pointer and drops it on Dispose, calling qiq while the
 * pointer is still set.
 */
using System;
using System.Runtime.InteropServices;

namespace Sylenix.DentalDB
{
	public sealed class FixtureTypePropertiesSet : IDisposable
	{
		private unsafe void release()
		{
			if (this.mpInstance != null)
			{
				// The pointer is cleared before qiq runs, so a repeated Dispose skips the call.
				this.mpInstance = null;
				global::Module1.qiq();
			}
			GC.KeepAlive(this);
		}

		protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				this.release();
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		private unsafe mellanor.fixtureTypePropertiesSet* mpInstance;
	}
}
