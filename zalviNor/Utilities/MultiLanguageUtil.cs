using System.Collections.Generic;
using System.IO;
using landaRex;
using Sylenix.Utils;

namespace zalviNor.Utilities
{
    /// <summary>
    /// Translation of string IDs for the WPF programs. The lookup itself is the one of
    /// Sylenix.Utils.LocString; this class sets its language file and keeps the selected language.
    /// </summary>
    public static partial class MultiLanguageUtil
    {
        private static string sLanguagePath = string.Empty;
        private static string sLanguageFile = string.Empty;

        /// <summary>
        /// The language last set; English until SetLanguage is called.
        /// </summary>
        public static CultureUtil.Language SelectedLanguage { get; private set; } = new CultureUtil.Language("en", "english", "English");

        /// <summary>
        /// Loads the translations of the language (its English name, e.g. "german") from the
        /// language file in the given folder.
        /// </summary>
        public static void SetLanguage(string languagePath, string languageFile, string language)
        {
            sLanguagePath = languagePath ?? string.Empty;
            sLanguageFile = languageFile ?? string.Empty;
            LocString.ClearDefaultPath();
            LocString.AddDefaultPath(sLanguagePath);
            LocString.SetDefaultFile(sLanguageFile);
            SetLanguage(language);
        }

        /// <summary>
        /// Switches the language, keeping the language file of the last SetLanguage call.
        /// </summary>
        public static void SetLanguage(string language)
        {
            if (string.IsNullOrEmpty(language))
            {
                return;
            }
            LocString.SetDefaultLanguage(language);
            SelectedLanguage = FindLanguage(language) ?? new CultureUtil.Language(language, language.ToLowerInvariant(), language);
        }

        /// <summary>
        /// The known languages that have a section ("[german]") in the language file.
        /// </summary>
        public static List<CultureUtil.Language> GetSupportedLanguages()
        {
            var result = new List<CultureUtil.Language>();
            string file = Path.GetFullPath(Path.Combine(sLanguagePath.Replace('\\', Path.DirectorySeparatorChar), sLanguageFile));
            if (!File.Exists(file))
            {
                return result;
            }
            foreach (string line in File.ReadAllLines(file))
            {
                string section = line.Trim();
                if (section.StartsWith("[") && section.EndsWith("]") && section.IndexOf(':') < 0)
                {
                    var language = FindLanguage(section.Substring(1, section.Length - 2));
                    if (language != null)
                    {
                        result.Add(language);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Translation of the ID; the default text when there is none.
        /// </summary>
        public static string TranslateStringID(string stringID, string defaultText)
        {
            using (var locString = new LocString(stringID ?? string.Empty, defaultText ?? string.Empty))
            {
                return locString.GetString();
            }
        }

        /// <summary>
        /// Takes "id|default text"; a text without '|' is the ID and its own default.
        /// </summary>
        public static string TranslateStringID(string idAndDefault)
        {
            if (string.IsNullOrEmpty(idAndDefault))
            {
                return string.Empty;
            }
            int separator = idAndDefault.IndexOf('|');
            if (separator < 0)
            {
                return TranslateStringID(idAndDefault, idAndDefault);
            }
            return TranslateStringID(idAndDefault.Substring(0, separator), idAndDefault.Substring(separator + 1));
        }

        private static CultureUtil.Language FindLanguage(string language)
        {
            foreach (var known in CultureUtil.LanguagesSorted)
            {
                if (string.Equals(known.EnglishName, language, System.StringComparison.OrdinalIgnoreCase) ||
                    string.Equals(known.LanguageId, language, System.StringComparison.OrdinalIgnoreCase))
                {
                    return known;
                }
            }
            return null;
        }
    }
}
