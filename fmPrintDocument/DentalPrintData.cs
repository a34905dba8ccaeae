/*
 * Holds the state of one dental print job: layout options, the fonts, the tab stops and an ordered
 * list of printables that draw text, images and QR codes onto pages. Update disposes the current
 * printables and then reloads fonts and page settings, so it has to run before the CreateNew
 * methods, which append to Printables in print order and read FontDocText. During printing,
 * GetNextPrintableToPrint hands out the first printable not yet printed. ResetPrintPageData
 * rewinds the counters and printables before a run, and EndPrintPage closes it. InitiatePrint is
 * true after construction and after EndPrintPage, and false once ResetPrintPageData has run.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using Sylenix.Utils;
using fmCalculationInfo;
using landaRex;
namespace fmPrintDocument
{
    public class DentalPrintData
    {
        /// <summary>
        /// Default is an alias with the value of Occlusal, so the two compare equal.
        /// </summary>
        public enum FrameMode
        {
            Occlusal = 0,
            Cavity = 1,
            Default = Occlusal
        }
        /// <summary>
        /// View3D shares the value of RealImage, so code that switches on this enum cannot tell
        /// them apart or list both as case labels.
        /// </summary>
        public enum PictureMode
        {
            None = 0,
            Sketch = 1,
            RealImage = 2,
            View3D = RealImage
        }
        /// <summary>
        /// The aliases reuse the values of Project, Selection and Calculation, so only four
        /// distinct values exist. For example, All == Project and LastCalculation == Calculation.
        /// </summary>
        public enum PrintPartMode
        {
            Project = 0,
            Selection = 1,
            Collection = 2,
            Calculation = 3,
            All = Project,
            PrintPartSelection = Project,
            Selected = Selection,
            LastCalculation = Calculation
        }
        public FrameMode TopFrame { get; set; }
        public bool ShowMillBoundaries { get; set; }
        public PictureMode PictureModeSetting { get; set; }
        public PrintPartMode PartMode { get; set; }
        protected PrintDocument PrintDoc
        {
            get;
            private set;
        }
        public static string FontName { get { return @"Arial"; } }
        /// <summary>
        /// Null until LoadFontSize runs. TextPrintable stores it, and the image and QR printables
        /// measure line height with it, so LoadFontSize must run before printables are created or
        /// printed.
        /// </summary>
        public System.Drawing.Font FontDocText { get; private set; }
        public System.Drawing.Font FontImText { get; private set; }
        public static string TabSpace { get; private set; } = "\t";
        /// <summary>
        /// Tab stop positions handed to DrawTextLine for every text line in TextPrintable. Being
        /// static, they are shared by all instances.
        /// </summary>
        public static float[] Tabs { get; private set; } = new float[] { 10f, 150f, 150f, 120f };
        public List<PartCalcInfo> PartSelectionPrintTextInfo { get; private set; }
        public List<PartCalcInfo> PartSelectionPrintMillOutline { get; private set; }
        public List<PartCalcInfo> PartSelectionPrintHoleOutline { get; private set; }
        public bool UseFixtureSlotPosition { get; set; } = true;
        public bool StretchImToPage
        {
            get;
            private set;
        }
        public bool RotateImMaxLenToPageMaxLen
        {
            get;
            private set;
        }
        public static double ProjectImageMargin { get; } = 5;

        public int CurrentPageNr { get; set; }
        public int CurrentPartNr { get; set; }
        public int TotalPageNr { get; private set; }

        public bool InitiatePrint { get; private set; }

        public List<IPrintable> Printables { get; private set; }

        /// <summary>
        /// Scans in list order and returns the first non-null entry whose Printed flag is false, so
        /// printables come out in the order they were created. Returns null when the list is empty
        /// or every entry is printed.
        /// </summary>
        public IPrintable GetNextPrintableToPrint()
        {
            if (Printables == null || Printables.Count == 0)
            { return null; }

            foreach (var printable in Printables)
            {
                if (printable != null && !printable.Printed)
                { return printable; }
            }
            return null;
        }

        /// <summary>
        /// Page and part numbers start at 1. The fonts stay null until LoadFontSize, and the page
        /// settings of printDoc are left untouched until LoadSettings.
        /// </summary>
        public DentalPrintData(System.Drawing.Printing.PrintDocument printDoc)
        {
            PartSelectionPrintTextInfo = new List<PartCalcInfo>();
            PartSelectionPrintMillOutline = new List<PartCalcInfo>();
            PartSelectionPrintHoleOutline = new List<PartCalcInfo>();
            CurrentPageNr = 1;
            CurrentPartNr = 1;
            Printables = new List<IPrintable>();
            PrintDoc = printDoc;
            InitiatePrint = true;
        }

        /// <summary>
        /// Disposes every printable, which for image and QR printables also disposes their images,
        /// then empties the list. The removed printables must not be used afterwards.
        /// </summary>
        public void ClearInstance()
        {
            if (Printables != null)
            {
                foreach (var printable in Printables)
                {
                    if (printable != null)
                    { printable.Dispose(); }
                }
                Printables.Clear();
            }
        }

        /// <summary>
        /// The returned printable is already in Printables, and the caller fills it with lines. It
        /// keeps the font reference current at this call, so a later LoadFontSize does not change
        /// its font.
        /// </summary>
        public TextPrintable CreateNewTextPrintable()
        {
            var textPrintable = new TextPrintable(FontDocText);
            Printables.Add(textPrintable);
            return textPrintable;
        }

        /// <summary>
        /// The printable takes over the image: ClearInstance disposes it together with the
        /// printable.
        /// </summary>
        public ImagePrintable CreateNewImagePrintable(BlankCalcInfo blankInfo, Image image)
        {
            var imagePrintable = new ImagePrintable(this, blankInfo, image);
            Printables.Add(imagePrintable);
            return imagePrintable;
        }

        /// <summary>
        /// The QR image is generated right away in the constructor, not at print time.
        /// </summary>
        public QRCodePrintable CreateNewQRCodePrintable(string codeText, int widthAndHeight, DockStyle dockStyle)
        {
            var qrCodePrintable = new QRCodePrintable(this, codeText, widthAndHeight, dockStyle);
            Printables.Add(qrCodePrintable);
            return qrCodePrintable;
        }

        /// <summary>
        /// The default size and style come from the font of a temporary RichTextBox. A positive
        /// FontSize overrides only the size: FontSize 0 keeps the control's default, while 11 gives
        /// size 11 Arial in that style. FontImText is always size 14 bold Arial.
        /// </summary>
        public void LoadFontSize(DentalPrintDataParams dataParams)
        {
            using (var testMessageBox = new RichTextBox())
            {
                double size = testMessageBox.Font.Size;
                if (dataParams.FontSize > 0)
                {
                    size = dataParams.FontSize;
                }
                FontDocText = ObjectCache.GetFont(FontName, (float)size, testMessageBox.Font.Style);
                FontImText = ObjectCache.GetFont(FontName, (float)14, FontStyle.Bold);
            }
        }

        /// <summary>
        /// Paper name and paper source are matched by exact string equality against the printer's
        /// installed lists. The first match is applied; with no match, the current setting stays.
        /// An empty value skips the search.
        /// </summary>
        public void LoadSettings(DentalPrintDataParams dataParams)
        {
            if (dataParams.PaperName != string.Empty)
            {
                if (PrintDoc != null && PrintDoc.PrinterSettings != null)
                {
                    PrinterSettings.PaperSizeCollection paperSizeCollection = PrintDoc.PrinterSettings.PaperSizes;
                    if (paperSizeCollection != null)
                    {
                        foreach (PaperSize paperSize in paperSizeCollection)
                        {
                            if (paperSize != null && paperSize.PaperName == dataParams.PaperName)
                            {
                                PrintDoc.DefaultPageSettings.PaperSize = paperSize;
                                break;
                            }
                        }
                    }
                }
            }

            if (dataParams.PaperSource != string.Empty)
            {
                if (PrintDoc != null && PrintDoc.PrinterSettings != null)
                {
                    PrinterSettings.PaperSourceCollection paperSourceCollection = PrintDoc.PrinterSettings.PaperSources;
                    if (paperSourceCollection != null)
                    {
                        foreach (PaperSource paperSource in paperSourceCollection)
                        {
                            if (paperSource != null && paperSource.SourceName == dataParams.PaperSource)
                            {
                                PrintDoc.DefaultPageSettings.PaperSource = paperSource;
                                break;
                            }
                        }
                    }
                }
            }

            // Orientation is always applied; margins only when they are given.
            if (PrintDoc != null)
            {
                PrintDoc.DefaultPageSettings.Landscape = dataParams.PaperLandscape;
                if (dataParams.PaperMargin != null)
                {
                    PrintDoc.DefaultPageSettings.Margins = dataParams.PaperMargin;
                }
            }
        }

        /// <summary>
        /// Disposes all current printables first, so any created before this call are gone and must
        /// be created again afterwards.
        /// </summary>
        public void Update(DentalPrintDataParams dataParams)
        {
            ClearInstance();
            LoadFontSize(dataParams);
            LoadSettings(dataParams);
        }

        /// <summary>
        /// Prepares a new print run: the counters go back to 1 and every printable is marked
        /// unprinted, and text printables also get their consumed lines back. This lets the same
        /// content be printed again.
        /// </summary>
        public void ResetPrintPageData()
        {
            InitiatePrint = false;
            CurrentPageNr = 1;
            CurrentPartNr = 1;
            if (Printables != null)
            {
                foreach (var printable in Printables)
                {
                    if (printable != null)
                    { printable.Reset(); }
                }
            }
        }

        /// <summary>
        /// Ends the document on the current page. No further pages are requested, the page reached
        /// is kept as TotalPageNr, and InitiatePrint is set again.
        /// </summary>
        public void EndPrintPage(PrintPageEventArgs e)
        {
            e.HasMorePages = false;
            TotalPageNr = CurrentPageNr;
            InitiatePrint = true;
        }
    }
}
