/*
 * One entry of a software update list read from XML: identifying values are attributes, texts are
 * child elements, and two lists hold target versions and conditions.
 */
using System.Diagnostics;
using System.Xml.Serialization;

namespace draviLio.Serialization
{
    [DebuggerDisplay("{Title}")]
    public class SoftwareUpdate
    {
        [XmlAttribute]
        public string AppId { get; set; }

        [XmlAttribute]
        public string Overlay { get; set; }

        [XmlAttribute]
        public string Version { get; set; }

        [XmlAttribute]
        public string ProductClass { get; set; }

        public string Url { get; set; }

        public string Title { get; set; }

        public string Description { get; set; }

        public string Parameters { get; set; }

        /// <summary>
        /// Each target version is a Version element inside an AvailableFor wrapper; Conditions
        /// likewise wraps Condition elements.
        /// </summary>
        [XmlArrayItem(ElementName = "Version")]
        public System.Collections.Generic.List<string> AvailableFor { get; set; }

        [XmlArrayItem(ElementName = "Condition")]
        public System.Collections.Generic.List<Condition> Conditions { get; set; }
    }
}
