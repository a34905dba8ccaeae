using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;

namespace zalviNor.Production
{
    /// <summary>
    /// What happens to a project file once production is done with it.
    /// </summary>
    public enum FileAction
    {
        None,
        Rename,
        Delete
    }

    /// <summary>
    /// The production data a project carries into the Production Center, kept as XML (root element
    /// "ProductionInfo").
    /// </summary>
    [XmlRoot(nameof(ProductionInfo))]
    public class ProductionInfo
    {
        private static readonly XmlSerializer sSerializer = new XmlSerializer(typeof(ProductionInfo));

        public string Id { get; set; }
        public string DisplayName { get; set; }
        public DateTime BatchCreatedTimestamp { get; set; }
        public string FixtureFolder { get; set; }
        public string OpenInHdExeName { get; set; }
        public string OpenInHdParameters { get; set; }
        public FileAction ActionAfterDone { get; set; }
        public List<string> MultiProjChildren { get; set; } = new List<string>();

        public string SerializeToString()
        {
            var settings = new XmlWriterSettings { OmitXmlDeclaration = true, Indent = true };
            var namespaces = new XmlSerializerNamespaces();
            namespaces.Add(string.Empty, string.Empty);
            var text = new StringBuilder();
            using (var writer = XmlWriter.Create(text, settings))
            {
                sSerializer.Serialize(writer, this, namespaces);
            }
            return text.ToString();
        }

        public static ProductionInfo Deserialize(string xml)
        {
            using (var reader = new StringReader(xml))
            {
                return (ProductionInfo)sSerializer.Deserialize(reader);
            }
        }

        /// <summary>
        /// From the bytes a project file embeds (the XML text, UTF-8).
        /// </summary>
        public static ProductionInfo Deserialize(byte[] bytes)
        {
            using (var stream = new MemoryStream(bytes))
            {
                return (ProductionInfo)sSerializer.Deserialize(stream);
            }
        }
    }
}
