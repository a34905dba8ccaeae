using System;

using landaRex;

using alroTia.AppLogic;
using alroTia.Interaction.WPF;
using alroTia.UserInterface;

using zalviNor.Image;
using zalviNor.Utilities;

using fmInterfaceBase;
using InfoBox;
using Sylenix.Utils;
using Sylenix.AppBase;

namespace alroTia.AppLogic
{
	/// <summary>
	/// Releases singletons and caches in a fixed order, then saves the settings and deinitializes
	/// the application. The null-conditional calls skip any instance that comes back null.
	/// </summary>
	public class AppCleaner
	{
		/// <summary>
		/// Secured static function for application causes.
		/// Validate and call cleanup functions and components.
		/// </summary>
		public static void CleanUp()
		{
			Logger log = new Logger(typeof(AppCleaner), "CleanUp");

			/// App command object  ////////////////////////////
			Globals.GetInstance()?.Destroy();

			/// graph. object caching  //////
			ObjectCache.Cache?.Dispose();

			/// Graphic caching  /////////////////////////
			ImageCache.Cache?.Dispose();

			/// WPF Cursor caching  //////////////////////
			CursorCache.Cache?.Dispose();

			/// App event object  ////////////////////////////
			AppEvents.GetInstance()?.Destroy();

			/// WPF OGL control gets GL context triggered  ///
			WPFOpenGLController.DestroyStatic();

			/// User interface builder  //////////////
			UserInterfaceBuilder.GetInstance()?.Destroy();

			/// Interaction handler  
			UIOverlayHandler.Instance?.Destroy();


			/// finally  /////////////////////////////////////
			Application app = Application.Instance;
			if (app != null)
			{
				// Saving application settings
				log.Log_Debug($"App(...) - finally-block(...) - saving app settings");
				// Saving and DeInitialize each have their own try, so a failed save still lets
				// DeInitialize run. Errors are logged and shown, never rethrown.
				try
				{
					app.SaveAppSettings();
				}
				catch (Exception ex)
				{
					log.Log_Debug($"App(...) - finally-block(...) - saving globals ended with error: " + ex.Message);
					CustomMessageBox.ShowMessageBox(ex.Message, MultiLanguageUtil.TranslateStringID("Msg_Title_Error", "Error"),
					InformationBoxButtons.OK, InformationBoxIcon.Error);
				}

				// Like resource clean-or-close implementations in application DeInitialize function
				try
				{
					log.Log_Debug($"App(...) - finally-block(...) - DeInitialize");
					app.DeInitialize();
				}
				catch (Exception ex)
				{
					log.Log_Debug($"App(...) - finally-block(...) - final release ended with error: " + ex.Message);
					CustomMessageBox.ShowMessageBox(ex.Message, MultiLanguageUtil.TranslateStringID("Msg_Title_Error", "Error"),
					InformationBoxButtons.OK, InformationBoxIcon.Error);
				}
			}
		}
	}
}
