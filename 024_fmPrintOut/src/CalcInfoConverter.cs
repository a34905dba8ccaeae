/*
 * Turns a view-settings XML file, whose path comes from CommandLineHandler.ViewPath, into a
 * DentalPrintDataParams object of print options, and also builds a DentalPrintData with fixed
 * modes for a given PrintDocument. GetDentalPrintDataParams finds three settings elements under
 * the document's root element and reads each attribute through the private StringToBool,
 * StringToInt and StringToFloat helpers. It holds the results in locals and copies them onto the
 * params object in one block at the end. A missing file, a missing root element or any thrown
 * exception leaves the params as freshly constructed, so the caller always gets a non-null object.
 * CommandLineHandler.EvaluateCommandLineParameters must run first; otherwise ViewPath is null and
 * nothing is read.
 */
using System;
using System.IO;
using System.Xml;
using System.Drawing.Printing;

using fmCalculationInfo;
using Sylenix.Utils;

using fmPrintDocument;

using landaRex;

namespace fmPrintOut
{
    /// <summary>
    /// Stateless helpers; the only shared data are the two constants that StringToBool matches
    /// against.
    /// </summary>
    public static class CalcInfoConverter
    {
        #region Constants
        /// <summary>
        /// Attribute text that StringToBool maps to true before it tries Boolean.TryParse; it is
        /// compared with ==, so only an exact "1" matches.
        /// </summary>
        private const string boolTrue = "1";
        /// <summary>
        /// Counterpart of boolTrue that maps to false; any other text that cannot be parsed also
        /// yields false, so this check only shortens the path.
        /// </summary>
        private const string boolFalse = "0";
        #endregion

        #region Public Functions
        /// <summary>
        /// Reads the view file and returns print parameters. It does not throw, because every
        /// failure is caught, logged and answered with the params object as it stood. Values are
        /// staged in locals and copied only after all parsing, so an exception part way through,
        /// for example from a bad margin, returns an object that holds none of the XML values.
        /// </summary>
        public static fmPrintDocument.DentalPrintDataParams GetDentalPrintDataParams()
        {
            Logger logger = new Logger("fmPrintOut.CalcInfoConverter.GetDentalPrintDataParams");

            // Created before the try so that every early return and the catch path hand back the
            // same non-null instance.
            DentalPrintDataParams printDataParams = new DentalPrintDataParams();

            try
            {
                // If no view file is given or the file is not on disk, parsing is skipped and the
                // result carries the constructor's values, not the local defaults declared further
                // down.
                if (String.IsNullOrEmpty(CommandLineHandler.ViewPath) || !File.Exists(CommandLineHandler.ViewPath))
                {
                    return printDataParams;
                }

                // Load the XML document containing the printDocument params
                XmlDocument viewInfo = new XmlDocument();

                // Load throws on unreadable or malformed XML; the catch below turns that into the
                // default result.
                viewInfo.Load(CommandLineHandler.ViewPath);

                XmlNode rootNode = null;

                // Takes the first element child of the document as the root, skipping
                // declarations, comments and whitespace nodes; the root's name is not checked.
                if (viewInfo.HasChildNodes && viewInfo.ChildNodes != null)
                {
                    foreach (XmlNode child in viewInfo.ChildNodes)
                    {
                        if (child != null && child.NodeType == XmlNodeType.Element)
                        {
                            rootNode = child;

                            break;

                        }
                    }
                }

                // A document that has no element at all also yields the default result.
                if (rootNode == null)
                {
                    return printDataParams;
                }

                XmlNode globalSettingsNode = null;
                XmlNode printContentSettingsNode = null;
                XmlNode printPageSettingsNode = null;

                // Both sides are lower-cased before comparing, so "GlobalSettings" and
                // "globalsettings" both match. If an element name appears twice, the later one
                // wins, and other children are ignored.
                if (rootNode.HasChildNodes && rootNode.ChildNodes != null)
                {
                    foreach (XmlNode child in rootNode.ChildNodes)
                    {
                        if (child != null && child.NodeType == XmlNodeType.Element)
                        {
                            if (child.Name.ToLower() == "globalSettings".ToLower())
                            {
                                globalSettingsNode = child;
                            }
                            else if (child.Name.ToLower() == "printContentSettings".ToLower())
                            {
                                printContentSettingsNode = child;
                            }
                            else if (child.Name.ToLower() == "printPageSettings".ToLower())
                            {
                                printPageSettingsNode = child;
                            }
                        }
                    }
                }

                //Parameters need to be read

                int printDispRoundDig = 3;
                // When printPageSettings is absent, font size, image size, paper name, paper
                // source and landscape keep these values. When it is present and an attribute is
                // empty, the ternaries below restate the same fallbacks, so for these five the
                // result is the same either way.
                float fontSize = 8.25f;
                int printDataMatrixSize = 150;
                string printPagePaperName = string.Empty;
                string printPagePaperSource = string.Empty;
                bool printPageLandscape = false;
                int printPageMarginLeft = 100; // [100ths of an inch] - according to documentation, Margins holds margin in 100ths of inch
                int printPageMarginTop = 100;
                int printPageMarginRight = 100;
                int printPageMarginBottom = 100;

                // When printContentSettings exists, any of these flags whose attribute is missing
                // or empty becomes false, and printSketchTopView and printDisplayBlankQR become 0.
                // The true defaults here therefore survive only if that whole element is absent.
                // Example: an element carrying only printDisplayMachine="1" turns every other
                // display flag off.
                int printSketchTopView = 0;
                bool printDisplayProjInfo = true;
                bool printDisplayMachine = true;
                bool printDisplayFixture = true;
                bool printDisplayBlank = true;
                bool printDisplayScalefactors = true;
                bool printDisplayBlankType = true;
                bool printDisplayBlankMaterial = true;
                bool printDisplayBlankGeo = true;
                bool printDisplayBlankColor = true;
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
                string printDisplayPartQR = "none";
                bool printDisplayOverallTools = true;
                bool printDisplayOverallToolsMillStatistic = true;
                bool printDisplayOverallMillStatistic = true;

                bool printShowHiddenPartUserInfo = false;

                bool printUsePartGroupMargin = true;

                // Scratch variables reused for each lookup; every read reassigns both, so no value
                // carries over from one attribute to the next.
                XmlAttribute attribute = null;
                string strValue = string.Empty;
                if (globalSettingsNode != null)
                {
                    // Attributes[name] is an exact, case-sensitive lookup and returns null when
                    // the attribute is absent; the next line turns null into an empty string.
                    attribute = globalSettingsNode.Attributes["nrDecimalDigits"];
                    strValue = (attribute != null) ? attribute.Value : string.Empty;
                    // An empty value keeps 3, but a non-numeric value such as "two" goes through
                    // StringToInt and becomes 0.
                    printDispRoundDig = !String.IsNullOrEmpty(strValue) ? CalcInfoConverter.StringToInt(strValue) : 3;
                }

                if (printContentSettingsNode != null)
                {
                    attribute = printContentSettingsNode.Attributes["printSketchTopView"];
                    strValue = (attribute != null) ? attribute.Value : string.Empty;
                    // Program later casts this integer directly to DentalPrintData.FrameMode, so
                    // the value is not range-checked anywhere in this method.
                    printSketchTopView = !String.IsNullOrEmpty(strValue) ? CalcInfoConverter.StringToInt(strValue) : 0;

                    attribute = printContentSettingsNode.Attributes["printDisplayProjInfo"];
                    strValue = (attribute != null) ? attribute.Value : string.Empty;
                    // Accepts "1" and "0" or true/false text through StringToBool; anything else,
                    // such as "yes", reads as false. The same pattern repeats for each flag below.
                    printDisplayProjInfo = !String.IsNullOrEmpty(strValue) ? CalcInfoConverter.StringToBool(strValue) : false;

                    attribute = printContentSettingsNode.Attributes["printDisplayMachine"];
                    strValue = (attribute != null) ? attribute.Value : string.Empty;
                    printDisplayMachine = !String.IsNullOrEmpty(strValue) ? CalcInfoConverter.StringToBool(strValue) : false;

                    attribute = printContentSettingsNode.Attributes["printDisplayFixture"];
                    strValue = (attribute != null) ? attribute.Value : string.Empty;
                    printDisplayFixture = !String.IsNullOrEmpty(strValue) ? CalcInfoConverter.StringToBool(strValue) : false;

                    attribute = printContentSettingsNode.Attributes["printDisplayBlank"];
                    strValue = (attribute != null) ? attribute.Value : string.Empty;
                    printDisplayBlank = !String.IsNullOrEmpty(strValue) ? CalcInfoConverter.StringToBool(strValue) : false;

                    attribute = printContentSettingsNode.Attributes["printDisplayScalefactors"];
                    strValue = (attribute != null) ? attribute.Value : string.Empty;
                    printDisplayScalefactors = !String.IsNullOrEmpty(strValue) ? CalcInfoConverter.StringToBool(strValue) : false;

                    attribute = printContentSettingsNode.Attributes["printDisplayBlankType"];
                    strValue = (attribute != null) ? attribute.Value : string.Empty;
                    printDisplayBlankType = !String.IsNullOrEmpty(strValue) ? CalcInfoConverter.StringToBool(strValue) : false;

                    attribute = printContentSettingsNode.Attributes["printDisplayBlankMaterial"];
                    strValue = (attribute != null) ? attribute.Value : string.Empty;
                    printDisplayBlankMaterial = !String.IsNullOrEmpty(strValue) ? CalcInfoConverter.StringToBool(strValue) : false;

                    attribute = printContentSettingsNode.Attributes["printDisplayBlankGeo"];
                    strValue = (attribute != null) ? attribute.Value : string.Empty;
                    printDisplayBlankGeo = !String.IsNullOrEmpty(strValue) ? CalcInfoConverter.StringToBool(strValue) : false;

                    attribute = printContentSettingsNode.Attributes["printDisplayBlankColor"];
                    strValue = (attribute != null) ? attribute.Value : string.Empty;
                    printDisplayBlankColor = !String.IsNullOrEmpty(strValue) ? CalcInfoConverter.StringToBool(strValue) : false;

                    attribute = printContentSettingsNode.Attributes["printDisplayBlankQR"];
                    strValue = (attribute != null) ? attribute.Value : string.Empty;
                    // Unlike the neighbouring flags, this one is parsed as an integer, so "1"
                    // gives 1 but "true" gives 0.
                    printDisplayBlankQR = !String.IsNullOrEmpty(strValue) ? CalcInfoConverter.StringToInt(strValue) : 0;

                    attribute = printContentSettingsNode.Attributes["printDisplayPartInfo"];
                    strValue = (attribute != null) ? attribute.Value : string.Empty;
                    printDisplayPartInfo = !String.IsNullOrEmpty(strValue) ? CalcInfoConverter.StringToBool(strValue) : false;

                    attribute = printContentSettingsNode.Attributes["printDisplayPartTagId"];
                    strValue = (attribute != null) ? attribute.Value : string.Empty;
                    printDisplayPartTagId = !String.IsNullOrEmpty(strValue) ? CalcInfoConverter.StringToBool(strValue) : false;

                    attribute = printContentSettingsNode.Attributes["printDisplayPartType"];
                    strValue = (attribute != null) ? attribute.Value : string.Empty;
                    printDisplayPartType = !String.IsNullOrEmpty(strValue) ? CalcInfoConverter.StringToBool(strValue) : false;

                    attribute = printContentSettingsNode.Attributes["printDisplayPartFilename"];
                    strValue = (attribute != null) ? attribute.Value : string.Empty;
                    printDisplayPartFilename = !String.IsNullOrEmpty(strValue) ? CalcInfoConverter.StringToBool(strValue) : false;

                    attribute = printContentSettingsNode.Attributes["printDisplayPartPath"];
                    strValue = (attribute != null) ? attribute.Value : string.Empty;
                    printDisplayPartPath = !String.IsNullOrEmpty(strValue) ? CalcInfoConverter.StringToBool(strValue) : false;

                    attribute = printContentSettingsNode.Attributes["printDisplayPartTemplate"];
                    strValue = (attribute != null) ? attribute.Value : string.Empty;
                    printDisplayPartTemplate = !String.IsNullOrEmpty(strValue) ? CalcInfoConverter.StringToBool(strValue) : false;

                    attribute = printContentSettingsNode.Attributes["printDisplayPartToolPathExits"];
                    strValue = (attribute != null) ? attribute.Value : string.Empty;
                    printDisplayPartToolPathExits = !String.IsNullOrEmpty(strValue) ? CalcInfoConverter.StringToBool(strValue) : false;

                    attribute = printContentSettingsNode.Attributes["printDisplayPartUserInfo"];
                    strValue = (attribute != null) ? attribute.Value : string.Empty;
                    printDisplayPartUserInfo = !String.IsNullOrEmpty(strValue) ? CalcInfoConverter.StringToBool(strValue) : false;

                    attribute = printContentSettingsNode.Attributes["printShowHiddenPartUserInfo"];
                    strValue = (attribute != null) ? attribute.Value : string.Empty;
                    // Read from printContentSettings alongside the display flags, but it starts at
                    // false, so it is false both when the element is absent and when the attribute
                    // is missing.
                    printShowHiddenPartUserInfo = !String.IsNullOrEmpty(strValue) ? CalcInfoConverter.StringToBool(strValue) : false;

                    attribute = printContentSettingsNode.Attributes["printDisplayPartTools"];
                    strValue = (attribute != null) ? attribute.Value : string.Empty;
                    printDisplayPartTools = !String.IsNullOrEmpty(strValue) ? CalcInfoConverter.StringToBool(strValue) : false;

                    attribute = printContentSettingsNode.Attributes["printDisplayPartMillStatistic"];
                    strValue = (attribute != null) ? attribute.Value : string.Empty;
                    printDisplayPartMillStatistic = !String.IsNullOrEmpty(strValue) ? CalcInfoConverter.StringToBool(strValue) : false;

                    attribute = printContentSettingsNode.Attributes["printDisplayPartQR"];
                    strValue = (attribute != null) ? attribute.Value : string.Empty;
                    // Kept as raw text with no validation; "none" is both the starting value and
                    // the fallback when the attribute is empty.
                    printDisplayPartQR = !String.IsNullOrEmpty(strValue) ? strValue : "none";

                    attribute = printContentSettingsNode.Attributes["printDisplayOverallTools"];
                    strValue = (attribute != null) ? attribute.Value : string.Empty;
                    printDisplayOverallTools = !String.IsNullOrEmpty(strValue) ? CalcInfoConverter.StringToBool(strValue) : false;

                    attribute = printContentSettingsNode.Attributes["printDisplayOverallToolsMillStatistic"];
                    strValue = (attribute != null) ? attribute.Value : string.Empty;
                    printDisplayOverallToolsMillStatistic = !String.IsNullOrEmpty(strValue) ? CalcInfoConverter.StringToBool(strValue) : false;

                    attribute = printContentSettingsNode.Attributes["printDisplayOverallMillStatistic"];
                    strValue = (attribute != null) ? attribute.Value : string.Empty;
                    printDisplayOverallMillStatistic = !String.IsNullOrEmpty(strValue) ? CalcInfoConverter.StringToBool(strValue) : false;

                    attribute = printContentSettingsNode.Attributes["printUsePartGroupMargin"];
                    strValue = (attribute != null) ? attribute.Value : string.Empty;
                    printUsePartGroupMargin = !String.IsNullOrEmpty(strValue) ? CalcInfoConverter.StringToBool(strValue) : false;
                }

                // Page layout values: font size, QR image size, paper name and source, orientation
                // and margins.
                if (printPageSettingsNode != null)
                {
                    attribute = printPageSettingsNode.Attributes["printDefaultFontSize"];
                    strValue = (attribute != null) ? attribute.Value : string.Empty;
                    // Parsed with the invariant culture, so "9.5" gives 9.5, while "9,5" fails and
                    // yields 0 rather than 8.25.
                    fontSize = !String.IsNullOrEmpty(strValue) ? CalcInfoConverter.StringToFloat(strValue) : 8.25f;

                    attribute = printPageSettingsNode.Attributes["printQRCodeImageSize"];
                    strValue = (attribute != null) ? attribute.Value : string.Empty;
                    printDataMatrixSize = !String.IsNullOrEmpty(strValue) ? CalcInfoConverter.StringToInt(strValue) : 150;

                    attribute = printPageSettingsNode.Attributes["printPagePaperName"];
                    strValue = (attribute != null) ? attribute.Value : string.Empty;
                    // Non-empty text is kept as is and empty text stays empty, so this line is a
                    // plain copy.
                    printPagePaperName = !String.IsNullOrEmpty(strValue) ? strValue : string.Empty;

                    attribute = printPageSettingsNode.Attributes["printPagePaperSource"];
                    strValue = (attribute != null) ? attribute.Value : string.Empty;
                    printPagePaperSource = !String.IsNullOrEmpty(strValue) ? strValue : string.Empty;

                    attribute = printPageSettingsNode.Attributes["printPageLandscape"];
                    strValue = (attribute != null) ? attribute.Value : string.Empty;
                    printPageLandscape = !String.IsNullOrEmpty(strValue) ? CalcInfoConverter.StringToBool(strValue) : false;

                    attribute = printPageSettingsNode.Attributes["printPageMargin"];
                    strValue = (attribute != null) ? attribute.Value : string.Empty;
                    // Margins arrive as a single attribute in left;top;right;bottom order and are
                    // split on ';'.
                    string[] printMargins = StringUtil.SeperateString(strValue, ';');
                    if (printMargins != null)
                    {
                        // Unlike every other value, each part goes through int.Parse. A
                        // non-numeric part therefore throws, and the catch returns the params
                        // without any of the XML values. Missing trailing parts default to 100
                        // each; for example, "50;60" gives left 50, top 60, right 100 and bottom
                        // 100.
                        printPageMarginLeft = (printMargins.Length > 0) ? int.Parse(printMargins[0]) : 100;
                        printPageMarginTop = (printMargins.Length > 1) ? int.Parse(printMargins[1]) : 100;
                        printPageMarginRight = (printMargins.Length > 2) ? int.Parse(printMargins[2]) : 100;
                        printPageMarginBottom = (printMargins.Length > 3) ? int.Parse(printMargins[3]) : 100;
                    }
                }

                // The staged locals are copied onto the params from here on; nothing above this
                // point writes to printDataParams.
                printDataParams.NrDecimalDigits = printDispRoundDig;
                printDataParams.FontSize = fontSize;
                printDataParams.QRCodeImageSize = printDataMatrixSize;

                printDataParams.PaperName = printPagePaperName;
                printDataParams.PaperSource = printPagePaperSource;
                printDataParams.PaperLandscape = printPageLandscape;
                // The Margins constructor takes left, right, top, bottom, which differs from the
                // attribute's order. So "50;60;70;80" becomes new Margins(50, 70, 60, 80), in
                // hundredths of an inch.
                printDataParams.PaperMargin = new Margins(printPageMarginLeft, printPageMarginRight, printPageMarginTop, printPageMarginBottom);

                //dent_info
                printDataParams.PrintSketchTopView = printSketchTopView;
                printDataParams.PrintDisplayProjInfo = printDisplayProjInfo;
                printDataParams.PrintUsePartGroupMargin = printUsePartGroupMargin;

                //machine_info
                printDataParams.PrintDisplayMachine = printDisplayMachine;
                printDataParams.PrintDisplayFixture = printDisplayFixture;
                printDataParams.PrintDisplayBlank = printDisplayBlank;
                printDataParams.PrintDisplayScalefactors = printDisplayScalefactors;
                printDataParams.PrintDisplayBlankType = printDisplayBlankType;
                printDataParams.PrintDisplayBlankMaterial = printDisplayBlankMaterial;
                printDataParams.PrintDisplayBlankGeo = printDisplayBlankGeo;
                printDataParams.PrintDisplayBlankColor = printDisplayBlankColor;
                printDataParams.PrintDisplayBlankQR = printDisplayBlankQR;

                //part_info
                printDataParams.PrintDisplayPartInfo = printDisplayPartInfo;
                printDataParams.PrintDisplayPartTagId = printDisplayPartTagId;
                printDataParams.PrintDisplayPartType = printDisplayPartType;
                printDataParams.PrintDisplayPartFilename = printDisplayPartFilename;
                printDataParams.PrintDisplayPartPath = printDisplayPartPath;
                printDataParams.PrintDisplayPartTemplate = printDisplayPartTemplate;
                printDataParams.PrintDisplayPartToolPathExits = printDisplayPartToolPathExits;
                printDataParams.PrintDisplayPartUserInfo = printDisplayPartUserInfo;
                printDataParams.PrintDisplayPartTools = printDisplayPartTools;
                printDataParams.PrintDisplayPartMillStatistic = printDisplayPartMillStatistic;
                printDataParams.PrintDisplayPartQR = printDisplayPartQR;

                printDataParams.PrintShowHiddenPartUserInfo = printShowHiddenPartUserInfo;

                printDataParams.PrintDisplayOverallTools = printDisplayOverallTools;
                printDataParams.PrintDisplayOverallToolsMillStatistic = printDisplayOverallToolsMillStatistic;
                printDataParams.PrintDisplayOverallMillStatistic = printDisplayOverallMillStatistic;

                // These two values are fixed and are not read from the XML.
                printDataParams.PrintPartSelectionMode = 0;
                printDataParams.PartCalcFailedInRed = true;
            }
            catch (Exception exc)
            {
                // The error is only logged at debug level, so the caller cannot tell a failed read
                // from a file that holds default settings.
                logger.Log_Debug("Read dental print data params ended with error " + exc.Message, "CalcInfoConverter.cs", 52, "fmPrintOut.CalcInfoConverter.GetDentalPrintDataParams()");
            }

            return printDataParams;
        }

        /// <summary>
        /// Builds the base print data for the given document with fixed modes. Program then
        /// overwrites TopFrame from the params and sets UseFixtureSlotPosition, so a change here
        /// must be checked against those later assignments.
        /// </summary>
        public static fmPrintDocument.DentalPrintData GetDentalPrintData(PrintDocument printDocument)
        {

            // The object initializer sets four members; all other members keep the DentalPrintData
            // constructor's values.
            return new fmPrintDocument.DentalPrintData(printDocument)
                {
                PartMode = DentalPrintData.PrintPartMode.Standard,
                TopFrame = DentalPrintData.FrameMode.BaseXY,
                ShowMillBoundaries = true,
                PictureModeSetting = DentalPrintData.PictureMode.CubeLeft,
                };
        }
        #endregion

        #region Private Functions
        /// <summary>
        /// Maps "1" to true and "0" to false, then accepts text that Boolean.TryParse understands,
        /// such as "True" or "false" in any case. Null, empty and anything else give false, so the
        /// method never throws.
        /// </summary>
        private static bool StringToBool(string strToConvert)
        {
            if (String.IsNullOrEmpty(strToConvert))
            {
                return false;
            }

            if (strToConvert == CalcInfoConverter.boolTrue)
            {
                return true;
            }

            if (strToConvert == CalcInfoConverter.boolFalse)
            {
                return false;
            }

            bool converted;

            if (Boolean.TryParse(strToConvert, out converted))
            {
                return converted;
            }

            return false;
        }

        /// <summary>
        /// Parses with NumberStyles.Integer and the invariant culture, so surrounding whitespace
        /// and a leading sign are allowed ("-2" gives -2). "1,000", decimals and values outside the
        /// Int32 range fail. Every failure, like null or empty input, returns 0.
        /// </summary>
        private static int StringToInt(string strToConvert)
        {
            if (String.IsNullOrEmpty(strToConvert))
            {
                return 0;
            }

            int converted;

            if (Int32.TryParse(strToConvert, System.Globalization.NumberStyles.Integer, System.Globalization.CultureInfo.InvariantCulture.NumberFormat, out converted))
            {
                return converted;
            }

            return 0;
        }

        /// <summary>
        /// Float counterpart of StringToInt: '.' is the only decimal separator and exponents such
        /// as "1e1" are accepted, but thousands separators are not. Any failure or empty input
        /// returns 0.
        /// </summary>
        private static float StringToFloat(string strToConvert)
        {
            if (String.IsNullOrEmpty(strToConvert))
            {
                return 0;
            }

            float converted;

            if (float.TryParse(strToConvert, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture.NumberFormat, out converted))
            {
                return converted;
            }

            return 0;
        }
        #endregion
    }
}
