using Sylenix.Utils;
using System.Drawing;
using System.Drawing.Imaging;

namespace fmPrintDocument
{
    /// <summary>
    /// Interface to generate a QR code.
    /// </summary>
    public class QrCodeGeneratorWrapper
	{
        /// <summary>
        /// Generate QR code with the given text and width / high.
        /// </summary>
        public static Bitmap GenerateQrCode(string textString, int widthAndHeight)
        {
            // Returns null for empty text or a non-positive size, so callers must check the result
            // before drawing it.
            if (string.IsNullOrEmpty(textString) || widthAndHeight <= 0)
                return null;

            //Create qr code and calculate pixel positions of the modules
            QrCodeGenerator qr = new QrCodeGenerator(textString);
            int qrSize = qr.GetSize();
            // Holds qrSize + 1 module edges, so each module's width is the gap between two
            // neighbours. With integer division, 25 modules over 110 px come out as a mix of 4 and
            // 5 px. The last edge is always exactly widthAndHeight, so no stripe is left
            // unpainted.
            int[] pixNum = new int[qrSize + 1];
            for (int i = 0; i <= qrSize; i++)
                pixNum[i] = i * widthAndHeight / qrSize;

            //Create bitmap and graphics
            Bitmap img = new Bitmap(widthAndHeight, widthAndHeight);
            Graphics gr = Graphics.FromImage(img);
            SolidBrush blackBrush = new SolidBrush(Color.Black);
            SolidBrush whiteBrush = new SolidBrush(Color.White);

            // Draw results
            for (int y = 0; y < qrSize; y++)
            {
                for (int x = 0; x < qrSize; x++)
                {
                    gr.FillRectangle(qr.GetModule(x, y) ? blackBrush : whiteBrush, new Rectangle(pixNum[x], pixNum[y], pixNum[x + 1] - pixNum[x], pixNum[y + 1] - pixNum[y]));
                }
            }

            return img;
        }
	}
}
