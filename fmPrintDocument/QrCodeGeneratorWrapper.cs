/*
 * Renders a text as a square black-and-white QR bitmap of the requested pixel size, filling one
 * rectangle per module.
 */
using System;
using System.Drawing;
using Sylenix.Utils;

namespace fmPrintDocument
{
    public class QrCodeGeneratorWrapper
    {
        public static Bitmap GenerateQrCode(string textString, int widthAndHeight)
        {
            // Empty text or a non-positive size yields null rather than a bitmap.
            if (String.IsNullOrEmpty(textString) || widthAndHeight <= 0)
                return null;

            QrCodeGenerator qrCode = new QrCodeGenerator(textString);
            int nrModules = qrCode.GetSize();

            // Integer module borders spread the rounding over the grid so the image is filled
            // exactly. For example, 21 modules at 100 px give borders 0, 4, 9, 14, 19, 23, so each
            // module is 4 or 5 px wide.
            int[] cumulativeModulePixelBorder = new int[nrModules + 1];
            for (int i = 0; i <= nrModules; i++)
                cumulativeModulePixelBorder[i] = i * widthAndHeight / nrModules;

            Bitmap bmp = new Bitmap(widthAndHeight, widthAndHeight);
            Graphics graphic = Graphics.FromImage(bmp);

            //Draw QR Image
            SolidBrush black = new SolidBrush(Color.Black);
            SolidBrush white = new SolidBrush(Color.White);
            for (int y = 0; y < nrModules; y++)
            {
                for (int x = 0; x < nrModules; x++)
                    graphic.FillRectangle(qrCode.GetModule(x, y) ? black : white,
                        new Rectangle(cumulativeModulePixelBorder[x], cumulativeModulePixelBorder[y],
                            cumulativeModulePixelBorder[x + 1] - cumulativeModulePixelBorder[x], cumulativeModulePixelBorder[y + 1] - cumulativeModulePixelBorder[y]));
            }

            return bmp;
        }
    }
}
