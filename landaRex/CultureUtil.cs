using System;

namespace landaRex
{
    public static partial class CultureUtil
    {
        /// <summary>Number with the given count of decimal digits, in the current culture.</summary>
        public static string FormatDecimalNumber(double value, int nrDecimalDigits)
        {
            return value.ToString("F" + Math.Max(0, nrDecimalDigits), System.Globalization.CultureInfo.CurrentCulture);
        }

        /// <summary>A language: ISO id ("en"), lower-case English name ("english"), display name.</summary>
        public class Language
        {
            public Language(string languageId, string englishName, string displayName)
            {
                LanguageId = languageId;
                EnglishName = englishName;
                DisplayName = displayName;
            }

            public string LanguageId { get; }
            public string EnglishName { get; }
            public string DisplayName { get; }
        }

        /// <summary>The neutral languages of .NET, sorted by English name.</summary>
        public static System.Collections.Generic.List<Language> LanguagesSorted
        {
            get
            {
                var list = new System.Collections.Generic.List<Language>();
                foreach (var ci in System.Globalization.CultureInfo.GetCultures(System.Globalization.CultureTypes.NeutralCultures))
                {
                    if (!string.IsNullOrEmpty(ci.Name))
                        list.Add(new Language(ci.TwoLetterISOLanguageName, ci.EnglishName.ToLowerInvariant(), ci.NativeName));
                }
                list.Sort((a, b) => string.CompareOrdinal(a.EnglishName, b.EnglishName));
                return list;
            }
        }
    }
}
