/*
 * Contract for a content block drawn across pages. Print advances the shared line and position
 * counters by reference, and Reset readies the block for another pass.
 */
using Sylenix.Math;
using System;
using System.Drawing;
using System.Drawing.Printing;

namespace fmPrintDocument
{
    public interface IPrintable : IDisposable
    {
        bool Printed { get; }
        bool PrintToPriorBlock { get; }

        void Print(PrintPageEventArgs e, SolidBrush brush, ref int lineCount,
                ref int linesOnPage, ref float verticalPos, int lineDataBegin, bool isFirstPrintableOnPage);

        void Reset();
    }
}
