using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using Sylenix.Utils;

namespace Sylenix.AppBase
{
	/// <summary>
	/// Application is a singleton class representing the application.
	/// </summary>
	public partial class Application : WrappedUnmanaged
	{
		//
		// License messages warning period in days
		//
		private static UInt32 mLicExpWarnPeriod = 14;
		/// <summary>
		/// The maintenance warning period also defaults to 14 days.
		/// </summary>
		private static UInt32 mMaiExpWarnPeriod = 14;

		//
		// Public interface
		//

		public Application() : base(true) {}

		private void OnDispose()
		{
		}

		private void OnFinalize()
		{
		}

		/// <summary>
		/// Default value is 14 days.
		/// </summary>
		/// <param name="expDays">days.</param>
		public void SetLicenseExpirationWarningPeriod(UInt32 expDays)
		{
			// The field is static, so a value set through any instance applies to every instance.
			mLicExpWarnPeriod = expDays;
		}

		/// <summary>
		/// Default value is 14 days.
		/// </summary>
		/// <param name="expDays">days.</param>
		public void SetMaintenanceExpirationWarningPeriod(UInt32 expDays)
		{
			mMaiExpWarnPeriod = expDays;
		}

		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// False means the finalizer thread is calling, so only OnFinalize runs here, never
			// OnDispose.
			if (!disposing) {
				try {
					this.OnFinalize();
				}
				finally {
					// Runs in finally so the base class still releases its native state even when
					// OnFinalize throws.
					base.Dispose(false);
				}
			}
			else {
				try {
					this.OnDispose();
				}
				finally {
					base.Dispose(true);
				}
			}
		}
	}
}
