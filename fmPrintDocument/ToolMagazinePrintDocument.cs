/*
 * Prints the tool magazines as one table per magazine, with a dated title line and page numbering
 * on every page. The constructor loads fonts and paper settings, then builds the content as text
 * blocks. On the first page of a run, each page event performs a dry run of all pages on an
 * off-screen surface to learn the total page count. It then resets and draws the real page: the
 * header, followed by blocks until one no longer fits. A block that does not fit is continued on
 * the next page, which is requested through HasMorePages.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;

using fmPrintDocument;
using Sylenix.Utils;
using System.Windows.Forms;
using landaRex;
using fmCalculationInfo;
using TextLine = landaRex.fmPrintUtil.TextLine;

namespace fmPrintDocument
{
    public class ToolMagazinePrintDocument: PrintDocument
    {
        private ToolMagazinePrintData mData = null;

        protected ToolMagazinePrintData Data { get { return mData; } }

        /// <summary>
        /// Fonts must be loaded before CreateContent, since every text block is created with the
        /// document font current at that moment.
        /// </summary>
        public ToolMagazinePrintDocument(List<ToolMagazineCalcInfo> magazines, ToolMagazinePrintDataParams dataParams)
        {
            mData = new ToolMagazinePrintData(this, magazines);
            Data.LoadFontSize(dataParams);
            Data.LoadSettings(dataParams);
            CreateContent();
        }

        /// <summary>
        /// Rebuilds the block list from scratch. Null magazines are skipped and do not count as
        /// first, so for [A, null, B] the blocks are table A, a separator of three blank lines,
        /// then table B.
        /// </summary>
        private void CreateContent()
        {
            Data.Printables.Clear();
            if (Data.ToolMagazines != null)
            {
                bool first = true;

                foreach (ToolMagazineCalcInfo magazine in Data.ToolMagazines)
                {
                    if (magazine != null)
                    {
                        TextPrintable printable;

                        if (!first)
                        {
                            TextPrintable separator = Data.CreateNewTextPrintable();
                            for (int i = 0; i < 3; i++)
                                separator.Add(new TextLine("", false));
                        }

                        printable = Data.CreateNewTextPrintable();

                        CreateToolMagazineTable(printable, magazine);

                        first = false;
                    }
                }
            }
        }

        /// <summary>
        /// The dry run draws onto a 1x1 bitmap that uses the printer graphics' resolution, with the
        /// same bounds and page settings, and repeats the page event until there are no more pages
        /// or the run is cancelled. The nested calls see InitiatePrint as false, so they do not
        /// start another dry run, and the last one sets TotalPageNr through EndPrintPage.
        /// </summary>
        private void CalculatePrintPreview(PrintPageEventArgs e)
        {
            if (e == null)
                return;
            using (Bitmap bitmap = new Bitmap(1, 1, e.Graphics))
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                PrintPageEventArgs preView = new PrintPageEventArgs(g, e.MarginBounds, e.PageBounds, e.PageSettings);
                do
                    OnPrintPage(preView);
                while (preView.HasMorePages && !preView.Cancel);
            }
        }

        // Die Tabelle für die Werkzeugmagazine
        private void CreateToolMagazineTable(TextPrintable textPrintable, ToolMagazineCalcInfo toolMagazine)
        {
            // Null input adds nothing to the block.
            if (textPrintable == null || toolMagazine == null)
                return;

            textPrintable.Add(new TextLine(toolMagazine.Name, String.Empty, true, true));

            using (Bitmap bmp = new Bitmap(1, 1))
            using (Graphics g = Graphics.FromImage(bmp))
            {
                // Width of one digit in the document font, added as padding to every fixed-width
                // column.
                float additionalSpace = g.MeasureString("0", Data.FontDocText).Width;

                List<ColumnStyle> columStyles = new List<ColumnStyle>();

                // Für die Formatierung wird folgendes Format angenommen:
                // Laufnummer, Werkzeugnummer, Werkzeugtyp, Bezeichnung, Durchmesser, Länge

                List<String> title = new List<string>();
                List<HorizontalAlignment> titleAlignments = new List<HorizontalAlignment>();
                List<HorizontalAlignment> dataAlignments = new List<HorizontalAlignment>();

                // Laufnummer: Breite: genug um 0000 darzustellen, mindestens aber so viel wie Text
                title.Add((new LocString("General_Position", "Position")).GetString());
                // Each fixed column width is the padding plus the larger of the title width and a
                // four-digit sample. With a title of 50, a sample of 30 and padding of 8 units,
                // this gives 58.
                columStyles.Add(new ColumnStyle(SizeType.Absolute, additionalSpace +
                    Math.Max(g.MeasureString(title[title.Count - 1], Data.FontDocText).Width, g.MeasureString("0000", Data.FontDocText).Width)));
                titleAlignments.Add(HorizontalAlignment.Left);
                dataAlignments.Add(HorizontalAlignment.Center);

                // Werkzeugnummer: Breite: genug um 0000 darzustellen, mindestens aber so viel wie Text
                title.Add((new LocString("General_Number", "Number")).GetString());
                columStyles.Add(new ColumnStyle(SizeType.Absolute, additionalSpace +
                    Math.Max(g.MeasureString(title[title.Count - 1], Data.FontDocText).Width, g.MeasureString("0000", Data.FontDocText).Width)));
                titleAlignments.Add(HorizontalAlignment.Left);
                dataAlignments.Add(HorizontalAlignment.Center);

                // Werkzeugtyp: Breite: genug um 16 Zeichen darzustellen, mindestens aber so viel wie Text
                title.Add((new LocString("General_Type", "Type")).GetString());
                // The type column reserves room for sixteen digits.
                columStyles.Add(new ColumnStyle(SizeType.Absolute, additionalSpace +
                    Math.Max(g.MeasureString(title[title.Count - 1], Data.FontDocText).Width, g.MeasureString("0000000000000000", Data.FontDocText).Width)));
                titleAlignments.Add(HorizontalAlignment.Left);
                dataAlignments.Add(HorizontalAlignment.Left);

                // Bezeichnung: Breite: der restliche Platz
                title.Add((new LocString("General_Name", "Name")).GetString());
                // This is the only percent column, so the name takes whatever width the fixed
                // columns leave.
                columStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
                titleAlignments.Add(HorizontalAlignment.Left);
                dataAlignments.Add(HorizontalAlignment.Left);

                // Durchmesser: Breite: genug um 0000 mm darstellen, mindestens aber so viel wie Text
                title.Add((new LocString("Math_Diameter", "Diameter")).GetString());
                // Sized for a four-digit value followed by the localized millimetre unit, as the
                // data rows print it.
                columStyles.Add(new ColumnStyle(SizeType.Absolute, additionalSpace +
                    Math.Max(g.MeasureString(title[title.Count - 1], Data.FontDocText).Width, g.MeasureString("0000 " + (new LocString("Math_Millimeter_Short", "mm")).GetString(), Data.FontDocText).Width)));
                titleAlignments.Add(HorizontalAlignment.Right);
                dataAlignments.Add(HorizontalAlignment.Right);

                // Länge: Breite: genug um 0000 mm darstellen, mindestens aber so viel wie Text
                title.Add((new LocString("Math_Length", "Length")).GetString());
                columStyles.Add(new ColumnStyle(SizeType.Absolute, additionalSpace +
                    Math.Max(g.MeasureString(title[title.Count - 1], Data.FontDocText).Width, g.MeasureString("0000 " + (new LocString("Math_Millimeter_Short", "mm")).GetString(), Data.FontDocText).Width)));
                titleAlignments.Add(HorizontalAlignment.Right);
                dataAlignments.Add(HorizontalAlignment.Right);

                // The title, width and alignment lists are matched by index across all six
                // columns. A new column needs an entry in each list and in both forms of data row.
                textPrintable.Add(new TextLine(title, false, false, true, TextLine.TableType.MiddleAlign, columStyles, titleAlignments));

                string emptyString = (new LocString("General_NoName", "No name")).GetString();

                List<ToolCalcInfo> tools = toolMagazine.Tools;

                if (tools != null && tools.Count > 0)
                {
                    int positionNr = 1;
                    foreach (ToolCalcInfo current in tools)
                    {
                        // Null entries produce no row.
                        if (current != null)
                        {
                            // A tool without a name prints only its position and dashes. It does
                            // not advance positionNr, so the next named tool repeats the same position
                            // number.
                            if (String.IsNullOrEmpty(current.Name))
                            {
                                List<String> noMilling = new List<string>();
                                noMilling.Add(positionNr.ToString());
                                noMilling.Add("-");
                                noMilling.Add("-");
                                noMilling.Add("-");
                                noMilling.Add("-");
                                noMilling.Add("-");
                                textPrintable.Add(new TextLine(noMilling, false, false, true, TextLine.TableType.UpperBelowLower, columStyles, dataAlignments));
                            }
                            else
                            {
                                int nr = current.ID;
                                int type = current.Type;
                                string typeName = (new LocString(current.LocTypeName)).GetString();
                                // The table shows the diameter, twice the stored radius, so a
                                // radius of 3 prints as 6 mm. Both numbers use the current
                                // culture's number format.
                                double dia = current.Radius * 2;
                                double length = current.Length;

                                List<String> data = new List<string>();
                                data.Add(positionNr.ToString());
                                data.Add(nr.ToString());
                                data.Add(typeName);
                                data.Add(current.Name);
                                data.Add(dia.ToString() + " " + (new LocString("Math_Millimeter_Short", "mm")).GetString());
                                data.Add(length.ToString() + " " + (new LocString("Math_Millimeter_Short", "mm")).GetString());
                                textPrintable.Add(new TextLine(data, false, false, true, TextLine.TableType.UpperBelowLower, columStyles, dataAlignments));
                                positionNr++;
                            }
                        }
                    }
                }
            }
        }

        // see when a new page shall be printed
        protected override void OnPrintPage(PrintPageEventArgs e)
        {
            // The base call raises the PrintPage event for any attached handlers.
            base.OnPrintPage(e);

            // Needed for print preview
            if (Data.InitiatePrint)
            {
                Data.ResetPrintPageData();
                CalculatePrintPreview(e);
                Data.ResetPrintPageData();
            }

            int lineCount = 0;
            // Number of lines that fit between the margins, rounded. A margin height of 1000 with
            // a line height of 18.4 gives 54.
            int linesOnPage = (int)Math.Round((double)(e.MarginBounds.Height / Data.FontDocText.GetHeight(e.Graphics)));
            float verticalPos = 0;

            int lineDataBegin = lineCount;

            using (SolidBrush brush = new SolidBrush(Color.Black))
            {
                DrawHeader(e, brush, ref lineCount, ref verticalPos);

                lineDataBegin = lineCount;

                bool isFirstPrintableOnPage = true;
                // We try to print on page until page is full or all the text has been printed
                while (true)
                {
                    IPrintable printable = Data.GetNextPrintableToPrint();
                    // With no block left, the run ends here and the page total is recorded.
                    if (printable == null || printable.Printed)
                    {
                        Data.EndPrintPage(e);
                        e.HasMorePages = false;
                        break;
                    }

                    printable.Print(e, brush, ref lineCount, ref linesOnPage, ref verticalPos, lineDataBegin, isFirstPrintableOnPage);

                    // An unfinished block means the page is full. The next page event resumes that
                    // block, with isFirstPrintableOnPage true again.
                    if (!printable.Printed)
                    {
                        Data.CurrentPageNr++;
                        e.HasMorePages = true;
                        break; // new page required
                    }

                    isFirstPrintableOnPage = false;
                }
            }
        }

        private void DrawHeader(PrintPageEventArgs e, SolidBrush brush, ref int lineCount, ref float verticalPos)
        {
            // Each position is the line index times the document font height below the top margin,
            // so the header and the blocks share one line grid.
            verticalPos = e.MarginBounds.Top + (lineCount * Data.FontDocText.GetHeight(e.Graphics));

            string date = System.DateTime.Now.ToShortDateString() + ", " + System.DateTime.Now.ToShortTimeString();

            string titleText = (new LocString("Milling_ToolMagazines", "Tool magazines")).GetString() + "   " + date;
            e.Graphics.DrawString(titleText, Data.FontDocText, brush, e.MarginBounds.Left, verticalPos, new StringFormat());

            // Far alignment at the right margin right-aligns the page label.
            StringFormat alignment = new StringFormat(StringFormat.GenericTypographic);
            alignment.Alignment = StringAlignment.Far;

            // During the dry run of the first print, TotalPageNr is still 0, but that output goes
            // only to the bitmap. The real pages show the counted total, for example "Page 2/5".
            string pageString = (new LocString("Form_Dialog_Print_Page", "Page")).GetString() + " " + Data.CurrentPageNr.ToString() + "/" + Data.TotalPageNr.ToString();
            e.Graphics.DrawString(pageString, Data.FontDocText, brush, e.MarginBounds.Right, verticalPos, alignment);

            lineCount += 1;

            verticalPos = e.MarginBounds.Top + (lineCount * Data.FontDocText.GetHeight(e.Graphics));
            landaRex.fmPrintUtil.DrawTextUnderLine(e.Graphics, Data.FontDocText, e.MarginBounds, verticalPos, true);
            // The underline sits on the second line, and one empty line follows before the
            // content.
            lineCount += 2;
        }
    }

}
