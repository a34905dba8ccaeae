/*
 * Reads print-layout settings from the view-info XML file at CommandLineHandler.ViewPath and turns
 * them into a DentalPrintDataParams, and builds a DentalPrintData with fixed display modes for a
 * given PrintDocument. GetDentalPrintDataParams takes the XML document's first element and picks
 * its globalSettings, printContentSettings and printPageSettings children. It reads named
 * attributes from each through the private StringToBool, StringToInt and StringToFloat helpers,
 * then copies the results into the params object. Those three helpers never throw: empty or
 * unparsable text gives false or zero. CommandLineHandler.EvaluateCommandLineParameters has to run
 * first, because the view path comes from its static state.
 */
namespace fmPrintOut
{
    using System;
    using System.Globalization;
    using fmPrintDocument;
    using Sylenix.Utils;
    using landaRex;
    using System.Xml;
    using System.Drawing.Printing;

    /// <summary>
    /// Defines the <see cref="CalcInfoConverter" />
    /// </summary>
    public static class CalcInfoConverter
    {
        #region Constants

        /// <summary>
        /// Defines the boolTrue
        /// </summary>
        private const string boolTrue = "1";

        /// <summary>
        /// Defines the boolFalse
        /// </summary>
        private const string boolFalse = "0";

        #endregion

        #region Methods

        /// <summary>
        ///The GetDentalPrintDataParams
        /// </summary>
        /// <returns>The <see cref="DentalPrintDataParams"/></returns>
        public static DentalPrintDataParams GetDentalPrintDataParams()
        {
            // Get Logger
            Logger _Logger = new Logger(typeof(CalcInfoConverter), "GetDentalPrintDataParams");

            // Created before the try so that every exit returns an object. A missing file, a
            // document without an element, or an exception all return it as constructed, with none
            // of the file's values applied.
            DentalPrintDataParams printData = new DentalPrintDataParams();
            try
            {
                // Check if there is a path
                if (string.IsNullOrEmpty(CommandLineHandler.ViewPath) || !System.IO.File.Exists(CommandLineHandler.ViewPath))
                {
                    // ViewPath is filled only from a -viewInfo: argument, so without that
                    // argument, or when the file does not exist, the caller gets the unconfigured
                    // params object.
                    return printData;
                }

                // Load view info xml
                XmlDocument viewInfoxml = new XmlDocument();
                // Malformed XML or an unreadable file makes Load throw, which the catch below logs
                // at debug level.
                viewInfoxml.Load(CommandLineHandler.ViewPath);

                // Root
                XmlNode root = null;
                if (viewInfoxml.HasChildNodes && viewInfoxml.ChildNodes != null)
                {
                    // The root is the first child node of element type, so an XML declaration,
                    // comments or whitespace before it are skipped.
                    foreach (XmlNode node in viewInfoxml.ChildNodes)
                    {
                        if (node != null && node.NodeType == XmlNodeType.Element)
                        {
                            root = node;
                            break;
                        }
                    }
                }

                // Root is null
                if (root == null)
                {
                    // A document with no element at all, such as one holding only a declaration,
                    // ends here.
                    return printData;
                }

                // Nodes for global settings, print content settings, print page settings
                XmlNode globalSettingsNode = null;
                XmlNode printContentSettingsNode = null;
                XmlNode printPageSettingsNode = null;

                // Search in child nodes
                if (root.HasChildNodes && root.ChildNodes != null)
                {
                    // Only direct children of the root are scanned and names are compared after
                    // invariant lower-casing, so "GLOBALSETTINGS" matches as well. There is no
                    // break, so if a section appears twice the later element replaces the earlier
                    // one. Elements with other names are ignored.
                    foreach (XmlNode childnode in root.ChildNodes)
                    {
                        if (childnode != null && childnode.NodeType == XmlNodeType.Element)
                        {
                            // GlobalSettings
                            if (childnode.Name.ToLower(CultureInfo.InvariantCulture) == "globalSettings".ToLower())
                            {
                                globalSettingsNode = childnode;
                            }
                            // PrintContentSettings
                            else if (childnode.Name.ToLower(CultureInfo.InvariantCulture) == "printContentSettings".ToLower())
                            {
                                printContentSettingsNode = childnode;
                            }
                            // PrintPageSettings
                            else if (childnode.Name.ToLower(CultureInfo.InvariantCulture) == "printPageSettings".ToLower())
                            {
                                printPageSettingsNode = childnode;
                            }
                        }
                    }
                }

                // These starting values survive only when the whole section node is absent. Once a
                // section exists, each attribute in it is re-read and a missing attribute falls to
                // the fallback written in its own statement, which can differ from the value here.
                int nrDecimalDigits = 3;
                float defaultFontSize = 8.25f;
                int qrCodeImageSize = 150;
                string printPagePaperName = string.Empty;
                string printPagePaperSource = string.Empty;
                bool printPageLandscape = false;
                int printPageMarginLeft = 100;
                int printPageMarginTop = 100;
                int printPageMarginRight = 100;
                int printPageMarginBottom = 100;
                int printSketchTopView = 0;
                // Many flags start as true, but when printContentSettings exists and the attribute
                // is missing or empty the statement below assigns false. For example, a
                // printContentSettings element with no printDisplayMachine attribute turns
                // printDisplayMachine off.
                bool printDisplayProjInfo = true;
                bool printDisplayMachine = true;
                bool printDisplayFixture = true;
                bool printDisplayToolPathIdentical = false;
                bool printDisplayBlank = true;
                bool printDisplayScalefactors = true;
                bool printDisplayBlankType = true;
                bool printDisplayBlankMaterial = true;
                bool printDisplayBlankGeo = true;
                bool printDisplayBlankColor = true;
                // Held as a number rather than a flag, so it goes through StringToInt. Text that
                // is not an integer, such as "yes", gives 0.
                int printDisplayBlankQR = 0;
                bool printDisplayPartInfo = true;
                bool printDisplayPartTagId = true;
                bool printDisplayPartType = true;
                bool printDisplayPartFilename = true;
                bool printDisplayPartPath = true;
                bool printDisplayPartTemplate = true;
                bool printDisplayPartToolPathExits = true;
                bool printDisplayPartUserInfo = true;
                bool printDisplayPartTools = true;
                bool printDisplayPartMillStatistic = true;
                // Kept as raw text and passed on unchanged. Only a missing or empty attribute
                // gives "none".
                string printDisplayPartQR = "none";
                bool printShowHiddenPartUserInfo = true;
                bool printDisplayOverallTools = true;
                bool printDisplayOverallToolsMillStatistic = true;
                bool printDisplayOverallMillStatistic = true;
                bool printUsePartGroupMargin = true;


                // One variable is reused for every lookup. XmlNode.Attributes[name] returns null
                // for a missing attribute, which is why each read checks for null before taking
                // Value.
                XmlAttribute attribute = null;

                // Global settings
                if (globalSettingsNode != null)
                {
                    attribute = globalSettingsNode.Attributes["nrDecimalDigits"];
                    string strNrDecimalDigits = attribute != null ? attribute.Value : string.Empty;
                    // A missing or empty attribute gives 3, but text that does not parse as an
                    // integer goes through StringToInt and gives 0, not 3. For example, "abc"
                    // yields 0 and "4" yields 4.
                    nrDecimalDigits = !string.IsNullOrEmpty(strNrDecimalDigits) ? StringToInt(strNrDecimalDigits) : 3;
                }

                // Print content settings
                if (printContentSettingsNode != null)
                {
                    attribute = printContentSettingsNode.Attributes["printSketchTopView"];
                    string strPrintSketchTopView = attribute != null ? attribute.Value : string.Empty;
                    // This integer is later cast to DentalPrintData.FrameMode by Program and
                    // becomes the document's TopFrame.
                    printSketchTopView = !string.IsNullOrEmpty(strPrintSketchTopView) ? StringToInt(strPrintSketchTopView) : 0;

                    attribute = printContentSettingsNode.Attributes["printDisplayProjInfo"];
                    string strPrintDisplayProjInfo = attribute != null ? attribute.Value : string.Empty;
                    // Every flag in this section follows the same pattern. "1" or "true"/"True"
                    // gives true, while "0", "false", any other text, or a missing attribute gives
                    // false.
                    printDisplayProjInfo = !string.IsNullOrEmpty(strPrintDisplayProjInfo) ? StringToBool(strPrintDisplayProjInfo) : false;

                    attribute = printContentSettingsNode.Attributes["printDisplayMachine"];
                    string strPrintDisplayMachine = attribute != null ? attribute.Value : string.Empty;
                    printDisplayMachine = !string.IsNullOrEmpty(strPrintDisplayMachine) ? StringToBool(strPrintDisplayMachine) : false;

                    attribute = printContentSettingsNode.Attributes["printDisplayFixture"];
                    string strPrintDisplayFixture = attribute != null ? attribute.Value : string.Empty;
                    printDisplayFixture = !string.IsNullOrEmpty(strPrintDisplayFixture) ? StringToBool(strPrintDisplayFixture) : false;

                    attribute = printContentSettingsNode.Attributes["printDisplayToolPathIdentical"];
                    string strPrintDisplayToolPathIdentical = attribute != null ? attribute.Value : string.Empty;
                    printDisplayToolPathIdentical = !string.IsNullOrEmpty(strPrintDisplayToolPathIdentical) ? StringToBool(strPrintDisplayToolPathIdentical) : false;

                    attribute = printContentSettingsNode.Attributes["printDisplayBlank"];
                    string strPrintDisplayBlank = attribute != null ? attribute.Value : string.Empty;
                    printDisplayBlank = !string.IsNullOrEmpty(strPrintDisplayBlank) ? StringToBool(strPrintDisplayBlank) : false;

                    attribute = printContentSettingsNode.Attributes["printDisplayScalefactors"];
                    string strPrintDisplayScalefactors = attribute != null ? attribute.Value : string.Empty;
                    printDisplayScalefactors = !string.IsNullOrEmpty(strPrintDisplayScalefactors) ? StringToBool(strPrintDisplayScalefactors) : false;

                    attribute = printContentSettingsNode.Attributes["printDisplayBlankType"];
                    string strPrintDisplayBlankType = attribute != null ? attribute.Value : string.Empty;
                    printDisplayBlankType = !string.IsNullOrEmpty(strPrintDisplayBlankType) ? StringToBool(strPrintDisplayBlankType) : false;

                    attribute = printContentSettingsNode.Attributes["printDisplayBlankMaterial"];
                    string strPrintDisplayBlankMaterial = attribute != null ? attribute.Value : string.Empty;
                    printDisplayBlankMaterial = !string.IsNullOrEmpty(strPrintDisplayBlankMaterial) ? StringToBool(strPrintDisplayBlankMaterial) : false;

                    attribute = printContentSettingsNode.Attributes["printDisplayBlankGeo"];
                    string strPrintDisplayBlankGeo = attribute != null ? attribute.Value : string.Empty;
                    printDisplayBlankGeo = !string.IsNullOrEmpty(strPrintDisplayBlankGeo) ? StringToBool(strPrintDisplayBlankGeo) : false;

                    attribute = printContentSettingsNode.Attributes["printDisplayBlankColor"];
                    string strPrintDisplayBlankColor = attribute != null ? attribute.Value : string.Empty;
                    printDisplayBlankColor = !string.IsNullOrEmpty(strPrintDisplayBlankColor) ? StringToBool(strPrintDisplayBlankColor) : false;

                    attribute = printContentSettingsNode.Attributes["printDisplayBlankQR"];
                    string strPrintDisplayBlankQR = attribute != null ? attribute.Value : string.Empty;
                    // Uses the same rule as nrDecimalDigits: missing or empty gives 0, and
                    // non-integer text also gives 0 through StringToInt.
                    printDisplayBlankQR = !string.IsNullOrEmpty(strPrintDisplayBlankQR) ? StringToInt(strPrintDisplayBlankQR) : 0;

                    attribute = printContentSettingsNode.Attributes["printDisplayPartInfo"];
                    string strPrintDisplayPartInfo = attribute != null ? attribute.Value : string.Empty;
                    printDisplayPartInfo = !string.IsNullOrEmpty(strPrintDisplayPartInfo) ? StringToBool(strPrintDisplayPartInfo) : false;

                    attribute = printContentSettingsNode.Attributes["printDisplayPartTagId"];
                    string strPrintDisplayPartTagId = attribute != null ? attribute.Value : string.Empty;
                    printDisplayPartTagId = !string.IsNullOrEmpty(strPrintDisplayPartTagId) ? StringToBool(strPrintDisplayPartTagId) : false;

                    attribute = printContentSettingsNode.Attributes["printDisplayPartType"];
                    string strPrintDisplayPartType = attribute != null ? attribute.Value : string.Empty;
                    printDisplayPartType = !string.IsNullOrEmpty(strPrintDisplayPartType) ? StringToBool(strPrintDisplayPartType) : false;

                    attribute = printContentSettingsNode.Attributes["printDisplayPartFilename"];
                    string strPrintDisplayPartFilename = attribute != null ? attribute.Value : string.Empty;
                    printDisplayPartFilename = !string.IsNullOrEmpty(strPrintDisplayPartFilename) ? StringToBool(strPrintDisplayPartFilename) : false;

                    attribute = printContentSettingsNode.Attributes["printDisplayPartPath"];
                    string strPrintDisplayPartPath = attribute != null ? attribute.Value : string.Empty;
                    printDisplayPartPath = !string.IsNullOrEmpty(strPrintDisplayPartPath) ? StringToBool(strPrintDisplayPartPath) : false;

                    attribute = printContentSettingsNode.Attributes["printDisplayPartTemplate"];
                    string strPrintDisplayPartTemplate = attribute != null ? attribute.Value : string.Empty;
                    printDisplayPartTemplate = !string.IsNullOrEmpty(strPrintDisplayPartTemplate) ? StringToBool(strPrintDisplayPartTemplate) : false;

                    attribute = printContentSettingsNode.Attributes["printDisplayPartToolPathExits"];
                    string strPrintDisplayPartToolPathExits = attribute != null ? attribute.Value : string.Empty;
                    printDisplayPartToolPathExits = !string.IsNullOrEmpty(strPrintDisplayPartToolPathExits) ? StringToBool(strPrintDisplayPartToolPathExits) : false;

                    attribute = printContentSettingsNode.Attributes["printDisplayPartUserInfo"];
                    string strPrintDisplayPartUserInfo = attribute != null ? attribute.Value : string.Empty;
                    printDisplayPartUserInfo = !string.IsNullOrEmpty(strPrintDisplayPartUserInfo) ? StringToBool(strPrintDisplayPartUserInfo) : false;

                    attribute = printContentSettingsNode.Attributes["printShowHiddenPartUserInfo"];
                    string strPrintShowHiddenPartUserInfo = attribute != null ? attribute.Value : string.Empty;
                    // Each attribute is looked up by name on its own, so their order in the XML
                    // has no effect on the result.
                    printShowHiddenPartUserInfo = !string.IsNullOrEmpty(strPrintShowHiddenPartUserInfo) ? StringToBool(strPrintShowHiddenPartUserInfo) : false;

                    attribute = printContentSettingsNode.Attributes["printDisplayPartTools"];
                    string strPrintDisplayPartTools = attribute != null ? attribute.Value : string.Empty;
                    printDisplayPartTools = !string.IsNullOrEmpty(strPrintDisplayPartTools) ? StringToBool(strPrintDisplayPartTools) : false;

                    attribute = printContentSettingsNode.Attributes["printDisplayPartMillStatistic"];
                    string strPrintDisplayPartMillStatistic = attribute != null ? attribute.Value : string.Empty;
                    printDisplayPartMillStatistic = !string.IsNullOrEmpty(strPrintDisplayPartMillStatistic) ? StringToBool(strPrintDisplayPartMillStatistic) : false;

                    attribute = printContentSettingsNode.Attributes["printDisplayPartQR"];
                    string strPrintDisplayPartQR = attribute != null ? attribute.Value : string.Empty;
                    // Unlike the flags, a present value here is not validated: whatever text the
                    // attribute holds is stored.
                    printDisplayPartQR = !string.IsNullOrEmpty(strPrintDisplayPartQR) ? strPrintDisplayPartQR : "none";

                    attribute = printContentSettingsNode.Attributes["printDisplayOverallTools"];
                    string strPrintDisplayOverallTools = attribute != null ? attribute.Value : string.Empty;
                    printDisplayOverallTools = !string.IsNullOrEmpty(strPrintDisplayOverallTools) ? StringToBool(strPrintDisplayOverallTools) : false;

                    attribute = printContentSettingsNode.Attributes["printDisplayOverallToolsMillStatistic"];
                    string strPrintDisplayOverallToolsMillStatistic = attribute != null ? attribute.Value : string.Empty;
                    printDisplayOverallToolsMillStatistic = !string.IsNullOrEmpty(strPrintDisplayOverallToolsMillStatistic) ? StringToBool(strPrintDisplayOverallToolsMillStatistic) : false;

                    attribute = printContentSettingsNode.Attributes["printDisplayOverallMillStatistic"];
                    string strPrintDisplayOverallMillStatistic = attribute != null ? attribute.Value : string.Empty;
                    printDisplayOverallMillStatistic = !string.IsNullOrEmpty(strPrintDisplayOverallMillStatistic) ? StringToBool(strPrintDisplayOverallMillStatistic) : false;

                    attribute = printContentSettingsNode.Attributes["printUsePartGroupMargin"];
                    string strPrintUsePartGroupMargin = attribute != null ? attribute.Value : string.Empty;
                    // This is the last content setting read, and it ends the section that can
                    // override the flags.
                    printUsePartGroupMargin = !string.IsNullOrEmpty(strPrintUsePartGroupMargin) ? StringToBool(strPrintUsePartGroupMargin) : false;
                }

                // Print page settings
                if (printPageSettingsNode != null)
                {
                    attribute = printPageSettingsNode.Attributes["printDefaultFontSize"];
                    string strDefaultFontSize = attribute != null ? attribute.Value : string.Empty;
                    // Parsed with the invariant culture. "9.5" gives 9.5, but "9,5" does not parse
                    // and StringToFloat returns 0, so the font size becomes 0 rather than 8.25.
                    defaultFontSize = !string.IsNullOrEmpty(strDefaultFontSize) ? StringToFloat(strDefaultFontSize) : 8.25f;

                    attribute = printPageSettingsNode.Attributes["printQRCodeImageSize"];
                    string strQRCodeImageSize = attribute != null ? attribute.Value : string.Empty;
                    qrCodeImageSize = !string.IsNullOrEmpty(strQRCodeImageSize) ? StringToInt(strQRCodeImageSize) : 150;

                    attribute = printPageSettingsNode.Attributes["printPagePaperName"];
                    string strPrintPagePaperName = attribute != null ? attribute.Value : string.Empty;
                    // Both paper name and paper source stay empty strings when not given. No check
                    // is made that the paper or source exists on a printer.
                    printPagePaperName = !string.IsNullOrEmpty(strPrintPagePaperName) ? strPrintPagePaperName : string.Empty;

                    attribute = printPageSettingsNode.Attributes["printPagePaperSource"];
                    string strPrintPagePaperSource = attribute != null ? attribute.Value : string.Empty;
                    printPagePaperSource = !string.IsNullOrEmpty(strPrintPagePaperSource) ? strPrintPagePaperSource : string.Empty;

                    attribute = printPageSettingsNode.Attributes["printPageLandscape"];
                    string strPrintPageLandscape = attribute != null ? attribute.Value : string.Empty;
                    // A missing attribute gives false (portrait), which matches the starting
                    // value.
                    printPageLandscape = !string.IsNullOrEmpty(strPrintPageLandscape) ? StringToBool(strPrintPageLandscape) : false;

                    attribute = printPageSettingsNode.Attributes["printPageMargin"];
                    string strPrintPageMargin = attribute != null ? attribute.Value : string.Empty;
                    // The margin string lists values in the order left;top;right;bottom, separated
                    // by semicolons.
                    string[] printPageMargin = StringUtil.SeperateString(strPrintPageMargin, ';');
                    if (printPageMargin != null)
                    {
                        // Uses int.Parse rather than StringToInt, so a non-numeric entry throws.
                        // That jumps to the catch and skips every assignment below, so none of the
                        // file's values reach printData. Fewer than four entries fill from the
                        // left: "50;60" gives left 50, top 60, right 100, bottom 100.
                        printPageMarginLeft = printPageMargin.Length > 0 ? int.Parse(printPageMargin[0]) : 100;
                        printPageMarginTop = printPageMargin.Length > 1 ? int.Parse(printPageMargin[1]) : 100;
                        printPageMarginRight = printPageMargin.Length > 2 ? int.Parse(printPageMargin[2]) : 100;
                        printPageMarginBottom = printPageMargin.Length > 3 ? int.Parse(printPageMargin[3]) : 100;
                    }
                }


                // All parsing finishes before the first assignment, so printData either receives
                // every value read from the file or, after an exception, none of them.
                printData.NrDecimalDigits = nrDecimalDigits;
                printData.FontSize = defaultFontSize;
                printData.QRCodeImageSize = qrCodeImageSize;
                printData.PaperName = printPagePaperName;
                printData.PaperSource = printPagePaperSource;
                printData.PaperLandscape = printPageLandscape;
                // Margins takes its arguments as (left, right, top, bottom), which differs from
                // the file's order. With "10;20;30;40" the call is Margins(10, 30, 20, 40), giving
                // left 10, top 20, right 30, bottom 40.
                printData.PaperMargin = new System.Drawing.Printing.Margins(printPageMarginLeft, printPageMarginRight, printPageMarginTop, printPageMarginBottom);
                printData.PrintSketchTopView = printSketchTopView;
                printData.PrintDisplayProjInfo = printDisplayProjInfo;
                printData.PrintUsePartGroupMargin = printUsePartGroupMargin;
                printData.PrintDisplayMachine = printDisplayMachine;
                printData.PrintDisplayFixture = printDisplayFixture;
                printData.PrintDisplayToolPathIdentical = printDisplayToolPathIdentical;
                printData.PrintDisplayBlank = printDisplayBlank;
                printData.PrintDisplayScalefactors = printDisplayScalefactors;
                printData.PrintDisplayBlankType = printDisplayBlankType;
                printData.PrintDisplayBlankMaterial = printDisplayBlankMaterial;
                printData.PrintDisplayBlankGeo = printDisplayBlankGeo;
                printData.PrintDisplayBlankColor = printDisplayBlankColor;
                printData.PrintDisplayBlankQR = printDisplayBlankQR;
                printData.PrintDisplayPartInfo = printDisplayPartInfo;
                printData.PrintDisplayPartTagId = printDisplayPartTagId;
                printData.PrintDisplayPartType = printDisplayPartType;
                printData.PrintDisplayPartFilename = printDisplayPartFilename;
                printData.PrintDisplayPartPath = printDisplayPartPath;
                printData.PrintDisplayPartTemplate = printDisplayPartTemplate;
                printData.PrintDisplayPartToolPathExits = printDisplayPartToolPathExits;
                printData.PrintDisplayPartUserInfo = printDisplayPartUserInfo;
                printData.PrintDisplayPartTools = printDisplayPartTools;
                printData.PrintDisplayPartMillStatistic = printDisplayPartMillStatistic;
                printData.PrintDisplayPartQR = printDisplayPartQR;
                printData.PrintShowHiddenPartUserInfo = printShowHiddenPartUserInfo;
                printData.PrintDisplayOverallTools = printDisplayOverallTools;
                printData.PrintDisplayOverallToolsMillStatistic = printDisplayOverallToolsMillStatistic;
                printData.PrintDisplayOverallMillStatistic = printDisplayOverallMillStatistic;
                // These two values are fixed here and are not read from the XML.
                printData.PrintPartSelectionMode = 0;

                printData.PartCalcFailedInRed = true;
            }
            catch (Exception ex)
            {
                // The error is only logged, and the method still returns printData, so callers
                // cannot tell a failed read from a file that set nothing.
                _Logger.Log_Debug("Read dental print data params ended with error " + ex.Message);
            }

            return printData;
        }

        /// <summary>
        /// The GetDentalPrintData
        /// </summary>
        /// <param name="printDocument">The printDocument<see cref="PrintDocument"/></param>
        /// <returns>The <see cref="DentalPrintData"/></returns>
        public static DentalPrintData GetDentalPrintData(PrintDocument printDocument)
        {
            // Builds the per-document print data with part selection, the default top frame, mill
            // boundaries shown and a 3D view picture. Program later replaces TopFrame with the
            // value read into PrintSketchTopView.
            return new DentalPrintData(printDocument)
            {
                PartMode = DentalPrintData.PrintPartMode.PrintPartSelection,
                TopFrame = DentalPrintData.FrameMode.Default,
                ShowMillBoundaries = true,
                PictureModeSetting = DentalPrintData.PictureMode.View3D
            };
        }

        /// <summary>
        /// The StringToBool
        /// </summary>
        /// <param name="strToConvert">The strToConvert<see cref="string"/></param>
        /// <returns>The <see cref="bool"/></returns>
        private static bool StringToBool(string strToConvert)
        {
            // Null or empty text gives false without any parsing.
            if (string.IsNullOrEmpty(strToConvert))
            {
                return false;
            }

            // The numeric forms "1" and "0" are checked first with an exact, case-sensitive match,
            // so " 1" with a leading space does not match here.
            if (strToConvert == boolTrue)
            {
                return true;
            }

            if (strToConvert == boolFalse)
            {
                return false;
            }

            // bool.TryParse accepts "true" and "false" in any letter case and ignores surrounding
            // whitespace, so "TRUE" gives true.
            if (bool.TryParse(strToConvert, out bool result))
            {
                return result;
            }

            // Any other text, such as "yes" or "2", is treated as false.
            return false;
        }

        /// <summary>
        /// The StringToInt
        /// </summary>
        /// <param name="strToConvert">The strToConvert<see cref="string"/></param>
        /// <returns>The <see cref="int"/></returns>
        private static int StringToInt(string strToConvert)
        {
            // Null or empty text gives 0 without parsing.
            if (string.IsNullOrEmpty(strToConvert))
            {
                return 0;
            }

            // NumberStyles.Integer with the invariant culture allows surrounding whitespace and a
            // leading sign, but no decimal point or thousands separator. " -5 " gives -5, while
            // "1,000" and "12.5" fail.
            if (int.TryParse(strToConvert, NumberStyles.Integer, CultureInfo.InvariantCulture.NumberFormat, out int result))
            {
                return result;
            }

            // Both unparsable text and values outside the int range, such as "99999999999", fail
            // TryParse and give 0.
            return 0;
        }

        /// <summary>
        /// The StringToFloat
        /// </summary>
        /// <param name="strToConvert">The strToConvert<see cref="string"/></param>
        /// <returns>The <see cref="float"/></returns>
        private static float StringToFloat(string strToConvert)
        {
            // Null or empty text gives 0 without parsing.
            if (string.IsNullOrEmpty(strToConvert))
            {
                return 0;
            }

            // NumberStyles.Float with the invariant culture accepts a '.' decimal point, an
            // exponent and a leading sign, but not a thousands separator. "8.25" gives 8.25f and
            // "1e1" gives 10.
            if (float.TryParse(strToConvert, NumberStyles.Float, CultureInfo.InvariantCulture.NumberFormat, out float result))
            {
                return result;
            }

            // Text that cannot be parsed gives 0, which callers use directly as the value.
            return 0;
        }

        #endregion
    }
}
