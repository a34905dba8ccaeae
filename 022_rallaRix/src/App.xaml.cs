/*
 * Runs the whole application lifetime inside the App constructor: it checks the license, loads
 * settings and overlays, sets up localization, shows any queued startup messages, runs the
 * installed-version and database checks, and then shows the main window modally. Problems found
 * before localization is ready go into initMessages and are shown later, after the language files
 * are loaded. Each exit path calls Shutdown with an ExitCode value, because automatic shutdown is
 * turned off. The hyperDENTApp calls are order dependent: licensing comes before overlay, settings
 * are loaded before overlay ids are read from them, and the language is set before messages are
 * translated.
 */
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Markup;

using Sylenix.AppBase;
using Sylenix.Dental;
using Sylenix.Utils;
using fmHyperDentWPF.AppLogic;
using fmInterfaceBase.AppLogic;
using fmInterfaceBase.Commands;

using InfoBox;
using fmHyperDent.AppLogic;
using alroTia.AppLogic;
using alroTia;
using zalviNor;
using zalviNor.Image;

using MessageBoxButtons = System.Windows.Forms.MessageBoxButtons;
using MessageBoxIcon = System.Windows.Forms.MessageBoxIcon;

namespace rallaRix
{
    /// <summary>
    /// Interaction logic for App.xaml
    /// </summary>
    public partial class App : System.Windows.Application
    {
        public App()
            : base()
        {
            // Set first, before any native library in the process reads it; OpenMP reads this
            // variable when its runtime starts, and "passive" lets idle worker threads sleep
            // instead of spin-waiting.
            Environment.SetEnvironmentVariable("OMP_WAIT_POLICY", "passive");
            this.InitializeComponent();
            // With OnExplicitShutdown, closing the splash, a message box or the main window does
            // not end the process, so every exit path below must call Shutdown itself with a
            // meaningful exit code.
            System.Windows.Application.Current.ShutdownMode = ShutdownMode.OnExplicitShutdown;
            // Makes WPF bindings and string formatting use the user's current culture instead of
            // the WPF default language.
            FrameworkElement.LanguageProperty.OverrideMetadata(typeof(FrameworkElement),
                              new FrameworkPropertyMetadata(XmlLanguage.GetLanguage(CultureInfo.CurrentCulture.IetfLanguageTag)));
            // Bugfix FS#539 - Complete Crown - ToolTip disappears in 1 sec
            // https://docs.microsoft.com/en-us/dotnet/api/system.windows.controls.tooltipservice.showduration?view=net-5.0
            // "A value of Int32.MaxValue will keep a tooltip open until the mouse moves away."
            ToolTipService.ShowOnDisabledProperty.OverrideMetadata(typeof(Control), new FrameworkPropertyMetadata(true));
            ToolTipService.ShowDurationProperty.OverrideMetadata(typeof(DependencyObject), new FrameworkPropertyMetadata(Int32.MaxValue));
            // The message boxes use Windows Forms button and icon types, so Forms rendering
            // defaults are set before any Forms window exists; SetCompatibleTextRenderingDefault
            // throws once a Forms window has been created.
            System.Windows.Forms.Application.EnableVisualStyles();
            System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);

            // The handler only reports the exception; the runtime still terminates the process
            // after this event for an unhandled exception.
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;

            Sylenix.Utils.Logger log = new Sylenix.Utils.Logger(this.GetType(), ".ctor");

            // It's good to have the globals instance creation in Assembly Launch, because some
            // objects in the application need the Global.alroTiaDataDirectory property to
            // be set. This is an invariant program problem at the moment, the important thing is,
            // that in any case the directory path would be set.
            Globals.CreateGlobalsInstance += new Globals.CreateGlobalsInstanceHandler(Globals_CreateGlobalsInstance);
            // Every later startup stage works through this object, and its settings, licensing and
            // overlay state carry from one stage to the next.
            var app = new Sylenix.Dental.hyperDENTApp("hyperDENTXPR");

            // Null or empty arguments are skipped, and every other argument is logged and passed
            // on to the app object in the order given.
            if (fmHyperDentWPF.AppLogic.CommandLineHandler.CommandLineArgs != null)
            {
                foreach (string arg in fmHyperDentWPF.AppLogic.CommandLineHandler.CommandLineArgs)
                {
                    if (!string.IsNullOrEmpty(arg))
                    {
                        log.Log_Debug(nameof(App) + "(...) - Arg: " + arg);
                        app.AddCommandlineParameter(arg);
                    }
                }
            }
            // Sends fmInterfaceBase message boxes to the InfoBox implementation; these handlers
            // are removed again only on the normal exit path at the end of the constructor.
            fmInterfaceBase.Windows.Dialogs.CustomMessageBox.ExternalInformationBox += ExternalInformationBox;
            fmInterfaceBase.Windows.Dialogs.CustomMessageBox.ExternalInformationBoxCheckState += ExternalInformationBoxCheckState;

            log.Log_Debug(nameof(App) + "(...) - starting GetLicenseOptions(...)");
            // The queue lets each stage record a problem without stopping at once; when the queue
            // is displayed, the first entry with an Error icon ends the application.
            List<InitMessage> initMessages = new List<InitMessage>();
            int licInfo = 0; // 0 -> in case of error, 1 -> enough license found, 2 -> the program concept has to be selected
            int maintenanceDays = 0; // days which are left for maintenance
            bool isLicensed = false; // true when it's a valid license, false for demo mode
            string source = string.Empty; // "SL" serverlicense, "FM" fmLicense or "" when no license was found
            try
            {
                // If this call throws before it sets licInfo, licInfo stays 0, so the check below
                // queues "No license found" as well as the exception text.
                LicenseCheckup.GetLicenseOptions(2, out licInfo, out maintenanceDays, out isLicensed, out source, ref initMessages);
                log.Log_Debug(nameof(App) + "(...) - GetLicenseOptions(...) ended");
            }
            catch (Exception ex)
            {
                log.Log_Debug(nameof(App) + "(...) - GetLicenseOptions(...) ended with error " + ex.Message);
                LocString text = new LocString("Msg_Title_Error", "Error");
                initMessages.Add(new InitMessage(text, new LocString("...", ex.Message), string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Error));

            }
            // Only a message is queued here; the matching exit code (EXC_LICENSE or EXC_PCONTEXT)
            // is applied after the queued messages have been shown.
            if (licInfo == 0)
            {
                log.Log_Debug(nameof(App) + "(...) - GetLicenseOptions(...) ended with error: No license found");
                LocString text = new LocString("Msg_Title_Error", "Error");
                initMessages.Add(new InitMessage(text, new LocString("Msg_NoLicE", "No license found"), string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Error));

            }
            else if (licInfo > 1)
            {
                log.Log_Debug(nameof(App) + "(...) - GetLicenseOptions(...) ended with error: Please select a product to launch in FM SelneFen.");
                LocString text = new LocString("Msg_Title_Error", "Error");
                initMessages.Add(new InitMessage(text, new LocString("Msg_LicProdE", "Please select a product to launch in FM SelneFen."), string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Error));
            }
            CommandHandler.GetInstance().CmdExeModule = "hyperDENT_PL";

            try
            {
                log.Log_Debug(nameof(App) + "(...) - checking overlay(...)");
                string overlayId = null;
                string tmpOverlayId = null; // used only for the ref parameter
                // When no "-overlay:" argument is given, overlayId stays null and InitOverlay
                // receives null.
                if (CommandLineHandler.GetCommandLineValue<string>("-overlay:", ref tmpOverlayId))
                {
                    overlayId = tmpOverlayId;
                }
                log.Log_Debug(nameof(App) + "(...) - overlay found: " + overlayId);

                // InitLicensing(...) has to be done before InitOverlay, because of compatibility
                app.InitLicensing(maintenanceDays, isLicensed, source);
                // If InitLicensing throws, neither InitOverlay nor InitClassModel runs, and the
                // failure goes to the catch below.
                app.InitOverlay(overlayId);
                app.InitClassModel();

            }
            catch (Exception ex)
            {
                log.Log_Debug(nameof(App) + "(...) - checking overlay(...) ended with error " + ex.Message);

                // A global-settings failure ends startup at once with fixed English text, because
                // localization is not loaded yet; any other failure is queued as a generic error,
                // which later stops the app when it is displayed.
                if (ExitCode.LastErrorCode == ExitCode.EXC_GSETTINGS())
                {
                    InfoBox.CustomMessageBox.ShowMessageBox("Global settings are corrupt, missing or inaccessible. hyperDENT will close.", new object[] { "hyperDENT", MessageBoxButtons.OK, MessageBoxIcon.Error });
                    Shutdown(ExitCode.EXC_GSETTINGS());
                    return;
                }

                LocString errorTitle = new LocString("Msg_Title_Error", "Error");
                // create a too generic error message
                initMessages.Add(new InitMessage(errorTitle, new LocString("...", ex.Message), MessageBoxButtons.OK, MessageBoxIcon.Error));
            }
            try
            {
                log.Log_Debug(nameof(App) + "(...) - reading globals(...)");
                // Settings are loaded first so that command-line parameters are evaluated against
                // them before the config directories are checked.
                app.LoadAppSettings();
                CommandLineHandler.EvaluateCommandLineParameters(app.AppSettings);
                app.CheckConfigDirectories();
                uint appExpirationValue;
                try
                {
                    // The stored value is unboxed as int and then converted. If the key is missing
                    // (a null unbox throws) or holds anything other than a boxed int, the catch
                    // falls back to 14 days.
                    appExpirationValue = (uint)(int)AppGlobals.Instance().GetValue("licenseExpirationWarningDays");
                }
                catch
                {
                    appExpirationValue = 14;
                }
                app.SetLicenseExpirationWarningPeriod(appExpirationValue);

                try
                {
                    // The same fallback of 14 days applies to the maintenance warning period.
                    appExpirationValue = (uint)(int)AppGlobals.Instance().GetValue("maintenanceExpirationWarningDays");
                }
                catch
                {
                    appExpirationValue = 14;
                }
                app.SetMaintenanceExpirationWarningPeriod(appExpirationValue);
                log.Log_Debug(nameof(App) + "(...) - reading globals(...) ended");
            }
            catch (Exception)
            {
                // A failure in this block stops the app only when the config-directory check also
                // fails; otherwise startup continues with whatever settings were loaded.
                if (fmHyperDent.AppLogic.AppChecks.CheckConfigDirs() == false)
                {
                    InfoBox.CustomMessageBox.ShowMessageBox("Global settings are corrupt, missing or inaccessible. hyperDENT will close.", new object[] { "hyperDENT", MessageBoxButtons.OK, MessageBoxIcon.Error });
                    Shutdown(ExitCode.EXC_GSETTINGS());
                    return;
                }
            }
            finally
            {
                //Display warning message only in case the backup settings are used
                if (app.AppSettingsLoadedFromBackup)
                {
                    // The finally runs even after the Shutdown and return in the catch above. A
                    // warning queued then is never shown. The flag defaults to true when the
                    // setting is absent.
                    bool showBackupSettingsMessage = true;
                    object rawProperty = app.AppSettings.GetValue("showBackupSettingsMessage");
                    if (rawProperty != null)
                        showBackupSettingsMessage = (bool)rawProperty;
                    if (showBackupSettingsMessage)
                        initMessages.Add(new InitMessage(new LocString("Msg_Title_Warning", "Warning"), new LocString("Msg_BackupSettingsUsed", "Backup settings file is used. Be aware, that these settings may be outdated."), MessageBoxButtons.OK, MessageBoxIcon.Warning));

                }
            }
            try
            {
                log.Log_Debug(nameof(App) + "(...) - Handle overlay(...)");
                // Overlay ids are now taken from the loaded settings, not from the command-line
                // value passed to InitOverlay; errors in this block are shown at once but do not
                // stop startup.
                string overlayId = app.AppSettings.OverlayId();
                string internalOverlayId = app.AppSettings.InternalOverlayId();

                // we pass the overlay to the image lib so we don't need to obtain the overlayID every time we want to load an image
                ImageHandler.SetOverlayIDs(overlayId, internalOverlayId);

                fmHyperDentWPF.AppLogic.ThemeHandler.InitAppThemeStyles(overlayId);
                UIOverlayHandler.Instance.InitUIOverlay(overlayId);
                log.Log_Debug("Main(...) - Handle overlay(...) ended");

            }
            catch (Exception ex)
            {
                log.Log_Debug(nameof(App) + "(...) - Handle overlay(...) ended with error" + ex.Message);
                InfoBox.CustomMessageBox.ShowMessageBox(ex.Message, new object[] { "hyperDENT", MessageBoxButtons.OK, MessageBoxIcon.Error });
            }
            try
            {
                log.Log_Debug(nameof(App) + "(...) - initializing localization(...)");
                // The overlay id is set on LocString only when both the settings and the id exist.
                if (app.AppSettings != null && app.AppSettings.OverlayId() != null)
                {
                    LocString.SetOverlayId(app.AppSettings.OverlayId());
                }
                // Location is the assembly file path, so the first ".." removes the file name and
                // the second removes its folder. For example,
                // dir\bin\app.exe\..\..\config\Language\ resolves to dir\config\Language\.
                string path = Path.Combine(System.Reflection.Assembly.GetExecutingAssembly().Location, "..\\..\\config\\Language\\");

                // A missing "language" setting makes ToString throw; the catch below shows the
                // error and startup goes on without this language setup.
                string currentLanguage = app.AppSettings.GetValue("language").ToString();
                MultiLanguageUtil.SetLanguage(path, "language.loc", currentLanguage);
                MultiLanguageUtil.SetLanguage(path, "language.loc", currentLanguage);

                log.Log_Debug("Main(...) - initializing localization(...) ended");
            }
            catch (Exception ex)
            {
                log.Log_Debug(nameof(App) + "(...) - initializing localization(...) ended with error" + ex.Message);
                InfoBox.CustomMessageBox.ShowMessageBox(ex.Message, new object[] { "hyperDENT", MessageBoxButtons.OK, MessageBoxIcon.Error });
            }
            try
            {
                log.Log_Debug(nameof(App) + "(...) - displaying any kind of messages(...)");
                // Messages are shown in the order they were queued. Warnings let the loop
                // continue, but the first Error message shuts down with EXC_SOFTWARE, so the
                // messages after it are not shown.
                if (initMessages != null && initMessages.Count > 0)
                {
                    foreach (var initMsg in initMessages)
                    {
                        if (initMsg != null)
                        {

                            // New LocString instances are built from each stored id and text, so
                            // the parameters inserted below change only these copies and not the
                            // queued message.
                            LocString caption = new LocString(initMsg.Caption.GetStringId(), initMsg.Caption.GetString());
                            LocString message = new LocString(initMsg.Message.GetStringId(), initMsg.Message.GetString());


                            if (initMsg.MessageParameters != null && initMsg.MessageParameters.Count > 0)
                            {
                                foreach (var key in initMsg.MessageParameters.Keys)
                                {
                                    string keyValue;

                                    // Empty keys are skipped, and a key is used only when its
                                    // value is actually found.
                                    if (!string.IsNullOrEmpty(key) && initMsg.MessageParameters.TryGetValue(key, out keyValue))
                                    {
                                        message.InsertParameter(key, keyValue);
                                    }
                                }
                            }

                            // MessageSuffix is appended after translation and parameter insertion,
                            // so the suffix itself is not translated.
                            InfoBox.CustomMessageBox.ShowMessageBox(message.GetString() + initMsg.MessageSuffix, new object[] { caption.GetString(), initMsg.Buttons, initMsg.Icon });
                            if (initMsg.Icon == MessageBoxIcon.Error || initMsg.Icon == MessageBoxIcon.Error)
                            {
                                Shutdown(ExitCode.EXC_SOFTWARE());
                                return;
                            }
                        }
                    }
                }
                log.Log_Debug("Main(...) - displaying any kind of messages(...) ended");
            }
            catch (Exception ex)
            {
                log.Log_Debug("Main(...) - displaying any kind of messages(...) ended with error " + ex.Message);
                LocString errorTitle = new LocString("Msg_Title_Error", "Error");
                InfoBox.CustomMessageBox.ShowMessageBox(ex.Message, new object[] { errorTitle.GetString(), MessageBoxButtons.OK, MessageBoxIcon.Error });
            }
            // These exits are reached only when the display loop did not shut down first, for
            // example when showing a message threw.
            if (licInfo == 0)
            {
                log.Log_Debug(nameof(App) + "(...) - leaving hyperDENT with error " + ExitCode.EXC_LICENSE().ToString());
                Shutdown(ExitCode.EXC_LICENSE());
                return;
            }
            else if (licInfo > 1)
            {
                log.Log_Debug(nameof(App) + "(...) - leaving hyperDENT with error " + ExitCode.EXC_PCONTEXT().ToString());
                Shutdown(ExitCode.EXC_PCONTEXT());
                return;
            }

            log.Log_Debug(nameof(App) + "(...) - CheckCorrectVersion(...)");
            // This runs after localization, so the error text can be translated through
            // MultiLanguageUtil.
            if (app.CheckInstalledVersion() == false)
            {
                log.Log_Debug(nameof(App) + "(...) - CheckCorrectVersion(...) ended with error");
                InfoBox.CustomMessageBox.ShowMessageBox(MultiLanguageUtil.TranslateStringID("Msg_InvalidProdVersion", "There seems to be an installation error with your version. Please contact your support team."), new object[] { MultiLanguageUtil.TranslateStringID("Msg_Title_Error", "Error"), MessageBoxButtons.OK, MessageBoxIcon.Error });
                log.Log_Debug(nameof(App) + "(...) - leaving hyperDENT with error " + ExitCode.EXC_VERSION().ToString());
                Shutdown(ExitCode.EXC_VERSION());
                return;
            }

            log.Log_Debug(nameof(App) + "(...) - CheckDatabaseVersion(...)");
            try
            {
                // A newer database than the program stops startup with the same EXC_VERSION code
                // as an installation mismatch.
                if (app.CheckDatabaseVersion() == false)
                {
                    log.Log_Debug(nameof(App) + "(...) - CheckDatabaseVersion(...) ended with error");
                    InfoBox.CustomMessageBox.ShowMessageBox(MultiLanguageUtil.TranslateStringID("Msg_InvalidDatabaseVersion", "The database seems to be newer than your hyperDENT version.\nPlease update hyperDENT to the latest version."), new object[] { MultiLanguageUtil.TranslateStringID("Msg_Title_Error", "Error"), MessageBoxButtons.OK, MessageBoxIcon.Error });
                    log.Log_Debug(nameof(App) + "(...) - leaving hyperDENT with error " + ExitCode.EXC_VERSION().ToString());
                    Shutdown(ExitCode.EXC_VERSION());
                    return;
                }
            }
            catch (System.Runtime.InteropServices.SEHException)
            {
                // A native SEHException from the database check is reported as a missing license
                // and exits with EXC_LICENSE.
                InfoBox.CustomMessageBox.ShowMessageBox(new LocString("Msg_NoLicE", "No license found").GetString(), new object[] { String.Empty, MessageBoxButtons.OK, MessageBoxIcon.Error });
                log.Log_Debug(string.Format(nameof(App) + "(...) - SEHException in CheckDatabaseVersion, leaving with error {0}", ExitCode.EXC_LICENSE()));
                Shutdown(ExitCode.EXC_LICENSE());
                return;

            }

            try
            {
                // "-hidden" forces no splash and takes precedence over "-h" or "-minimized" when
                // the startup mode is chosen below.
                bool minimize = fmHyperDentWPF.AppLogic.CommandLineHandler.IsCommandLineParamExisting(new List<string>() { "-h", "-minimized" });

                bool noSplash = fmHyperDentWPF.AppLogic.CommandLineHandler.IsCommandLineParamExisting(new List<string>() { "-ns", "-nosplash" });
                bool hidden = fmHyperDentWPF.AppLogic.CommandLineHandler.IsCommandLineParamExisting(new List<string>() { "-hidden" });
                if (hidden) noSplash = true;
                if (!noSplash)
                {
                    Splasher splasher = Splasher.GetInstance();
                    splasher.StartSplash(Globals.GetInstance().imageSplash, 15);
                }
                log.Log_Debug(nameof(App) + "(...) - starting main window(...)");
                rallaRixWindow appWindow = new rallaRixWindow();
                MainWindow = appWindow;
                if (hidden)
                {
                    appWindow.StartupBehavior = fmAppWindow.StartupMode.Hidden;
                }
                else if (minimize)
                {
                    appWindow.StartupBehavior = fmAppWindow.StartupMode.Minimized;
                }
                if (!noSplash)
                {
                    // The handler removes itself on the first ContentRendered event, so the splash
                    // is cleaned up once, after the main window is first drawn; it is declared
                    // null first so the delegate can refer to itself.
                    EventHandler onContentRendered = null;
                    onContentRendered = delegate(Object s, EventArgs cre)
                    {
                        appWindow.ContentRendered -= onContentRendered;
                        Splasher.GetInstance().CleanUpSplash(appWindow);
                    };
                    appWindow.ContentRendered += onContentRendered;
                }
                // ShowDialog blocks until the main window closes, so the whole interactive session
                // runs inside this constructor.
                appWindow.ShowDialog();
                appWindow.Destroy();
            }
            catch (Exception ex)
            {
                // The splash is disposed so it does not stay on screen over the error box.
                Splasher splasher = Splasher.GetInstance();
                if (splasher != null)
                {
                    splasher.Dispose();
                }
                log.Log_Debug(nameof(App) + "(...) - starting main window(...) ended with error: " + ex.Message);
                InfoBox.CustomMessageBox.ShowMessageBox(ex.Message, new object[] { Globals.GetInstance().TranslatedAppName, InfoBox.InformationBoxButtons.OK, InfoBox.InformationBoxIcon.Error });

                // A last error code other than EXC_OK ends the app with that code; otherwise
                // control falls through to the normal exit below, which reports EXC_OK.
                if (ExitCode.LastErrorCode != ExitCode.EXC_OK())
                {
                    log.Log_Debug(nameof(App) + "(...) - leaving hyperDENT with error " + ExitCode.LastErrorCode.ToString());
                    Shutdown(ExitCode.LastErrorCode);
                    return;
                }
            }
            finally
            {
                // Cleanup runs on the success path and on the error path, including before the
                // early return above.
                rallaRix.AppLogic.AppCleaner.CleanUp();
            }
            // Normal exit: the app object is closed, the handlers added at startup are removed,
            // and the process ends with EXC_OK.
            app.Exit();
            fmInterfaceBase.Windows.Dialogs.CustomMessageBox.ExternalInformationBox -= ExternalInformationBox;
            fmInterfaceBase.Windows.Dialogs.CustomMessageBox.ExternalInformationBoxCheckState -= ExternalInformationBoxCheckState;
            AppDomain.CurrentDomain.UnhandledException -= CurrentDomain_UnhandledException;
            Shutdown(ExitCode.EXC_OK());
        }

        /// <summary>
        /// Shows a plain message box for exceptions that reach the AppDomain and does nothing else.
        /// </summary>
        private void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            InfoBox.CustomMessageBox.ShowMessageBox(e.ToString());
        }

        /// <summary>
        /// Factory that Globals calls when it first needs an instance. It unsubscribes itself
        /// first, so this handler creates the instance only once.
        /// </summary>
        private Globals Globals_CreateGlobalsInstance()
        {
            // Create the specific global variables instance once.
            Globals.CreateGlobalsInstance -= new Globals.CreateGlobalsInstanceHandler(Globals_CreateGlobalsInstance);
            return Globals.Create();
        }

        /// <summary>
        /// Adapter that lets fmInterfaceBase message boxes show through InfoBox with the same
        /// message and parameters.
        /// </summary>
        private InfoBox.InformationBoxResult ExternalInformationBox(string message, params object[] parameters)
        {
            return InfoBox.CustomMessageBox.ShowMessageBox(message, parameters);
        }

        /// <summary>
        /// Same as the adapter above, but also returns the checkbox state through the out
        /// parameter.
        /// </summary>
        private InfoBox.InformationBoxResult ExternalInformationBoxCheckState(out System.Windows.Forms.CheckState checkBoxState, string message, params object[] parameters)
        {
            return InfoBox.CustomMessageBox.ShowMessageBox(out checkBoxState, message, parameters);
        }
    }
}
