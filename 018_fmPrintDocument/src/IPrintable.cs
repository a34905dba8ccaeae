using Sylenix.Utils;
using landaRex;
using System;
using System.Drawing.Printing;

namespace fmPrintDocument
{
    /// <summary>
    /// A block of output that may span pages. Printed turns true when it is finished, and Reset
    /// rewinds it for another pass.
    /// </summary>
    public interface IPrintable : IDisposable
    {
        bool Printed { get; }
        bool PrintToPriorBlock { get; }

        // brush = text is written with brush, positions = the part is to be printed on the positions horizontalStart, verticalPos
        // lineCount = in the document, verticalPos = vertical position in the printable, linesOnPage = "vertical space" left on the page
        void Print(PrintPageEventArgs e, System.Drawing.SolidBrush brush, ref int lineCount, ref int linesOnPage, ref float verticalPos, int lineDataBegin, bool isFirstPrintableOnPage);

        void Reset();
    }
}
