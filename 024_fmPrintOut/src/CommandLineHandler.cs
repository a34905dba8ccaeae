/*
 * Parses the program's command-line arguments into static values that the rest of fmPrintOut reads
 * through read-only properties. EvaluateCommandLineParameters must run once at startup before
 * anything reads them; until then the properties return null, false or the "pdf" default. Each
 * argument is matched by prefix against the constants below, and the text after the prefix becomes
 * the value.
 */
using System;

using landaRex;
using Sylenix.Utils;

namespace fmPrintOut
{
    public static class CommandLineHandler
    {
        #region Constants
        private const string ExportDocID = "-exportDoc:";
        private const string ExportNameID = "-exportName:";
        /// <summary>
        /// Same text as ExportDocID, so one "-exportDoc:" argument both enables export and, when
        /// text follows the colon, supplies the format.
        /// </summary>
        private const string ExportDocAndFormatID = "-exportDoc:"; // "PDF"
        private const string PrintDocID = "-printDoc";
        private const string LanguageID = "-s:language:";
        private const string FilePathID = "-calcInfo:";
        private const string ViewPathID = "-viewInfo:";
        private const string ImagePathID = "-reportImage:";
        #endregion

        #region Public Attributes
        public static bool ExportDoc { get { return exportDoc; } }
        public static string ExportName { get { return exportName; } }
        public static string ExportDocFormat { get { return exportDocFormat; } }
        public static bool PrintDoc { get { return printDoc; } }
        public static string Language { get { return language; } }
        public static string FilePath { get { return filePath; } }
        public static string ViewPath { get { return viewPath; } }
        public static string ImagePath { get { return imagePath; } }
        #endregion

        #region Private Attributes
        private static bool exportDoc = false;
        private static string exportName = null;
        /// <summary>
        /// Export format used when "-exportDoc:" carries no text after the colon.
        /// </summary>
        private static string exportDocFormat = "pdf";
        private static bool printDoc = false;
        private static string language = null;
        private static string filePath = null;
        private static string viewPath = null;
        private static string imagePath = null;
        #endregion

        #region Public Static Functions
        /// <summary>
        /// Arguments are tested in the order of the else-if chain, and the first matching prefix
        /// wins. A repeated option overwrites the earlier value, and unknown arguments are ignored.
        /// A null element makes arg.Length throw; the catch logs it, and any later arguments are
        /// left unparsed.
        /// </summary>
        public static void EvaluateCommandLineParameters(string[] args)
        {
            Logger logger = new Logger("fmPrintOut.CommandLineHandler");

            try
            {
                logger.Log_Debug("Evaluate CommandLine Parameters", "CommandLineHandler.xaml.cs", 30, "fmPrintOut.CommandLineHandler.EvaluateCommandLineParameters()");

                if (args == null)
                {
                    return;
                }

                int exportDocID_Length = CommandLineHandler.ExportDocID.Length;
                int exportName_Length = CommandLineHandler.ExportNameID.Length;
                int ExportDocAndFormatID_Length = CommandLineHandler.ExportDocAndFormatID.Length;
                int printDocID_Length = CommandLineHandler.PrintDocID.Length;
                int language_Length = CommandLineHandler.LanguageID.Length;
                int filePath_Length = CommandLineHandler.FilePathID.Length;
                int viewPath_Length = CommandLineHandler.ViewPathID.Length;
                int imagePath_Length = CommandLineHandler.ImagePathID.Length;

                foreach (string arg in args)
                {
                    logger.Log_Debug("CommandLine - Arg: " + arg, "CommandLineHandler.cs", 38, "fmPrintOut.CommandLineHandler.EvaluateCommandLineParameters()");

                    // Length is checked before Substring so that short arguments cannot throw. The
                    // export and print options use >= and so match the bare prefix, while the
                    // value options further down use > and ignore a prefix with nothing after it.
                    if (arg.Length >= exportDocID_Length && StringUtil.EqualsNonCaseSensitive(arg.Substring(0, exportDocID_Length), CommandLineHandler.ExportDocID))
                    {
                        CommandLineHandler.exportDoc = true;

                        if (arg.Length > ExportDocAndFormatID_Length && StringUtil.EqualsNonCaseSensitive(arg.Substring(0, ExportDocAndFormatID_Length), CommandLineHandler.ExportDocAndFormatID))
                        {
                            // Example: "-exportDoc:xps" sets exportDoc and a format of "xps",
                            // while "-exportDoc:" alone sets exportDoc and keeps "pdf".
                            CommandLineHandler.exportDocFormat = arg.Substring(ExportDocAndFormatID_Length);
                        }
                    }
                    else if (arg.Length >= exportName_Length && StringUtil.EqualsNonCaseSensitive(arg.Substring(0, exportName_Length), CommandLineHandler.ExportNameID))
                    {
                        // Because this uses >=, "-exportName:" with nothing after it sets
                        // exportName to an empty string, which ExportDoc treats as no name.
                        CommandLineHandler.exportName = arg.Substring(exportName_Length);
                    }
                    else if (arg.Length >= printDocID_Length && StringUtil.EqualsNonCaseSensitive(arg.Substring(0, printDocID_Length), CommandLineHandler.PrintDocID))
                    {
                        // Any argument that starts with "-printDoc" matches here, including one
                        // with more text after the prefix.
                        CommandLineHandler.printDoc = true;
                    }
                    else if (arg.Length > language_Length && StringUtil.EqualsNonCaseSensitive(arg.Substring(0, language_Length), CommandLineHandler.LanguageID))
                    {
                        CommandLineHandler.language = arg.Substring(language_Length);
                    }
                    else if (arg.Length > filePath_Length && StringUtil.EqualsNonCaseSensitive(arg.Substring(0, filePath_Length), CommandLineHandler.FilePathID))
                    {
                        CommandLineHandler.filePath = arg.Substring(filePath_Length);
                    }
                    else if (arg.Length > viewPath_Length && StringUtil.EqualsNonCaseSensitive(arg.Substring(0, viewPath_Length), CommandLineHandler.ViewPathID))
                    {
                        CommandLineHandler.viewPath = arg.Substring(viewPath_Length);
                    }
                    else if (arg.Length > imagePath_Length && StringUtil.EqualsNonCaseSensitive(arg.Substring(0, imagePath_Length), CommandLineHandler.ImagePathID))
                    {
                        CommandLineHandler.imagePath = arg.Substring(imagePath_Length);
                    }
                }

            }
            catch (Exception exc)
            {
                logger.Log_Debug("Evaluate command line params ended with error " + exc.Message, "CommandLineHandler.cs", 52, "fmPrintOut.CommandLineHandler.EvaluateCommandLineParameters()");
            }
        }
        #endregion
    }
}
