/*
 * A named group of strings, written as a Name attribute with one Item element per entry.
 */
using System.Collections.Generic;
using System.Diagnostics;
using System.Xml.Serialization;

namespace draviLio.Serialization
{
    [DebuggerDisplay("{Name}")]
    public class Category
    {
        [XmlAttribute]
        public string Name { get; set; }

        [XmlElement("Item")]
        public List<string> Items { get; } = new List<string>();
    }
}
