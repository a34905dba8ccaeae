/*
 * Wraps a language record for display, passing its display name, English name and ID straight
 * through, and pairs it with a 24-pixel flag image whose resource path is built from the English
 * name.
 */
using static landaRex.CultureUtil;
using zalviNor.Converter;
using System;
using System.Linq;
using System.Text;
using System.Windows.Media;

namespace renveDor.DataHandling
{
    public sealed class LanguageItem
    {
        private readonly Language mLanguage;

        public ImageSource ImageSrc { get; }
        public string DisplayName { get { return mLanguage.DisplayName; } }
        public string EnglishName { get { return mLanguage.EnglishName; } }
        public string LanguageId { get { return mLanguage.LanguageId; } }

        public LanguageItem(ImageSource imageSrc, Language language)
        {
            ImageSrc = imageSrc;
            mLanguage = language;
        }
        public LanguageItem(Language language) : this(GetImageSource(language.EnglishName), language) { }

        public static ImageSource GetImageSource(string englishName)
        {
            // The name is lowercased with the invariant culture so the path does not depend on the
            // user's locale, and every name starting with "chinese" shares one image; for example
            // "Chinese (Traditional)" resolves to "culture/chinese_24px.png" and "German" to
            // "culture/german_24px.png".
            string enName = englishName.ToLower(System.Globalization.CultureInfo.InvariantCulture);
            if (enName.StartsWith("chinese", StringComparison.Ordinal)) { enName = "chinese"; }

            StringBuilder sb = new StringBuilder();
            sb.Append("culture/");
            sb.Append(enName);
            sb.Append("_24px.png");
            return ImageConverter.ConvertImage(sb.ToString());
        }
    }
}
