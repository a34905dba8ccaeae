/*
 * Keeps the state of one tool-magazine print run: the target document, the magazine list, the
 * fonts, the page counters and the ordered list of printable blocks. The fonts must be loaded
 * before blocks are created, because each new text block takes the current document font. During
 * printing, the next block is the first one not yet printed. ResetPrintPageData starts a pass from
 * page 1 with every block reset, and EndPrintPage records the page count and arms the next pass.
 */
using fmCalculationInfo;
using landaRex;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace fmPrintDocument
{
    /// <summary>
    /// Paper and font options. A FontSize of zero or less keeps the default font size.
    /// </summary>
    public struct ToolMagazinePrintDataParams
    {
        public float FontSize;
        public string PaperName;
        public string PaperSource;
        public bool PaperLandscape;
        public Margins PaperMargin;
    }

    public class ToolMagazinePrintData
    {
        private PrintDocument mPrintDoc = null;
        private List<ToolMagazineCalcInfo> mToolMagazines = null;
        private Font mFontDocText = null;
        private Font mFontImText = null;

        private bool mStretchImToPage = false;
        private bool mRotateImMaxLenToPageMaxLen = false;

        protected PrintDocument PrintDoc { get { return mPrintDoc; } }

        public static string FontName { get { return "Arial"; } }
        public List<ToolMagazineCalcInfo> ToolMagazines { get { return mToolMagazines; } }
        public Font FontDocText { get { return mFontDocText; } }
        public Font FontImText { get { return mFontImText; } }
        public static string TabSpace { get { return mTabSpace; } }
        public static float[] Tabs { get { return mTabs; } }

        public bool StretchImToPage { get { return mStretchImToPage; } }
        public bool RotateImMaxLenToPageMaxLen { get { return mRotateImMaxLenToPageMaxLen; } }
        public static double ProjectImageMargin { get { return 5.0; } }

        private static string mTabSpace = "\t";
        /// <summary>
        /// Tabs returns this static array itself, so changes made through it affect every instance.
        /// </summary>
        private static float[] mTabs = { 10f, 150f, 150f, 120f };

        public ToolMagazinePrintData(PrintDocument printDoc, List<ToolMagazineCalcInfo> magazines)
        {
            mPrintDoc = printDoc;
            mToolMagazines = magazines;
        }

        /// <summary>
        /// The base size comes from a temporary RichTextBox's default font unless a positive size
        /// is given. The magazine-image font is fixed at 14 pt bold.
        /// </summary>
        public void LoadFontSize(ToolMagazinePrintDataParams dataParams)
        {
            using (RichTextBox rtb = new RichTextBox())
            {
                float fontSize = rtb.Font.Size;
                if (dataParams.FontSize > 0f)
                    fontSize = dataParams.FontSize;
                mFontDocText = ObjectCache.GetFont(FontName, fontSize, rtb.Font.Style);
                mFontImText = ObjectCache.GetFont(FontName, 14f, FontStyle.Bold);
            }
        }

        public void LoadSettings(ToolMagazinePrintDataParams dataParams)
        {
            // Only a paper whose name matches exactly replaces the page size; with no match, the
            // printer default remains. The paper source below follows the same rule.
            if (dataParams.PaperName != String.Empty && PrintDoc.PrinterSettings != null)
            {
                PrinterSettings.PaperSizeCollection coll = PrintDoc.PrinterSettings.PaperSizes;
                if (coll != null)
                    foreach (PaperSize ps in coll)
                        if (ps != null && ps.PaperName == dataParams.PaperName)
                        {
                            PrintDoc.DefaultPageSettings.PaperSize = ps;
                            break;
                        }
            }
            if (dataParams.PaperSource != String.Empty && PrintDoc.PrinterSettings != null)
            {
                PrinterSettings.PaperSourceCollection coll = PrintDoc.PrinterSettings.PaperSources;
                if (coll != null)
                    foreach (PaperSource ps in coll)
                        if (ps != null && ps.SourceName == dataParams.PaperSource)
                        {
                            PrintDoc.DefaultPageSettings.PaperSource = ps;
                            break;
                        }
            }
            // Orientation and margins are applied even when no paper size or source matched.
            PrintDoc.DefaultPageSettings.Landscape = dataParams.PaperLandscape;
            PrintDoc.DefaultPageSettings.Margins = dataParams.PaperMargin;
        }

        private int mCurrentPageNr = 1;
        public int CurrentPageNr { get { return mCurrentPageNr; } set { mCurrentPageNr = value; } }

        private int mTotalPageNr = 0;
        public int TotalPageNr { get { return mTotalPageNr; } }

        private int mCurrentPartNr = 1;
        public int CurrentPartNr { get { return mCurrentPartNr; } set { mCurrentPartNr = value; } }

        /// <summary>
        /// True means the next page event starts a new pass. It starts true so that the first page
        /// triggers the page count.
        /// </summary>
        private bool mInitiatePrint = true;
        public bool InitiatePrint { get { return mInitiatePrint; } }

        private List<IPrintable> mPrintables = new List<IPrintable>();
        public List<IPrintable> Printables { get { return mPrintables; } }

        /// <summary>
        /// Returns the first non-null block not yet printed, in insertion order, so a block left
        /// unfinished on one page is resumed on the next. Returns null when none remain.
        /// </summary>
        public IPrintable GetNextPrintableToPrint()
        {
            if (Printables == null || Printables.Count == 0)
                return null;

            foreach (IPrintable printable in Printables)
                if (printable != null && !printable.Printed)
                    return printable;

            return null;
        }

        /// <summary>
        /// Clearing InitiatePrint here keeps the following page events of the same pass from
        /// restarting it.
        /// </summary>
        public void ResetPrintPageData()
        {
            mInitiatePrint = false;
            mCurrentPageNr = 1;
            mCurrentPartNr = 1;
            if (Printables != null)
                foreach (IPrintable printable in Printables)
                    if (printable != null)
                        printable.Reset();
        }

        /// <summary>
        /// The page on which the last block finished becomes the total shown as "Page x/y".
        /// Re-arming InitiatePrint makes the next print or preview recount the pages.
        /// </summary>
        public void EndPrintPage(PrintPageEventArgs e)
        {
            e.HasMorePages = false;
            mTotalPageNr = mCurrentPageNr;
            mInitiatePrint = true;
        }

        public TextPrintable CreateNewTextPrintable()
        {
            TextPrintable printable = new TextPrintable(FontDocText);
            Printables.Add(printable);
            return printable;
        }
    }
}
