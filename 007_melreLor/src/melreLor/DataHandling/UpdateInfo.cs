/*
 * Reads the latest version and the download location from an update XML file into an UpdateInfo,
 * and returns null when anything fails. The logger is shared by all calls and is created on the
 * first failure.
 */
using System;
using System.Xml;

namespace melreLor.DataHandling {
    [System.Diagnostics.DebuggerDisplay("{Version}")]
    public sealed class UpdateInfo {
        #region Constants
        const string ElementNameDownloadLocation = "downloadLocation";
        const string ElementNameLatestVersion = "latestVersion";
        #endregion

        #region Members
        static draviLio.Logging.LoggingHelper mLoggingHelper;
        #endregion

        #region TryLoadFromFile
        public static UpdateInfo TryLoadFromFile(string filename) {
            XmlReader reader = null;
            try {
                var item = new UpdateInfo();

                reader = XmlReader.Create(filename);
                // Scans every node. An element named exactly latestVersion or downloadLocation is
                // followed by one extra Read to reach its text. If an element repeats, the last
                // one wins; if it is absent, its property stays null.
                while (reader.Read()) {
                    var type = reader.NodeType;
                    if (type == XmlNodeType.Element) {
                        var name = reader.Name;
                        if (name == ElementNameLatestVersion || name == ElementNameDownloadLocation) {
                            reader.Read();
                            if (name == ElementNameLatestVersion) {
                                // Example: the text 8.1.2 gives Version 8.1.2. An empty or
                                // malformed value throws, and the whole load returns null.
                                item.Version = new Version(reader.Value);
                            } else if (name == ElementNameDownloadLocation) {
                                item.DownloadLocation = new Uri(reader.Value);
                            }
                        }
                    }
                }
                reader.Close();
                return item;
            }
            catch (Exception ex) {
                if (mLoggingHelper == null)
                    mLoggingHelper = new draviLio.Logging.LoggingHelper(typeof(UpdateInfo).FullName);
                mLoggingHelper?.Log_Debug(ex.Message);
                reader?.Close();
            }
            return null;
        }
        #endregion

        #region Properties
        public Uri DownloadLocation { get; set; }
        public Version Version { get; set; }
        #endregion
    }
}
