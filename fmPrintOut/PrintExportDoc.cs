namespace fmPrintOut
{
    using System;
    using System.Drawing.Printing;
    using System.Globalization;
    using System.IO;
    using Sylenix.Utils;
    using PdfSharp.Xps;
    using PdfSharp.Xps.XpsModel;

    /// <summary>
    /// Defines the <see cref="PrintExportDoc" />
    /// </summary>
    public static class PrintExportDoc
    {
        #region Constants
        /// <summary>
        /// Defines the xpsWriterName
        /// </summary>
        private const string xpsWriterName = "XPS Document Writer";
        #endregion

        #region Methods
        /// <summary>
        /// The PrintDoc
        /// </summary>
        /// <param name="printDocument">The printDocument<see cref="PrintDocument"/></param>
        /// <returns>The <see cref="bool"/></returns>
        public static bool PrintDoc(PrintDocument printDocument)
        {
            // Get Logger
            Logger _Logger = new Logger(typeof(PrintExportDoc), "PrintDoc");

            // Prints to whichever printer the document names at this point and returns true once
            // Print returns. Program calls this before ExportDoc, which switches the same document
            // to the XPS writer and to print-to-file. Reversing that order would send this print
            // into the file.
            try
            {
                if (printDocument == null)
                {
                    _Logger.Log_Info("printDocument is not available");
                    return false;
                }

                // Printer
                _Logger.Log_Info(string.Format("PrinterName: {0}", printDocument.PrinterSettings != null ? printDocument.PrinterSettings.PrinterName : string.Empty));

                printDocument.Print();
                return true;
            }
            catch (Exception ex)
            {
                _Logger.Log_Debug("Evaluate command line params ended with error " + ex.Message);
            }

            return false;
        }

        /// <summary>
        /// The ExportDoc
        /// </summary>
        /// <param name="printDocument">The printDocument<see cref="PrintDocument"/></param>
        /// <returns>The <see cref="bool"/></returns>
        public static bool ExportDoc(PrintDocument printDocument)
        {
            // Get Logger
            Logger _Logger = new Logger(typeof(PrintExportDoc), "ExportDoc");

            try
            {
                // only pdf/xps support right now
                if (CommandLineHandler.ExportDocFormat.ToLower(CultureInfo.InvariantCulture) != "xps"
                    && CommandLineHandler.ExportDocFormat.ToLower(CultureInfo.InvariantCulture) != "pdf")
                {
                    _Logger.Log_Debug("No known format");
                    return false;
                }

                // corresponding destination path to calcInfo.xml
                string dirName = Path.GetDirectoryName(CommandLineHandler.FilePath);
                string xpsPath = Path.Combine(dirName, "document.xps");
                string pdfPath = Path.Combine(dirName, "document.pdf");

                if (CommandLineHandler.ExportName != null && CommandLineHandler.ExportName.Length > 0)
                {
                    // With -exportName the extension is appended, not replaced: "C:\out\job7"
                    // becomes "C:\out\job7.xps" and "C:\out\job7.pdf". A bare name has an empty
                    // directory part, so the files land in the working directory.
                    string sourceDirName = Path.GetDirectoryName(CommandLineHandler.ExportName);

                    xpsPath = Path.Combine(sourceDirName, Path.GetFileName(CommandLineHandler.ExportName + ".xps"));
                    pdfPath = Path.Combine(sourceDirName, Path.GetFileName(CommandLineHandler.ExportName + ".pdf"));
                }

                // print to xps file first
                if (!PrintAsXPS(printDocument, xpsPath))
                {
                    _Logger.Log_Debug("PrintAsXPS unsuccessful");
                    return false;
                }

                // convert xps to pdf if needed
                if (CommandLineHandler.ExportDocFormat.ToLower(CultureInfo.InvariantCulture) == "pdf")
                {
                    // Wait before converting convet
                    WaitForXPSFilePrinted(xpsPath);

                    using (XpsDocument document = XpsDocument.Open(xpsPath))
                    {
                        XpsConverter.Convert(document, pdfPath, 0);
                    }

                    // remove xps
                    if (File.Exists(xpsPath))
                    {
                        File.Delete(xpsPath);
                    }
                }

                return true;
            }
            catch (Exception ex)
            {
                _Logger.Log_Debug("Evaluate command line params ended with error " + ex.Message);
            }

            return false;
        }

        /// <summary>
        /// The PrintAsXPS
        /// </summary>
        /// <param name="printDocument">The printDocument<see cref="PrintDocument"/></param>
        /// <param name="xpsPath">The xpsPath<see cref="string"/></param>
        /// <returns>The <see cref="bool"/></returns>
        private static bool PrintAsXPS(PrintDocument printDocument, string xpsPath)
        {
            // Get Logger
            Logger _Logger = new Logger(typeof(PrintExportDoc), "PrintAsXPS");

            if (printDocument == null)
            {
                return false;
            }

            // Find xps printer from installed printers
            string printerFound = string.Empty;
            // The loop does not break, so with several matches the last installed printer whose
            // name contains "XPS Document Writer", in any case, is used.
            foreach (string printerName in PrinterSettings.InstalledPrinters)
            {
                if (!string.IsNullOrEmpty(printerName) && printerName.ToLower(CultureInfo.InvariantCulture).Contains(xpsWriterName.ToLower(CultureInfo.InvariantCulture)))
                {
                    printerFound = printerName;
                }
            }

            // Without that printer the pages go through the XPS writer.
            if (string.IsNullOrEmpty(printerFound))
            {
                _Logger.Log_Debug("XPS printer not found, writing the XPS file directly.");
                XpsDocumentWriter.Print(printDocument, xpsPath);
                return true;
            }

            // Set printing params
            printDocument.PrinterSettings.PrinterName = printerFound; // XPS printer
            // These settings stay on the document after this call returns.
            printDocument.DefaultPageSettings.PrinterSettings.PrintToFile = true;
            printDocument.DefaultPageSettings.PrinterSettings.PrintFileName = xpsPath;

            // StandardPrintController prints without a progress dialog.
            printDocument.PrintController = new StandardPrintController();
            printDocument.Print();

            return true;
        }

        /// <summary>
        /// The WaitForXPSFilePrinted
        /// </summary>
        /// <param name="xpsPath">The xpsPath<see cref="string"/></param>
        private static void WaitForXPSFilePrinted(string xpsPath)
        {
            // Start time
            DateTime startTime = DateTime.Now;
            bool timerElapsed = false;

            // Busy-waits without sleeping until the file exists and opens with FileShare.None,
            // meaning no other handle holds it, or until 10 seconds pass. A timeout is not
            // reported; the conversion is tried anyway, and any failure surfaces in ExportDoc's
            // catch. Only IOException is absorbed here.
            do
            {
                if (File.Exists(xpsPath))
                {
                    // check for read/write access to the file created by previous print process
                    try
                    {
                        // Check if we can open file readwrite
                        File.Open(
                            xpsPath,
                            FileMode.Open,
                            FileAccess.ReadWrite,
                            FileShare.None
                        ).Close();

                        timerElapsed = true;
                    }
                    catch (IOException)
                    {
                    }
                }

                // If it takes longer than 10 secounds, quit
                if (DateTime.Now - startTime > new TimeSpan(0, 0, 10))
                {
                    timerElapsed = true;
                }
            }
            while (!timerElapsed);
        }
        #endregion
    }
}
