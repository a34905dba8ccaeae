/*
 * Wraps a native machinetool properties pointer. Dispose clears it and then calls qjw, but only if
 * the pointer was set.
 */
using System;
using System.Runtime.InteropServices;
using Sylenix.Dental;

namespace Sylenix.DentalDB
{
	public sealed class MachinetoolPropertiesSet : IDisposable
	{
		private unsafe void release()
		{
			if (this.mpInstance != null)
			{
				// Nulling the pointer first means a second Dispose finds null and does not call
				// qjw again.
				this.mpInstance = null;
				global::Module1.qjw();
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

		private unsafe mellanor.machinetoolPropertiesSet* mpInstance;
	}
}
