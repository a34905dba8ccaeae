/*
 * Root of a software update list, with each update as a repeated SoftwareUpdate element directly
 * under the root.
 */
using System.Diagnostics;
using System.Xml.Serialization;

namespace draviLio.Serialization
{
    [DebuggerDisplay("{SoftwareUpdate?.Count}")]
    [XmlRoot]
    public class SoftwareUpdates : SerializableBase
    {
        [XmlElement("SoftwareUpdate")]
        public System.Collections.Generic.List<SoftwareUpdate> SoftwareUpdate { get; set; }
    }
}
