/*
 * Runs the whole application lifetime from the App constructor. It sets process-wide WPF and
 * WinForms defaults and forwards command-line arguments to the app object. It then queries the
 * license, initialises licensing, overlay and class model, loads settings and warning periods, and
 * applies the overlay and language. Problems found in these early stages are queued in
 * initMessages rather than shown at once, so they appear only after localization is loaded; the
 * first one with an error icon ends the app. After edition, installed-version and database-version
 * checks, the main window runs modally, and each path out ends with a Shutdown call carrying an
 * ExitCode value.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Windows;
using System.Windows.Forms;
using fmHyperDent.AppLogic;
using fmHyperDent.Commands;
using rallaRix.AppLogic;
using fmHyperDentWPF.AppLogic;
using fmInterfaceBase.Windows.Dialogs;
using Sylenix.AppBase;
using Sylenix.Dental;
using Sylenix.Utils;
using fmAppBase;
using fmHyperDentWPF;
using fmInterfaceBase.AppLogic;
using fmInterfaceBase.Commands;
using telvaVo;
using alroTia;
using alroTia.AppLogic;
using zalviNor;
using zalviNor.Image;
using zalviNor.Window;
using InfoBox;
using InitMessage = telvaVo.InitMessage;
using LicenseCheckup = telvaVo.LicenseCheckup;

namespace rallaRix
{
    /// <summary>
    /// Interaktionslogik für "App.xaml"
    /// </summary>
    public partial class App
    {
        /// <summary>
        /// Created lazily on first read, and every later read returns that same instance. The
        /// license query reads its Overlay value.
        /// </summary>
        public CommandLineOptions CommandLineOptions
        {
            get
            {
                if (mCommandLineOptions == null) 
                { 
                    mCommandLineOptions = new CommandLineOptions(); 
                }

                return mCommandLineOptions;
            }
        }

        /// <summary>
        /// Stays null until CommandLineOptions is first read.
        /// </summary>
        private CommandLineOptions mCommandLineOptions;

        /// <summary>
        /// The whole session runs inside this constructor, because the main window is shown with
        /// ShowDialog further down. Each failing stage calls Shutdown and returns, so later stages
        /// are skipped.
        /// </summary>
        public App()
        {
            // OpenMP runtimes read this variable when they start, so it must be set before any
            // native code that uses OpenMP is loaded. Passive lets idle worker threads sleep
            // instead of spinning.
            Environment.SetEnvironmentVariable("OMP_WAIT_POLICY", "passive");
            InitializeComponent();

            var app = System.Windows.Application.Current;

            // The app does not end when a window closes, such as a message box shown before the
            // main window or the splash. Only the explicit Shutdown calls below end it.
            app.ShutdownMode = ShutdownMode.OnExplicitShutdown;
            // By default WPF elements format values as en-US. Overriding the language metadata
            // makes bindings and formatting follow the user's current culture.
            FrameworkElement.LanguageProperty.OverrideMetadata(typeof(FrameworkElement),
                new FrameworkPropertyMetadata(System.Windows.Markup.XmlLanguage.GetLanguage
                    (System.Globalization.CultureInfo.CurrentCulture.IetfLanguageTag)));

            // Enable ToolTips in disabled controls
            System.Windows.Controls.ToolTipService.ShowOnDisabledProperty.OverrideMetadata(
                typeof(System.Windows.Controls.Control),
                new FrameworkPropertyMetadata(true));

            // The duration is in milliseconds, so Int32.MaxValue keeps tooltips open until the
            // pointer leaves the element.
            System.Windows.Controls.ToolTipService.ShowDurationProperty.OverrideMetadata(typeof(DependencyObject),
                new FrameworkPropertyMetadata(Int32.MaxValue));

            // Both calls affect the WinForms-based message boxes.
            // SetCompatibleTextRenderingDefault throws if it runs after the first WinForms window
            // is created, so it has to stay this early.
            System.Windows.Forms.Application.EnableVisualStyles();
            System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);

            // Removed again at the end of the normal exit path.
            AppDomain.CurrentDomain.UnhandledException += CurrentDomain_UnhandledException;

            var debug = new Logger(GetType(), ".ctor");

            // Subscribed before anything asks zalviNor for its globals, so the first creation goes
            // through OnCreateGlobalsInstance and uses this application's Globals.Create().
            zalviNor.Globals.CreateGlobalsInstance += OnCreateGlobalsInstance;

            // Licensing, settings and the version checks below all go through this app object.
            var fMApp = new hyperDENTApp("hyperDENTXPR");

            // Set command line argument for selnefen to recognize
            if (CommandLineHandler.CommandLineArgs != null)
            {
                // Null or empty arguments are skipped. Every other argument is logged and passed
                // on unchanged.
                foreach (var str in CommandLineHandler.CommandLineArgs)
                {
                    if (!string.IsNullOrEmpty(str))
                    {
                        debug.Log_Debug($"App(...) - Arg: {str}");
                        // add string to fMApp arg list
                        fMApp.AddCommandlineParameter(str);
                    }
                }
            }

            CommandLineHandler.EvaluateLogFile();

            // Both message box implementations get the same hidden-mode flag.
            fmInterfaceBase.Windows.Dialogs.CustomMessageBox.HiddenMode = CommandLineHandler.HiddenMode;
            InfoBox.CustomMessageBox.HiddenMode = CommandLineHandler.HiddenMode;

            // Routes message box requests from the fmInterfaceBase dialog layer to InfoBox. Both
            // handlers are unsubscribed after the main window closes.
            fmInterfaceBase.Windows.Dialogs.CustomMessageBox.ExternalInformationBox += ExternalInformationBox;

            fmInterfaceBase.Windows.Dialogs.CustomMessageBox.ExternalInformationBoxCheckState += ExternalInformationBoxCheckState;

            debug.Log_Debug("App(...) - starting GetLicenseOptions(...)");

            // Messages are shown in queue order by the display block further down.
            var initMessages = new List<InitMessage>();
            // edition 0 means no license was found, and above 1 means several products qualify and
            // the user must pick one in the SelneFen. If the license query throws, edition
            // stays 0.
            var edition = 0;
            // If the license query throws, these defaults are what InitLicensing receives: type 0,
            // not a trial, and an empty identity.
            var licenseType = 0;
            var runningAsTrial = false;
            var dexisIdentityId = string.Empty;
            try
            {
                var supportedProductClasses = LicenseCheckup.GetSupportedProductClasses(fMApp.AppID);

                // With -prodclass: the list shrinks to that one class. For example, -prodclass:5
                // with supported classes {3, 5} leaves {5}. A class that is not listed, or a null
                // list, throws; the catch below queues the text as an error, and edition stays 0.
                var prodClass = -1;
                if (CommandLineHandler.GetCommandLineValue("-prodclass:", ref prodClass))
                {
                    if (supportedProductClasses?.Contains(prodClass) == true)
                    {
                        supportedProductClasses.Clear();
                        supportedProductClasses.Add(prodClass);
                    }
                    else
                    {
                        throw new Exception($"prodclass '{prodClass}' is not supported by this application.");
                    }
                }

                // Sets edition and the other out values, and may also append its own entries to
                // initMessages through the ref argument.
                LicenseCheckup.GetLicenseOptionsFromMultipleProductClasses(supportedProductClasses,
                    CommandLineOptions.Overlay, out edition, out licenseType, out runningAsTrial, out dexisIdentityId, ref initMessages);

                debug.Log_Debug("App(...) - GetLicenseOptions(...) ended");
            }
            catch (Exception exc)
            {
                debug.Log_Debug("App(...) - GetLicenseOptions(...) ended with error " + exc.Message);
                // The exception text goes in as the LocString fallback text, so the raw message is
                // what gets displayed.
                initMessages.Add(new InitMessage(new LocString("Msg_Title_Error", "Error"), new LocString("...", exc.Message), string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Error));
            }

            // Edition & License are mandatory
            if (edition == 0)
            {
                // Both license problems queue an error with a second button that opens the license
                // center. Being errors, either one ends startup when the queue is shown.
                debug.Log_Debug("App(...) - GetLicenseOptions(...) ended with error: No license found");
                var captionLocString = new LocString("Msg_Title_Error", "Error");

                initMessages.Add(new InitMessage(captionLocString, new LocString("Msg_NoLicE", "No license found")
                     , string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Error
                     , new UserOption(new LocString("Msg_LicOpenCenter", "Open FM SelneFen"), () => { return OpenLicenseCenter(); })));
            }
            else if (edition > 1)
            {
                debug.Log_Debug("App(...) - GetLicenseOptions(...) ended with error: Please select a product to launch in FM SelneFen.");
                var captionLocString = new LocString("Msg_Title_Error", "Error");

                initMessages.Add(new InitMessage(captionLocString, new LocString("Msg_LicProdE", "Please select a product to launch in FM SelneFen.")
                     , string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Error
                     , new UserOption(new LocString("Msg_LicOpenCenter", "Open FM SelneFen"), () => { return OpenLicenseCenter(); })));
            }

            // Set before InitLicensing, which receives this same module name.
            CommandHandler.GetInstance().CmdExeModule = "hyperDENT_PL";

            try
            {
                debug.Log_Debug("App(...) - checking overlay(...)");
                // Overlay stays null unless the command line carries an -overlay: value.
                string overlay = null;
                string overlayValue = null;

                if (CommandLineHandler.GetCommandLineValue("-overlay:", ref overlayValue))
                {
                    overlay = overlayValue;
                }
                debug.Log_Debug("App(...) - overlay found: " + overlay);

                // Uses the values from the license query, or the defaults above if that query
                // failed.
                fMApp.InitLicensing(CommandHandler.GetInstance().CmdExeModule, licenseType, runningAsTrial, dexisIdentityId);

                // Trial runs skip the ticket expiration checks.
                if (!runningAsTrial)
                {
                    DateTime dateTime = fMApp.TicketExpiration;
                    // An expiration before the fixed early cutoff is reported as no license found,
                    // not as expired. A later expiration that is already past is reported as
                    // expired.
                    if (dateTime < new DateTime(1973, 5, 27))
                    {
                        debug.Log_Debug("App(...) - TicketExpiration value is in the distant past");

                        initMessages.Add(new InitMessage(new LocString("Msg_Title_Error", "Error"), new LocString("Msg_NoLicE", "No license found"), MessageBoxButtons.OK, MessageBoxIcon.Error
                            , new UserOption(new LocString("Msg_LicOpenCenter", "Open FM SelneFen"), () => { return OpenLicenseCenter(); })));
                    }
                    else if (dateTime < DateTime.Now)
                    {
                        debug.Log_Debug("App(...) - TicketExpiration value is in the past");

                        initMessages.Add(new InitMessage(new LocString("Msg_Title_Error", "Error"), new LocString("Msg_LicExpE", "License expired"), MessageBoxButtons.OK, MessageBoxIcon.Error
                            , new UserOption(new LocString("Msg_LicOpenCenter", "Open FM SelneFen"), () => { return OpenLicenseCenter(); })));
                    }
                }
                // Overlay and class model are set up in this order inside the same try, so a throw
                // anywhere in this block skips the steps after it.
                fMApp.InitOverlay(overlay);
                fMApp.InitClassModel();
            }
            catch (Exception exc)
            {
                debug.Log_Debug("App(...) - checking overlay(...) ended with error " + exc.Message);
                // Only a failure that leaves LastErrorCode at the global-settings code stops
                // startup here. The message is fixed English text because no language is loaded
                // yet.
                if (ExitCode.LastErrorCode == ExitCode.EXC_GSETTINGS())
                {
                    InfoBox.CustomMessageBox.ShowMessageBox("Global settings are corrupt, missing or inaccessible. hyperDENT will close.", "hyperDENT", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Shutdown(ExitCode.EXC_GSETTINGS());
                    return;
                }

                // Any other failure in this block is queued as an error and shown with the other
                // messages.
                initMessages.Add(new InitMessage(new LocString("Msg_Title_Error", "Error"), new LocString("...", exc.Message), MessageBoxButtons.OK, MessageBoxIcon.Error));
            }

            try
            {
                debug.Log_Debug("App(...) - reading globals(...)");

                // Settings must be loaded first, because command-line parameters are evaluated
                // against them before the config directories are checked.
                fMApp.LoadAppSettings();

                CommandLineHandler.EvaluateCommandLineParameters(fMApp.AppSettings);

                fMApp.CheckConfigDirectories();

                // set license expiration warning period
                bool warningPeriodParsed;
                // A missing value, or one that is not a boxed int, makes the cast or lookup throw.
                // The catch then leaves the period at 14 days.
                int warningPeriod = 14;

                try
                {
                    warningPeriod = (int)AppGlobals.Instance().GetValue("licenseExpirationWarningDays");
                    warningPeriodParsed = true;
                }
                catch
                {
                    warningPeriodParsed = false;
                }

                if (!warningPeriodParsed)
                {
                    warningPeriod = 14;
                }

                fMApp.SetLicenseExpirationWarningPeriod((uint)warningPeriod);

                try
                {
                    // Same fallback as above for the maintenance period, reusing warningPeriod.
                    warningPeriod = (int)AppGlobals.Instance().GetValue("maintenanceExpirationWarningDays");
                    warningPeriodParsed = true;
                }
                catch
                {
                    warningPeriodParsed = false;
                }

                if (!warningPeriodParsed)
                {
                    warningPeriod = 14;
                }

                fMApp.SetMaintenanceExpirationWarningPeriod((uint)warningPeriod);

                debug.Log_Debug("App(...) - reading globals(...) ended");
            }
            catch (Exception)
            {
                // After any failure while reading settings, the app closes only if the config
                // directory check also fails. Otherwise startup goes on with whatever settings
                // were loaded.
                if (!AppChecks.CheckConfigDirs())
                {
                    InfoBox.CustomMessageBox.ShowMessageBox("Global settings are corrupt, missing or inaccessible. hyperDENT will close.", "hyperDENT", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    Shutdown(ExitCode.EXC_GSETTINGS());
                    return;
                }
            }
            finally
            {
                // Runs on every path out of the try, including the early return above.
                if (fMApp.AppSettingsLoadedFromBackup)
                {
                    var showMessage = true;
                    object obj;

                    // If showBackupSettingsMessage is absent, the backup warning is shown. It
                    // carries a warning icon, so it never ends startup.
                    if ((obj = fMApp.AppSettings.GetValue("showBackupSettingsMessage")) != null)
                        showMessage = (bool)obj;
                    if (showMessage)
                        initMessages.Add(new InitMessage(new LocString("Msg_Title_Warning", "Warning"), new LocString("Msg_BackupSettingsUsed", "Backup settings file is used. Be aware, that these settings may be outdated.")
                            , MessageBoxButtons.OK, MessageBoxIcon.Warning));
                }
            }

            try
            {
                debug.Log_Debug("App(...) - Handle overlay(...)");

                // Image, theme and UI overlay handlers all receive the overlay id from settings. A
                // failure here is shown at once and startup continues.
                string overlayId = fMApp.AppSettings.OverlayId();
                string internalOverlayId = fMApp.AppSettings.InternalOverlayId();

                ImageHandler.SetOverlayIDs(overlayId, internalOverlayId);
                ThemeHandler.InitAppThemeStyles(overlayId);

                UIOverlayHandler.Instance.InitUIOverlay(overlayId);

                debug.Log_Debug("Main(...) - Handle overlay(...) ended");
            }
            catch (Exception exc)
            {
                debug.Log_Debug("App(...) - Handle overlay(...) ended with error" + exc.Message);
                InfoBox.CustomMessageBox.ShowMessageBox(exc.Message, "hyperDENT", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            try
            {
                debug.Log_Debug("App(...) - initializing localization(...)");

                // The LocString overlay is set before the language file is loaded.
                if (fMApp.AppSettings != null && fMApp.AppSettings.OverlayId() != null)
                {
                    LocString.SetOverlayId(fMApp.AppSettings.OverlayId());
                }

                // Combined with the assembly file path, the first .. leaves the file name and the
                // second leaves its folder. For example, root\bin\app.exe resolves to
                // root\config\Language\.
                var baseLanguagePath = System.IO.Path.Combine(Assembly.GetExecutingAssembly().Location, "..\\..\\config\\Language\\");

                // A missing language setting makes ToString throw. The catch below shows that
                // error and startup continues.
                var languageId = fMApp.AppSettings.GetValue("language").ToString();

                zalviNor.Utilities.MultiLanguageUtil.SetLanguage(baseLanguagePath, "language.loc", languageId);

                debug.Log_Debug("Main(...) - initializing localization(...) ended");
            }
            catch (Exception exc)
            {
                debug.Log_Debug("App(...) - initializing localization(...) ended with error" + exc.Message);
                InfoBox.CustomMessageBox.ShowMessageBox(exc.Message, "hyperDENT", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            try
            {
                debug.Log_Debug("App(...) - displaying any kind of messages(...)");

                // Runs only now that localization is loaded, so queued texts are translated before
                // they are shown.
                if (initMessages?.Count > 0)
                {
                    foreach (var initMessage in initMessages.WhereNotNull())
                    {
                        // Fresh LocStrings are built from each stored id and fallback text so that
                        // parameters can be inserted without changing the queued message.
                        var captionLocString = new LocString(initMessage.Caption.GetStringId(), initMessage.Caption.GetString());
                        var messageLocString = new LocString(initMessage.Message.GetStringId(), initMessage.Message.GetString());

                        // Message parameters
                        if (initMessage.MessageParameters != null && initMessage.MessageParameters.Count > 0)
                        {
                            foreach (var key in initMessage.MessageParameters.Keys)
                            {
                                // Each non-empty key with a value becomes a parameter in the
                                // message text.
                                if (!string.IsNullOrEmpty(key) && initMessage.MessageParameters.TryGetValue(key, out var value))
                                {
                                    messageLocString.InsertParameter(key, value);
                                }
                            }
                        }

                        // Message box with user decision
                        if (initMessage.UserOption != null)
                        {
                            // The first button is OK. The second carries the option's text, or is
                            // empty if the option has no message.
                            var messageOptions = new string[] {MultiLanguageUtil.TranslateStringID("General_OK", "OK"), initMessage.UserOption.Message?.GetString() ?? string.Empty};
                            var style = new[] {
                                new InformationBoxDecisionStyle() { Decision = InformationBoxResult.Cancel, IsAction = false } ,
                                new InformationBoxDecisionStyle() { Decision = InformationBoxResult.Button2, IsAction = true},
                            };

                            // The callback runs only when the user picks the second button.
                            if (InfoBox.CustomMessageBox.ShowMessageBox(messageLocString.GetString() + initMessage.MessageSuffix
                                , captionLocString.GetString(), messageOptions, InformationBoxButtons.Custom, InformationBoxResult.Button2, initMessage.Icon, style)
                                == InformationBoxResult.Button2)
                            {
                                // The callback result is ignored. An error message still leads to
                                // shutdown right after the SelneFen opens.
                                initMessage.UserOption.Callback?.Invoke();
                            }
                        }
                        else
                        {
                            // Messages without an option use their own buttons and icon as queued.
                            InfoBox.CustomMessageBox.ShowMessageBox(messageLocString.GetString() + initMessage.MessageSuffix, captionLocString.GetString()
                            , initMessage.Buttons, initMessage.Icon);
                        }

                        // if we have an error message shutdown hyperDENT and end with error
                        if (initMessage.Icon == MessageBoxIcon.Error || initMessage.Icon == MessageBoxIcon.Hand)
                        {
                            // The first message with an Error or Hand icon ends the app with
                            // EXC_SOFTWARE after its box closes. Messages queued after it are
                            // never shown.
                            Shutdown(ExitCode.EXC_SOFTWARE());
                            return;
                        }
                    }
                }

                debug.Log_Debug("Main(...) - displaying any kind of messages(...) ended");
            }
            catch (Exception exc)
            {
                debug.Log_Debug("Main(...) - displaying any kind of messages(...) ended with error " + exc.Message);
                InfoBox.CustomMessageBox.ShowMessageBox(exc.Message, MultiLanguageUtil.TranslateStringID("Msg_Title_Error", "Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // Reached with a bad edition only if no error message closed the app above. Each case
            // then gets its own license exit code.
            if (edition == 0)
            {
                debug.Log_Debug("App(...) - leaving hyperDENT with error " + ExitCode.EXC_LICENSE().ToString());
                Shutdown(ExitCode.EXC_LICENSE());
                return;
            }
            else if (edition > 1)
            {
                debug.Log_Debug("App(...) - leaving hyperDENT with error " + ExitCode.EXC_PCONTEXT().ToString());
                Shutdown(ExitCode.EXC_PCONTEXT());
                return;
            }

            debug.Log_Debug("App(...) - CheckCorrectVersion(...)");
            // Fails with a version exit code after a translated error box.
            if (!fMApp.CheckInstalledVersion())
            {
                debug.Log_Debug("App(...) - CheckCorrectVersion(...) ended with error");
                InfoBox.CustomMessageBox.ShowMessageBox(MultiLanguageUtil.TranslateStringID("Msg_InvalidProdVersion", "There seems to be an installation error with your version. Please contact your support team."), MultiLanguageUtil.TranslateStringID("Msg_Title_Error", "Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                debug.Log_Debug("App(...) - leaving hyperDENT with error " + ExitCode.EXC_VERSION().ToString());
                Shutdown(ExitCode.EXC_VERSION());
                return;
            }
            debug.Log_Debug("App(...) - CheckDatabaseVersion(...)");

            try
            {
                // A native SEHException from the database check is treated as a missing license.
                // The user can open the license center before the app exits with EXC_LICENSE.
                if (!fMApp.CheckDatabaseVersion())
                {
                    debug.Log_Debug("App(...) - CheckDatabaseVersion(...) ended with error");
                    InfoBox.CustomMessageBox.ShowMessageBox(MultiLanguageUtil.TranslateStringID("Msg_InvalidDatabaseVersion", "The database seems to be newer than your hyperDENT version.\nPlease update hyperDENT to the latest version."), MultiLanguageUtil.TranslateStringID("Msg_Title_Error", "Error"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    debug.Log_Debug("App(...) - leaving hyperDENT with error " + ExitCode.EXC_VERSION().ToString());
                    Shutdown(ExitCode.EXC_VERSION());
                    return;
                }
            }
            catch (SEHException)
            {
                if (InfoBox.CustomMessageBox.ShowMessageBox(MultiLanguageUtil.TranslateStringID("Msg_NoLicE", "No license found"), MultiLanguageUtil.TranslateStringID("Msg_Title_Error", "Error"), new string[] { MultiLanguageUtil.TranslateStringID("General_OK", "OK"), MultiLanguageUtil.TranslateStringID("Msg_LicOpenCenter", "Open FM SelneFen") }, InformationBoxButtons.Custom, InformationBoxResult.Button2, MessageBoxIcon.Error,
                    new[] {
                        new InformationBoxDecisionStyle() { Decision = InformationBoxResult.Cancel, IsAction = false } ,
                        new InformationBoxDecisionStyle() { Decision = InformationBoxResult.Button2, IsAction = true},
                    })
                    == InformationBoxResult.Button2)
                {
                    OpenLicenseCenter();
                }
                debug.Log_Debug($"App(...) - SEHException in CheckDatabaseVersion, leaving with error {ExitCode.EXC_LICENSE()}");
                Shutdown(ExitCode.EXC_LICENSE());
                return;
            }

            try
            {
                // Hidden mode always suppresses the splash. Hidden also wins over minimized for
                // the window's startup mode.
                bool minimized = CommandLineHandler.MinimizedMode;
                bool hiddenMode = CommandLineHandler.HiddenMode;
                bool noSplash = CommandLineHandler.NoSplash;
                if (hiddenMode)
                    noSplash = true;
                if (!noSplash)
                {
                    Splasher.GetInstance().StartSplash(Globals.GetInstance().imageSplash, 15);
                }
                debug.Log_Debug("App(...) - starting main window(...)");

                var tempWindow = new
                {
                    appWindow = new rallaRixWindow()
                };

                // Set as MainWindow before it is shown.
                app.MainWindow = tempWindow.appWindow;

                if (hiddenMode)
                {
                    tempWindow.appWindow.StartupBehavior = fmAppWindow.StartupMode.Hidden;
                }
                else if (minimized)
                {
                    tempWindow.appWindow.StartupBehavior = fmAppWindow.StartupMode.Minimized;
                }

                if (!noSplash)
                {
                    // Removing the handler before adding it keeps CleanupSplashFct from being
                    // attached twice.
                    tempWindow.appWindow.ContentRendered -= CleanupSplashFct;
                    tempWindow.appWindow.ContentRendered += CleanupSplashFct;
                }

                // Blocks until the main window closes. Destroy then runs on the same window.
                tempWindow.appWindow.ShowDialog();
                tempWindow.appWindow.Destroy();
            }
            catch (Exception e)
            {
                // A failed start must not leave the splash open.
                Splasher.GetInstance()?.Dispose();
                debug.Log_Debug("App(...) - starting main window(...) ended with error: " + e.Message);

                InfoBox.CustomMessageBox.ShowMessageBox(e.Message, Globals.GetInstance().TranslatedAppName, InfoBox.InformationBoxButtons.OK, InfoBox.InformationBoxIcon.Information);

                // A nonzero LastErrorCode ends the app with that code. Otherwise execution falls
                // through to the normal exit steps after cleanup.
                if (ExitCode.LastErrorCode != 0)
                {
                    debug.Log_Debug("App(...) - leaving hyperDENT with error " + ExitCode.LastErrorCode.ToString());
                    Shutdown(ExitCode.LastErrorCode);
                    return;
                }
            }
            finally
            {
                // Runs after the window closes or fails, including before the early return in the
                // catch.
                AppCleaner.CleanUp();
            }

            // Normal exit: the app object is shut down and the handlers added at the start are
            // removed before shutting down with EXC_OK.
            fMApp.Exit();

            fmInterfaceBase.Windows.Dialogs.CustomMessageBox.ExternalInformationBox -= ExternalInformationBox;

            fmInterfaceBase.Windows.Dialogs.CustomMessageBox.ExternalInformationBoxCheckState -= ExternalInformationBoxCheckState;

            AppDomain.CurrentDomain.UnhandledException -= CurrentDomain_UnhandledException;

            Shutdown(ExitCode.EXC_OK());
        }

        /// <summary>
        /// Shows the exception's full ToString text, falling back to the event args' text when
        /// ExceptionObject is null.
        /// </summary>
        private void CurrentDomain_UnhandledException(object sender, System.UnhandledExceptionEventArgs e)
        {
            InfoBox.CustomMessageBox.ShowMessageBox(e.ExceptionObject?.ToString() ?? e.ToString());
        }

        /// <summary>
        /// One-shot factory: it unsubscribes itself first, so only the first creation request
        /// reaches it.
        /// </summary>
        private zalviNor.Globals OnCreateGlobalsInstance()
        {
            zalviNor.Globals.CreateGlobalsInstance -= OnCreateGlobalsInstance;

            return Globals.Create();
        }

        /// <summary>
        /// Forwards fmInterfaceBase message box requests unchanged to InfoBox.
        /// </summary>
        private InformationBoxResult ExternalInformationBox(string message, params object[] parameters)
        {
            return InfoBox.CustomMessageBox.ShowMessageBox(message, parameters);
        }

        /// <summary>
        /// Same forwarding, also returning the checkbox state the user left in the box.
        /// </summary>
        private InformationBoxResult ExternalInformationBoxCheckState(out CheckState checkBoxState, string message, params object[] parameters)
        {
            return InfoBox.CustomMessageBox.ShowMessageBox(out checkBoxState, message, parameters);
        }

        /// <summary>
        /// Returns false when no CommandHandler instance exists. Otherwise it returns the result of
        /// running StartLicenseCenter.
        /// </summary>
        private bool OpenLicenseCenter()
        {
            return CommandHandler.GetInstance()?.CommandExe(new StartLicenseCenter()) ?? false;
        }

        /// <summary>
        /// Runs once, after the main window first renders. It detaches itself and hands that window
        /// to the splash cleanup.
        /// </summary>
        void CleanupSplashFct(object s, EventArgs cre)
        {
            ((rallaRixWindow)s).ContentRendered -= CleanupSplashFct;
            Splasher.GetInstance().CleanUpSplash((ExtendedWindow)s);
        }
    }
}
