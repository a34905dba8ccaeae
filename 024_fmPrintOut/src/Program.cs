/*
 * Runs the fmPrintOut command-line tool. It parses the arguments, sets the localisation language
 * and reads a calculation from the folder of the "-calcInfo:" path. It then loads any report
 * images, builds an HDProjectPrintDocument, and prints and/or exports it. All options pass through
 * CommandLineHandler's static state, so EvaluateCommandLineParameters runs before anything that
 * reads it. The return value is an ExitCode result.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using fmCalculationInfo;
using Sylenix.Utils;

using fmPrintDocument;

namespace fmPrintOut
{
    static class Program
    {
        #region Constants
        /// <summary>
        /// Resolved relative to the executable path in SetLanguage.
        /// </summary>
        private const string languageBasePath = @"..\..\config\Language\";
        private const string languageFileName = @"language.loc";
        #endregion

        #region Main Entry Point for the application.
        [STAThread]
        static int Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            Logger logger = new Logger("fmPrintOut.Program.Main");

            try
            {
                if ( !LogSettings.LocCfgExists() )
                {
                    // logging must be started to create loc file
                    LogSettings.SetLoggingEnabled( true );
                    LogSettings.SetRootLogLevel( LogLevel.INFO );
                    LogSettings.CheckActivation();
                }

                logger.Log_Debug("Call EvaluateCommandLineParameters", "Program.cs", 38, "fmPrintOut.Program.Main()");

                // Must come first, because SetLanguage, the calculation reader and the image
                // loading all read values that it sets.
                CommandLineHandler.EvaluateCommandLineParameters(args);

                logger.Log_Debug("Call SetDefaultLanguage", "Program.cs", 40, "fmPrintOut.Program.Main()");

                // Set the correct language for the calc info reader
                Program.SetLanguage((!String.IsNullOrEmpty(CommandLineHandler.Language)) ? CommandLineHandler.Language : "english");

                logger.Log_Debug("Create PrintDocument", "Program.cs", 42, "fmPrintOut.Program.Main()");

                // Reads from the directory of FilePath, not from the file itself; a null FilePath
                // gives a null directory, which is passed to the reader unchanged.
                CalculationInstance helicalInstance = CalculationReader.ReadCalculationFromDateDirectory(Path.GetDirectoryName(CommandLineHandler.FilePath), false, true);
                
                if (helicalInstance != null)
                {
                    // Load the images
                    Dictionary<uint, Image> reportImages = new Dictionary<uint, Image>();

                    // Images are keyed 0 for the base path and 1 to 19 for numbered siblings.
                    // Example: "-reportImage:C:\img\shot.png" loads "C:\img\shot.png" as key 0 and
                    // "C:\img\shot_01.png" through "C:\img\shot_19.png" as keys 1 to 19, skipping
                    // files that do not exist.
                    if (!String.IsNullOrEmpty(CommandLineHandler.ImagePath))
                    {
                        string imagePathNoExtension = Path.Combine(Path.GetDirectoryName(CommandLineHandler.ImagePath), Path.GetFileNameWithoutExtension(CommandLineHandler.ImagePath));
                        string completePicturePath = imagePathNoExtension + Path.GetExtension(CommandLineHandler.ImagePath);
                        // Backup solution
                        if (File.Exists(completePicturePath))
                        {
                            reportImages.Add(0, Image.FromFile(completePicturePath));
                        }

                        // The upper bound is exclusive, so there are at most 19 numbered files,
                        // and "{0:00}" pads each number to two digits.
                        for (uint pictRedCount = 1; pictRedCount < 20u; pictRedCount++)
                        {
                            completePicturePath = imagePathNoExtension + String.Format("_{0:00}", pictRedCount) + Path.GetExtension(CommandLineHandler.ImagePath);

                            if (File.Exists(completePicturePath))
                            {
                                reportImages.Add(pictRedCount, Image.FromFile(completePicturePath));
                            }
                        }
                    }

                    // Create print document
                    fmPrintDocument.HDProjectPrintDocument printDocument = new HDProjectPrintDocument();

                    // Get standard settings
                    fmPrintDocument.DentalPrintData printData = CalcInfoConverter.GetDentalPrintData(printDocument); 

                    fmPrintDocument.DentalPrintDataParams printStyle = CalcInfoConverter.GetDentalPrintDataParams();

                    // USER SETTINGS ON PRINT

                    printData.UseFixtureSlotPosition = false;
                    // Overwrites the BaseXY set by GetDentalPrintData with the integer read from
                    // the view file, cast without a range check.
                    printData.TopFrame = (DentalPrintData.FrameMode)printStyle.PrintSketchTopView;
                    printDocument.Update(helicalInstance, printData, printStyle, null, reportImages);
 
                    // Printing runs before export because ExportDoc redirects the same document's
                    // printer settings to the XPS file.
                    if(CommandLineHandler.PrintDoc)
                    {
                        PrintExportDoc.PrintDoc(printDocument);
                    }

                    if (CommandLineHandler.ExportDoc)
                    {
                        PrintExportDoc.ExportDoc(printDocument);
                    }

                    helicalInstance.Dispose();
                }
                else
                {
                    return ExitCode.EXC_MODULE();
                }
            }
            catch (Exception ex)
            {
                logger.Log_Debug("fmPrintOut ended with error " + ex.Message, "Program.cs", 44, "fmPrintOut.Program.Main()");

                // Exceptions and a null calculation give the error exit code; a failed print
                // or export still returns EXC_OK.
                return ExitCode.EXC_MODULE();
            }

            return ExitCode.EXC_OK();
        }
        #endregion

        #region Private Functions
        private static void SetLanguage( string languageId )
        {
            // Application.ExecutablePath includes the exe's file name, so the first ".." steps off
            // that name. For example, "C:\app\bin\fmPrintOut.exe\..\..\config\Language\" resolves
            // to "C:\app\config\Language\".
            string pathToLangauge = Path.Combine( Application.ExecutablePath, Program.languageBasePath);

            LocString.ClearDefaultPath();
            LocString.AddDefaultPath( pathToLangauge );
            LocString.SetDefaultFile( Program.languageFileName );
            LocString.SetDefaultLanguage( languageId );
        }
        #endregion
    }
}
