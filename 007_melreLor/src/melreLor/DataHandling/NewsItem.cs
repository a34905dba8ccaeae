using System;
using System.Collections.Generic;

namespace melreLor.DataHandling {
    /// <summary>
    /// News entry read from XML. ExpiresOn defaults to DateTime.MaxValue, so an item without it
    /// never expires. DoNotShowBefore defaults to DateTime.MinValue, so an item without it shows at
    /// once.
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("{Url[0].Url}")]
    public sealed class NewsItem {
        #region Properties
        [System.Xml.Serialization.XmlAttribute]
        public string AppId { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public DateTime CreationDate { get; set; }
        [System.Xml.Serialization.XmlAttribute]
        public DateTime DoNotShowBefore { get; set; }
        /// <summary>
        /// Contains a list of overlays (country codes) where not to display the news item. If Null ignore.
        /// </summary>
        [System.Xml.Serialization.XmlElement]
        public List<string> IgnoreOverlay { get; set; }
        /// <summary>
        /// Runtime state only. Like the two link properties below, it is not serialized.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public bool IsRead { get; set; }
        /// <summary>
        /// Last news item is null
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public NewsItem NextNewsItem { get; set; }
        /// <summary>
        /// Contains a overlay (country code) where to display the news item. Pickup only this overlayed news items. If null or empty ignore.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public string Overlay { get; set; }
        /// <summary>
        /// First news item is null
        /// </summary>
        [System.Xml.Serialization.XmlIgnore]
        public NewsItem PrevNewsItem { get; set; }
        /// <summary>
        /// Do not display after this time
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public DateTime ExpiresOn { get; set; } = DateTime.MaxValue;
        /// <summary>
        /// One element per URL, each tagged with its language attribute.
        /// </summary>
        [System.Xml.Serialization.XmlElement]
        public List<NewsUrl> Url { get; set; }
        /// <summary>
        /// Contains a version number formatted like 8.0.123. Pickup only this versioned news items. If null or empty ignore.
        /// </summary>
        [System.Xml.Serialization.XmlAttribute]
        public string Version { get; set; }
        #endregion
    }
}
