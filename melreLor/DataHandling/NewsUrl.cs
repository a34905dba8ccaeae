/*
 * One news link for one language, with the URL as the element text and the language as an
 * attribute that defaults to English.
 */
using System.Diagnostics;
using System.Xml.Serialization;

namespace melreLor.DataHandling
{
    [DebuggerDisplay("{Lang}: {Url}")]
    public sealed class NewsUrl
    {
        private const string DefaultLanguage = "English";

        [XmlAttribute]
        public string Lang { get; set; } = DefaultLanguage;

        [XmlIgnore]
        public bool IsDefaultLanguage
        {
            get { return Lang == DefaultLanguage; }
        }

        [XmlText]
        public string Url { get; set; }

        /// <summary>
        /// Unlike IsDefaultLanguage, which compares exactly, this check ignores case, so "english"
        /// matches here but not there.
        /// </summary>
        public bool IsInDefaultLanguage()
        {
            return Lang.ToLower() == DefaultLanguage.ToLower();
        }
    }
}
