/*
 * Loads a base XML file from the config folder and, when an overlay id is set, a second file named
 * with that id as a prefix, then hands both documents to a private overload that finds the first
 * top-level node with children. A missing or malformed file shows a localized warning box instead
 * of throwing, and processing continues with whatever loaded. The remaining static helpers look up
 * elements, child text or attributes by name, case-insensitively.
 */
using System;
using System.IO;
using System.Xml;
using Sylenix.Utils;
using Sylenix.Dental;
using InformationiBox = InfoBox.InformationBox;
using InformationBoxIcon = InfoBox.InformationBoxIcon;
using InformationBoxButtons = InfoBox.InformationBoxButtons;


namespace alroTia.UserInterface
{
	public class XMLParser
	{
		// --------------------------------------------------------------------------------
		// public static methods
		// --------------------------------------------------------------------------------
		public static void ReadXMLData(string fileXML)
		{
			Logger logger = new Logger("alroTia.UserInterface.XMLParser.ReadXMLData");
			logger.Log_Trace("ReadXMLData() Begin", "XMLParser.cs", 14, "alroTia.UserInterface.XMLParser.ReadXMLData()");

			XmlDocument xmlDocument = new XmlDocument();
			// With no resolver, loading does not fetch external resources such as DTDs or external
			// entities; the overlay document gets the same setting.
			xmlDocument.XmlResolver = null;
			XmlDocument xmlDocumentOverlay = new XmlDocument();
			xmlDocumentOverlay.XmlResolver = null;

			string xmlFilePath = landaRex.PathUtil.GetAbsolutePath(@"..\..\config\", fileXML);
			logger.Log_Trace("fileXML.xml - path: "+ xmlFilePath, "XMLParser.cs", 20, "alroTia.UserInterface.XMLParser.ReadXMLData()");

			string xmlFileOverlayPath = string.Empty;
			// Without an overlay id the path stays empty, and File.Exists returns false for an
			// empty string, so the overlay step below is skipped. With id "A" and fileXML
			// "menu.xml" the overlay name is "A_menu.xml".
			if (AppGlobals.Instance().OverlayId() != null)
				xmlFileOverlayPath = landaRex.PathUtil.GetAbsolutePath(@"..\..\config\", AppGlobals.Instance().OverlayId() + "_" + fileXML);
			logger.Log_Trace("overlay_fileXML.xml - path: " + xmlFileOverlayPath, "XMLParser.cs", 27, "alroTia.UserInterface.XMLParser.ReadXMLData()");

			bool overlayExists = false;

			// A missing or invalid base file only triggers a warning; xmlDocument then stays empty
			// and the private overload logs that no node was found.
			if (File.Exists(xmlFilePath))
			{
				try
				{
					xmlDocument.Load(xmlFilePath);
				}
				catch
				{
					LocString strError = new LocString("Msg_EInvalidXml", string.Format("File '{0}' is not a valid XML-file!", xmlFilePath));
					strError.InsertParameter("File", xmlFilePath);
					LocString strTitle = new LocString("Msg_Title_Warning", "Warning");
					fmInterfaceBase.Globals.ShowMessageBox(strError.GetString(), new object[]{ strTitle.GetString(), InformationBoxButtons.OK, InformationBoxIcon.Warning });
				}
			}
			else
			{
				LocString strError = new LocString("Msg_EFileNotFound", string.Format("File '{0}' not found!", xmlFilePath));
				strError.InsertParameter("File", xmlFilePath);
				LocString strTitle = new LocString("Msg_Title_Warning", "Warning");
				fmInterfaceBase.Globals.ShowMessageBox(strError.GetString(), new object[]{ strTitle.GetString(), InformationBoxButtons.OK, InformationBoxIcon.Warning });
			}

			if (File.Exists(xmlFileOverlayPath))
			{
				try
				{
					// The flag is set before Load, so it stays true if loading then fails and the
					// overlay document is empty.
					overlayExists = true;
					xmlDocumentOverlay.Load(xmlFileOverlayPath);
				}
				catch
				{
					LocString strError = new LocString("Msg_EInvalidXml", string.Format("File '{0}' is not a valid XML-file!", xmlFileOverlayPath));
					strError.InsertParameter("File", xmlFileOverlayPath);
					LocString strTitle = new LocString("Msg_Title_Warning", "Warning");
					fmInterfaceBase.Globals.ShowMessageBox(strError.GetString(), new object[]{ strTitle.GetString(), InformationBoxButtons.OK, InformationBoxIcon.Warning });
				}
			}

			ReadXMLData(overlayExists, xmlDocument, xmlDocumentOverlay);

			logger.Log_Trace("ReadXMLData() End", "XMLParser.cs", 80, "alroTia.UserInterface.XMLParser.ReadXMLData()");
		}

		// --------------------------------------------------------------------------------
		// private static methods
		// --------------------------------------------------------------------------------

		private static void ReadXMLData(bool overlayExists, XmlDocument xmlDocument, XmlDocument xmlDocumentOverlay)
		{
			Logger logger = new Logger("alroTia.UserInterface.XMLParser.ReadXMLData");
			logger.Log_Trace("ReadXMLData() Begin", "XMLParser.cs", 86, "alroTia.UserInterface.XMLParser.ReadXMLData()");

			// Scans top-level siblings for the first node with children; the XML declaration and
			// comments have none and are passed over.
			XmlNode xmlNode = xmlDocument.FirstChild;
			for (; xmlNode != null; xmlNode = xmlNode.NextSibling)
			{
				if (xmlNode.HasChildNodes)	// exit the loop if the node has childs (skips comment nodes)
					break;
			}

			// Reached when no top-level node has children, including when the document is empty.
			if (xmlNode == null)
			{
				logger.Log_Trace("ReadXMLData(...) - xmlNode == null", "XMLParser.cs", 96, "alroTia.UserInterface.XMLParser.ReadXMLData()");
				return;
			}

			logger.Log_Trace("ReadXMLData(...) End", "UIToolBuilder.cs", 2113, "fmInterfaceBase.AppLogic.UIToolBuilder.ReadXMLData()");
		}

		/// <summary>
		/// Pre-order, depth-first search over element children that returns the first match; a null
		/// node or empty identifier yields null, and identifier must not be null.
		/// </summary>
		public static XmlNode GetXmlNodeOverlay(XmlNode xmlNode, string identifier)
		{
			if (xmlNode == null || identifier.Equals(string.Empty))
				return null;

			if (xmlNode.HasChildNodes)
			{
				foreach (XmlNode node in xmlNode.ChildNodes)
				{
					if (node != null && node.NodeType == XmlNodeType.Element && node.NodeType != XmlNodeType.Comment)
					{
						if (landaRex.StringUtil.EqualsNonCaseSensitive(node.Name, identifier))
							return node;
						XmlNode retValue = GetXmlNodeOverlay(node, identifier);
						if (retValue != null)
							return retValue;
						// Handles dotted identifiers: if the split yields at least two parts and
						// the first names this node, the second part is then searched for beneath
						// it.
						string[] arr = landaRex.StringUtil.SplitStringAfterChar(identifier, '.');
						if (arr != null && arr.Length >= 2 && landaRex.StringUtil.EqualsNonCaseSensitive(node.Name, arr[0]))
						{
							retValue = GetXmlNodeOverlay(node, arr[1]);
							if (retValue != null)
								return retValue;
						}
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Returns the inner text of the first direct child whose name matches, without descending
		/// further; empty when nothing matches or the input is null or empty.
		/// </summary>
		public static string GetAttribute(XmlNode xmlNode, string identifier)
		{
			if (xmlNode == null || identifier.Equals(string.Empty))
				return string.Empty;

			foreach (XmlNode node in xmlNode.ChildNodes)
			{
				if (node != null && landaRex.StringUtil.EqualsNonCaseSensitive(node.Name, identifier))
					return node.InnerText;
			}
			return string.Empty;
		}

		/// <summary>
		/// Consults only the first "attributes" element in document order and returns the value of
		/// its matching XML attribute, or an empty string.
		/// </summary>
		string FindAttribute(XmlDocument xmlDocumentOverlay, string attribName)
		{
			if (xmlDocumentOverlay == null || attribName == null || attribName.Equals(string.Empty))
				return string.Empty;

			XmlNodeList nodeList = xmlDocumentOverlay.GetElementsByTagName("attributes");
			XmlNode xmlNode = null;
			if (nodeList != null && nodeList.Count > 0)
				xmlNode = nodeList[0];
			if (xmlNode == null)
				return string.Empty;

			foreach (XmlAttribute attrib in xmlNode.Attributes)
			{
				if (attrib != null && landaRex.StringUtil.EqualsNonCaseSensitive(attrib.Name, attribName))
					return attrib.Value;
			}

			return string.Empty;
		}
	}
}
