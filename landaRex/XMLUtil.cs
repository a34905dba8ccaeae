using System.Xml;

namespace landaRex
{
    /// <summary>
    /// Reading helpers for XmlNode trees: child elements by name, names, texts and attributes.
    /// </summary>
    public static partial class XMLUtil
    {
        /// <summary>
        /// The first child element of that name (case-sensitive); null when there is none.
        /// </summary>
        public static XmlNode GetChildNode(XmlNode node, string name)
        {
            if (node == null)
                return null;
            foreach (XmlNode child in node.ChildNodes)
            {
                if (child.NodeType == XmlNodeType.Element && child.Name == name)
                    return child;
            }
            return null;
        }

        public static string GetName(XmlNode node)
        {
            return node?.Name;
        }

        /// <summary>
        /// The text of the node; null for a null node.
        /// </summary>
        public static string GetValue(XmlNode node)
        {
            return node?.InnerText;
        }

        /// <summary>
        /// False, with a null value, when the node has no such attribute.
        /// </summary>
        public static bool GetAttribute(XmlNode node, string name, out string value)
        {
            XmlAttribute attribute = node?.Attributes?[name];
            value = attribute?.Value;
            return attribute != null;
        }
    }
}
