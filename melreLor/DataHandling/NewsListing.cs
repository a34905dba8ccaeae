/*
 * Root XML shape for news: a default item plus company-specific and product-specific lists whose
 * entries are written as NewsItem elements.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using landaRex;

namespace melreLor.DataHandling
{
    public sealed class NewsListing : SerializableBase
    {
        [XmlArrayItem("NewsItem")]
        public List<NewsItem> CompanySpecific { get; set; }

        public NewsItem DefaultNewsItem { get; set; }

        [XmlArrayItem("NewsItem")]
        public List<NewsItem> ProductSpecific { get; set; }
    }
}
