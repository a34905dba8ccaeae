/*
 * Wraps a native tool holder set pointer. Dispose clears it and then calls qsc, but only if the
 * pointer was set.
 */
using System;
using System.Runtime.InteropServices;
using Sylenix.Dental;

namespace Sylenix.DentalDB
{
	public sealed class ToolHolderSet : IDisposable
	{
		private unsafe void release()
		{
			if (this.mpInstance != null)
			{
				// Clearing the pointer first makes a repeated Dispose skip the qsc call.
				this.mpInstance = null;
				global::Module1.qsc();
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

		private unsafe mellanor.toolHolderSet* mpInstance;
	}
}
