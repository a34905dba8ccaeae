/*
 * Entry point that turns a stored calculation into a printed or exported report, controlled by
 * command-line switches. Main enables debug logging when no local log configuration exists, parses
 * the arguments into CommandLineHandler and sets the localisation language. It then reads the
 * calculation from the directory of the -calcInfo: path, loads optional report images and builds
 * an HDProjectPrintDocument with data and params from CalcInfoConverter. Finally it prints and/or
 * exports that document through PrintExportDoc. It returns EXC_OK when a calculation was read and
 * no exception escaped, and EXC_MODULE otherwise.
 */
namespace fmPrintOut
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;
    using fmCalculationInfo;
    using fmPrintDocument;
    using Sylenix.Utils;

    /// <summary>
    /// Defines the <see cref="Program" />
    /// </summary>
    static class Program
    {
        #region Constants
        /// <summary>
        /// SetLanguage combines this with the executable's full path, including its file name. For
        /// example, C:\app\bin\x.exe gives C:\app\bin\x.exe\..\..\config\Language\, which resolves
        /// to C:\app\config\Language\.
        /// </summary>
        private const string languageBasePath = "..\\..\\config\\Language\\";
        private const string languageFileName = "language.loc";
        #endregion
        #region Methods

        /// <summary>
        /// The Main
        /// </summary>
        /// <param name="args">The args<see cref="string[]"/></param>
        [STAThread]
        static int Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // Get Logger
            Logger _Logger = new Logger(typeof(Program), "Main");

            try
            {
                // Enable Logging
                if (!LogSettings.LocCfgExists())
                {
                    // Enable logging on debug
                    LogSettings.SetLoggingEnabled(true);
                    LogSettings.SetRootLogLevel(LogLevel.DEBUG);
                    LogSettings.CheckActivation();
                }

                // Parse the additional args
                _Logger.Log_Debug("Call EvaluateCommandLineParameters");
                // This must run before SetLanguage, the calculation read and CalcInfoConverter.
                // All of them take their paths and options from the static state this call fills
                // in.
                CommandLineHandler.EvaluateCommandLineParameters(args);

                // Set language
                _Logger.Log_Debug("Call SetDefaultLanguage");
                // Falls back to "english" when no -s:language: argument was given.
                SetLanguage(!string.IsNullOrEmpty(CommandLineHandler.Language) ? CommandLineHandler.Language : "english");

                // Create document
                _Logger.Log_Debug("Create PrintDocument");

                // Get calc instance
                CalculationInstance calcInst = CalculationReader.ReadCalculationFromDateDirectory(System.IO.Path.GetDirectoryName(CommandLineHandler.FilePath), false, true);
                // When no calculation is read, no report is built and the exit code is EXC_MODULE.
                if (calcInst != null)
                {
                    // Generate Images
                    Dictionary<UInt32, Image> images = new Dictionary<UInt32, Image>();

                    // load images from path given
                    if (!string.IsNullOrEmpty(CommandLineHandler.ImagePath))
                    {
                        // Base path for clean 
                        string filePathClean = System.IO.Path.Combine(
                            System.IO.Path.GetDirectoryName(CommandLineHandler.ImagePath),
                            System.IO.Path.GetFileNameWithoutExtension(CommandLineHandler.ImagePath));

                        // Factory image
                        string factoryImage = filePathClean + System.IO.Path.GetExtension(CommandLineHandler.ImagePath);
                        if (System.IO.File.Exists(factoryImage))
                        {
                            // The image whose name matches the -reportImage: path exactly is
                            // stored under key 0.
                            images.Add(0, Image.FromFile(factoryImage));
                        }

                        // Numbered siblings are looked up with a two-digit suffix from 01 to 19.
                        // For example, C:\r\img.png leads to checks for C:\r\img_01.png through
                        // C:\r\img_19.png. Each file is checked on its own, so gaps in the
                        // numbering are allowed, and each key equals its suffix number.
                        for (uint i = 1; i < 20; i++)
                        {
                            // Build file name
                            string siblingImage = filePathClean + string.Format("_{0:00}", i) + System.IO.Path.GetExtension(CommandLineHandler.ImagePath);
                            if (System.IO.File.Exists(siblingImage))
                            {
                                images.Add(i, Image.FromFile(siblingImage));
                            }
                        }
                    }

                    // Create print document
                    HDProjectPrintDocument document = new HDProjectPrintDocument();
                    DentalPrintData printData = CalcInfoConverter.GetDentalPrintData(document);
                    DentalPrintDataParams printDataParams = CalcInfoConverter.GetDentalPrintDataParams();

                    printData.UseFixtureSlotPosition = false;
                    // The integer read from printSketchTopView replaces the FrameMode.Default set
                    // by GetDentalPrintData.
                    printData.TopFrame = (DentalPrintData.FrameMode)printDataParams.PrintSketchTopView;

                    document.Update(calcInst, printData, printDataParams, null, images);

                    // Printing runs before exporting when both are requested. Export reassigns the
                    // document's printer name whenever an XPS printer is installed, so printing
                    // first uses the document's original printer. The bool results of both calls
                    // do not affect the exit code.
                    if (CommandLineHandler.PrintDoc)
                    {
                        // Execute print doc
                        PrintExportDoc.PrintDoc(document);
                    }

                    if (CommandLineHandler.ExportDoc)
                    {
                        // export doc
                        PrintExportDoc.ExportDoc(document);
                    }

                    // dispose
                    calcInst.Dispose();
                }
                else
                {
                    return ExitCode.EXC_MODULE();
                }
            }
            catch (Exception ex)
            {
                _Logger.Log_Debug("fmPrintOut ended with error " + ex.Message);

                // Any exception thrown before this point, including from Update, printing or
                // export, is logged at debug level and returns EXC_MODULE.
                return ExitCode.EXC_MODULE();
            }

            return ExitCode.EXC_OK();
        }

        /// <summary>
        /// The SetLanguage
        /// </summary>
        /// <param name="languageId">The languageId<see cref="string"/></param>
        private static void SetLanguage(string languageId)
        {
            // Set Language
            string languageBasePathToUse = System.IO.Path.Combine(Application.ExecutablePath, languageBasePath); ;

            LocString.ClearDefaultPath();
            LocString.AddDefaultPath(languageBasePathToUse);
            LocString.SetDefaultFile(languageFileName);
            LocString.SetDefaultLanguage(languageId);
        }
        #endregion
    }
}
