/*
 * Holds the state of a tool magazine print run: the fonts, the page and part counters, and the
 * ordered list of printables that the print document fills and then works through page by page.
 * The owning document calls LoadFontSize before creating any printable, because each new text
 * printable is built with the document font. During printing, GetNextPrintableToPrint hands out
 * the first unprinted printable, and ResetPrintPageData rewinds counters and printables before a
 * pass. EndPrintPage records the page count of the finished pass as the total and sets
 * InitiatePrint again, so the next print job starts with a fresh preview pass.
 */
using fmCalculationInfo;
using Sylenix.Utils;
using landaRex;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace fmPrintDocument
{
    /// <summary>
    /// Interface to hand over the tool magazine print data to the tool magazine printdocument class.
    /// </summary>
    public struct ToolMagazinePrintDataParams
    {
        //Paper properties
        public float FontSize;

        /// <summary>
        /// Matched exactly against the printer's paper size names in LoadSettings; the first match
        /// wins, and no match leaves the document's current paper size.
        /// </summary>
        public string PaperName;
        public string PaperSource;
        public bool PaperLandscape;
        /// <summary>
        /// Assigned to the document's default page settings without any check, unlike the
        /// name-based paper fields.
        /// </summary>
        public System.Drawing.Printing.Margins PaperMargin;
    }

    public class ToolMagazinePrintData
	{
        // Contains all informations / paragaphs for printing the tool magazine print document
        private PrintDocument mPrintDoc;

        protected PrintDocument PrintDoc { get { return mPrintDoc; } }

        // Stability fonts for printing
        public static string FontName
		{
			get
            {
                return "Arial";
            }
        }

        private List<ToolMagazineCalcInfo> mToolMagazines;
        public List<ToolMagazineCalcInfo> ToolMagazines
        {
            get { return mToolMagazines; }
        }
		private Font mFontDocText;

		public Font FontDocText
		{
			get { return mFontDocText; }
		}

        private Font mFontImText;

        public Font FontImText
        {
            get { return mFontImText; }
        }

        private static string mTabSpace = "\t";
        public static string TabSpace { get { return mTabSpace; } }

        /// <summary>
        /// The getter returns this same static array, so changing an element through Tabs changes
        /// it for every caller.
        /// </summary>
        private static float[] mTabs = new float[] { 10f, 150f, 150f, 120f };
        public static float[] Tabs { get { return mTabs; } }

        private bool mStretchImToPage;
		public bool StretchImToPage
		{
			get { return mStretchImToPage; }
		}

		private bool mRotateImMaxLenToPageMaxLen;
		public bool RotateImMaxLenToPageMaxLen
		{
			get { return mRotateImMaxLenToPageMaxLen; }
		}

		// Image margins
		public static double ProjectImageMargin
		{
			get
			{
                return 5f;
            }
        }

        // Currently printed page
        private int mCurrentPageNr = 1;

		/// <summary>
		/// Starts at 1 and is incremented by the document each time a printable runs out of page
		/// space; the header reads it for its page text.
		/// </summary>
		public int CurrentPageNr
		{
			get { return mCurrentPageNr; }
			set { mCurrentPageNr = value; }
		}

		// Total page number
		private int mTotalPageNr = 0;
        /// <summary>
        /// Zero until the first pass ends; EndPrintPage then copies the last page number here, so
        /// the preview pass supplies the total for the real pass.
        /// </summary>
        public int TotalPageNr
		{
			get { return mTotalPageNr; }
		}

		private int mCurrentPartNr = 1;

		public int CurrentPartNr
		{
			get { return mCurrentPartNr; }
			set { mCurrentPartNr = value; }
		}

        /// <summary>
        /// True means the next page event begins a new print job and must first run the preview
        /// pass; ResetPrintPageData clears it and EndPrintPage sets it again.
        /// </summary>
        private bool mInitiatePrint = true;
        public bool InitiatePrint { get { return mInitiatePrint; } }

        private List<IPrintable> mPrintables = new List<IPrintable>();
        public List<IPrintable> Printables { get { return mPrintables; } }

        // Returns the next printable to print.
        public IPrintable GetNextPrintableToPrint()
        {
            if (Printables == null || Printables.Count == 0)
                return null;

            List<IPrintable> printables = Printables;
            // Scans in list order, so printables print in the order they were created. Null
            // entries are skipped, and null is returned once every entry is printed, which the
            // document treats as the end of the job.
            foreach (IPrintable printable in printables)
            {
                if (printable != null && !printable.Printed)
                    return printable;
            }

            return null;
        }

        public ToolMagazinePrintData(PrintDocument printDoc, List<ToolMagazineCalcInfo> magazines)
        {
            mPrintDoc = printDoc;
            mToolMagazines = magazines;
        }

        /// Creates a new text printable and add it to the list of all printables.
        public TextPrintable CreateNewTextPrintable()
        {
            // FontDocText stays null until LoadFontSize has run, so this must only be called after
            // it.
            TextPrintable textPrintable = new TextPrintable(FontDocText);
            Printables.Add(textPrintable);

            return textPrintable;
        }

        public void LoadFontSize(ToolMagazinePrintDataParams dataParams)
        {
            using (RichTextBox txtBox = new RichTextBox())
            {
                // The default font size of a RichTextBox is used unless a positive size is given;
                // e.g. FontSize 0 keeps that default, while FontSize 9 gives a 9-point Arial
                // document font in the default style.
                float fontSize = txtBox.Font.Size;
                if (dataParams.FontSize > 0)
                    fontSize = dataParams.FontSize;
                mFontDocText = ObjectCache.GetFont(FontName, fontSize, txtBox.Font.Style);
                // The image text font is fixed at 14 point bold, whatever the parameters say.
                mFontImText = ObjectCache.GetFont(FontName, 14, FontStyle.Bold);
            }
        }

        public void LoadSettings(ToolMagazinePrintDataParams dataParams)
        {
            // Paper size
            if (dataParams.PaperName != string.Empty)
            {
                if (PrintDoc.PrinterSettings != null)
                {
                    PrinterSettings.PaperSizeCollection sizes = PrintDoc.PrinterSettings.PaperSizes;
                    if (sizes != null)
                    {
                        foreach (PaperSize paperSize in sizes)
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

            // Same first-match-by-name lookup as for paper sizes, this time against the printer's
            // paper source names.
            if (dataParams.PaperSource != string.Empty)
            {
                if (PrintDoc.PrinterSettings != null)
                {
                    PrinterSettings.PaperSourceCollection sources = PrintDoc.PrinterSettings.PaperSources;
                    if (sources != null)
                    {
                        foreach (PaperSource paperSource in sources)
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

            // Landscape
            PrintDoc.DefaultPageSettings.Landscape = dataParams.PaperLandscape;

            // Margins
            PrintDoc.DefaultPageSettings.Margins = dataParams.PaperMargin;
        }

        public void ResetPrintPageData()
        {
            // Clearing InitiatePrint here keeps the nested page calls of the preview pass from
            // starting another preview.
            mInitiatePrint = false;
            mCurrentPageNr = 1;
            mCurrentPartNr = 1;

            // Reset all printables. The last printed printable may have changed or the retured lines may have changed their properties.
            if (Printables != null)
            {
                foreach (IPrintable printable in Printables)
                {
                    if (printable != null)
                        printable.Reset();
                }
            }
        }

        public void EndPrintPage(PrintPageEventArgs e)
        {
            // Print done.
            e.HasMorePages = false;
            // Called on the last page of a pass, so the current page number is the page count;
            // e.g. a pass that ends on page 3 makes the header of the next pass show a total of 3.
            mTotalPageNr = mCurrentPageNr;
            mInitiatePrint = true;
        }
    }
}
