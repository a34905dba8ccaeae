/*
 * Holds the options for one print job as a single value type: a decimal-digit count, font and QR
 * image sizes, paper name, source, orientation and margins, and flags choosing which sketch,
 * machine, fixture, blank, part and overall sections appear. Because it is a struct it is copied
 * on assignment, but the Margins member is a class instance, so copies still share it.
 */
using fmCalculationInfo;
using Sylenix.Math;
using Sylenix.Utils;
using landaRex;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace fmPrintDocument
{
    public struct DentalPrintDataParams
    {
        public int NrDecimalDigits;
        public float FontSize;
        public int QRCodeImageSize;
        public string PaperName;
        public string PaperSource;
        public bool PaperLandscape;
        /// <summary>
        /// A default instance leaves this and both paper strings null, and every flag false or
        /// zero.
        /// </summary>
        public Margins PaperMargin;

        // Projectsketch Options
        public int PrintSketchTopView;
        public bool PrintDisplayProjInfo;
        public bool PrintUsePartGroupMargin;

        // Machine Infos
        public bool PrintDisplayMachine;

        // Fixture InfoS
        public bool PrintDisplayFixture;

        // Blank Infos
        public bool PrintDisplayBlank;
        public bool PrintDisplayScalefactors;
        public bool PrintDisplayBlankType;
        public bool PrintDisplayBlankMaterial;
        public bool PrintDisplayBlankGeo;
        public bool PrintDisplayBlankColor;
        public int PrintDisplayBlankQR;

        // Part info
        public bool PrintDisplayPartInfo;
        public bool PrintDisplayPartTagId;
        public bool PrintDisplayPartType;
        public bool PrintDisplayPartFilename;
        public bool PrintDisplayPartPath;
        public bool PrintDisplayPartTemplate;
        public bool PrintDisplayPartToolPathExits;
        public bool PrintDisplayPartUserInfo;
        public bool PrintDisplayPartTools;
        public bool PrintDisplayPartMillStatistic;
        /// <summary>
        /// Unlike the neighbouring display options, this one is a string rather than a flag.
        /// </summary>
        public string PrintDisplayPartQR;
        public bool PrintShowHiddenPartUserInfo;
        public bool PartCalcFailedInRed;

        // Overall Infos
        public bool PrintDisplayOverallTools;
        public bool PrintDisplayOverallToolsMillStatistic;
        public bool PrintDisplayOverallMillStatistic;

        // Specific printing for only selected parts
        public int PrintPartSelectionMode;
    }
}
