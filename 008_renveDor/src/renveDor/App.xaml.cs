using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows;
using Sylenix.Utils;
using renveDor.Settings;
using zalviNor;
using zalviNor.Image;
using zalviNor.Utilities;
using InfoBox;
using landaRex;


namespace renveDor
{
    public sealed partial class App : System.Windows.Application
    {
        /// <summary>
        /// The whole application lifetime runs inside this constructor. Settings, language, command
        /// line handling and the main dialog run in this order, and each later step relies on the
        /// earlier ones.
        /// </summary>
        public App()
        {
            InitializeComponent();

            // Both calls must come before any Windows Forms window exists, such as an InfoBox
            // message. SetCompatibleTextRenderingDefault throws once a Windows Forms control has
            // been created.
            System.Windows.Forms.Application.EnableVisualStyles();
            System.Windows.Forms.Application.SetCompatibleTextRenderingDefault(false);

            // create the event handler for the "Globals" instance creation
            Globals.CreateGlobalsInstance += Globals_CreateGlobalsInstance;

            // use the "TranslationInfoBoxEvent" to call the translation function of the client
            // application, so that the multi language support also works in the external InfoBox
            try
            {
                // If the translation hook or the icon fails, the message is shown and the
                // constructor returns before settings are initialized.
                TranslationHelperInfoBox.TranslationInfoBoxEvent += External_TranslationEvent;
                InformationBoxForm.DefaultIcon =
                    new System.Drawing.Icon(
                        GetResourceStream(new Uri("pack://application:,,,/" + ResourceAssembly.FullName + ";component/" +
                                                  "Resources/appIcon.ico", UriKind.Absolute)).Stream);
            }
            catch (Exception ex)
            {
                CustomMessageBox.ShowMessageBox(ex.Message, "renveDor", InformationBoxButtons.OK, InformationBoxIcon.Error);
                return;
            }

            // init settings...
            try
            {
                // Settings must exist before HandleLogging and HandleLanguage, because both read
                // and write "language" and "uselogging" through AppSettings.Instance.
                AppSettings.Initialize("renveDor", "SelneFen");

                //Handle Logging
                HandleLogging();
            }

            catch (Exception ex1)
            {
                CustomMessageBox.ShowMessageBox(ex1.Message, "renveDor", InformationBoxButtons.OK, InformationBoxIcon.Error);
                return;
            }

            // init language...
            HandleLanguage(CommandLineArgs);

            // init the command line arguments for further handling...
            renveDor.DataHandling.CommandLineHandler.GetInstance().HandleCommandLineArgs(CommandLineArgs);

            // init the overlay icon ids from the command line options
            try
            {
                // The overlay IDs come from the command line handler, so this step must follow
                // HandleCommandLineArgs.
                ImageHandler.SetOverlayIDs(
                    renveDor.DataHandling.CommandLineHandler.GetInstance().Overlay,
                    renveDor.DataHandling.CommandLineHandler.GetInstance().InternalOverlay);
            }
            catch (Exception ex2)
            {
                CustomMessageBox.ShowMessageBox(ex2.Message, "renveDor", InformationBoxButtons.OK, InformationBoxIcon.Error);
                return;
            }

            // shut down the application prior to the main window appears if "Hidden" command line flag is set...
            if (renveDor.DataHandling.CommandLineHandler.GetInstance().Hidden)
            {
                // The exit code passed here is the last return code left by the command line
                // handling.
                Shutdown(renveDor.DataHandling.CommandLineHandler.GetInstance().LastReturnCode);
            }

            // now we can start the application with the main window dialog...
            try
            {
                var window = new LicenseCenterWindow();
                // ShowDialog blocks until the main window closes. Everything below runs only after
                // that.
                window.ShowDialog();
            }
            catch (Exception ex)
            {
                CustomMessageBox.ShowMessageBox(ex.Message, "renveDor", InformationBoxButtons.OK, InformationBoxIcon.Error);
            }
            finally
            {
                // This runs even if the main window throws, so the caches are disposed and the
                // settings are written in every case.
                if (ObjectCache.Cache != null)
                {
                    ObjectCache.Cache.Dispose();
                }

                if (ImageCache.Cache != null)
                {
                    ImageCache.Cache.Dispose();
                }

                if (AppSettings.Instance != null)
                {
                    // Save comes before Destroy so that values set during this run, such as a
                    // language taken from the registry, are persisted.
                    AppSettings.Instance.Save();

                    AppSettings.Instance.Destroy();
                }
            }

            // release any unmanaged resources
            ManagedObjectsManager.Instance.FinalRelease();

            // remove language informations
            TranslationHelperInfoBox.TranslationInfoBoxEvent -= External_TranslationEvent;

            Shutdown(ExitCode.EXC_OK());
        }

        /// NOTE: The first element of the command line argument is always the path/name of the executable!
        ///
        private List<string> CommandLineArgs
        {
            get
            {
                List<string> lstCommandLineArgs = Environment.GetCommandLineArgs().ToList();

                // skip the "renveDor.exe" which is the first argument on the command line quoted arguments
                lstCommandLineArgs.RemoveAt(0);

                // GetCommandLineArgs always holds the executable as its first element, so
                // RemoveAt(0) cannot fail. Each read builds a new list.
                return lstCommandLineArgs;
            }
        }

        /// <summary>
        /// Picks the start language: "-s:language:xx", then the stored "language" setting, then the
        /// hyperDENT registry entry. It then loads the matching "language.loc" translations.
        /// </summary>
        private void HandleLanguage(List<string> lststrCommandLineArgs)
        {
            // Default:
            // ~~~~~~~~
            // Use the language given on the command line, else the one of the application
            // settings, else the language of the hyperDENT installation (registry).

            string strLangID = null;

            if (lststrCommandLineArgs != null && lststrCommandLineArgs.Count > 0)
            {
                String strCommandLineOption = "-s:language:";
                int iOptionStringLength = strCommandLineOption.Length;

                foreach (string strCommandLine in lststrCommandLineArgs)
                {
                    // The argument must be longer than the prefix, so a bare "-s:language:" is
                    // ignored. If the option appears more than once, the last one wins.
                    if (string.IsNullOrEmpty(strCommandLine) == false &&
                        strCommandLine.Length > iOptionStringLength &&
                        strCommandLine.Substring(0, iOptionStringLength).EqualsNonCaseSensitive(strCommandLineOption))
                    {
                        string[] subOptionArray = strCommandLine.Split(new[] { ':' });

                        if (subOptionArray != null &&
                            subOptionArray.Length > 2)
                        {
                            // For "-s:language:de", Split gives ["-s", "language", "de"] and index
                            // 2 is "de". Anything after a further ':' is dropped.
                            strLangID = subOptionArray[2];
                        }
                    }
                }
            }

            // "-s:language"-option may be overwriting the registry settings...
            if (string.IsNullOrEmpty(strLangID) == false)
            {
                // A command line language is used only for this run and is not written to the
                // settings.
                Globals.GetInstance().StartLanguage = strLangID;
            }
            else
            {
                // read language from the application settings
                if (AppSettings.Instance != null)
                {
                    strLangID = AppSettings.Instance.Get("language");
                }

                // read language from HKLM registry on this machine: search the version entries
                // from the highest one downwards...
                if (string.IsNullOrEmpty(strLangID))
                {
                    const Int32 MAX_PHASES = 20;
                    Int32 iCounter = MAX_PHASES;
                    bool bExit = false;

                    // Version keys are tried from 20 down to 1, and the first non-empty value
                    // stops the search. Key 0 is never read.
                    while (bExit == false && iCounter > 0)
                    {
                        strLangID = Sylenix.Utils.Registry.RegGetValue(@"HKEY_LOCAL_MACHINE\SOFTWARE\SYLENIX\hyperDENT\" + iCounter.ToString() + @"\Installation\Language");

                        if (string.IsNullOrEmpty(strLangID) == false)
                        {
                            bExit = true;
                        }

                        iCounter--;
                    }

                    // store the registry language in the application settings
                    if (string.IsNullOrEmpty(strLangID) == false &&
                        AppSettings.Instance != null)
                    {
                        // The value is stored lower-cased, so the next start finds it in the
                        // settings and skips the registry search.
                        AppSettings.Instance.Set("language", strLangID.ToLower());
                    }
                }
            }

            CultureUtil.Language clcLanguage = Globals.GetInstance().Language;
            // Location is the exe path, so the first ".." strips the file name. For example,
            // C:\App\bin\x.exe resolves to C:\App\config\Language\.
            string strLocDir = Path.Combine(Assembly.GetExecutingAssembly().Location, @"..\..\config\Language\");
            string strLanguageName = clcLanguage?.EnglishName?.ToLower();

            // Work-Around for Chinese language (both languages (simplified and traditional ) have
            // the same english name, but different "Keys" and "LanguageId".
            if (string.IsNullOrEmpty(strLanguageName) == false && clcLanguage != null)
            {
                // Both Chinese variants share one English name, so only LanguageId can tell them
                // apart.
                if (clcLanguage.LanguageId == "zh-Hans")
                {
                    strLanguageName = "chinese";
                }

                if (clcLanguage.LanguageId == "zh-Hant")
                {
                    strLanguageName = "chinese_trad";
                }
            }

            // When no language name can be found, the "english" translations are loaded.
            MultiLanguageUtil.SetLanguage(strLocDir, "language.loc",
                                                     string.IsNullOrEmpty(strLanguageName) ? "english" : strLanguageName);
        }

        /// <summary>
        /// A stored "uselogging" value is kept, and only a missing one is set to true. Logging
        /// itself is switched on at info level and saved on every start.
        /// </summary>
        private void HandleLogging()
        {
            if (AppSettings.Instance != null)
            {
                if (string.IsNullOrEmpty(AppSettings.Instance.Get("uselogging")))
                {
                    AppSettings.Instance.Set("uselogging",
                            Globals.ConvertToString(true));
                }
            }

            LogSettings.SetLoggingEnabled(true);
            LogSettings.SetRootLogLevel(LogLevel.LOG_LEVEL_INFO);
            LogSettings.SaveSettings();
        }

        //Eventhandler for translation of info boxes
        private string External_TranslationEvent(string stringID, string defaultText)
        {
            return MultiLanguageUtil.TranslateStringID(stringID, defaultText);
        }

        // the event handler for the Globals Instance creation
        private zalviNor.Globals Globals_CreateGlobalsInstance()
        {
            // The handler removes itself, so it supplies the Globals instance at most once.
            Globals.CreateGlobalsInstance -= Globals_CreateGlobalsInstance;

            return renveDor.Globals.Create();
        }
    }
}
