/*
 * Starts the print-out program as a separate process with command-line switches and checks its
 * exit code and output files. One test exports the sample calculation to a PDF. It then decodes
 * the QR codes in the page images with ZXing to confirm that every part and blank appears. The
 * other test checks that a missing or malformed calcinfo file ends with exit code 8 and no
 * document.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using UglyToad.PdfPig;
using Xunit;
using ZXing;

public class ProgramTests
{
    static readonly string BinDirectory = AppDomain.CurrentDomain.BaseDirectory;
    static readonly string SampleDirectory = Path.GetFullPath(Path.Combine(BinDirectory, "..", "config", "SampleCalculation"));

    // Runs bin/fmPrintOut.exe under mono, as the README starts it.
    static int Run(params string[] args)
    {
        // Each argument is wrapped in double quotes, so paths containing spaces arrive as one
        // argument.
        ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + Path.Combine(BinDirectory, "fmPrintOut.exe") + "\" " + string.Join(" ", args.Select(a => "\"" + a + "\"")))
        {
            UseShellExecute = false,
            RedirectStandardOutput = true,
            RedirectStandardError = true
        };
        using (Process process = Process.Start(start))
        {
            // Draining both redirected streams in the background keeps a full pipe from stalling
            // the child before it exits.
            process.StandardOutput.ReadToEndAsync();
            process.StandardError.ReadToEndAsync();
            // Waits at most 120 seconds.
            Assert.True(process.WaitForExit(120000), "fmPrintOut did not end");
            return process.ExitCode;
        }
    }

    static string TempPath()
    {
        // A GUID keeps runs apart. There is no extension, because ".pdf" is appended to the export
        // name.
        return Path.Combine(Path.GetTempPath(), "fmprintout-" + Guid.NewGuid().ToString("N"));
    }

    [Fact]
    public void ExportWritesAPdfWhosePagesHoldThePartsOfTheSample()
    {
        string exportName = TempPath();
        try
        {
            int exitCode = Run("-calcInfo:" + Path.Combine(SampleDirectory, "calcinfo.xml"), "-viewInfo:" + Path.Combine(SampleDirectory, "viewinfo.xml"),
                "-exportDoc:pdf", "-exportName:" + exportName);

            Assert.Equal(0, exitCode);
            // With -exportDoc:pdf only the PDF is written.
            Assert.False(File.Exists(exportName + ".xps"));
            // Each part and each blank is printed with a QR code of its name.
            List<string> codes = new List<string>();
            using (PdfDocument pdf = PdfDocument.Open(exportName + ".pdf"))
            {
                Assert.Equal(1, pdf.NumberOfPages);
                foreach (var image in pdf.GetPages().SelectMany(page => page.GetImages()))
                {
                    Assert.True(image.TryGetPng(out byte[] png));
                    using (Bitmap bitmap = new Bitmap(new MemoryStream(png)))
                    {
                        // QR is the only format tried, and DecodeMultiple returns every code in
                        // one image.
                        Result[] results = new BarcodeReader { Options = { TryHarder = true, PossibleFormats = new[] { BarcodeFormat.QR_CODE } } }.DecodeMultiple(bitmap);
                        codes.AddRange(results.Select(r => r.Text));
                    }
                }
            }
            // Sorting ordinally makes the check independent of the order in which images and codes
            // were found.
            Assert.Equal(new[] { "Bridge 24-26", "Crown 11", "PMMA 98x20", "Splint upper", "Zirconia 98x16" }, codes.OrderBy(c => c, StringComparer.Ordinal));
        }
        finally
        {
            File.Delete(exportName + ".pdf");
        }
    }

    [Fact]
    public void MissingCalcInfoEndsWithoutReportAndBrokenCalcInfoWithModuleError()
    {
        string dir = TempPath();
        Directory.CreateDirectory(dir);
        try
        {
            string calcInfo = Path.Combine(dir, "calcinfo.xml");
            // The calcinfo file does not exist yet at this point.
            Assert.Equal(8, Run("-calcInfo:" + calcInfo, "-exportDoc:pdf"));
            Assert.False(File.Exists(Path.Combine(dir, "document.pdf")));

            // The height attribute holds text instead of a number.
            File.WriteAllText(calcInfo, "<calcinfo><blank index=\"0\" height=\"high\" /></calcinfo>");
            Assert.Equal(8, Run("-calcInfo:" + calcInfo, "-exportDoc:pdf"));
            Assert.False(File.Exists(Path.Combine(dir, "document.pdf")));
        }
        finally
        {
            Directory.Delete(dir, true);
        }
    }
}
