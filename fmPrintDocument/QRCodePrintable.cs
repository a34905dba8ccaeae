/*
 * Generates a QR code image from text and prints it at a 192 DPI scale with a 2 mm margin. The
 * code is aligned left, right or centred between the page margins according to the dock style.
 * Print uses the same placement rule as the image printable: it draws below the lines already used
 * when the code fits, at the top of the page when it is the first printable there, and otherwise
 * waits. The drawing step works in millimetres, restores the previous page unit, and returns the
 * height used, including both margins, in hundredths of an inch.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using fmCalculationInfo;

namespace fmPrintDocument
{
    public class QRCodePrintable : IPrintable, IDisposable
    {
        const double milimetresPerInch = 25.4;
        const double imageDPI = 192;
        private const double defaultDPI = 96; // Hardware specific

        public DentalPrintData Data { get; private set; }

        public Image Image { get; private set; }
        public Rectangle PageRect { get; set; } = new Rectangle(0, 0, 0, 0);
        public DockStyle Dock { get; private set; }
        public bool Printed { get; private set; }
        public bool PrintToPriorBlock { get => true; }

        public QRCodePrintable(DentalPrintData data, string codeText, int widthAndHeight, DockStyle dockStyle)
        {
            Data = data;
            // The image is created once here from codeText and widthAndHeight, and is disposed
            // with this printable.
            Image = QrCodeGeneratorWrapper.GenerateQrCode(codeText, widthAndHeight);
            Dock = dockStyle;
        }

        public void Print(PrintPageEventArgs e, SolidBrush brush,
                          ref int lineCount, ref int linesOnPage, ref float verticalPos, int lineDataBegin, bool isFirstPrintableOnPage)
        {
            // Nothing to do without event arguments or after printing; the counters stay
            // unchanged.
            if (e == null || Printed)
            { return; }

            float verticalAddition = 0;
            if (Image != null && Image.Width > 0)
            {   // Check if the image fits on this page at all
                // Dividing the mm height by 0.254 gives hundredths of an inch, the unit of
                // MarginBounds. For example, a 240 px code is 31.75 mm, or 125 hundredths, which
                // must be less than the space below the used lines minus one line height and 1.
                if ((ProjectImageHeightMM / 0.254f) + Data.FontDocText.GetHeight(e.Graphics) + 1.0 < // Start below text, so + FontSize
                    e.MarginBounds.Bottom - (e.MarginBounds.Top + lineCount * (Data.FontDocText.GetHeight(e.Graphics))))
                {
                    // The top of the block is one line below the used lines, and the drawing step
                    // adds the 2 mm margin below that.
                    PageRect = new Rectangle(PageRect.X, e.MarginBounds.Top + (int)Math.Round((double)((lineCount + 1) * Data.FontDocText.GetHeight(e.Graphics))), PageRect.Width, PageRect.Height);
                    verticalAddition = DrawRealSizeSceneImageOnPage(e);
                    Printed = true;
                }
                else if (isFirstPrintableOnPage)
                {
                    // On an otherwise empty page the code is placed at the top margin even without
                    // room, so it is not deferred on every page.
                    PageRect = new Rectangle(PageRect.X, e.MarginBounds.Top, PageRect.Width, PageRect.Height);
                    verticalAddition = DrawRealSizeSceneImageOnPage(e);
                    Printed = true;
                }
            }
            else
            {
                // No image or zero width: marked printed without using any space.
                Printed = true;
            }
            if (Printed)
            {
                verticalPos += verticalAddition;
                // The height in hundredths becomes whole lines, rounded up.
                lineCount += (int)Math.Ceiling(verticalAddition / Data.FontDocText.GetHeight(e.Graphics));
            }
        }

        public void Reset()
        {
            Printed = false;
        }

        public void Dispose()
        {
            if (Image != null)
            {
                Image.Dispose();
                Image = null;
            }
        }

        /// <summary>
        /// For example, 240 px / 192 × 25.4 = 31.75 mm. Returns 0 after Dispose.
        /// </summary>
        public double ProjectImageWidthMM
        {
            get
            {
                if (Image != null)
                { return ((double)Image.Width / imageDPI) * milimetresPerInch; }
                return 0;
            }
        }

        public double ProjectImageHeightMM
        {
            get
            {
                if (Image != null)
                { return ((double)Image.Height / imageDPI) * milimetresPerInch; }
                return 0;
            }
        }

        /// <summary>
        /// At 96 DPI the same image measures twice as large; 240 px gives 63.5 mm.
        /// </summary>
        public double ProjectImageWidthMMDefault
        {
            get
            {
                if (Image != null)
                { return ((double)Image.Width / defaultDPI) * milimetresPerInch; }
                return 0;
            }
        }

        public double ProjectImageHeightMMDefault
        {
            get
            {
                if (Image != null)
                { return ((double)Image.Height / defaultDPI) * milimetresPerInch; }
                return 0;
            }
        }

        /// <summary>
        /// Gap in mm kept on the docked side, above the code, and reserved again below it in the
        /// returned height.
        /// </summary>
        private double MarginWidth { get => 2.0; }
        private double MarginHeight { get => 2.0; }

        //=============================
        // Show  REAL  SIZE  PICTURES
        //-----------------------------
        // returns amount of verticalPos
        private float DrawRealSizeSceneImageOnPage(PrintPageEventArgs e)
        {
            if (e == null || e.Graphics == null)
            { return 0; }

            float verticalPos = 0;

            var localPageUnit = e.Graphics.PageUnit;
            // Set units to mm
            e.Graphics.PageUnit = GraphicsUnit.Millimeter;

            // Determine horizontal position
            float x = 0;
            // Left and Right sit 2 mm inward from the margin edge; every other dock style centres
            // the code. With margins X 100 and width 650, the right edge is 190.5 mm, so a 31.75
            // mm code docked right starts at 156.75 mm.
            switch (Dock)
            {
                case DockStyle.Left:
                    // Align left
                    x = e.MarginBounds.X * 0.254f + (float)MarginWidth;
                    break;
                case DockStyle.Right:
                    // Align right
                    x = (e.MarginBounds.X + e.MarginBounds.Width) * 0.254f - (float)ProjectImageWidthMM - (float)MarginWidth;
                    break;
                case DockStyle.None:
                case DockStyle.Top:
                case DockStyle.Bottom:
                case DockStyle.Fill:
                default:
                    // Center image
                    x = (e.MarginBounds.X + 0.5f * e.MarginBounds.Width) * 0.254f - 0.5f * (float)ProjectImageWidthMM;
                    break;
            }
            // Determine verticalPos
            float y = PageRect.Y * 0.254f + (float)MarginHeight;

            // Source size of the image at the default resolution
            Rectangle sourceRectangle = new Rectangle(0, 0, (int)(ProjectImageWidthMMDefault), (int)(ProjectImageHeightMMDefault));

            Rectangle destRectangle = new Rectangle((int)x, (int)(y), (int)(ProjectImageWidthMM), (int)(ProjectImageHeightMM));
            // Source rectangle at 96 DPI, drawn to the 192 DPI size, both truncated to whole mm.
            // libgdiplus (Mono) draws neither from millimetre source rectangles nor into rectangles
            // in millimetre page units, so the whole image is drawn into the destination; the source
            // rectangle covers it to within a millimetre.
            e.Graphics.DrawImage(Image, destRectangle);

            // Restores the caller's unit before returning, so later printables measure in it.
            e.Graphics.PageUnit = localPageUnit;

            // Height plus both 2 mm margins, converted to hundredths of an inch. For example,
            // (31.75 + 4) mm gives about 140.7.
            verticalPos = (float)((ProjectImageHeightMM + (float)MarginHeight * 2.0) * Math.Pow(0.254f, -1.0));

            return verticalPos;
        }
    }
}
