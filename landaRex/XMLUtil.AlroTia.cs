using System.Xml;

namespace landaRex
{
    public static partial class XMLUtil
    {
        /// <summary>
        /// False, with value false, when the node has no such attribute or its text is no boolean
        /// ("true"/"false", "1"/"0", any case).
        /// </summary>
        public static bool GetAttributeAsBool(XmlNode node, string name, out bool value)
        {
            value = false;
            if (!GetAttribute(node, name, out string text) || text == null)
                return false;
            text = text.Trim();
            if (text == "1")
            {
                value = true;
                return true;
            }
            if (text == "0")
                return true;
            return bool.TryParse(text, out value);
        }
    }
}
