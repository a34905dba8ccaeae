/*
 * Maps a software update feed to XML: a SoftwareUpdates root holds SoftwareUpdate elements
 * directly, each with identifying attributes, text elements, a list of versions it applies to and
 * a list of conditions.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Xml.Serialization;

namespace draviLio.Serialization
{
    [DebuggerDisplay("{SoftwareUpdate?.Count}")]
    [XmlRoot]
    public class SoftwareUpdates : SerializableBase
    {
        [XmlElement("SoftwareUpdate")]
        public List<SoftwareUpdate> SoftwareUpdate { get; set; }
    }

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
        [XmlArrayItem(ElementName = "Version")]
        public List<string> AvailableFor { get; set; }
        /// <summary>
        /// Written as a Conditions wrapper with Condition children, each carrying its Type as an
        /// attribute and its Value as the element text.
        /// </summary>
        [XmlArrayItem(ElementName = "Condition")]
        public List<Condition> Conditions { get; set; }
    }

    [DebuggerDisplay("{Type}={Value}")]
    public class Condition
    {
        [XmlAttribute]
        public string Type { get; set; }
        [XmlText]
        public string Value { get; set; }
    }
}
