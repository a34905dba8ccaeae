// Stand-in for PdfSharp.Xps (not served): the XPS document model, reduced to what XpsConverter
// reads. Opens an XPS package and collects its fixed pages with the image that fills each page,
// as XpsDocumentWriter writes them.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Xml;

namespace PdfSharp.Xps.XpsModel
{
    public class XpsDocument : IDisposable
    {
        internal class Page
        {
            public double Width;  // 1/96 inch
            public double Height;
            public byte[] Image;
        }

        internal List<Page> Pages { get; } = new List<Page>();

        private XpsDocument()
        {
        }

        public static XpsDocument Open(string path)
        {
            XpsDocument document = new XpsDocument();
            using (ZipArchive zip = ZipFile.OpenRead(path))
            {
                XmlDocument rels = Load(zip, "/_rels/.rels");
                foreach (XmlElement sequence in Select(Load(zip, Select(rels, "Relationship")[0].GetAttribute("Target")), "DocumentReference"))
                {
                    foreach (XmlElement content in Select(Load(zip, sequence.GetAttribute("Source")), "PageContent"))
                    {
                        XmlDocument fixedPage = Load(zip, content.GetAttribute("Source"));
                        // Only the first ImageBrush of a page is kept, and glyphs, paths and other
                        // page content are not read, unlike the PdfSharp.Xps model, which parses
                        // the fixed page's elements.
                        List<XmlElement> brushes = Select(fixedPage, "ImageBrush");
                        Page page = new Page
                        {
                            Width = double.Parse(fixedPage.DocumentElement.GetAttribute("Width"), CultureInfo.InvariantCulture),
                            Height = double.Parse(fixedPage.DocumentElement.GetAttribute("Height"), CultureInfo.InvariantCulture)
                        };
                        if (brushes.Count > 0)
                        {
                            using (Stream stream = zip.GetEntry(brushes[0].GetAttribute("ImageSource").TrimStart('/')).Open())
                            using (MemoryStream image = new MemoryStream())
                            {
                                stream.CopyTo(image);
                                page.Image = image.ToArray();
                            }
                        }
                        document.Pages.Add(page);
                    }
                }
            }
            return document;
        }

        private static XmlDocument Load(ZipArchive zip, string part)
        {
            XmlDocument xml = new XmlDocument();
            using (Stream stream = zip.GetEntry(part.TrimStart('/')).Open())
            {
                xml.Load(stream);
            }
            return xml;
        }

        private static List<XmlElement> Select(XmlDocument xml, string localName)
        {
            List<XmlElement> elements = new List<XmlElement>();
            foreach (XmlNode node in xml.SelectNodes("//*[local-name()='" + localName + "']"))
            {
                elements.Add((XmlElement)node);
            }
            return elements;
        }

        public void Dispose()
        {
            Pages.Clear();
        }
    }
}
