/*
 * Holds command-line values in one lazily created shared instance and chooses the interface
 * language. HandleLanguage first looks for a "-s:language:" argument. When none gives a value, it
 * reads the first language element of a per-application settings XML file under the roaming
 * application data folder, and asks the update center commands to write default settings if that
 * file is missing. Either way, the chosen code is stored in Language and passed to
 * MultiLanguageUtil.SetLanguage with the language folder and "language.loc".
 */
using System.Linq;
using landaRex;
using InfoBox;

namespace fensaNor.CommandLine
{
    /// <summary>
    /// Handles all commandline-options. This class is derived from <see cref="CommandLineOptionsBase"/>.
    /// </summary>
    public sealed class CommandLineHandler : CommandLineOptionsBase
    {
        /// <summary>
        /// Backing field for GetInstance; null until the first call.
        /// </summary>
        private static CommandLineHandler mInstance;

        private CommandLineHandler()
        {
        }

        #region · Public property(ies) ·
        /// <summary>
        /// Gets the AppId.
        /// </summary>
        /// <value>The AppID.</value>
        public string AppId { get; private set; }

        [MakeValueLowerCaseAttribute]
        public string Overlay { get; private set; }

        [MakeValueLowerCaseAttribute]
        public string Version { get; private set; }

        [MakeValueLowerCaseAttribute]
        public string RegPath { get; private set; }

        [MakeValueLowerCaseAttribute]
        public string InstallLocation { get; private set; }

        [MakeValueLowerCaseAttribute]
        public string LicenseCenterLocation { get; private set; }

        [MakeValueLowerCaseAttribute]
        public string UpdateCenterLocation { get; private set; }

        public string Language { get; private set; }
        #endregion ·  Public property(ies) ·


        #region · Public members ·	
        /// <summary>
        /// Gets the instance.
        /// </summary>
        /// <returns>CommandLineHandler.</returns>
        public static CommandLineHandler GetInstance()
        {
            // The object is created on the first call, and every later call returns that same
            // object.
            if (mInstance == null)
            {
                mInstance = new CommandLineHandler();
            }
            return mInstance;
        }


        public void HandleLanguage()
        {
            var arguments = System.Environment.GetCommandLineArgs().ToList();
            // GetCommandLineArgs puts the executable path first, so it is removed before the
            // arguments are scanned.
            arguments.RemoveAt(0);

            string language = null;

            if (arguments != null && arguments.Count > 0)
            {
                // The prefix is 12 characters long, and an argument must be longer than that to
                // carry a value.
                int index = "-s:language:".Length;

                // The loop does not stop at a match, so with several language arguments the last
                // one wins.
                foreach (var argument in arguments)
                {
                    if(!string.IsNullOrEmpty(argument) && argument.Length > index && argument.Substring(0,index).EqualsNonCaseSensitive("-s:language:"))
                    {
                        // Splitting "-s:language:de" gives "-s", "language" and "de", so element 2
                        // is "de". Any text after a further colon is dropped.
                        var strings = argument.Split(':');
                        if(strings != null && strings.Length > 2)
                        {
                            language = strings[2];
                        }
                    }
                }
            }

            // "-s:language:" alone fails the length test, and "-s:language::" gives an empty
            // element, so both fall back to the settings file.
            if (!string.IsNullOrEmpty(language))
            {
                // The path is combined with the assembly file path, so once resolved the first
                // ".." cancels the file name. The folder is then config\Language under the parent
                // of the executable's directory.
                var defaultPath = System.IO.Path.Combine(System.Reflection.Assembly.GetExecutingAssembly().Location, @"..\..\config\Language\");
                Language = language;
                global::zalviNor.Utilities.MultiLanguageUtil.SetLanguage(defaultPath, "language.loc", Language);
            }
            else
            {
                // With an overlay the file is "<overlay>_settings.xml", otherwise "settings.xml",
                // under ApplicationData\SYLENIX\<AppId>.
                var path = System.IO.Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData), "SYLENIX", AppId, (string.IsNullOrEmpty(Overlay) ? string.Empty : $"{Overlay}_") + "settings.xml");
                // AppId must already be set, because Path.Combine throws on a null part. A false
                // result or an exception from WriteDefaultSettings only shows a message, and
                // reading continues.
                if(!System.IO.File.Exists(path))
                {
                    try
                    {
                        if (!Communication.UpdateCenterCommands.Instance.WriteDefaultSettings(out string result))
                        {
                            CustomMessageBox.ShowMessageBox(string.IsNullOrEmpty(result) ? $"Unable to write default settings." : result, Globals.GetInstance().TranslatedAppName,  InformationBoxButtons.OK, InformationBoxIcon.Error);
                        }
                    }
                    catch(System.Exception ex)
                    {
                        CustomMessageBox.ShowMessageBox(ex.Message, Globals.GetInstance().TranslatedAppName,  InformationBoxButtons.OK, InformationBoxIcon.Error);
                    }
                }

                // Checked again because the default settings may have just been written.
                if(System.IO.File.Exists(path))
                {
                    var settingsFile = new System.Xml.XmlDocument();
                    // A null resolver stops the loader from fetching external DTDs or entities.
                    settingsFile.XmlResolver = null;
                    try
                    {
                        settingsFile.Load(path);
                    }
                    catch
                    {
                        CustomMessageBox.ShowMessageBox($"File '{path}' is not a valid XML-file!", Globals.GetInstance().TranslatedAppName,  InformationBoxButtons.OK, InformationBoxIcon.Error);
                        // An unreadable file leaves Language unchanged, and SetLanguage is not
                        // called.
                        return;
                    }

                    var languageNodeList = settingsFile.GetElementsByTagName(@"language");
                    if((languageNodeList?.Count ?? 0) > 0)
                    {
                        // Only the first language element counts, and only its first child's
                        // value, normally the text node. An element with no text leaves Language
                        // unset.
                        var languageNode = languageNodeList[0];
                        var settingsValue = languageNode.FirstChild?.Value;
                        if(!string.IsNullOrEmpty(settingsValue))
                        {
                            var defaultPath = System.IO.Path.Combine(System.Reflection.Assembly.GetExecutingAssembly().Location, @"..\..\config\Language\");
                            Language = settingsValue;
                            global::zalviNor.Utilities.MultiLanguageUtil.SetLanguage(defaultPath, "language.loc", Language);
                        }
                    }
                }
            }
        }
        #endregion · Public members ·


    }
}
