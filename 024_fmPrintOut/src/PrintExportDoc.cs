/*
 * Sends a prepared PrintDocument either to its configured printer or, for export, through an
 * installed XPS document-writer printer into a file, and optionally converts that file to PDF with
 * PdfSharp.Xps. ExportDoc takes output paths from CommandLineHandler and prints through
 * PrintAsXPS. For PDF it waits in WaitForXPSFilePrinted until the file can be opened exclusively,
 * then converts it and deletes it. PrintAsXPS leaves the document's printer settings pointing at
 * the file, so a normal print must happen before an export on the same document. Both public
 * methods log errors and return false instead of throwing.
 */
using System;
using Sylenix.Utils;
using System.Linq;
using System.Text;
using System.IO;
using System.Drawing.Printing;
using PdfSharp.Xps;
using PdfSharp.Xps.XpsModel;

namespace fmPrintOut
{
    public static class PrintExportDoc
    {
        #region Constants
        /// <summary>
        /// Matched as a case-insensitive substring of installed printer names, so a name such as
        /// "Microsoft XPS Document Writer" qualifies.
        /// </summary>
        private const string xpsWriterName = "XPS Document Writer";
        #endregion

        #region Public Static Functions
        public static bool PrintDoc(PrintDocument printDocument)
        {
            Logger logger = new Logger("fmPrintOut.PrintExportDoc.PrintDoc");

            try
            {
                // Check if printDocument is not valid
                if (printDocument == null)
                {
                    logger.Log_Info("printDocument is not available", "PrintExportDoc.cs", 23, "fmPrintOut.PrintExportDoc.PrintDoc()");

                    return false;
                }

                logger.Log_Info(String.Format("PrinterName: {0}", (printDocument.PrinterSettings != null) ? printDocument.PrinterSettings.PrinterName : string.Empty), "PrintExportDoc.cs", 26, "fmPrintOut.PrintExportDoc.PrintDoc()");

                // Prints with whatever printer and controller the document already has; true only
                // means that Print returned without throwing.
                printDocument.Print();


                return true;

            }
            catch (Exception exc)
            {
                logger.Log_Debug("Evaluate command line params ended with error " + exc.Message, "PrintExportDoc.cs", 27, "fmPrintOut.PrintExportDoc.PrintDoc()");
            }

            return false;
        }

        public static bool ExportDoc(PrintDocument printDocument)
        {
            Logger logger = new Logger("fmPrintOut.PrintExportDoc.ExportDoc");

            try
            {
                // Check if format is neither xps nor pdf
                if ( (CommandLineHandler.ExportDocFormat.ToLower() != "xps") && (CommandLineHandler.ExportDocFormat.ToLower() != "pdf") )
                {
                    logger.Log_Debug("No known format", "PrintExportDoc.cs", 46, "fmPrintOut.PrintExportDoc.ExportDoc()");

                    return false;
                }

                // By default, output goes to document.xps or document.pdf beside the calculation
                // file. If FilePath is null, Path.GetDirectoryName returns null and Path.Combine
                // throws, which the catch turns into false.
                string projFilePathDir = Path.GetDirectoryName(CommandLineHandler.FilePath);
                string xspPath = Path.Combine(projFilePathDir, "document.xps");
                string pdfPath = Path.Combine(projFilePathDir, "document.pdf");

                if (CommandLineHandler.ExportName != null && CommandLineHandler.ExportName.Length > 0)
                {
                    // Example: ExportName "C:\out\report" gives "C:\out\report.xps" and
                    // "C:\out\report.pdf". The extension is appended rather than substituted, so
                    // "report.pdf" would give "report.pdf.pdf".
                    string exportPathDir = Path.GetDirectoryName(CommandLineHandler.ExportName);
                    xspPath = Path.Combine(exportPathDir, Path.GetFileName(CommandLineHandler.ExportName + ".xps"));
                    pdfPath = Path.Combine(exportPathDir, Path.GetFileName(CommandLineHandler.ExportName + ".pdf"));
                }

                if (!PrintExportDoc.PrintAsXPS(printDocument, xspPath))
                {
                    logger.Log_Debug("PrintAsXPS unsuccessful", "PrintExportDoc.cs", 56, "fmPrintOut.PrintExportDoc.ExportDoc()");

                    return false;
                }

                // Export as PDF from XPS if required
                if (CommandLineHandler.ExportDocFormat.ToLower() == "pdf")
                {
                    // Polls until the XPS file exists and can be opened exclusively, or until ten
                    // seconds pass, before the file is opened for conversion.
                    PrintExportDoc.WaitForXPSFilePrinted(xspPath);

                    using (XpsDocument xpsInput = XpsDocument.Open(xspPath))
                    {
                        XpsConverter.Convert(xpsInput, pdfPath, 0);
                    }


                    // Remove temp xps file if exists
                    if (File.Exists(xspPath))
                    {
                        // The XPS file is only an intermediate step for PDF; for the "xps" format
                        // it is the result and is kept.
                        File.Delete(xspPath);
                    }
                }

                return true;

            }
            catch (Exception exc)
            {
                logger.Log_Debug("Evaluate command line params ended with error " + exc.Message, "PrintExportDoc.cs", 74, "fmPrintOut.PrintExportDoc.ExportDoc()");
            }

            return false;
        }

        private static bool PrintAsXPS(PrintDocument printDocument, string xpsPath)
        {
            Logger logger = new Logger("fmPrintOut.PrintExportDoc.PrintAsXPS");

            // Check if printDocument is not valid
            if (printDocument == null)
            {
                return false;
            }

            string xpsPrinterName = String.Empty;

            // If several installed printers match, the last one enumerated is used.
            foreach (string printerName in PrinterSettings.InstalledPrinters)
            {
                if (!String.IsNullOrEmpty(printerName) && printerName.ToLower().Contains(PrintExportDoc.xpsWriterName.ToLower()))
                {
                    xpsPrinterName = printerName;
                }
            }

            if (String.IsNullOrEmpty(xpsPrinterName))
            {
                logger.Log_Debug("XPS printer not found. Please make sure a printer named such as 'Microsoft XPS Document Writer' exists on this system.", "PrintExportDoc.cs", 102, "fmPrintOut.PrintExportDoc.PrintAsXPS()");

                return false;
            }

            // Specify the printer to use.
            printDocument.PrinterSettings.PrinterName = xpsPrinterName;

            // Print to file rather than to a physical printer.
            printDocument.DefaultPageSettings.PrinterSettings.PrintToFile = true;
            printDocument.DefaultPageSettings.PrinterSettings.PrintFileName = xpsPath;

            // Eliminate the print dialog, so that no print UI appears. 
            // Printing begins as soon as the Print() method is called.
            printDocument.PrintController = new StandardPrintController();

            // StandardPrintController shows no dialog, and the print-to-file settings above send
            // the output to xpsPath.
            printDocument.Print();

            return true;
        }

        /// <summary>
        /// Busy-waits, with no sleep, until the file exists and opens with FileShare.None, meaning
        /// no other handle holds it; an IOException just repeats the attempt. After ten seconds it
        /// returns regardless, and ExportDoc goes on with the file in whatever state it is.
        /// </summary>
        private static void WaitForXPSFilePrinted(string xpsPath)
        {
            DateTime currDate = DateTime.Now;
            bool done = false;
            do
            {
                if (File.Exists(xpsPath))
                {
                    try
                    {
                        File.Open(xpsPath, FileMode.Open, FileAccess.ReadWrite, FileShare.None).Close();
                        done = true;
                    }
                    catch (IOException)
                    {
                        // Nothing to do
                    }
                }

                if (DateTime.Now - currDate > new TimeSpan(0, 0, 10))
                {
                    done = true;
                }
            } while (!done);
        }
        #endregion
    }
}
