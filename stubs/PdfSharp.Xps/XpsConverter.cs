// Stand-in for PdfSharp.Xps (not served): converts the pages of an XpsDocument into a PDF file,
// writing it with PDFsharp. Each page keeps its size and shows its page image.
using System.IO;
using PdfSharp.Drawing;
using PdfSharp.Pdf;
using PdfSharp.Xps.XpsModel;

namespace PdfSharp.Xps
{
    public static class XpsConverter
    {
        public static void Convert(XpsDocument xpsDocument, string pdfFilename, int docIndex)
        {
            using (PdfDocument pdf = new PdfDocument())
            {
                foreach (XpsDocument.Page xpsPage in xpsDocument.Pages)
                {
                    PdfPage page = pdf.AddPage();
                    // 1/96 inch to points
                    page.Width = XUnit.FromPoint(xpsPage.Width * 72 / 96);
                    page.Height = XUnit.FromPoint(xpsPage.Height * 72 / 96);
                    if (xpsPage.Image == null)
                    {
                        continue;
                    }
                    using (XGraphics graphics = XGraphics.FromPdfPage(page))
                    {
                        graphics.DrawImage(XImage.FromStream(new MemoryStream(xpsPage.Image)), 0, 0, page.Width.Point, page.Height.Point);
                    }
                }
                pdf.Save(pdfFilename);
            }
        }
    }
}
