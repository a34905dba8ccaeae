/*
 * Prints one caller-supplied image, centred between the page margins at a fixed 192 DPI scale,
 * with an optional one-line view caption above it. Print decides whether the image fits below the
 * lines already used on the page. If it does not, the image waits for a later page unless it is
 * the first printable there. DrawRealSizeSceneImageOnPage switches the graphics to millimetres for
 * drawing, restores the previous unit, and reports the height used in hundredths of an inch, which
 * Print adds to verticalPos and turns into whole text lines. The image belongs to the printable
 * and is disposed with it.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using Sylenix.Utils;
using fmCalculationInfo;

namespace fmPrintDocument
{
    public class ImagePrintable : IPrintable, IDisposable
    {
        const double milimetresPerInch = 25.4;
        const double imageDPI = 192;
        /// <summary>
        /// Sizes computed for a 96 DPI source, which come out twice the 192 DPI print size.
        /// </summary>
        private const double defaultDPI = 96; // Hardware specific

        public DentalPrintData Data { get; private set; }
        public BlankCalcInfo BlankInfo { get; private set; }

        public Image Image { get; private set; }
        public Rectangle PageRect { get; set; } = new Rectangle(0, 0, 0, 0);
        public bool Printed { get; private set; }
        public bool PrintToPriorBlock { get => false; }

        public ImagePrintable(DentalPrintData data, BlankCalcInfo blankInfo, Image image)
        {
            Data = data;
            BlankInfo = blankInfo;
            Image = image;
        }

        public void Print(PrintPageEventArgs e, SolidBrush brush,
                          ref int lineCount, ref int linesOnPage, ref float verticalPos, int lineDataBegin, bool isFirstPrintableOnPage)
        {
            // Already printed or no event arguments: nothing is drawn and the counters stay
            // unchanged.
            if (e == null || Printed)
            { return; }

            float verticalAddition = 0;
            if (Image != null && Image.Width > 0)
            {   // Check if the image fits on this page at all
                // MarginBounds is in hundredths of an inch, and a hundredth is 0.254 mm, so
                // dividing the mm height by 0.254 puts it in the same unit. For example, a 384 px
                // image is 50.8 mm, or 200 hundredths. With font height 18, Top 100, Bottom 1000
                // and 20 lines used, 219 < 540, so it prints here.
                if ((ProjectImageHeightMM / 0.254f) + Data.FontDocText.GetHeight(e.Graphics) + 1.0 < // Start below text, so + FontSize
                    e.MarginBounds.Bottom - (e.MarginBounds.Top + lineCount * (Data.FontDocText.GetHeight(e.Graphics))))
                {
                    // PageRect.Y is set one line below the used lines, and the drawing step moves
                    // up one line from there for the caption.
                    PageRect = new Rectangle(PageRect.X, e.MarginBounds.Top + (int)Math.Round((double)((lineCount + 1) * Data.FontDocText.GetHeight(e.Graphics))), PageRect.Width, PageRect.Height);
                    verticalAddition = DrawRealSizeSceneImageOnPage(e);
                    Printed = true;
                }
                else if (isFirstPrintableOnPage)
                {
                    // At the top of an empty page the image is drawn even when it is taller than
                    // the space. Waiting would never find more room, so otherwise it would never
                    // be marked printed.
                    PageRect = new Rectangle(PageRect.X, e.MarginBounds.Top, PageRect.Width, PageRect.Height);
                    verticalAddition = DrawRealSizeSceneImageOnPage(e);
                    Printed = true;
                }
            }
            else
            {
                // A missing or zero-width image counts as printed, so printing moves on without
                // using space.
                Printed = true;
            }
            if (Printed)
            {
                verticalPos += verticalAddition;
                // Lines used are rounded up: 219 hundredths with a font 18 high takes 13 lines.
                lineCount += (int)Math.Ceiling(verticalAddition / Data.FontDocText.GetHeight(e.Graphics));
            }
        }

        /// <summary>
        /// Only the flag is cleared; the image is kept for the next run.
        /// </summary>
        public void Reset()
        {
            Printed = false;
        }

        /// <summary>
        /// Drops the image, so the size properties return 0 afterwards and a later Print marks the
        /// printable done without drawing.
        /// </summary>
        public void Dispose()
        {
            if (Image != null)
            {
                Image.Dispose();
                Image = null;
            }
        }

        /// <summary>
        /// Print size at 192 DPI: 384 px / 192 × 25.4 = 50.8 mm. Returns 0 without an image.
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
        /// The same width at 96 DPI: 384 px gives 101.6 mm.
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

        //=============================
        // Show  REAL  SIZE  PICTURES
        //-----------------------------
        // returns amount of verticalPos
        private float DrawRealSizeSceneImageOnPage(PrintPageEventArgs e)
        {
            if (e == null || e.Graphics == null)
            { return 0; }

            float verticalPos = 0;

            // The caller's unit is saved so it can be restored after drawing, keeping later
            // arithmetic in MarginBounds units.
            var localPageUnit = e.Graphics.PageUnit;
            // Set units to mm
            e.Graphics.PageUnit = GraphicsUnit.Millimeter;

            // Measured after the switch, so this font height is in millimetres, rounded up.
            var fontHeight = (float)Math.Ceiling(Data.FontDocText.GetHeight(e.Graphics));
            // The margin centre is converted to mm, then half the image width is subtracted. With
            // X 100 and width 650 the centre is 107.95 mm, so a 50.8 mm image starts at 82.55 mm.
            float x = (e.MarginBounds.X + 0.5f * e.MarginBounds.Width) * 0.254f - 0.5f * (float)ProjectImageWidthMM;
            // Starts one line above PageRect.Y, which leaves room for the caption. Without a
            // caption, the image itself starts that line higher.
            float y = PageRect.Y * 0.254f - fontHeight;

            float additionalHeight = 0;
            var hasParts = BlankInfo != null ? BlankInfo.HasParts : false;
            var hasName = BlankInfo != null ? !string.IsNullOrEmpty(BlankInfo.Name) : false;
            // The caption appears only for a non-prefab blank that has parts or a name. Any
            // TopFrame other than Occlusal is labelled as the cavity view.
            if ((BlankInfo != null ? !BlankInfo.IsPrefabBlank : false) && (hasParts || hasName))
            {
                var info = new LocString("General_View", "View").GetString() + ": ";
                info += Data.TopFrame == DentalPrintData.FrameMode.Occlusal ? new LocString("Dental_Occlusal", "Occlusal").GetString() :
                                                                              new LocString("Dental_Cavity", "Cavity").GetString();
                // Calculate position
                SizeF info_textSize = e.Graphics.MeasureString(info, Data.FontDocText);
                float info_x = (e.MarginBounds.X + 0.5f * e.MarginBounds.Width) * 0.254f;
                using (var brush = new SolidBrush(Color.Black))
                {
                    e.Graphics.DrawString(info, Data.FontDocText, brush, (float)(info_x - info_textSize.Width / 2.0), (float)y);
                }
                additionalHeight = fontHeight;
                // Shift down
                y += (int)additionalHeight;
            }

            // Source size of the image at the default resolution
            Rectangle sourceRectangle = new Rectangle(0, 0, (int)(ProjectImageWidthMMDefault), (int)(ProjectImageHeightMMDefault));

            Rectangle destRectangle = new Rectangle((int)x, (int)(y), (int)(ProjectImageWidthMM), (int)(ProjectImageHeightMM));
            // Maps the 96 DPI source size onto the 192 DPI print size. Both rectangles are
            // truncated to whole mm.
            // libgdiplus (Mono) draws neither from millimetre source rectangles nor into rectangles
            // in millimetre page units, so the whole image is drawn into the destination; the source
            // rectangle covers it to within a millimetre.
            e.Graphics.DrawImage(Image, destRectangle);

            e.Graphics.PageUnit = localPageUnit;

            // Image height plus any caption line, multiplied by 1/0.254 to turn mm back into
            // hundredths of an inch. For example, (50.8 + 5) mm gives about 219.7.
            verticalPos = (float)((ProjectImageHeightMM + additionalHeight) * Math.Pow(0.254f, -1.0));

            return verticalPos;
        }
     }
}
