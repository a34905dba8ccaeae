using System.Collections.Generic;
using System.Xml;
using landaRex;
using alroTia.UserInterface;

namespace alroTia.LinkItem
{
    /// <summary>
    /// A message that links to a command: the command that mends what the message reports.
    /// </summary>
    public class LinkItem
    {
        public string MessageId { get; set; } = string.Empty;
        public string CommandName { get; set; } = string.Empty;
        public string ImageSrc { get; set; } = string.Empty;
    }

    /// <summary>
    /// The message links of the menu settings (MessageLinks: one element per message id with
    /// its Command attribute), each with the image of its command.
    /// </summary>
    public class LinkItemManager
    {
        public static LinkItemManager Instance { get; } = new LinkItemManager();

        public Dictionary<string, LinkItem> LinkItems { get; } = new Dictionary<string, LinkItem>();

        /// <summary>
        /// Reads the MessageLinks of a menu settings file; a later file replaces the links of
        /// the same message.
        /// </summary>
        public void ReadLinkItems(XmlNode interfaceDefinitionsNode)
        {
            XmlNode linksNode = XMLUtil.GetChildNode(interfaceDefinitionsNode, "MessageLinks");
            if (linksNode == null)
                return;
            foreach (XmlNode child in linksNode.ChildNodes)
            {
                if (child.NodeType != XmlNodeType.Element || !XMLUtil.GetAttribute(child, "Command", out string command))
                    continue;
                LinkItems[XMLUtil.GetName(child)] = new LinkItem { MessageId = XMLUtil.GetName(child), CommandName = command };
            }
        }

        /// <summary>
        /// Gives every link the image of its command's definition.
        /// </summary>
        public void HandleCommandDefinitions(Dictionary<string, ToolbarItem> commandDefinitions)
        {
            foreach (LinkItem link in LinkItems.Values)
            {
                if (commandDefinitions != null && commandDefinitions.TryGetValue(link.CommandName, out ToolbarItem def) && def != null)
                    link.ImageSrc = def.ImageSrc;
            }
        }
    }
}
