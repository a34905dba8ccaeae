namespace fmPrintOut
{
    using System;
    using Sylenix.Utils;
    using landaRex;

    /// <summary>
    /// Defines the <see cref="CommandLineHandler" />
    /// </summary>
    public static class CommandLineHandler
    {
        #region Constants
        /// <summary>
        /// Defines the ExportDocID
        /// </summary>
        private const string ExportDocID = "-exportDoc:";

        /// <summary>
        /// Defines the ExportNameID
        /// </summary>
        private const string ExportNameID = "-exportName:";

        /// <summary>
        /// Defines the ExportDocAndFormatID
        /// </summary>
        private const string ExportDocAndFormatID = "-exportDoc:";

        /// <summary>
        /// Defines the PrintDocID
        /// </summary>
        private const string PrintDocID = "-printDoc";

        /// <summary>
        /// Defines the LanguageID
        /// </summary>
        private const string LanguageID = "-s:language:";

        /// <summary>
        /// Defines the FilePath
        /// </summary>
        private const string FilePathID = "-calcInfo:";

        /// <summary>
        /// Defines the ViewPath
        /// </summary>
        private const string ViewPathID = "-viewInfo:";

        /// <summary>
        /// Defines the ImagePath
        /// </summary>
        private const string ImagePathID = "-reportImage:";
        #endregion

        #region Attributes
        /// <summary>
        /// Defines the exportDoc
        /// </summary>
        private static bool exportDoc = false;

        /// <summary>
        /// Defines the exportName
        /// </summary>
        private static string exportName = null;

        /// <summary>
        /// Defines the exportDocFormat
        /// </summary>
        private static string exportDocFormat = "pdf";

        /// <summary>
        /// Defines the printDoc
        /// </summary>
        private static bool printDoc = false;

        /// <summary>
        /// Defines the language
        /// </summary>
        private static string language = null;

        /// <summary>
        /// Defines the filePath
        /// </summary>
        private static string filePath = null;


        /// <summary>
        /// Defines the viewPath
        /// </summary>
        private static string viewPath = null;

        /// <summary>
        /// Defines the filePath
        /// </summary>
        private static string imagePath = null;
        #endregion

        #region Properties
        /// <summary>
        /// Gets a value indicating whether ExportDoc
        /// </summary>
        public static bool ExportDoc
        {
            get
            {
                return exportDoc;
            }
        }

        /// <summary>
        /// Gets the ExportName
        /// </summary>
        public static string ExportName
        {
            get
            {
                return exportName;
            }
        }

        /// <summary>
        /// Gets the ExportDocFormat
        /// </summary>
        public static string ExportDocFormat
        {
            get
            {
                return exportDocFormat;
            }
        }

        /// <summary>
        /// Gets a value indicating whether PrintDoc
        /// </summary>
        public static bool PrintDoc
        {
            get
            {
                return printDoc;
            }
        }

        /// <summary>
        /// Gets the Language
        /// </summary>
        public static string Language
        {
            get
            {
                return language;
            }
        }

        /// <summary>
        /// Gets the FilePath
        /// </summary>
        public static string FilePath
        {
            get
            {
                return filePath;
            }
        }

        /// <summary>
        /// Gets the ViewPath
        /// </summary>
        public static string ViewPath
        {
            get
            {
                return viewPath;
            }
        }

        /// <summary>
        /// Gets the FilePath
        /// </summary>
        public static string ImagePath
        {
            get
            {
                return imagePath;
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// The EvaluateCommandLineParameters
        /// </summary>
        /// <param name="args">The args<see cref="string[]"/></param>
        public static void EvaluateCommandLineParameters(string[] args)
        {
            // Get Logger
            Logger _Logger = new Logger(typeof(CommandLineHandler), "EvaluateCommandLineParameters");

            // Fills the static fields from arguments of the form -name:value. The fields are never
            // reset, so a second call only overwrites the options it finds, and when an option
            // repeats the last one wins. A null args leaves every default in place.
            try
            {
                _Logger.Log_Debug("Evaluate CommandLine Parameters");

                // no cmd params, continue normaly
                if (args == null)
                {
                    return;
                }

                int exportDocLength = ExportDocID.Length;
                int exportNameLength = ExportNameID.Length;
                int exportDocAndFormatLength = ExportDocID.Length;
                int printDocLength = PrintDocID.Length;
                int languageLength = LanguageID.Length;
                int filePathLength = FilePathID.Length;
                int viewPathLength = ViewPathID.Length;
                int imagePathLength = ImagePathID.Length;

                // Each argument is tested against the prefixes in this order, and only the first
                // match applies; arguments matching none are ignored. A null entry throws inside
                // the loop, which the catch logs, and the remaining arguments are then not
                // processed.
                foreach (string arg in args)
                {
                    _Logger.Log_Debug("CommandLine - Arg: " + arg);

                    // The bare "-exportDoc:" already turns export on, and the format stays "pdf"
                    // unless text follows the colon; for example "-exportDoc:xps" sets "xps". The
                    // format is not checked here, and ExportDoc rejects anything other than xps or
                    // pdf.
                    if (arg.Length >= exportDocLength && arg.Substring(0, exportDocLength).EqualsNonCaseSensitive(ExportDocID))
                    {
                        exportDoc = true;
                        if ((arg.Length > exportDocAndFormatLength) && arg.Substring(0, exportDocAndFormatLength).EqualsNonCaseSensitive(ExportDocAndFormatID))
                        {
                            exportDocFormat = arg.Substring(exportDocAndFormatLength);
                        }
                    }
                    else if (arg.Length >= exportNameLength && arg.Substring(0, exportNameLength).EqualsNonCaseSensitive(ExportNameID))
                    {
                        // An empty value ("-exportName:") stores an empty string, which ExportDoc
                        // treats like no name given.
                        exportName = arg.Substring(exportNameLength);
                    }
                    else if (arg.Length >= printDocLength && arg.Substring(0, printDocLength).EqualsNonCaseSensitive(PrintDocID))
                    {
                        // Matches any argument that starts with "-printDoc"; no value is read.
                        printDoc = true;
                    }
                    else if (arg.Length > languageLength && arg.Substring(0, languageLength).EqualsNonCaseSensitive(LanguageID))
                    {
                        // This and the following options need at least one character after the
                        // prefix, so an empty value leaves the field unchanged. Example:
                        // "-s:language:german" sets Language to "german".
                        language = arg.Substring(languageLength);
                    }
                    else if (arg.Length > filePathLength && arg.Substring(0, filePathLength).EqualsNonCaseSensitive(FilePathID))
                    {
                        filePath = arg.Substring(filePathLength);
                    }
                    else if (arg.Length > viewPathLength && arg.Substring(0, viewPathLength).EqualsNonCaseSensitive(ViewPathID))
                    {
                        viewPath = arg.Substring(viewPathLength);
                    }
                    else if (arg.Length > imagePathLength && arg.Substring(0, imagePathLength).EqualsNonCaseSensitive(ImagePathID))
                    {
                        imagePath = arg.Substring(imagePathLength);
                    }
                }
            }
            catch (Exception ex)
            {
                _Logger.Log_Debug("Evaluate command line params ended with error " + ex.Message);
            }
        }

        #endregion
    }
}
