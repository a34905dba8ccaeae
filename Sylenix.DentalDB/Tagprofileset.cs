/*
 * Owns a pointer to a native tag profile set and clears it through Dispose.
 */
using Sylenix.Dental;
using Sylenix.Utils;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.ExceptionServices;
using System.Security;
using System.Security.Permissions;

namespace Sylenix.DentalDB
{
	public sealed class TagProfileSet : IDisposable
	{
		private unsafe mellanor.tagProfileSet* mpInstance;

		/// <summary>
		/// Nulling the pointer before Module1.qpr makes a second Dispose a no-op; Dispose(false)
		/// does nothing, so this runs only via Dispose().
		/// </summary>
		private unsafe void DestroyInstance()
		{
			if (this.mpInstance != null)
			{
				this.mpInstance = null;
				Module1.qpr();
			}
			GC.KeepAlive(this);
		}

		protected void Dispose(bool disposing)
		{
			if (disposing)
			{
				this.DestroyInstance();
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
