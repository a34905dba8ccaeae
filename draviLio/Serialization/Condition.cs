using System.Diagnostics;
using System.Xml.Serialization;

namespace draviLio.Serialization
{
    /// <summary>
    /// Type becomes an attribute and Value becomes the element's text content.
    /// </summary>
    [DebuggerDisplay("{Type}={Value}")]
    public class Condition
    {
        [XmlAttribute]
        public string Type { get; set; }

        /// <summary>
        /// An update whose condition fails is left out of the list rather than shown disabled.
        /// </summary>
        [XmlAttribute]
        public bool HideIfNotFulfilled { get; set; }

        [XmlText]
        public string Value { get; set; }
    }
}
