/*
 * Wraps a native tool set pointer. Dispose clears it before calling qre, so a repeated Dispose
 * skips qre. GetAll() forwards to its overload with the argument -10.
 */
using System;
using System.Runtime.InteropServices;

namespace Sylenix.DentalDB
{
	public sealed partial class ToolSet : IDisposable
	{
		private unsafe void release()
		{
			if (this.mpInstance != null)
			{
				this.mpInstance = null;
				global::Module1.qre();
			}
			GC.KeepAlive(this);
		}

		public Tool[] GetAll()
		{
			return this.GetAll(-10);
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

		private unsafe mellanor.toolSet* mpInstance;
	}
}
