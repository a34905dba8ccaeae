/*
 * Runs a one-shot settings setup for a hyperDENT application and returns an exit code. It reads
 * the app ID from a "-appid:" argument and stops with the command-line error code if none is
 * given. Otherwise it builds a hyperDENTApp, passes it every argument, sets up the overlay and
 * class model, loads settings and checks config directories, then saves settings, deinitializes
 * and exits. Each stage catches its own exceptions and shows a message box, so later stages still
 * run. The only early return after startup is the global-settings error code.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Application = System.Windows.Forms.Application;
using InfoBox;
using landaRex;
using Sylenix.Utils;
using Sylenix.Dental;
using Sylenix.AppBase;

namespace fmHyperDent
{
    static class Program
    {
		/// <summary>
		/// Der Haupteinstiegspunkt für die Anwendung.
		/// </summary>
		[STAThread]
		static int Main(string[] args)
		{
            // OpenMP runtimes loaded later in this process read this variable; passive lets idle
            // worker threads sleep instead of spin.
            Environment.SetEnvironmentVariable("OMP_WAIT_POLICY", "passive");
			
			// load btw-app compatible Windows XP visual style
			Application.EnableVisualStyles();
			// This must run before any window is created, otherwise WinForms throws
			// InvalidOperationException.
			Application.SetCompatibleTextRenderingDefault(false);
			
			Logger logger = new Logger(typeof(Program), "Main");

			// ---------------- DEBUG ----------------
			args.ForEach(arg => logger.Log_Debug("Main(...) - Arg: " + arg));
			// ---------------------------------------

            // Get AppID from command-line arguments
            string sAppID = null;

            // The prefix is matched case-insensitively and the argument must be longer than it, so
            // a bare "-appid:" is ignored. If several match, the last one wins.
            string tag = "-appid:";
			
			foreach(string arg in args.WhereNotNull())
			{
				if (arg.Length > tag.Length && arg.Substring(0, tag.Length).EqualsNonCaseSensitive(tag))
				{
					sAppID = arg.Substring(tag.Length);
				}
			}
			Boolean bAppIDFound = !string.IsNullOrEmpty(sAppID);

			if (!bAppIDFound)
			{
                MessageBox.Show("App ID is missing. HyperDentInitSettings cannot continue.");
                return ExitCode.EXC_CMDLINE();
			}


			// -------------------- Hyperdent-Application --------------------
			hyperDENTApp hyperDENTApp = new hyperDENTApp(sAppID);
			
			// The "-appid:" and "-overlay:" arguments are passed on too, not just the unrecognized
			// ones.
			args.WhereNotNull().ForEach(s => hyperDENTApp.AddCommandlineParameter(s));
						
            try
			{
				logger.Log_Debug("Main(...) - checking overlay(...)");
				
				string overlay = null;
				// Unlike the app ID, the first matching overlay argument wins. For example,
				// "-overlay:Lab" yields "Lab", and with no match null is passed to InitOverlay.
				int overlayLength = "-overlay:".Length;
				
				string sOverlayTag = null;
				if (args != null)
				{
					sOverlayTag = args.FirstOrDefault(s => s.Length > overlayLength &&
						s.Substring(0, overlayLength).EqualsNonCaseSensitive("-overlay:"));
                }

                if (!string.IsNullOrEmpty(sOverlayTag))
				{
                    overlay = sOverlayTag.Substring(overlayLength);
                }
				
				logger.Log_Debug("Main(...) - overlay found: " + overlay);
				
				hyperDENTApp.InitOverlay(overlay);

                // try to create instance of application class
                hyperDENTApp.InitClassModel();
			}
			catch (Exception exc)
			{
				logger.Log_Debug("Main(...) - checking overlay(...) ended with error " + exc.Message);
				
                // Only the global-settings code set by the failing call ends the program here. Any
                // other error is shown and startup continues with loading settings.
                if (ExitCode.LastErrorCode == ExitCode.EXC_GSETTINGS())
				{
                    InfoBox.InformationBox.ShowInTaskbar("Global settings are corrupt, missing or inaccessible. HyperDentInitSettings will close.", "hyperDENT", MessageBoxButtons.OK, MessageBoxIcon.Hand);
					return ExitCode.EXC_GSETTINGS();
				}
				
				LocString title = new LocString("Msg_Title_Error", "Error");
				
				InfoBox.InformationBox.ShowInTaskbar(exc.Message, title.GetString(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			
            try
			{
				logger.Log_Debug("Main(...) - reading globals(...)");

                hyperDENTApp.LoadAppSettings();
				hyperDENTApp.CheckConfigDirectories();

                logger.Log_Debug("Main(...) - reading globals(...) ended");
			}
			catch (Exception exc)
			{
				LocString title = new LocString("Msg_Title_Error", "Error");

				InfoBox.InformationBox.ShowInTaskbar(exc.Message, title.GetString(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			finally
			{
				// This runs in finally, so the backup warning is still considered when loading or
				// the directory check threw.
				if (hyperDENTApp.AppSettingsLoadedFromBackup)
				{
					bool showBackupSettingsMessage = true;
					// A missing stored value keeps the default of showing the warning. A stored
					// value must be a bool for the cast to succeed.
					object storedSetting = hyperDENTApp.AppSettings.GetValue("showBackupSettingsMessage");
					if (storedSetting != null)
					{
						showBackupSettingsMessage = (bool)storedSetting;
					}
					
					if (showBackupSettingsMessage)
					{
	  					LocString title = new LocString("Msg_Title_Error", "Error");
	  					string msg = new LocString("Msg_BackupSettingsUsed", "Backup settings file is used. Be aware, that these settings may be outdated.").GetString();
	
	  					InfoBox.InformationBox.ShowInTaskbar(msg, title.GetString(), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					}
				}
			}
			
			logger.Log_Debug("Main(...) - saving globals");
			try
			{
				// Settings are saved even when loading failed above.
				hyperDENTApp.SaveAppSettings();
			}
			catch (Exception exc)
			{
				logger.Log_Debug("Main(...) - saving globals ended with error: " + exc.Message);
				
				LocString title = new LocString("Msg_Title_Error", "Error");
				
				InfoBox.InformationBox.ShowInTaskbar(exc.Message, title.GetString(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}
			
			try
			{
				logger.Log_Debug("Main(...) - DeInitialize");
				
				hyperDENTApp.DeInitialize();
			}
			catch (Exception exc)
			{
				logger.Log_Debug("Main(...) - final release ended with error: " + exc.Message);

				LocString title = new LocString("Msg_Title_Error", "Error");
				
				InfoBox.InformationBox.ShowInTaskbar(exc.Message, title.GetString(), MessageBoxButtons.OK, MessageBoxIcon.Hand);
			}

			// The program reports success from here on, regardless of errors shown in the save or
			// deinitialize stages.
			hyperDENTApp.Exit();
			
			logger.Log_Debug("Main(...) - leaving HyperDentInitSettings with " + ExitCode.EXC_OK());
			return ExitCode.EXC_OK();
		}
    }
}
