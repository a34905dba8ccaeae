/*
 * Starts the application: it sets up the message box icon and translation hook, loads settings and
 * logging, picks the UI language, parses the command line and overlay IDs, and then shows the
 * license center window modally. Each setup step that throws shows its error in a message box and
 * ends the constructor early, so the later steps never run. With the hidden flag, the process
 * shuts down with the command handler's last return code before any window opens. After the
 * dialog, caches are disposed and settings are saved and destroyed, even if the dialog threw.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using Sylenix.Utils;
using renveDor.DataHandling;
using renveDor.Settings;
using landaRex;
using zalviNor.Image;
using zalviNor.Utilities;
using InfoBox;

namespace renveDor {
    
    
    /// <summary>
    /// App
    /// </summary>
    public sealed partial class App : Application {

        public App() {
            InitializeComponent();
            System.Windows.Forms.Application.EnableVisualStyles();
            System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);
            // Hooked before the later setup steps, so any globals instance they request is built
            // by Globals_CreateGlobalsInstance.
            zalviNor.Globals.CreateGlobalsInstance += Globals_CreateGlobalsInstance;

            try {
                TranslationHelperInfoBox.TranslationInfoBoxEvent += OnExternalTranslation;
                Uri iconUri = new Uri("pack://application:,,,/" + ResourceAssembly.FullName + ";component/Resources/appIcon.ico", UriKind.Absolute);
                InformationBoxForm.DefaultIcon = new Icon(GetResourceStream(iconUri).Stream);
            } catch (Exception ex) {
                CustomMessageBox.ShowMessageBox(ex.Message, "renveDor", InformationBoxButtons.OK, InformationBoxIcon.Error);
                return;
            }

            try {
                AppSettings.Initialize("renveDor", "SelneFen");
                HandleLogging();
            } catch (Exception ex) {
                CustomMessageBox.ShowMessageBox(ex.Message, "renveDor", InformationBoxButtons.OK, InformationBoxIcon.Error);
                return;
            }

            HandleLanguage(CommandLineArgs);
            CommandLineHandler.GetInstance().HandleCommandLineArgs(CommandLineArgs);

            try {
                ImageHandler.SetOverlayIDs(CommandLineHandler.GetInstance().Overlay, CommandLineHandler.GetInstance().InternalOverlay);
            } catch (Exception ex) {
                CustomMessageBox.ShowMessageBox(ex.Message, "renveDor", InformationBoxButtons.OK, InformationBoxIcon.Error);
                return;
            }

            // With -hidden the program ends before the window appears.
            if (CommandLineHandler.GetInstance().Hidden) {
                Shutdown(CommandLineHandler.GetInstance().LastReturnCode);
                return;
            }

            try {
                LicenseCenterWindow licenseCenterWindow = new LicenseCenterWindow();
                licenseCenterWindow.ShowDialog();
            } catch (Exception ex) {
                CustomMessageBox.ShowMessageBox(ex.Message, "renveDor", InformationBoxButtons.OK, InformationBoxIcon.Error);
            } finally {
                // This runs whether or not the dialog threw; each cache and the settings instance
                // may never have been created, hence the null checks.
                if (ObjectCache.Cache != null) {
                    ObjectCache.Cache.Dispose();
                }
                if (ImageCache.Cache != null) {
                    ImageCache.Cache.Dispose();
                }
                if (AppSettings.Instance != null) {
                    AppSettings.Instance.Save();
                    AppSettings.Instance.Destroy();
                }
            }

            ManagedObjectsManager.Instance.FinalRelease();
            TranslationHelperInfoBox.TranslationInfoBoxEvent -= OnExternalTranslation;
            Shutdown(ExitCode.EXC_OK());
        }

        /// <summary>
        /// Each read builds a fresh list from the process arguments and drops index 0, which holds
        /// the program name, leaving only the user's arguments.
        /// </summary>
        private List<string> CommandLineArgs {
            get {
                List<string> args = Environment.GetCommandLineArgs().ToList();
                args.RemoveAt(0);
                return args;
            }
        }

        /// <summary>
        /// Resolves the language in priority order: a -s:language:&lt;name&gt; argument, then the
        /// stored "language" setting, then the registry, counting version keys down from 20 to 1
        /// and stopping at the first non-empty value. Only a registry hit is written back to
        /// settings, lower-cased; a command-line value goes to StartLanguage alone.
        /// </summary>
        private void HandleLanguage(List<string> lststrCommandLineArgs) {
            string language = null;

            if (lststrCommandLineArgs != null && lststrCommandLineArgs.Count > 0) {
                int prefixLength = "-s:language:".Length;
                // There is no break, so when several language arguments appear the last one wins.
                // The prefix match ignores case, and -S:Language:german splits on ':' into three
                // parts, giving german from parts[2].
                foreach (string arg in lststrCommandLineArgs) {
                    if (!string.IsNullOrEmpty(arg) && arg.Length > prefixLength && StringUtil.EqualsNonCaseSensitive(arg.Substring(0, prefixLength), "-s:language:")) {
                        string[] parts = arg.Split(':');
                        if (parts != null && parts.Length > 2) {
                            language = parts[2];
                        }
                    }
                }
            }

            if (!string.IsNullOrEmpty(language)) {
                Globals.GetInstance().StartLanguage = language;
            } else {
                if (AppSettings.Instance != null) {
                    language = AppSettings.Instance.Get("language");
                }
                if (string.IsNullOrEmpty(language)) {
                    bool found = false;
                    for (int version = 20; !found && version > 0; version--) {
                        language = Registry.RegGetValue(string.Format("HKEY_LOCAL_MACHINE\\SOFTWARE\\SYLENIX\\hyperDENT\\{0}\\Installation\\Language", version));
                        if (!string.IsNullOrEmpty(language)) {
                            found = true;
                        }
                    }
                    if (!string.IsNullOrEmpty(language) && AppSettings.Instance != null) {
                        AppSettings.Instance.Set("language", language.ToLower(CultureInfo.InvariantCulture));
                    }
                }
            }

            CultureUtil.Language currentLanguage = Globals.GetInstance().Language;
            // The assembly location is a file path, so the first .. steps off the file name and
            // the second steps to the parent folder: C:\App\bin\x.exe leads to
            // C:\App\config\Language\ once resolved.
            string languageFolder = Path.Combine(Assembly.GetExecutingAssembly().Location, "..\\..\\config\\Language\\");
            string languageName = currentLanguage?.EnglishName?.ToLower(CultureInfo.InvariantCulture);
            // These ID overrides apply only when an English name was found; with no name, the
            // english fallback below applies anyway.
            if (!string.IsNullOrEmpty(languageName) && currentLanguage != null) {
                if (currentLanguage.LanguageId == "zh-Hans") {
                    languageName = "chinese";
                }
                if (currentLanguage.LanguageId == "zh-Hant") {
                    languageName = "chinese_trad";
                }
                if (currentLanguage.LanguageId == "ru" || currentLanguage.LanguageId == "ru-RU") {
                    languageName = "english";
                }
            }
            MultiLanguageUtil.SetLanguage(languageFolder, "language.loc", !string.IsNullOrEmpty(languageName) ? languageName : "english");
        }

        /// <summary>
        /// Fills in "uselogging" as true only when it is empty, but logging is then enabled at
        /// Debug level and saved whatever that setting holds.
        /// </summary>
        private void HandleLogging() {
            if (AppSettings.Instance != null && string.IsNullOrEmpty(AppSettings.Instance.Get("uselogging"))) {
                AppSettings.Instance.Set("uselogging", Globals.ConvertToString(true));
            }
            LogSettings.SetLoggingEnabled(true);
            LogSettings.SetRootLogLevel(LogLevel.Debug);
            LogSettings.SaveSettings();
        }

        private string OnExternalTranslation(string stringID, string defaultText) {
            return MultiLanguageUtil.TranslateStringID(stringID, defaultText);
        }

        /// <summary>
        /// Detaches itself before creating the instance, so it answers only the first request and
        /// later raises of the event no longer reach it.
        /// </summary>
        private zalviNor.Globals Globals_CreateGlobalsInstance() {
            zalviNor.Globals.CreateGlobalsInstance -= Globals_CreateGlobalsInstance;
            return Globals.Create();
        }
    }
}
