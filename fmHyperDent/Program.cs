/*
 * Starts the desktop application: it builds the application object, runs a fixed sequence of
 * licensing, settings, localization and version checks, shows the main form, and then tears
 * everything down. Problems found while licensing and loading settings are not shown right away.
 * They are queued as InitMessage entries in initMessages and displayed only after localization is
 * set up. Fatal conditions end Main early, and the ExitCode value it returns becomes the process
 * exit code. After the form closes, the cleanup block releases the object cache and the space
 * mouse device, saves settings and de-initializes the application, even if running the form threw.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using fmInterfaceBase;
using fmInterfaceBase.Windows.Dialogs;
using fmInterfaceBase.AppLogic;
using fmInterfaceBase.Commands;
using fmInterfaceBase.Interaction.Navigation;

using landaRex;

using Sylenix.Utils;

namespace fmHyperDent
{
    /// <summary>
    /// Holds only the entry point; all state lives in locals of Main and in the application object
    /// and the singletons it reaches.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static int Main(string[] args)
        {

            // OMP_WAIT_POLICY is the standard OpenMP setting; "passive" makes idle OpenMP worker
            // threads wait without spinning on a CPU. It is set first so it is already in the
            // process environment before any later initialization runs.
            Environment.SetEnvironmentVariable("OMP_WAIT_POLICY", "passive");

            Sylenix.Dental.hyperDENTApp app = new Sylenix.Dental.hyperDENTApp("hyperDENT");

            foreach (string arg in args)
            {
              // Empty arguments are not forwarded to the application object, but the raw args
              // array is still logged below and scanned again for -overlay: and -s:language:.
              if (!string.IsNullOrEmpty(arg))
                app.AddCommandlineParameter(arg);
            }

            Application.EnableVisualStyles();
            // This must run before any window is created, which is why it comes before every
            // message box and form in Main.
            Application.SetCompatibleTextRenderingDefault(false);

            Logger logger = new Logger(typeof(Program), "Main");

            //------------------------------------------------

            foreach (string arg in args)
            {
                logger.Log_Debug("Main(...) - Arg: " + arg, null);
            }

            //------------------------------------------------

            #region 1) Licensing

            //------------------------------------------------

            logger.Log_Debug("Main(...) - starting GetLicenseOptions(...)", null);

            // Licensing and settings problems collect here so they can be shown together in step
            // 4, after the language is set.
            List<InitMessage> initMessages = new List<InitMessage>();

            // These defaults stay in place if the licensing call throws. numLicensedProducts then
            // remains 0, so a failure queues two messages: the exception text and "No license
            // found".
            int numLicensedProducts = 0;
            int numLicensedInstances = 0;
            bool allLicensesAreAccelerators = false;

            string serializedLicenseOptions = string.Empty;

            try
            {
    // The ref list lets the licensing call append its own InitMessage entries to the same queue.
    LicenseCheckup.GetLicenseOptionsFromMultipleProductClasses(new List<int>() { 1, 3 }, 
                out numLicensedProducts, out numLicensedInstances, out allLicensesAreAccelerators, out serializedLicenseOptions, ref initMessages);


                logger.Log_Debug("Main(...) - GetLicenseOptions(...) ended", null);

            }
            catch (Exception exception)
            {
                logger.Log_Debug("Main(...) - GetLicenseOptions(...) ended with error " + exception.Message);

                // no license
                LocString msgCaption = new LocString("Msg_Title_Error", "Error");
                initMessages.Add(new InitMessage(msgCaption, new LocString("...", exception.Message),
                    string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Error));
            }

            // Exactly one licensed product is required. With 0 or more than 1, an Error message is
            // only queued here; the early return happens when the queue is shown or at the
            // product-count checks after step 4.
            if (numLicensedProducts == 0)
            {
                logger.Log_Debug("Main(...) - GetLicenseOptions(...) ended with error: No license found");

                LocString msgCaption = new LocString("Msg_Title_Error", "Error");
                initMessages.Add(new InitMessage(msgCaption, new LocString("Msg_NoLicE", "No license found"),
                    string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Error));
            }
            else
                if (numLicensedProducts > 1)
                {
                    logger.Log_Debug("Main(...) - GetLicenseOptions(...) ended with error: Please select a product to launch in FM SelneFen.");

                    LocString msgCaption = new LocString("Msg_Title_Error", "Error");
                    initMessages.Add(new InitMessage(msgCaption, new LocString("Msg_LicProdE", "Please select a product to launch in FM SelneFen."),
                        string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Error));
                }

            //------------------------------------------------

            CommandHandler.GetInstance().CmdExeModule = "hyperDENT";

            #endregion 1) Licensing

            //------------------------------------------------

            #region 2) Reading command line arguments, settings and read-only data, initializing class model

            //------------------------------------------------

            try
            {
                logger.Log_Debug("Main(...) - checking overlay(...)", null);

                string overlay = null;
                if (args != null)
                {
                    // Example: "-Overlay:abc" has a 9-character prefix that matches
                    // case-insensitively, so overlay becomes "abc". An argument that is exactly
                    // "-overlay:" is ignored because it must be longer than the prefix. If several
                    // match, the last one wins.
                    int usageStringLength = "-overlay:".Length;
                    foreach (string arg in args)
                    {
                        if (arg.Length > usageStringLength && StringUtil.EqualsNonCaseSensitive(arg.Substring(0, usageStringLength), "-overlay:"))
                        {
                            overlay = arg.Substring(usageStringLength);
                        }
                    }
                }
                logger.Log_Debug("Main(...) - overlay found: " + overlay, null);


            //------------------------------------------------

                app.InitLicensing(numLicensedInstances, allLicensesAreAccelerators, serializedLicenseOptions);

                // Ticket expiration is only checked when at least one license is not an
                // accelerator.
                if (!allLicensesAreAccelerators)
                {
                    DateTime dtmTicketExpiration = app.TicketExpiration;
                    // A ticket earlier than this fixed date counts as no license at all rather
                    // than an expired one. Both branches show their box directly and return, so
                    // queued messages are never displayed on these paths.
                    if (dtmTicketExpiration < new DateTime(1973, 05, 27))
                    {
                        logger.Log_Debug("Main(...) - TicketExpiration value is in the past", null);

                        // no license
                        CustomMessageBox.ShowCentered(new LocString("Msg_NoLicE", "No license found").GetString(),
                                new LocString("Msg_Title_Error", "Error").GetString(), MessageBoxButtons.OK, MessageBoxIcon.Hand);

                        return ExitCode.EXC_LICENSE();
                    }
                    else
                        if (dtmTicketExpiration < DateTime.Now)
                        {
                            logger.Log_Debug("Main(...) - TicketExpiration value is in the past", null);

                            CustomMessageBox.ShowCentered(new LocString("Msg_LicExpE", "License expired").GetString(),
                                            new LocString("Msg_Title_Error", "Error").GetString(), MessageBoxButtons.OK, MessageBoxIcon.Hand);

                            return ExitCode.EXC_LICENSE();
                        }
                }
                
                // Overlay and class model initialization share the try with InitLicensing, so an
                // exception there skips both calls.
                app.InitOverlay(overlay);

                app.InitClassModel();
            }
            catch (Exception exception)
            {
                logger.Log_Debug("Main(...) - checking overlay(...) ended with error " + exception.Message);

                // ExitCode.LastErrorCode tells a global-settings failure, which ends startup at
                // once, apart from other errors, which are only queued.
                if (ExitCode.LastErrorCode == ExitCode.EXC_GSETTINGS())
                {
                    CustomMessageBox.ShowCentered("Global settings are corrupt, missing or inaccessible. hyperDENT will close.", "hyperDENT",
                          MessageBoxButtons.OK, MessageBoxIcon.Hand);

                    return ExitCode.EXC_GSETTINGS();
                }
                else
                {
                    LocString msgCaption = new LocString("Msg_Title_Error", "Error");
                    initMessages.Add(new InitMessage(msgCaption, new LocString("...", exception.Message),
                        MessageBoxButtons.OK, MessageBoxIcon.Error));
                }
            }
            //------------------------------------------------

            try
            {
                logger.Log_Debug("Main(...) - reading globals(...)", null);

                app.LoadAppSettings();

                // Command line parameters are evaluated after LoadAppSettings, so they act on the
                // settings just loaded.
                AppLogic.CommandLineHandler.EvaluateCommandLineParameters(args, app.AppSettings);

                app.CheckConfigDirectories();

                // Fallback of 14 days, used when the setting cannot be read.
                int maintExpWarnDaysSetByConfig = 14;

                try
                {
                    // The unboxing cast throws if the stored value is not a boxed int, and the
                    // catch then restores 14. The same variable is reused for the maintenance
                    // period below.
                    maintExpWarnDaysSetByConfig = (int)((Sylenix.Dental.Properties)Sylenix.Dental.AppGlobals.Instance()).GetValue("licenseExpirationWarningDays");
                }
                catch
                {
                    maintExpWarnDaysSetByConfig = 14;
                }
                app.SetLicenseExpirationWarningPeriod((uint)maintExpWarnDaysSetByConfig);

                try
                {
                    maintExpWarnDaysSetByConfig = (int)((Sylenix.Dental.Properties)Sylenix.Dental.AppGlobals.Instance()).GetValue("maintenanceExpirationWarningDays");
                }
                catch
                {
                    maintExpWarnDaysSetByConfig = 14;
                }
                app.SetMaintenanceExpirationWarningPeriod((uint)maintExpWarnDaysSetByConfig);

                logger.Log_Debug("Main(...) - reading globals(...) ended", null);
            }
            catch (Exception exception)
            {
                //work around to not use backup files
                if (AppLogic.AppChecks.CheckConfigDirs() == false)                  //workaround
                {
                    // Only a failed config directory check ends startup here; otherwise the
                    // exception is swallowed and startup continues.
                    CustomMessageBox.ShowCentered("Global settings are corrupt, missing or inaccessible. hyperDENT will close.", "hyperDENT",
                          MessageBoxButtons.OK, MessageBoxIcon.Hand);

                    return ExitCode.EXC_GSETTINGS();
                }

            }
            finally
            {
                // This finally also runs when the catch above returns, so the warning can be
                // queued even though it will then never be displayed.
                if (app.AppSettingsLoadedFromBackup)
                {
                    bool showBackupSettingsMessage = true;
                    // A missing value means the backup warning is shown; only an explicit false
                    // suppresses it.
                    object oShowBackupSettingsMessage = app.AppSettings.GetValue("showBackupSettingsMessage");
                    if (oShowBackupSettingsMessage != null)
                        showBackupSettingsMessage = (bool)oShowBackupSettingsMessage;

                    if (showBackupSettingsMessage == true)
                        initMessages.Add(new InitMessage(new LocString("Msg_Title_Warning", "Warning"),
                            new LocString("Msg_BackupSettingsUsed",
                                                    "Backup settings file is used. Be aware, that these settings may be outdated."),
                                                    MessageBoxButtons.OK, MessageBoxIcon.Warning));
                }
            }

            //------------------------------------------------

            #endregion 2) Reading command line arguments, settings and read-only data, initializing class model

            //------------------------------------------------

            //------------------------------------------------

            #region 3) Localization

            //------------------------------------------------

            try
            {
                logger.Log_Debug("Main(...) - initializing localization(...)", null);

                // read in.. only if available
                if (app.AppSettings != null)
                {
                    // The overlay id comes from the settings here, not from the -overlay: argument
                    // parsed earlier.
                    if (app.AppSettings.OverlayId() != null)
                    {
                        Sylenix.Utils.LocString.SetOverlayId(app.AppSettings.OverlayId());
                    }

                    if (args != null)
                    {
                        int usageStringLength = "-s:language:".Length;
                        foreach (string arg in args)
                        {
                            if (!string.IsNullOrEmpty(arg) &&
                                arg.Length > usageStringLength &&
                                StringUtil.EqualsNonCaseSensitive(arg.Substring(0, usageStringLength), "-s:language:"))
                            {
                                // Example: "-s:language:de" splits into "-s", "language" and "de",
                                // so the setting "language" is set to "de" before the language
                                // files are loaded.
                                string[] parts = arg.Split(':');
                                if (parts != null && parts.Length > 2)
                                    app.AppSettings.SetValue(parts[1], parts[2]);
                            }
                        }
                    }

                    // The path is resolved against the executable's full file path. The first ".."
                    // removes the file name and the second goes to the parent folder:
                    // C:\app\bin\x.exe leads to C:\app\config\Language\.
                    MultiLanguageUtil.SetLanguage(System.IO.Path.Combine(System.Windows.Forms.Application.ExecutablePath, @"..\..\config\Language\"),
                          "language.loc", app.AppSettings.GetValue("language").ToString());

                    logger.Log_Debug("Main(...) - initializing localization(...) ended", null);
                }

            }
            catch (Exception exception)
            {
                logger.Log_Debug("Main(...) - initializing localization(...) ended with error" + exception.Message);

                // A localization failure is shown but does not stop startup; later texts fall back
                // to whatever LocString produces without a language set.
                CustomMessageBox.ShowCentered(exception.Message, "hyperDENT", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            

            //------------------------------------------------

            #endregion 3) Localization

            //------------------------------------------------

            //------------------------------------------------

            #region 4) Displaying initialization messages

            //------------------------------------------------

            try
            {
                logger.Log_Debug("Main(...) - displaying any kind of messages(...)", null);

                if (initMessages != null && initMessages.Count > 0)
                {
                    foreach (InitMessage initMessage in initMessages)
                    {
                        if (initMessage != null)
                        {
                            // Caption and text are built afresh from the queued message's string
                            // id and current text, now that the language is set.
                            LocString msgCaption = new LocString(initMessage.Caption.GetStringId(), initMessage.Caption.GetString());

                            LocString msgText = new LocString(initMessage.Message.GetStringId(), initMessage.Message.GetString());
                            if (initMessage.MessageParameters != null && initMessage.MessageParameters.Count > 0)
                            {
                                foreach (string key in initMessage.MessageParameters.Keys)
                                {
                                    string parValue;
                                    if (!string.IsNullOrEmpty(key) &&
                                        initMessage.MessageParameters.TryGetValue(key, out parValue))
                                    {
                                        // Each non-empty key of MessageParameters is inserted into
                                        // the message text before it is shown.
                                        msgText.InsertParameter(key, parValue);
                                    }
                                }
                            }

                            // MessageSuffix is appended after parameter insertion, so it is never
                            // treated as a parameter.
                            CustomMessageBox.ShowCentered(msgText.GetString() + initMessage.MessageSuffix, msgCaption.GetString(), initMessage.Buttons, initMessage.Icon);

                            // After the first message with an Error icon is shown, Main ends with
                            // EXC_SOFTWARE and the remaining queued messages are skipped. Warnings
                            // such as the backup-settings notice let the loop continue. For
                            // example, a "No license found" message from step 1 ends startup here.
                            if (initMessage.Icon == MessageBoxIcon.Error || initMessage.Icon == MessageBoxIcon.Error)
                            {
                                return ExitCode.EXC_SOFTWARE();
                            }
                        }
                    }
                }

                logger.Log_Debug("Main(...) - displaying any kind of messages(...) ended", null);
            }
            catch (Exception exception)
            {
                logger.Log_Debug("Main(...) - displaying any kind of messages(...) ended with error " + exception.Message);

                LocString msgCaption = new LocString("Msg_Title_Error", "Error");
                // A failure while displaying messages is reported, and startup falls through to
                // the product-count checks.
                CustomMessageBox.ShowCentered(exception.Message, msgCaption.GetString(), MessageBoxButtons.OK, MessageBoxIcon.Error);

            }

            //------------------------------------------------

            #endregion 4) Displaying initialization messages

            //------------------------------------------------

            if (numLicensedProducts == 0)
            {
                logger.Log_Debug("Main(...) - leaving hyperDENT with error " + ExitCode.EXC_LICENSE());
                return ExitCode.EXC_LICENSE();
            }
            
            if (numLicensedProducts > 1)
            {
                logger.Log_Debug("Main(...) - leaving hyperDENT with error " + ExitCode.EXC_PCONTEXT());
                return ExitCode.EXC_PCONTEXT();
            }

            logger.Log_Debug("Main(...) - CheckCorrectVersion(...)", null);

            // The version check runs only after licensing passed and the language is set, so
            // MultiLanguageUtil can translate its message.
            if (app.CheckInstalledVersion() == false)
            {
                logger.Log_Debug("Main(...) - CheckCorrectVersion(...) ended with error");

                Globals.ShowMessageBox(MultiLanguageUtil.TranslateStringID("Msg_InvalidProdVersion",
                    "There seems to be an installation error with your version. Please contact your support team."),
                    MultiLanguageUtil.TranslateStringID("Msg_Title_Error", "Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);

                logger.Log_Debug("Main(...) - leaving hyperDENT with error " + ExitCode.EXC_VERSION());
                return ExitCode.EXC_VERSION();
            }

            logger.Log_Debug("App(...) - CheckDatabaseVersion(...)", null);
            try
            {
                // A database newer than the installed program ends startup with the same exit code
                // as a failed installation version check.
                if (!app.CheckDatabaseVersion())
                {
                    logger.Log_Debug("App(...) - CheckDatabaseVersion(...) ended with error");

                    Globals.ShowMessageBox(MultiLanguageUtil.TranslateStringID("Msg_InvalidDatabaseVersion",
                        "The database seems to be newer than your hyperDENT version.\nPlease update hyperDENT to the latest version."),
                        MultiLanguageUtil.TranslateStringID("Msg_Title_Error", "Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);

                    logger.Log_Debug("App(...) - leaving hyperDENT with error " + ExitCode.EXC_VERSION());
                    return ExitCode.EXC_VERSION();
                }
            }
            catch (SEHException)
            {
                // A structured exception from the native code behind CheckDatabaseVersion is
                // reported as a missing license and ends with EXC_LICENSE.
                Globals.ShowMessageBox(new LocString("Msg_NoLicE", "No license found").GetString(), string.Empty,
                       MessageBoxButtons.OK, MessageBoxIcon.Error);

                logger.Log_Debug(string.Format("App(...) - SEHException in CheckDatabaseVersion, leaving with error {0}", ExitCode.EXC_LICENSE()));
                return ExitCode.EXC_LICENSE();
            }

            //------------------------------------------------

            try
            {
                logger.Log_Debug("Main(...) - starting mainform(...)", null);

                // An empty argument array is passed to the form as null.
                using (fmHyperDentForm form = new fmHyperDentForm((args.Length == 0) ? null : args))
                {
                    // Application.Run blocks until the main form closes; disposing the form
                    // afterwards is handled by the using block.
                    Application.Run(form);

                }
            }
            catch (Exception exception)
            {
                logger.Log_Debug("Main(...) - starting mainform(...) ended with error: " + exception.Message);

                Globals.ShowMessageBox(exception.Message, "hyperDENT", MessageBoxButtons.OK, MessageBoxIcon.Error);
                // If no error code was recorded, the exception is only reported and execution
                // continues to app.Exit and EXC_OK.
                if (ExitCode.LastErrorCode != 0)
                {
                    logger.Log_Debug("Main(...) - leaving hyperDENT with error " + ExitCode.LastErrorCode);
                    return ExitCode.LastErrorCode;
                }

            }
            finally
            {
                // This block runs after the form closes, after the catch reports an error, and
                // also when the catch returns LastErrorCode. Cleanup therefore happens on every
                // path out of the form.
                logger.Log_Debug("Main(...) - finally-block(...)", null);

                logger.Log_Debug("Main(...) - finally-block(...) - releasing object cache", null);

                if (landaRex.ObjectCache.Cache != null)
                    landaRex.ObjectCache.Cache.Dispose();
                if (SpaceMouseDevice.GetInstance() != null)
                    SpaceMouseDevice.GetInstance().Dispose();

                logger.Log_Debug("Main(...) - finally-block(...) - saving globals", null);
                // Saving and de-initializing each have their own try, so a failure in one is
                // reported without skipping the other.
                try
                {
                    app.SaveAppSettings();
                }
                catch (Exception exception)
                {
                    logger.Log_Debug("Main(...) - finally-block(...) - saving globals ended with error: " + exception.Message);

                    Globals.ShowMessageBox(exception.Message, MultiLanguageUtil.TranslateStringID("Msg_Title_Error", "Error"),
                      MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                logger.Log_Debug("Main(...) - finally-block(...) - DeInitialize");
                try
                {
                    app.DeInitialize();
                }
                catch (Exception exception)
                {
                    logger.Log_Debug("Main(...) - finally-block(...) - final release ended with error: " + exception.Message);

                    Globals.ShowMessageBox(exception.Message, MultiLanguageUtil.TranslateStringID("Msg_Title_Error", "Error"),
                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }

            // This is reached only when the catch did not return, so app.Exit is skipped when a
            // nonzero LastErrorCode was returned.
            app.Exit();

            logger.Log_Debug("Main(...) - leaving hyperDENT with " + ExitCode.EXC_OK());
            return ExitCode.EXC_OK();

        }



    }
}
