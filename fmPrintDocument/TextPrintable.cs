/*
 * Prints a group of text lines across pages, removing each line from the group as it is drawn. A
 * second group, built from this one when printing starts, is what Reset refills the lines from, so
 * the text can be printed again in a later run.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using landaRex;

namespace fmPrintDocument
{
    public class TextPrintable : landaRex.fmPrintUtil.TextLineGroup, IPrintable, IDisposable
    {
        protected Font FontDocText { get; }
        public bool Printed { get; private set; }
        public bool PrintToPriorBlock { get => false; }
        private landaRex.fmPrintUtil.TextLineGroup mTextCache = new landaRex.fmPrintUtil.TextLineGroup();
        private bool mPrintStarted;

        public TextPrintable(Font fontDocText) : base()
        {
            FontDocText = fontDocText;
            Reset();
        }

        public void Print(PrintPageEventArgs e, SolidBrush brush,
                          ref int lineCount, ref int linesOnPage, ref float verticalPos, int lineDataBegin, bool isFirstPrintableOnPage)
        {
            if (e == null || Printed)
            { return; }

            // The cache is built from the lines present at the first Print call, after the caller
            // has added them, not at construction.
            if (!mPrintStarted)
            {
                mTextCache = new landaRex.fmPrintUtil.TextLineGroup(this);
                mPrintStarted = true;
            }

            DrawCurrentTextLines(e, brush,
                                 ref lineCount, ref linesOnPage, ref verticalPos, lineDataBegin);

            // Finished only once every line is consumed; otherwise the rest continues on a later
            // page.
            if (Count == 0)
            { Printed = true; }
        }

        private void DrawCurrentTextLines(PrintPageEventArgs e, SolidBrush brush,
                                          ref int lineCount, ref int linesOnPage, ref float verticalPos, int lineDataBegin)
        {
            // True when nothing has been drawn yet on this page below lineDataBegin.
            bool pageStarted = lineCount == lineDataBegin;
            // A group that does not fit in the remaining lines moves whole to the next page,
            // unless it opens a page, where it is split. With 60 lines per page, 50 used and 12
            // entries left, 12 < 10 fails, so nothing is drawn here.
            while (Count > 0 // Text exists
                && lineCount < linesOnPage // There is space
                    && /* speciel: boarder should not be overwritten */ (Count < linesOnPage - lineCount || pageStarted))
            {
                verticalPos = (e.MarginBounds.Top + lineCount * FontDocText.GetHeight(e.Graphics));
                int numberOfLines = 0;
                this[0].DrawTextLine(e.Graphics, FontDocText, brush, e.MarginBounds, verticalPos, DentalPrintData.Tabs, out numberOfLines);
                // One entry can take several lines, so lineCount advances by what DrawTextLine
                // reports.
                lineCount += numberOfLines;
                RemoveAt(0);

                if (Count == 0) // This was last text line
                { return; }
            }
        }

        /// <summary>
        /// Puts back the cached lines, if there are any, then rebuilds the cache from the restored
        /// group. When called from the constructor the cache is empty, so nothing is restored.
        /// </summary>
        public void Reset()
        {
            Printed = false;
            mPrintStarted = false;
            if (mTextCache != null && mTextCache.Count > 0)
            {
                Clear();
                for (int i = 0; i < mTextCache.Count; i++)
                {
                    Add(mTextCache[i]);
                }
            }
            mTextCache = new landaRex.fmPrintUtil.TextLineGroup(this);
        }

        public void Dispose()
        { }
    }
}
