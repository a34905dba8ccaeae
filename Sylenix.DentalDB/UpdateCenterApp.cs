using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using Sylenix.AppBase;

namespace Sylenix.DentalDB
{
	/// <summary>
	/// Raised when loading of the application settings is finalized
	/// </summary>
	public delegate void FinalizeLoadAppSettingsHandler(object pSender);

	public sealed partial class UpdateCenterApp : Application
	{
		/// <summary>
		/// Does nothing when there is no native application object, so calling it before that
		/// object exists is silently ignored.
		/// </summary>
		public unsafe void SetDefaultDbFolders()
		{
			mellanor.updateCenterApp* updateCenterApp = this.updateCenterApp();
			if (updateCenterApp != null)
			{
				global::Module1.qgi(updateCenterApp);
				// Keeps this wrapper reachable until the native call returns, so finalization
				// cannot free the native object mid-call.
				GC.KeepAlive(this);
			}
		}

		/// <summary>
		/// The native observer is created lazily on the first subscription and rechecked once the
		/// last handler is removed.
		/// </summary>
		public unsafe event FinalizeLoadAppSettingsHandler FinalizeLoadAppSettings
		{
			add
			{
				if (this.mpObserver == null)
				{
					this.setupObserver();
				}
				this.mpFinalizeLoadAppSettings = (FinalizeLoadAppSettingsHandler)Delegate.Combine(this.mpFinalizeLoadAppSettings, value);
			}
			remove
			{
				FinalizeLoadAppSettingsHandler finalizeLoadAppSettingsHandler = (FinalizeLoadAppSettingsHandler)Delegate.Remove(this.mpFinalizeLoadAppSettings, value);
				this.mpFinalizeLoadAppSettings = finalizeLoadAppSettingsHandler;
				// Only an empty invocation list triggers the check, so removing one of several
				// handlers keeps the observer.
				if (finalizeLoadAppSettingsHandler == null)
				{
					this.checkObserverRequired();
				}
			}
		}

		[SpecialName]
		public void raise_FinalizeLoadAppSettings(object pSender)
		{
			// Copied to a local so a concurrent unsubscribe cannot null the field between the
			// check and the call.
			FinalizeLoadAppSettingsHandler finalizeLoadAppSettingsHandler = this.mpFinalizeLoadAppSettings;
			if (finalizeLoadAppSettingsHandler != null)
			{
				finalizeLoadAppSettingsHandler(pSender);
			}
		}

		/// <summary>
		/// Skipped when no native application object exists; SetPreloadDatabaseCancelFlag is the
		/// matching way to request a stop.
		/// </summary>
		public unsafe void PreloadDatabase()
		{
			mellanor.updateCenterApp* updateCenterApp = this.updateCenterApp();
			if (updateCenterApp != null)
			{
				global::Module1.qgk(updateCenterApp);
				GC.KeepAlive(this);
			}
		}

		public unsafe void SetPreloadDatabaseCancelFlag()
		{
			mellanor.updateCenterApp* updateCenterApp = this.updateCenterApp();
			if (updateCenterApp != null)
			{
				global::Module1.qgl(updateCenterApp);
				GC.KeepAlive(this);
			}
		}

		private unsafe updateCenterAppObserver* mpObserver;

		private FinalizeLoadAppSettingsHandler mpFinalizeLoadAppSettings;
	}
}
