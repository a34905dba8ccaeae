/*
 * Plain container of settings for a dental printout: number formatting, font and QR image size,
 * paper selection, content toggles and a part selection mode. It has no behavior of its own. Being
 * a struct, each copy carries its own values, and a default instance has null strings, false flags
 * and zero numbers.
 */
using fmCalculationInfo;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace fmPrintDocument
{
	public struct DentalPrintDataParams
	{
        // Dental attributes settings
		public int NrDecimalDigits;
		public float FontSize;
        public int QRCodeImageSize;

        //Paper properties
        public string PaperName;
        public string PaperSource;
        public bool PaperLandscape;
        public Margins PaperMargin;

        // Content settings
        public int PrintSketchTopView;

        public bool PrintDisplayProjInfo;
        public bool PrintUsePartGroupMargin;
        public bool PrintDisplayMachine;
        public bool PrintDisplayFixture;
        public bool PrintDisplayToolPathIdentical;

        public bool PrintDisplayBlank;
        public bool PrintDisplayScalefactors;
        public bool PrintDisplayBlankType;
        public bool PrintDisplayBlankMaterial;
        public bool PrintDisplayBlankGeo;
        public bool PrintDisplayBlankColor;
        /// <summary>
        /// Unlike most display options, this blank QR setting is an int, and the part QR setting
        /// further down is a string rather than a flag.
        /// </summary>
        public int PrintDisplayBlankQR;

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
        public string PrintDisplayPartQR;

        public bool PrintShowHiddenPartUserInfo;

        public bool PartCalcFailedInRed;

        public bool PrintDisplayOverallTools;
        public bool PrintDisplayOverallToolsMillStatistic;
        public bool PrintDisplayOverallMillStatistic;

        // Printing options
        public int PrintPartSelectionMode;
	}
}
