using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows;
using CodeMeterTools;
using Sylenix.Registration;
using renveDor.Settings;
using zalviNor.Utilities;
using static landaRex.CultureUtil;

namespace renveDor
{
    /// <summary>
    /// The licence centre's application values: settings conversions, LAN access, language, user
    /// data folder and the main page of the window.
    /// </summary>
    public sealed class Globals : zalviNor.Globals
    {
        /// <summary>
        /// The text shown in place of an empty ticket id.
        /// </summary>
        public const string EmptyTicketIDText = "-";

        private bool mTimeUpdateDone;

        public static new Globals GetInstance()
        {
            return zalviNor.Globals.GetInstance() as Globals;
        }

        public static Globals Create()
        {
            return new Globals();
        }

        private Globals()
        {
        }

        public override string TranslatedAppName
        {
            get { return MultiLanguageUtil.TranslateStringID("LicCenter_AppName", "SelneFen"); }
        }

        public override string Copyright
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                sb.AppendLine(TranslatedAppName);
                sb.Append("Copyright ");
                sb.Append("©");
                sb.Append("2015-2026 by Example Software Ltd.");
                return sb.ToString();
            }
        }

        public string EmptyTicketID
        {
            get { return EmptyTicketIDText; }
        }

        /// <summary>
        /// Set when the main window closes, so running dongle operations stop refreshing it.
        /// </summary>
        public bool IsClosing { get; set; }

        /// <summary>
        /// The language given on the command line; it wins over the stored setting.
        /// </summary>
        public string StartLanguage { get; set; }

        /// <summary>
        /// The language of the start argument or of the "language" setting, matched by id or
        /// English name; English when neither names a known language.
        /// </summary>
        public Language Language
        {
            get
            {
                string name = !string.IsNullOrEmpty(StartLanguage) ? StartLanguage : AppSettings.Instance?.Get("language");
                Language language = null;
                if (!string.IsNullOrEmpty(name))
                {
                    language = LanguagesSorted.FirstOrDefault(l => string.Equals(l.LanguageId, name, StringComparison.OrdinalIgnoreCase)
                                                                || string.Equals(l.EnglishName, name, StringComparison.OrdinalIgnoreCase));
                }
                return language ?? new Language("en", "english", "English");
            }
        }

        /// <summary>
        /// The page that hosts the licence centre's content (the main window's content), the owner
        /// of the progress dialogs.
        /// </summary>
        public FrameworkElement MainPage
        {
            get { return (GetMainAppWindow() as LicenseCenterWindow)?.MainPage; }
        }

        public static bool ConvertToBoolean(string value)
        {
            bool result;
            return bool.TryParse(value, out result) && result;
        }

        public static string ConvertToString(bool value)
        {
            return value ? "true" : "false";
        }

        /// <summary>
        /// Whether LAN dongles are used ("accesslan") and the licence server's name ("lanname").
        /// </summary>
        public void GetLanProperties(out bool useLan, out string lanServer)
        {
            useLan = ConvertToBoolean(AppSettings.Instance?.Get("accesslan"));
            lanServer = AppSettings.Instance?.Get("lanname") ?? string.Empty;
        }

        /// <summary>
        /// The user's application data folder of the program, created when missing.
        /// </summary>
        public string GetAppUserDataPath(string appName)
        {
            string path = GetAppUserDataPath("SYLENIX", appName);
            Directory.CreateDirectory(path);
            return path;
        }

        /// <summary>
        /// The program's folder under the given company folder of the user's application data.
        /// </summary>
        public string GetAppUserDataPath(string companyFolder, string appName)
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), companyFolder, appName ?? string.Empty);
        }

        /// <summary>
        /// Proxy settings take effect at once for the registration server; the window hands the
        /// licence gateway its new proxy after the settings dialog.
        /// </summary>
        public void PropertyChanged(string field, string value)
        {
            switch (field)
            {
                case "proxyused":
                    Sylenix.Registration.Globals.Instance().ProxyUsed = ConvertToBoolean(value);
                    break;
                case "proxyurl":
                    Sylenix.Registration.Globals.Instance().ProxyURL = value;
                    break;
                case "proxyusername":
                    Sylenix.Registration.Globals.Instance().ProxyUser = value;
                    break;
                case "proxypassword":
                    Sylenix.Registration.Globals.Instance().ProxyPass = value;
                    break;
            }
        }

        /// <summary>
        /// Synchronises the clock of the connected dongles once per run, before the first licence
        /// operation that needs the certified time.
        /// </summary>
        public void PerformTimeUpdateOnce()
        {
            if (mTimeUpdateDone)
                return;
            mTimeUpdateDone = true;

            bool useLan;
            string lanServer;
            GetLanProperties(out useLan, out lanServer);
            string[] local;
            string[] lan;
            CMTools_ExternAPI.ReadSerialsFromConnectedCmBoxes(useLan, lanServer, out local, out lan);
            foreach (string serial in local ?? new string[0])
                CMTools_ExternAPI.PerformCertifiedTimeUpdate(serial, false);
            foreach (string serial in lan ?? new string[0])
                CMTools_ExternAPI.PerformCertifiedTimeUpdate(serial, true);
        }

        public List<Salutation> GetTranslatedSalutations()
        {
            return new List<Salutation>
            {
                new Salutation(MultiLanguageUtil.TranslateStringID("General_Salutation_Mr", "Mr."), Gender.None),
                new Salutation(MultiLanguageUtil.TranslateStringID("General_Salutation_Mrs", "Ms."), Gender.None)
            };
        }
    }
}
