// Stand-in for the Windows "Microsoft XPS Document Writer" printer, which this platform lacks
// (Mono prints only to installed CUPS printers). It runs the document's page loop as the print
// system does, draws each page on a 200 dpi bitmap and stores the pages as an XPS package: one
// FixedPage per page, filled with its bitmap.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Text;

namespace PdfSharp.Xps
{
    public static class XpsDocumentWriter
    {
        private const int scale = 2; // pixels per hundredth of an inch
        private const string xpsNamespace = "http://schemas.microsoft.com/xps/2005/06";

        /// <summary>
        /// Prints the document into an XPS file. Paper, margins and orientation come from the
        /// document's page settings when its printer is valid; otherwise A4 with 1 inch margins.
        /// </summary>
        public static void Print(PrintDocument document, string xpsPath)
        {
            PageSettings pageSettings = document.DefaultPageSettings;
            Size paper = new Size(827, 1169);
            Margins margins = new Margins(100, 100, 100, 100);
            // An invalid printer falls back to A4 here, whereas PrintDocument.Print throws
            // InvalidPrinterException when the printer settings are not valid.
            if (document.PrinterSettings.IsValid)
            {
                paper = pageSettings.Landscape ? new Size(pageSettings.PaperSize.Height, pageSettings.PaperSize.Width) : new Size(pageSettings.PaperSize.Width, pageSettings.PaperSize.Height);
                margins = pageSettings.Margins;
            }
            Rectangle pageBounds = new Rectangle(Point.Empty, paper);
            Rectangle marginBounds = new Rectangle(margins.Left, margins.Top, paper.Width - margins.Left - margins.Right, paper.Height - margins.Top - margins.Bottom);

            List<byte[]> pages = new List<byte[]>();
            PrintEventArgs printArgs = new PrintEventArgs();
            Raise(document, "OnBeginPrint", printArgs);
            PrintPageEventArgs pageArgs = null;
            // Unlike the print controllers of System.Drawing.Printing, this loop never raises
            // QueryPageSettings before a page, so every page is drawn with the document's default
            // page settings.
            while (!printArgs.Cancel && (pageArgs == null || (pageArgs.HasMorePages && !pageArgs.Cancel)))
            {
                using (Bitmap bitmap = new Bitmap(paper.Width * scale, paper.Height * scale))
                {
                    // Page units are hundredths of an inch, as on a printer.
                    bitmap.SetResolution(100, 100);
                    using (Graphics graphics = Graphics.FromImage(bitmap))
                    {
                        graphics.Clear(Color.White);
                        graphics.ScaleTransform(scale, scale);
                        pageArgs = new PrintPageEventArgs(graphics, marginBounds, pageBounds, pageSettings);
                        Raise(document, "OnPrintPage", pageArgs);
                    }
                    bitmap.SetResolution(100 * scale, 100 * scale);
                    using (MemoryStream png = new MemoryStream())
                    {
                        bitmap.Save(png, ImageFormat.Png);
                        pages.Add(png.ToArray());
                    }
                }
            }
            // EndPrint is raised here even after BeginPrint cancels, and a page handler that
            // throws skips it; a PrintController run returns without EndPrint on a cancelled
            // BeginPrint but raises EndPrint after a thrown page.
            Raise(document, "OnEndPrint", printArgs);

            WritePackage(xpsPath, paper, pages);
        }

        private static void Raise(PrintDocument document, string method, EventArgs e)
        {
            try
            {
                typeof(PrintDocument).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(document, new object[] { e });
            }
            catch (TargetInvocationException ex)
            {
                ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
            }
        }

        private static void WritePackage(string xpsPath, Size paper, List<byte[]> pages)
        {
            // XPS units are 1/96 inch
            string width = (paper.Width * 0.96).ToString(CultureInfo.InvariantCulture);
            string height = (paper.Height * 0.96).ToString(CultureInfo.InvariantCulture);
            using (ZipArchive zip = new ZipArchive(File.Create(xpsPath), ZipArchiveMode.Create))
            {
                Add(zip, "[Content_Types].xml", "<Types xmlns=\"http://schemas.openxmlformats.org/package/2006/content-types\">"
                    + "<Default Extension=\"rels\" ContentType=\"application/vnd.openxmlformats-package.relationships+xml\"/>"
                    + "<Default Extension=\"fdseq\" ContentType=\"application/vnd.ms-package.xps-fixeddocumentsequence+xml\"/>"
                    + "<Default Extension=\"fdoc\" ContentType=\"application/vnd.ms-package.xps-fixeddocument+xml\"/>"
                    + "<Default Extension=\"fpage\" ContentType=\"application/vnd.ms-package.xps-fixedpage+xml\"/>"
                    + "<Default Extension=\"png\" ContentType=\"image/png\"/></Types>");
                Add(zip, "_rels/.rels", Relationship(xpsNamespace + "/fixedrepresentation", "/FixedDocumentSequence.fdseq"));
                Add(zip, "FixedDocumentSequence.fdseq", "<FixedDocumentSequence xmlns=\"" + xpsNamespace + "\"><DocumentReference Source=\"/Documents/1/FixedDocument.fdoc\"/></FixedDocumentSequence>");

                StringBuilder fixedDocument = new StringBuilder("<FixedDocument xmlns=\"" + xpsNamespace + "\">");
                for (int i = 1; i <= pages.Count; i++)
                {
                    string image = "/Resources/Images/" + i + ".png";
                    fixedDocument.Append("<PageContent Source=\"/Documents/1/Pages/" + i + ".fpage\"/>");
                    Add(zip, "Documents/1/Pages/" + i + ".fpage", "<FixedPage xmlns=\"" + xpsNamespace + "\" Width=\"" + width + "\" Height=\"" + height + "\" xml:lang=\"und\">"
                        + "<Path Data=\"M 0,0 L " + width + ",0 " + width + "," + height + " 0," + height + " z\"><Path.Fill>"
                        + "<ImageBrush ImageSource=\"" + image + "\" Viewbox=\"0,0," + width + "," + height + "\" ViewboxUnits=\"Absolute\" Viewport=\"0,0," + width + "," + height + "\" ViewportUnits=\"Absolute\"/>"
                        + "</Path.Fill></Path></FixedPage>");
                    Add(zip, "Documents/1/Pages/_rels/" + i + ".fpage.rels", Relationship(xpsNamespace + "/required-resource", image));
                    using (Stream stream = zip.CreateEntry(image.Substring(1)).Open())
                    {
                        stream.Write(pages[i - 1], 0, pages[i - 1].Length);
                    }
                }
                fixedDocument.Append("</FixedDocument>");
                Add(zip, "Documents/1/FixedDocument.fdoc", fixedDocument.ToString());
            }
        }

        private static string Relationship(string type, string target)
        {
            return "<Relationships xmlns=\"http://schemas.openxmlformats.org/package/2006/relationships\"><Relationship Id=\"R0\" Type=\"" + type + "\" Target=\"" + target + "\"/></Relationships>";
        }

        private static void Add(ZipArchive zip, string name, string xml)
        {
            using (StreamWriter writer = new StreamWriter(zip.CreateEntry(name).Open(), new UTF8Encoding(false)))
            {
                writer.Write("<?xml version=\"1.0\" encoding=\"utf-8\"?>" + xml);
            }
        }
    }
}
