/*
 * Works out which licensed product context to use for a product class. It combines a License
 * Center settings XML file in the user's roaming AppData with the license entries read from
 * dongles, both local and on LAN servers. GetLicenseOptions syncs the settings file, loads it and
 * reads the LAN options from it. It then passes everything to HandleProductContext, which checks
 * the stored context against the dongles and, when exactly one candidate exists, writes that
 * candidate back to the file. Most errors are not thrown but collected as InitMessage entries in
 * the list passed by ref, and each method creates that list when it is null.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using CodeMeterTools;
using Sylenix.Utils;
using landaRex;

namespace fmInterfaceBase.AppLogic
{
    public sealed class LicenseCheckup
    {
        /// <summary>
        /// Holds the last positive context read from the settings file by HandleProductContext. It
        /// is set before the dongles confirm that context, and it is shared by all callers.
        /// </summary>
        public static int ProductContext = 0;


        /// <summary>
        /// Tries each class in list order and stops at the first one for which GetLicenseOptions
        /// reports a result above 0. For example, with classes [3, 2] where only class 2 has a
        /// dongle license, the method ends with class 2's values. If no class succeeds, the out
        /// values are those from the last class tried.
        /// </summary>
        public static void GetLicenseOptionsFromMultipleProductClasses(List<int> productClasses, out int productContextFound, out int productContext, out bool accessLan, out string lanServer, ref List<InitMessage> messageCollection)
        {
            productContextFound = 0;
            productContext      = 0;
            accessLan           = false;
            lanServer           = string.Empty;

            // The list is created when null so the caller always gets a list back through ref.
            if (messageCollection == null)
            {
                messageCollection = new List<InitMessage>();
            }

            foreach (int productClass in productClasses)
            {
                // Each class gets a fresh list, so messages are copied only from the successful
                // class; messages from classes that found nothing are dropped.
                List<InitMessage> initMessages = new List<InitMessage>();

                LicenseCheckup.GetLicenseOptions(productClass, out productContextFound, out productContext, out accessLan, out lanServer, ref initMessages);

                // if a context with valid license is found in current class ('productClass'), break and return
                if (productContextFound > 0)
                {
                    foreach (InitMessage initMessage in initMessages)
                    {
                        messageCollection.Add(initMessage);
                    }
                    break;
                }
            }
        }


        /// <summary>
        /// The result in productContextFound means: 0 = nothing licensed for the class, 1 = one
        /// context determined and returned in productContext, larger = the number of matching
        /// dongle products, of which none was picked.
        /// </summary>
        public static void GetLicenseOptions(int productClass, out int productContextFound, out int productContext, out bool accessLan, out string lanServer, ref List<InitMessage> messageCollection)
        {
            productContextFound = 0;
            productContext      = 0;
            accessLan           = false;
            lanServer           = string.Empty;

            if (messageCollection == null)
            {
                messageCollection = new List<InitMessage>();
            }

            LocString lsError = new LocString("Msg_Title_Error", "Error");
            string fileLcSettings = string.Empty;

            try
            {
                // Lizenzcenter-Settings von AppData\Roaming\SYLENIX\License Center\settings.xml holen

                // Datei zum Speichern des Lizenzcenter (Settings) Datei-Pfad holen
                fileLcSettings = Path.Combine(LicenseCheckup.GetLicCenterAppUserDataPath(String.Empty, ref messageCollection), "settings.xml");

                // Das neuere Lizenzcenter-Setting-File liegt in "AppData\Roaming\SyleNix\License Center\settings.xml"
                string fileLcSettingsNew = Path.Combine(LicenseCheckup.GetLicCenterAppUserDataPath("SyleNix\\License Center", ref messageCollection), "settings.xml");

                // The older path is the one read and written later. So when the file at the newer
                // location exists and is newer, or the old file is missing, it is copied over the
                // old one. Otherwise the old file is used as is. Both path lookups may create
                // their folder and record access errors.
                if (File.Exists(fileLcSettingsNew) && ((!File.Exists(fileLcSettings)) || File.GetLastWriteTime(fileLcSettingsNew) > File.GetLastWriteTime(fileLcSettings)))
                {
                    // das neue LC-Setting-file ist vorhanden und aktueller
                    string fileLcSettingsDirName = Path.GetDirectoryName(fileLcSettings);
                    if (!Directory.Exists(fileLcSettingsDirName)) Directory.CreateDirectory(fileLcSettingsDirName);
                    File.Copy(fileLcSettingsNew, fileLcSettings, true);
                }
            }
            catch (Exception ex)
            {
                // A failure while resolving, creating or copying is only recorded, and loading
                // continues with whatever path was set by then.
                messageCollection.Add(new InitMessage(lsError, new LocString("...", ex.Message), MessageBoxButtons.OK, MessageBoxIcon.Error));
            }

            XmlDocument   xmlSettings  = new XmlDocument();
            XmlNode       xmlClassNode = null; // aktueller Abschnitt (<licenseCenterSettings>) der Class-Option in der XML Datei
            XmlNode       xmlProductNode = null;
            bool          validXMLExists = false;

            if (File.Exists(fileLcSettings))
            {
                try
                {
                    xmlSettings.Load(fileLcSettings);
                    if (xmlSettings != null)
                    {
                        validXMLExists = true;

                        // Skips top-level nodes that have no children, such as the XML
                        // declaration, to reach the first element with content. It stays null if
                        // there is no such element.
                        xmlClassNode = xmlSettings.FirstChild;
                        while (xmlClassNode != null && !xmlClassNode.HasChildNodes)
                        {
                            xmlClassNode = xmlClassNode.NextSibling;
                        }
                    }
                }
                catch
                {
                    // An unreadable file is treated as absent, so HandleProductContext builds a
                    // new document and may save it over that file.
                    validXMLExists = false;
                }
            }

            // LAN-Parameter holen
            LicenseCheckup.GetLANParameters(xmlClassNode, out accessLan, out lanServer, ref messageCollection);

            // The LAN options are read first because the dongle queries inside
            // HandleProductContext need the LAN flag and server name.
            productContextFound = HandleProductContext(productClass, fileLcSettings, xmlSettings, xmlClassNode, xmlProductNode, validXMLExists,
                                                       accessLan, lanServer, out productContext, ref messageCollection);

            return;
        }





        /// <summary>
        /// Find out if the stored product context (in the XML settings) is available. If not, try to get it from the dongle.
        /// </summary>
        /// <param name="productClass"></param>
        /// <param name="settingsFilePath"></param>
        /// <param name="xmlSettings"></param>
        /// <param name="xmlClassNode"></param>
        /// <param name="xmlBaseProductNode"></param>
        /// <param name="validXMLExists"></param>
        /// <param name="accessLan"></param>
        /// <param name="lanServer"></param>
        /// <param name="productContext"></param>
        /// <param name="messageCollection"></param>
        /// <returns></returns>
        private static int HandleProductContext(int productClass, string settingsFilePath, XmlDocument xmlSettings, XmlNode xmlClassNode, XmlNode xmlBaseProductNode, bool validXMLExists, bool accessLan, string lanServer, out int productContext, ref List<InitMessage> messageCollection)
        {
            productContext      = 0;

            if (messageCollection == null)
            {
                messageCollection = new List<InitMessage>();
            }

            LocString lsError = new LocString("Msg_Title_Error", "Error");
            string[] cmdStrings = null;

            // Die in der XML-Datei hinterlegten BaseProduct-Strings holen
            if (xmlClassNode != null)
            {
                string baseProducts = string.Empty;
                // If several <baseproduct> children exist, the last one wins, both for the text
                // and for the node that is updated later. The node update only affects this
                // method's copy of the parameter.
                foreach (XmlNode node in xmlClassNode.ChildNodes)
                {
                    if(node == null) continue;
                    if (node.Name == "baseproduct")
                    {
                        baseProducts = node.InnerText;
                        xmlBaseProductNode = node;
                    }
                }

                if (!string.IsNullOrEmpty(baseProducts))
                {
                    // Splits the stored list at ';' with the SeperateString helper, giving one
                    // entry per stored product.
                    cmdStrings = baseProducts.SeperateString(';');
                }
            }

            if (cmdStrings != null && cmdStrings.Length > 0)
            {
                foreach (string s in cmdStrings)
                {
                    if (string.IsNullOrEmpty(s))
                    {
                        continue;
                    }

                    // An entry's class is its first character. For example, with productClass 2
                    // and "2105;3001", "2105" matches and productContext becomes 2105, while
                    // "3001" is ignored. If several entries match, the last one parsed wins.
                    string subString = s.Substring(0, 1);

                    int i;
                    if (Int32.TryParse(subString, out i))
                    {
                        if (productClass == i)
                        {
                            if (Int32.TryParse(s, out i))
                            {
                                productContext = i;
                            }
                        }
                    }
                }
            }

            // A stored context counts only if a dongle still carries a product with that value. In
            // that case 1 is returned and the file is left untouched.
            if (productContext > 0)
            {
                ProductContext = productContext; // statische Variable

                // for each authorized class ...save valid context (if exists)
                bool hasContextInClass = false;
                // Asks the dongles for all valid products of this class and checks whether the
                // stored context is among them.
                List<int> ints1 = GetClassProductsFromDongle(productClass, accessLan, lanServer, ref messageCollection);
                if (ints1 != null && ints1.Count > 0)
                {
                    foreach (int magnitude in ints1)
                        if (productContext == magnitude) hasContextInClass = true;
                }

                if (hasContextInClass) return 1;
            }

            // This point is reached when nothing was stored or the stored context is not on any
            // dongle, so the dongles are queried again.
            List<int> ints = GetClassProductsFromDongle(productClass, accessLan, lanServer, ref messageCollection);

            if (ints != null && ints.Count > 0)
            {

                if (ints.Count == 1)
                {
                    // With exactly one candidate, that candidate is adopted and the stored list is
                    // rewritten with it first, keeping only entries whose first character is the
                    // digit of another class. For example, dongle [2200], stored "2105;3001" and
                    // class 2 give "2200;3001;".
                    productContext = ints[0];

                    // Im XML speichern

                    System.Text.StringBuilder sb = new System.Text.StringBuilder();
                    sb.Append(productContext.ToString());
                    sb.Append(';');
                    if (cmdStrings != null && cmdStrings.Length > 0)
                    {
                        foreach (string s in cmdStrings)
                        {
                            if (string.IsNullOrEmpty(s))
                            {
                                continue;
                            }

                            string subString = s.Substring(0, 1);

                            int i;
                            if (Int32.TryParse(subString, out i))
                            {
                                if (productClass != i)
                                {
                                    sb.Append(s);
                                    sb.Append(';');
                                }
                            }
                        }
                    }

                    string newBaseProducts = sb.ToString();

                    // No loadable file exists, so a new document is started with an XML
                    // declaration before any elements are added.
                    if (!validXMLExists)
                    {
                        // ... die Datei ist noch nicht vorhanden, daher erzeuge hier zuerst einen XML (Datei)-Kopf
                        xmlSettings = new XmlDocument();
                        XmlDeclaration xmldecl;
                        xmldecl = xmlSettings.CreateXmlDeclaration("1.0", "UTF-8", null);
                        xmlSettings.AppendChild(xmldecl);
                    }

                    // Missing sections are created as
                    // <licenseCenterSettings><baseproduct/></licenseCenterSettings>, and existing
                    // ones are reused.
                    if (xmlClassNode == null)
                    {
                        xmlClassNode = xmlSettings.CreateElement("licenseCenterSettings");
                        xmlSettings.AppendChild(xmlClassNode);
                    }

                    if (xmlBaseProductNode == null)
                    {
                        xmlBaseProductNode = xmlSettings.CreateElement("baseproduct");
                        xmlClassNode.AppendChild(xmlBaseProductNode);
                    }

                    xmlBaseProductNode.InnerText = newBaseProducts;

                    try
                    {
                        // If saving fails, the failure is reported but 1 is still returned,
                        // because the context was found.
                        xmlSettings.Save(settingsFilePath);

                    }
                    catch (Exception ex)
                    {
                        // The [File] placeholder is paired with the "File" entry in the parameters
                        // dictionary, and the exception text goes into the suffix on a new line.
                        LocString messageText = new LocString("Msg_EWriteFile", String.Format("Error writing file [File]", settingsFilePath));
                        Dictionary<string, string> messageParameters = new Dictionary<string, string> { { "File", settingsFilePath } };
                        messageCollection.Add(new InitMessage(lsError, messageText, messageParameters, ("\n" + ex.Message), MessageBoxButtons.OK, MessageBoxIcon.Error));
                    }

                    return 1;
                }
                else
                {
                    // With several candidates, none is chosen and nothing is saved; only the count
                    // is returned.
                    return ints.Count;
                }

            }
            else
                return 0;
        }


        /// <summary>
        /// Holt aus dem Dongle die Produktcodes zu gewünschter Klasse
        /// </summary>
        /// <param name="productClass">Produkt-Klasse</param>
        /// <param name="accessLan"></param>
        /// <param name="lanServer"></param>
        /// <param name="messageCollection"></param>
        /// <returns></returns>
        private static List<int> GetClassProductsFromDongle(int productClass, bool accessLan, string lanServer, ref List<InitMessage> messageCollection)
        {
            // Collects distinct product values of the requested class, from local dongles first
            // and then from LAN-server boxes. A value seen on several boxes is added once.
            List<int> retval = new List<int>();

            if (messageCollection == null)
            {
                messageCollection = new List<InitMessage>();
            }
            
            try
            {
                CommonMessage msg;

                // lokale Boxen auslesen
                string[] localSerials;
                string[] wibuLanServers;
                // One call returns both serial lists. It receives the LAN flag and server name
                // read from the settings file.
                msg = CMTools_ExternAPI.ReadSerialsFromConnectedCmBoxes(accessLan, lanServer, out localSerials, out wibuLanServers);

                // Lizenzinformationen der Dongle holen
                if(!localSerials.IsNullOrEmpty())
                {
                    foreach (string serial in localSerials)
                    {
                        if (string.IsNullOrEmpty(serial))
                        {
                            continue;
                        }

                        List<UserLicenseInformation> userLicInfos;

                        // Local dongles are read with the firm code from CodeMeterTools.Globals
                        // only.
                        msg = CMTools_ExternAPI.ReadLicenseInfosFromDongle(serial, CodeMeterTools.Globals.FM_FirmCode, out userLicInfos);

                        if (userLicInfos != null)
                        {
                            foreach (UserLicenseInformation userLicInfo in userLicInfos)
                            {
                                if(userLicInfo == null) continue;
                                // testen, ob dafür Lizenz gültig
                                if (!userLicInfo.FeatureMap_IsBitSet(31))
                                {
                                    continue;
                                }
                                // The product value is the upper 16 bits of the code, e.g.
                                // 0x08980000 >> 16 = 0x0898 = 2200. It is at most 65535, so the
                                // cast to int cannot overflow.
                                UInt32 productCode = userLicInfo.ProductCode;
                                int productValue = (int)(productCode >> 16); // Higher Word

                                int[] digits = productValue.GetDigitsFromInteger();
                                // The first element of GetDigitsFromInteger's result is taken as
                                // the class. A null or empty result gives 0.
                                int productClassFound = (digits != null && digits.Length > 0) ? digits[0] : 0;
                                if (productClassFound == productClass && !retval.Contains(productValue))
                                {
                                    retval.Add(productValue);
                                }
                            }
                        }
                    }
                }

                // Lizenzinformationen der LAN-Boxen holen
                if (wibuLanServers != null && wibuLanServers.Length > 0)
                {
                    foreach (string serial in wibuLanServers)
                    {
                        if (string.IsNullOrEmpty(serial))
                        {
                            continue;
                        }

                        List<UserLicenseInformation> userLicInfos;
                        
                        // LAN boxes use the overload that also passes true and the LAN server
                        // name. Apart from that, the filtering below is the same as for local
                        // dongles.
                        msg = CMTools_ExternAPI.ReadLicenseInfosFromDongle(serial, CodeMeterTools.Globals.FM_FirmCode, true, lanServer, out userLicInfos);

                        if (userLicInfos != null)
                        {
                            foreach (UserLicenseInformation userLicInfo in userLicInfos)
                            {
                                if (userLicInfo == null) continue;
                                // testen, ob dafür Lizenz gültig
                                if (!userLicInfo.FeatureMap_IsBitSet(31))
                                {
                                    continue;
                                }

                                UInt32 productCode = userLicInfo.ProductCode;
                                int productValue = (int)(productCode >> 16); // Higher Word

                                int[] digits = productValue.GetDigitsFromInteger();
                                int productClassFound = (digits != null && digits.Length > 0) ? digits[0] : 0;
                                if (productClassFound == productClass && !retval.Contains(productValue))
                                {
                                    retval.Add(productValue);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception ends the whole scan, and the values gathered so far are still
                // returned.
                LocString lsError = new LocString("Msg_Title_Error", "Error");
                messageCollection.Add(new InitMessage(lsError, new LocString("...", ex.Message), MessageBoxButtons.OK, MessageBoxIcon.Error));
            }

            return retval;
        }

        /// <summary>
        /// Holt Parameter aus Lizenzcenter-Settings-XML-Datei (local/lan)
        /// </summary>
        /// <param name="xmlClassNode">aktueller Abschnitt (<licenseCenterSettings>) der Class-Option in der XML Datei</param>
        /// <param name="accessLan"></param>
        /// <param name="lanServer"></param>
        /// <param name="messageCollection"></param>
        private static void GetLANParameters(XmlNode xmlClassNode, out bool accessLan, out string lanServer, ref List<InitMessage> messageCollection)
        {
            // These defaults (no LAN access, empty server) remain when the node or its elements
            // are missing.
            accessLan = false;
            lanServer = string.Empty;

            if (messageCollection == null)
            {
                messageCollection = new List<InitMessage>();
            }
            
            if (xmlClassNode != null)
            {
                foreach (XmlNode node in xmlClassNode.ChildNodes)
                {
                    if (node == null)
                    {
                        continue;
                    }

                    if (node.Name == "accesslan")
                    {
                        // Only the exact texts "true" and "1" enable LAN access, so "True" or
                        // "yes" do not. A repeated element overrides earlier ones.
                        accessLan = (node.InnerText == "true" || node.InnerText == "1");
                    }
                    else if (node.Name == "lanname")
                    {
                        lanServer = node.InnerText;
                    }
                }
            }
        }


        /// <summary>
        /// build hierarchical folder tree relative to 'localPath' and check access rights
        /// </summary>
        /// <param name="localPath"></param>
        /// <param name="messageCollection"></param>
        /// <returns>returns the path to license center settings folder in Windows AppData,
        /// e.g. "AppData\Roaming\SYLENIX\License Center"</returns>
        private static string GetLicCenterAppUserDataPath(string localPath, ref List<InitMessage> messageCollection)
        {
            if (messageCollection == null)
            {
                messageCollection = new List<InitMessage>();
            }
            
            string licCenterAppUserDataPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
            // An empty localPath selects the default SYLENIX\License Center folder under roaming
            // AppData. Otherwise localPath is taken relative to AppData.
            licCenterAppUserDataPath = Path.Combine(licCenterAppUserDataPath, String.IsNullOrEmpty(localPath) ? "SYLENIX\\License Center" : localPath);

            if (!Directory.Exists(licCenterAppUserDataPath))
            {
                // erzeuge alle nicht-vorhandenen Verzeichnisse in der destDir angegebenen Verzeichnisstruktur.
                Directory.CreateDirectory(licCenterAppUserDataPath);
            }
            // Verzeichnis muss vorhanden sein, wenn nicht -> Fehlermeldung
            LocString lsError = new LocString("Msg_Title_Error", "Error");
            // The checks run in order and only the first failure is reported. A failing
            // CreateDirectory throws instead, and the exception reaches the caller's exception
            // handler.
            if (!Directory.Exists(licCenterAppUserDataPath))
            {
                LocString messageText = new LocString("Msg_ECreateDir", String.Format("Error creating directory [Dir]!", licCenterAppUserDataPath));
                Dictionary<string, string> messageParameters = new Dictionary<string, string> { { "Dir", licCenterAppUserDataPath } };
                messageCollection.Add(new InitMessage(lsError, messageText, messageParameters, MessageBoxButtons.OK, MessageBoxIcon.Error));
            }
            else if (!PathUtil.HasFolderReadPermission(licCenterAppUserDataPath))  // für aktuellen User leseberechtigt?
            {
                LocString messageText1 = new LocString("Msg_EDirNotReadable", String.Format("Directory [Dir] not readable!", licCenterAppUserDataPath));
                Dictionary<string, string> messageParameters1 = new Dictionary<string, string> { { "Dir", licCenterAppUserDataPath } };
                messageCollection.Add(new InitMessage(lsError, messageText1, messageParameters1, MessageBoxButtons.OK, MessageBoxIcon.Error));
            }
            else if (!PathUtil.HasFolderWritePermission(licCenterAppUserDataPath))  // für aktuellen User schreibberechtigt?
            {
                LocString messageText2 = new LocString("Msg_EDirNotWriteable", String.Format("Directory [Dir] not writeable!", licCenterAppUserDataPath));
                Dictionary<string, string> messageParameters2 = new Dictionary<string, string> { { "Dir", licCenterAppUserDataPath } };
                messageCollection.Add(new InitMessage(lsError, messageText2, messageParameters2, MessageBoxButtons.OK, MessageBoxIcon.Error));
            }
            
            // The path is returned even when a check failed, so callers still build file paths
            // from it.
            return licCenterAppUserDataPath;
        }
    }
}
