/*
 * A single news entry as read from XML, where scalar fields are attributes and the overlay
 * exclusions and per-language URLs are repeated elements.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Xml.Serialization;

namespace melreLor.DataHandling
{
    [DebuggerDisplay("{Url[0].Url}")]
    public sealed class NewsItem
    {
        [XmlAttribute]
        public string AppId { get; set; }

        [XmlAttribute]
        public DateTime CreationDate { get; set; }

        [XmlAttribute]
        public DateTime DoNotShowBefore { get; set; }

		/// <summary>
		/// Defaults to DateTime.MaxValue, so an entry without an ExpiresOn attribute never counts
		/// as expired by date.
		/// </summary>
		[XmlAttribute]
        public DateTime ExpiresOn { get; set; } = DateTime.MaxValue;

        [XmlElement]
        public List<string> IgnoreOverlay { get; set; }

        /// <summary>
        /// IsRead and the Prev/Next links are excluded from serialization and exist only at
        /// runtime.
        /// </summary>
        [XmlIgnore]
        public bool IsRead { get; set; }

        [XmlIgnore]
        public NewsItem NextNewsItem { get; set; }

        [XmlAttribute]
        public string Overlay { get; set; }

        [XmlIgnore]
        public NewsItem PrevNewsItem { get; set; }

        [XmlElement]
        public List<NewsUrl> Url { get; set; }

        [XmlAttribute]
        public string Version { get; set; }
    }
}
