/*
 * Turns a list of tool magazines into a paginated printout. The constructor loads fonts and paper
 * settings, then builds one text printable per magazine, holding a heading line and a six-column
 * tool table, with printables of blank lines between magazines. Each page event draws a header,
 * then lets printables draw in turn until one runs out of space or none are left. The first page
 * event of a job runs a hidden pass over all pages on an offscreen graphics, so the header can
 * show the total page count, and then rewinds the shared print data before drawing the real page.
 */
using fmCalculationInfo;
using Sylenix.Utils;
using landaRex;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;

namespace fmPrintDocument
{
	public class ToolMagazinePrintDocument : PrintDocument
	{
        /// Needed for the print data
        protected ToolMagazinePrintData Data { get; }

        public ToolMagazinePrintDocument(List<ToolMagazineCalcInfo> magazines, ToolMagazinePrintDataParams dataParams)
        {
            // The data object is given this document, so LoadSettings changes this document's own
            // default page settings.
            Data = new ToolMagazinePrintData(this, magazines);

            // Write print data parameters
            Data.LoadFontSize(dataParams);
            // Fonts are loaded before CreateContent because the table column widths are measured
            // with the document font and every text printable is created with it.
            Data.LoadSettings(dataParams);

            // Fill the print data with all given magazines
            CreateContent();
        }

        /// Write all configured magazines into print data container.
        private void CreateContent()
        {
            // Clearing first keeps a repeated call from appending a second copy of the content.
            Data.Printables.Clear();

            if (Data.ToolMagazines != null)
            {
                // Cleared only after a non-null magazine, so null entries at the start add no
                // leading blank lines.
                bool isFirstMag = true;
                foreach (ToolMagazineCalcInfo mag in Data.ToolMagazines)
                {
                    if (mag is null)
                        continue;

                    // New magazine has three empty lines between the preceding and the current
                    if (!isFirstMag)
                    {
                        // E.g. magazines A, null, B give three printables: A's table, three blank
                        // lines, then B's table.
                        TextPrintable emptyLines = Data.CreateNewTextPrintable();
                        for (int i = 0; i < 3; i++)
                            emptyLines.Add(new PrintUtil.TextLine("", false));
                    }

                    // Magazine information
                    TextPrintable textPrintable = Data.CreateNewTextPrintable();

                    CreateToolMagazineTable(textPrintable, mag);

                    isFirstMag = false;
                }
            }
        }

        /// <summary>
        /// Runs the page logic for every page on a 1x1 bitmap created from the printer graphics, so
        /// nothing is drawn to the real output but the shared page counters still advance; the
        /// final page records the total page count through EndPrintPage.
        /// </summary>
        private void CalculatePrintPreview(PrintPageEventArgs e)
        {
            if (e == null)
                return;

            // Calculate Preview
            using (Bitmap bmp = new Bitmap(1, 1, e.Graphics))
            {
                using (Graphics gr = Graphics.FromImage(bmp))
                {
                    // The same event args are reused for every hidden page, with the real margin
                    // and page bounds so the line counts match the real pass; HasMorePages and
                    // Cancel, as set by OnPrintPage, drive the loop.
                    PrintPageEventArgs prevArgs = new PrintPageEventArgs(gr, e.MarginBounds, e.PageBounds, e.PageSettings);
                    do
                    {
                        OnPrintPage(prevArgs);
                    } while (prevArgs.HasMorePages && !prevArgs.Cancel);
                }
            }
        }

        /// <summary>
        /// Adds the magazine name as the first line, then a header row and one data row per tool.
        /// Widths are measured on a throwaway 1x1 bitmap graphics because no page graphics exists
        /// when the content is built.
        /// </summary>
        private void CreateToolMagazineTable(TextPrintable textPrintable, ToolMagazineCalcInfo toolMagazine)
        {
            if (textPrintable is null || toolMagazine is null)
                return;

            // Information about the tool magazine
            textPrintable.Add(new PrintUtil.TextLine(toolMagazine.Name, string.Empty, true, true));

            using (Bitmap emptyBitmap = new Bitmap(1, 1))
            {
                using (Graphics gr = Graphics.FromImage(emptyBitmap))
                {
                    LocString locStr;

                    // Width of one digit, added to every fixed column as spacing.
                    float indentation = gr.MeasureString("0", Data.FontDocText).Width;

                    List<string> tableHeader = new List<string>();

                    List<ColumnStyle> columnWidths = new List<ColumnStyle>();

                    List<HorizontalAlignment> alignmentsHeader = new List<HorizontalAlignment>();
                    List<HorizontalAlignment> alignmentsData = new List<HorizontalAlignment>();

                    locStr = new LocString("General_Position", "Position");
                    tableHeader.Add(locStr.GetString());
                    // A fixed column is as wide as its header or a sample value, whichever is
                    // wider, plus the spacing; e.g. with a digit 7 wide, a header 50 wide and a
                    // four-digit sample 28 wide, the column gets 57.
                    columnWidths.Add(new ColumnStyle(SizeType.Absolute, indentation + Math.Max(gr.MeasureString(tableHeader.Last(), Data.FontDocText).Width, gr.MeasureString("0000", Data.FontDocText).Width)));
                    alignmentsHeader.Add(HorizontalAlignment.Left);
                    alignmentsData.Add(HorizontalAlignment.Center);

                    locStr = new LocString("General_Number", "Number");
                    tableHeader.Add(locStr.GetString());
                    columnWidths.Add(new ColumnStyle(SizeType.Absolute, indentation + Math.Max(gr.MeasureString(tableHeader.Last(), Data.FontDocText).Width, gr.MeasureString("0000", Data.FontDocText).Width)));
                    alignmentsHeader.Add(HorizontalAlignment.Left);
                    alignmentsData.Add(HorizontalAlignment.Center);

                    locStr = new LocString("General_Type", "Type");
                    tableHeader.Add(locStr.GetString());
                    // Type values get room for sixteen digits.
                    columnWidths.Add(new ColumnStyle(SizeType.Absolute, indentation + Math.Max(gr.MeasureString(tableHeader.Last(), Data.FontDocText).Width, gr.MeasureString("0000000000000000", Data.FontDocText).Width)));
                    alignmentsHeader.Add(HorizontalAlignment.Left);
                    alignmentsData.Add(HorizontalAlignment.Left);

                    locStr = new LocString("General_Name", "Name");
                    tableHeader.Add(locStr.GetString());
                    // The name column is the only percent column, so it takes the width that the
                    // fixed columns leave.
                    columnWidths.Add(new ColumnStyle(SizeType.Percent, 100));
                    alignmentsHeader.Add(HorizontalAlignment.Left);
                    alignmentsData.Add(HorizontalAlignment.Left);

                    locStr = new LocString("Math_Diameter", "Diameter");
                    tableHeader.Add(locStr.GetString());
                    // Diameter and length columns fit a four-digit value followed by the localized
                    // millimetre abbreviation.
                    columnWidths.Add(new ColumnStyle(SizeType.Absolute, indentation + Math.Max(gr.MeasureString(tableHeader.Last(), Data.FontDocText).Width, gr.MeasureString("0000 " + (new LocString("Math_Millimeter_Short", "mm")).GetString(), Data.FontDocText).Width)));
                    alignmentsHeader.Add(HorizontalAlignment.Right);
                    alignmentsData.Add(HorizontalAlignment.Right);

                    locStr = new LocString("Math_Length", "Length");
                    tableHeader.Add(locStr.GetString());
                    columnWidths.Add(new ColumnStyle(SizeType.Absolute, indentation + Math.Max(gr.MeasureString(tableHeader.Last(), Data.FontDocText).Width, gr.MeasureString("0000 " + (new LocString("Math_Millimeter_Short", "mm")).GetString(), Data.FontDocText).Width)));
                    alignmentsHeader.Add(HorizontalAlignment.Right);
                    alignmentsData.Add(HorizontalAlignment.Right);

                    // Header and data rows share the same width list, so they line up column for
                    // column; only their alignment lists differ.
                    textPrintable.Add(new PrintUtil.TextLine(tableHeader, false,
                                                                        false, true,
                                                                        PrintUtil.TextLine.TableType.TableHeader,
                                                                        columnWidths, alignmentsHeader));

                    List<ToolCalcInfo> tools = toolMagazine.Tools;
                    if (!tools.IsNullOrEmpty())
                    {
                        // Place numbers start at 1 and advance for every non-null tool, named or
                        // not. Null entries are skipped without using up a number, so a list of
                        // named, null, unnamed, named prints places 1, 2, 3.
                        int toolPlaceNr = 1;
                        foreach (ToolCalcInfo tool in tools)
                        {
                            if (tool is null)
                                continue;

                            if (string.IsNullOrEmpty(tool.Name))
                            {
                                // An unnamed tool still occupies a place: its row keeps the place
                                // number and fills the other five columns with dashes.
                                List<string> emptyRow = new List<string>() { toolPlaceNr.ToString(), "-", "-", "-", "-", "-" };
                                textPrintable.Add(new PrintUtil.TextLine(emptyRow, false,
                                                        false, true,
                                                        PrintUtil.TextLine.TableType.TableData,
                                                        columnWidths, alignmentsData));
                            }
                            else
                            {
                                // Number
                                int nr = tool.ID;

                                // Type
                                string type = (new LocString(tool.LocTypeName)).GetString();

                                // Diameter
                                double diameter = tool.Radius * 2;

                                // Length
                                double length = tool.Length;

                                // Diameter is twice the stored radius; e.g. radius 3 prints as 6
                                // followed by the millimetre abbreviation. Values are formatted
                                // with double.ToString() without rounding.
                                List<string> rowValues = new List<string>() { toolPlaceNr.ToString(), nr.ToString(),
                                                                type, tool.Name, diameter.ToString() + " " + (new LocString("Math_Millimeter_Short", "mm")).GetString(),
                                                                length.ToString() + " " + (new LocString("Math_Millimeter_Short", "mm")).GetString()
                                                            };
                                textPrintable.Add(new PrintUtil.TextLine(rowValues, false,
                                                                false, true,
                                                                PrintUtil.TextLine.TableType.TableData,
                                                                columnWidths, alignmentsData));
                            }

                            toolPlaceNr++;
                        }
                    }
                }
            }
        }

        /// Draws the document on the current page.
        protected override void OnPrintPage(PrintPageEventArgs e)
        {
            base.OnPrintPage(e);

            // Assure default settings
            if (Data.InitiatePrint)
            {
                // InitiatePrint is true only on the first page event of a job. The first reset
                // rewinds counters and printables and clears the flag, so the nested calls of the
                // preview pass skip this block. The preview ends by setting the flag again through
                // EndPrintPage, so the second reset is needed to rewind the now-printed printables
                // and to clear the flag before the real page is drawn.
                Data.ResetPrintPageData();

                // Calculate Preview
                CalculatePrintPreview(e);

                // Assure default settings
                Data.ResetPrintPageData();
            }

            // Printer / Preview position on current document
            int DefaultLineStep = 0;
            // Number of text lines that fit between the margins; e.g. a margin height of 1000 and
            // a line height of 18.4 give 54.
            int linesOnPage = (int)Math.Round(e.MarginBounds.Height / Data.FontDocText.GetHeight(e.Graphics));
            float verticalPos = 0;
            int lineCharCount = DefaultLineStep;

            using (SolidBrush blackBrush = new SolidBrush(Color.Black))
			{
                // Page header
                DrawHeader(e, blackBrush, ref DefaultLineStep, ref verticalPos);

                // DrawHeader raises the line count from 0 to 3, so content starts below the title
                // line and the underline; Print receives that count as the start line.
                lineCharCount = DefaultLineStep;
                bool isFirstPrintableOnPage = true;

                // Print printables which are containing vertical text
                while (true)
                {
                    // Printables that finished on an earlier page are skipped by the lookup, so
                    // each page resumes with the one that ran out of space.
                    IPrintable printable = Data.GetNextPrintableToPrint();
                    if (printable is null || printable.Printed)
                    {
                        // No unprinted printable is left, so the job ends here and EndPrintPage
                        // records this page as the total.
                        Data.EndPrintPage(e);
                        e.HasMorePages = false;
                        return;
                    }

                    /// Let the active printable print its text and determine the new lineCount, verticalPos parameter.
                    /// The printable returns the horizontal lines which contain information regarding the horizontal part.
                    printable.Print(e, blackBrush, ref DefaultLineStep, ref linesOnPage, ref verticalPos, lineCharCount, isFirstPrintableOnPage);

                    // A printable that is still unprinted after Print has filled the page; the
                    // next page event continues it on a new page with the counter advanced.
                    if (!printable.Printed)
                    {
                        // We need a new page for more texts
                        ++Data.CurrentPageNr;
                        e.HasMorePages = true;
                        return;
                    }
                    else
                        isFirstPrintableOnPage = false;
                }
			}
        }

        // Page header
        private void DrawHeader(PrintPageEventArgs e, SolidBrush brush, ref int lineCount, ref float verticalPos)
		{
			verticalPos = e.MarginBounds.Top + (lineCount * Data.FontDocText.GetHeight(e.Graphics));

			// Date / Time print
			string date = DateTime.Now.ToShortDateString() + ", " + DateTime.Now.ToShortTimeString();
			LocString locPrint = new LocString("Milling_ToolMagazines", "Tool magazines");
			string strPrint = locPrint.GetString() + "   " + date;

			// First Line
			e.Graphics.DrawString(strPrint, Data.FontDocText, brush, (float)e.MarginBounds.Left, verticalPos, new StringFormat());

			// Far alignment with the right margin as the x position makes the page text end at the
			// right margin.
			StringFormat sf = new StringFormat(StringFormat.GenericTypographic);
			sf.Alignment = StringAlignment.Far;
			locPrint = new LocString("Form_Dialog_Print_Page", "Page");
			strPrint = locPrint.GetString() + " " + Data.CurrentPageNr;
			// During the preview pass the total still holds its earlier value, 0 on the first job;
			// the real pass sees the count recorded by the preview.
			strPrint += "/" + Data.TotalPageNr;

			// Second Line
			e.Graphics.DrawString(strPrint, Data.FontDocText, brush, (float)e.MarginBounds.Right, verticalPos, sf);
			++lineCount;

            verticalPos = e.MarginBounds.Top + (lineCount * Data.FontDocText.GetHeight(e.Graphics));

            // Third line
            PrintUtil.DrawTextUnderLine(e.Graphics, Data.FontDocText, e.MarginBounds, verticalPos, true);
            // Two more lines are reserved after the underline, which leaves lineCount at 3 while
            // verticalPos still points at the underline's line.
            lineCount += 2;
		}
    }
}
