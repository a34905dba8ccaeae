/*
 * One language-tagged news link read from XML. Lang comes from an attribute and defaults to
 * English when the attribute is absent; the URL is the element text.
 */
namespace melreLor.DataHandling {
    [System.Diagnostics.DebuggerDisplay("{Lang}: {Url}")]
    public sealed class NewsUrl {
        #region Constants
        const string DefaultLanguage = "English";
        #endregion

        #region Properties
        [System.Xml.Serialization.XmlIgnore]
        public bool IsDefaultLanguage => Lang == DefaultLanguage;
        [System.Xml.Serialization.XmlAttribute]
        public string Lang { get; set; } = DefaultLanguage;
        [System.Xml.Serialization.XmlText]
        public string Url { get; set; }
        #endregion

        #region Random
        /// <summary>
        /// Case-insensitive, unlike IsDefaultLanguage: "english" matches here but not there.
        /// </summary>
        public bool IsInDefaultLanguage() {
            return Lang.ToLower() == DefaultLanguage.ToLower();
        }
        #endregion
    }
}
