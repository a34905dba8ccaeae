/*
 * Tests the dental print document against the sample calculation read from the config directory. A
 * nested subclass drives OnPrintPage itself on page-sized bitmaps until HasMorePages is false.
 * This lets the pages actually drawn be compared with the total page number that Update stores in
 * the print data. Further tests check which parts are chosen in the All, Project and Selection
 * modes, and how a text group splits over pages and is restored by Reset.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using fmCalculationInfo;
using fmPrintDocument;
using landaRex;
using Xunit;

public class HDProjectPrintDocumentTests
{
    /// <summary>
    /// The sample lies one level above the test binaries, in config/SampleCalculation.
    /// </summary>
    static readonly string SampleDirectory = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "config", "SampleCalculation"));

    // Mono prints only to installed printers, so the pages are run here as the print system
    // runs them: on a bitmap in hundredths of an inch, A4 with 1 inch margins.
    class Document : HDProjectPrintDocument
    {
        /// <summary>
        /// Each page gets a fresh bitmap and Graphics. HasMorePages is read from the last page's
        /// event args, so at least one page is always drawn.
        /// </summary>
        public int PrintPages()
        {
            int pages = 0;
            PrintPageEventArgs e;
            do
            {
                using (Bitmap bitmap = new Bitmap(827, 1169))
                {
                    bitmap.SetResolution(100, 100);
                    using (Graphics graphics = Graphics.FromImage(bitmap))
                    {
                        // 827 × 1169 hundredths of an inch is 8.27 × 11.69 inches. The margin
                        // rectangle spans 100..727 by 100..1069, leaving 100 on every side.
                        e = new PrintPageEventArgs(graphics, new Rectangle(100, 100, 627, 969), new Rectangle(0, 0, 827, 1169), DefaultPageSettings);
                        OnPrintPage(e);
                        pages++;
                    }
                }
            } while (e.HasMorePages);
            return pages;
        }
    }

    static DentalPrintDataParams Params(float fontSize, int selectionMode)
    {
        // Every display option is on, so only the font size and the selection mode differ between
        // tests.
        return new DentalPrintDataParams
        {
            FontSize = fontSize, QRCodeImageSize = 150, NrDecimalDigits = 3, PaperName = "", PaperSource = "", PrintPartSelectionMode = selectionMode,
            PrintDisplayProjInfo = true, PrintDisplayMachine = true, PrintDisplayFixture = true, PrintDisplayBlank = true, PrintDisplayBlankQR = 1,
            PrintDisplayPartInfo = true, PrintDisplayPartTagId = true, PrintDisplayPartType = true, PrintDisplayPartUserInfo = true, PrintDisplayPartTools = true,
            PrintDisplayPartMillStatistic = true, PrintDisplayPartQR = "partname", PrintDisplayOverallTools = true, PrintDisplayOverallMillStatistic = true
        };
    }

    [Fact]
    public void PageCountOfTheDryPassMatchesThePagesPrinted()
    {
        CalculationInstance calc = CalculationReader.ReadCalculationFromDateDirectory(SampleDirectory, false, true);
        using (Document document = new Document())
        {
            DentalPrintData data = new DentalPrintData(document) { PartMode = DentalPrintData.PrintPartMode.Project, PictureModeSetting = DentalPrintData.PictureMode.None };

            // At 8.25 pt the sample fits on one page, and the stored total agrees.
            document.Update(calc, data, Params(8.25f, 0), null, new Dictionary<uint, Image>());
            Assert.Equal(1, document.PrintPages());
            Assert.Equal(1, data.TotalPageNr);

            data = new DentalPrintData(document) { PartMode = DentalPrintData.PrintPartMode.Project, PictureModeSetting = DentalPrintData.PictureMode.None };
            // A fresh print data object is used. At 20 pt the content spills onto further pages,
            // and the stored total must equal the pages drawn.
            document.Update(calc, data, Params(20f, 0), null, new Dictionary<uint, Image>());
            int pages = document.PrintPages();
            Assert.True(pages > 1);
            Assert.Equal(pages, data.TotalPageNr);
        }
    }

    [Fact]
    public void ProjectModeSelectsAllPartsOrOnlyThoseWithToolPaths()
    {
        CalculationInstance calc = CalculationReader.ReadCalculationFromDateDirectory(SampleDirectory, false, true);
        using (Document document = new Document())
        {
            DentalPrintData all = new DentalPrintData(document) { PartMode = DentalPrintData.PrintPartMode.All };
            document.Update(calc, all, Params(8.25f, 0), null, new Dictionary<uint, Image>());
            // All mode lists every part of the sample, in this order.
            Assert.Equal(new[] { "Crown 11", "Bridge 24-26", "Splint upper" }, all.PartSelectionPrintTextInfo.Select(p => p.Name));

            DentalPrintData withToolPaths = new DentalPrintData(document) { PartMode = DentalPrintData.PrintPartMode.Project };
            // Selection mode 1 in Project mode keeps only the parts with tool paths, leaving out
            // the splint.
            document.Update(calc, withToolPaths, Params(8.25f, 1), null, new Dictionary<uint, Image>());
            Assert.Equal(new[] { "Crown 11", "Bridge 24-26" }, withToolPaths.PartSelectionPrintTextInfo.Select(p => p.Name));
        }
    }

    [Fact]
    public void SelectionModeSelectsTheSelectedPartsOfEverySlot()
    {
        CalculationInstance calc = CalculationReader.ReadCalculationFromDateDirectory(SampleDirectory, false, true);
        // the first slot's blank holds no selected part, the second slot's blank the splint
        calc.Parts.Single(p => p.Name == "Splint upper").Selected = true;
        using (Document document = new Document())
        {
            DentalPrintData selected = new DentalPrintData(document) { PartMode = DentalPrintData.PrintPartMode.Selection };
            document.Update(calc, selected, Params(8.25f, 0), null, new Dictionary<uint, Image>());
            Assert.Equal(new[] { "Splint upper" }, selected.PartSelectionPrintTextInfo.Select(p => p.Name));
        }
    }

    [Fact]
    public void TextGroupLongerThanAPageFillsEveryPageAndIsWholeAgainAfterReset()
    {
        using (Document document = new Document())
        using (Font font = new Font("Arial", 10f))
        using (SolidBrush brush = new SolidBrush(Color.Black))
        using (Bitmap bitmap = new Bitmap(827, 1169))
        using (Graphics graphics = Graphics.FromImage(bitmap))
        {
            TextPrintable text = new TextPrintable(font);
            for (int i = 0; i < 25; i++)
                text.Add(new PrintUtil.TextLine("Line " + i, false));
            PrintPageEventArgs e = new PrintPageEventArgs(graphics, new Rectangle(100, 100, 627, 969), new Rectangle(0, 0, 827, 1169), document.DefaultPageSettings);

            // pages of ten lines, the group starting at the top of each
            List<int> linesPerPage = new List<int>();
            // The cap of 30 stops the loop if Printed never becomes true.
            while (!text.Printed && linesPerPage.Count < 30)
            {
                // Each call stands for a new page: the line count and position restart at zero,
                // and ten lines per page split 25 lines into 10, 10 and 5.
                int lineCount = 0, linesOnPage = 10;
                float verticalPos = 0;
                text.Print(e, brush, ref lineCount, ref linesOnPage, ref verticalPos, 0, true);
                linesPerPage.Add(lineCount);
            }
            Assert.Equal(new[] { 10, 10, 5 }, linesPerPage);

            // Reset brings back all 25 lines that printing took from the group and clears Printed.
            text.Reset();
            Assert.Equal(25, text.Count);
            Assert.False(text.Printed);
        }
    }
}
