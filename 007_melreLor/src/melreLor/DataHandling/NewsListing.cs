/*
 * XML-serializable news feed with a company list, a product list and one default item; each list
 * entry is written as a NewsItem element.
 */
using System.Collections.Generic;
using draviLio.Serialization;

namespace melreLor.DataHandling {
    public sealed class NewsListing : SerializableBase {
        [System.Xml.Serialization.XmlArrayItem("NewsItem")]
        public List<NewsItem> CompanySpecific { get; set; }
        public NewsItem DefaultNewsItem { get; set; }
        [System.Xml.Serialization.XmlArrayItem("NewsItem")]
        public List<NewsItem> ProductSpecific { get; set; }
    }
}
