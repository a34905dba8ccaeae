/*
 * Reads an update description XML file and picks the update entry that fits the running version.
 * TryLoadFromFile streams the file with XmlReader. For each update element whose minHdVersion does
 * not exceed the current version, it collects the latestVersion and downloadLocation texts. Among
 * those entries it keeps the one with the highest minHdVersion. Any failure while reading or
 * parsing is logged and turns into a null result.
 */
using System;
using System.Diagnostics;
using System.Xml;
using landaRex;

namespace melreLor.DataHandling
{
    [DebuggerDisplay("{Version}")]
    public sealed class UpdateInfo
    {
        #region Constants
        private const string ElementNameDownloadLocation = "downloadLocation";
        private const string ElementNameLatestVersion = "latestVersion";
        private const string ElementNameUpdate = "update";
        private const string AttributeNameMinHdVersion = "minHdVersion";
        #endregion
        public static UpdateInfo TryLoadFromFile(string filename, Version currentHdVersion)
        {
            Sylenix.Utils.Logger logger = new Sylenix.Utils.Logger(typeof(UpdateInfo), "TryLoadFromFile");
            XmlReader xmlReader = null;
            try
            {
                UpdateInfo updateInfo = new UpdateInfo();
                Version maxMinHdVersion = new Version(0, 0);
                xmlReader = XmlReader.Create(filename);
                while (xmlReader.Read())
                {
                    if (xmlReader.NodeType == XmlNodeType.Element && xmlReader.Name == ElementNameUpdate)
                    {
                        Version minHdVersion;
                        try
                        {
                            // A missing or unparsable minHdVersion attribute falls back to 0.1,
                            // which is above the 0.0 start value, so such an entry can still be
                            // chosen.
                            minHdVersion = new Version(xmlReader.GetAttribute(AttributeNameMinHdVersion));
                        }
                        catch
                        {
                            minHdVersion = new Version(0, 1); // Default
                        }

                        // Only consider updates whose minimal required version is not higher than the current version
                        if (!minHdVersion.IsGreaterThan(currentHdVersion))
                        {
                            string latestVersion = null;
                            string downloadLocation = null;

                            // This inner loop consumes the children of the update element and
                            // stops at its end tag, so the outer loop resumes after it.
                            while (xmlReader.Read())
                            {
                                XmlNodeType nodeType = xmlReader.NodeType;
                                if (nodeType == XmlNodeType.Element)
                                {
                                    string elementName = xmlReader.Name;
                                    if (elementName == ElementNameLatestVersion || elementName == ElementNameDownloadLocation)
                                    {
                                        // One step moves from the start tag onto the element's
                                        // text node, whose Value is the content.
                                        xmlReader.Read();
                                        if (elementName == ElementNameLatestVersion)
                                        {
                                            latestVersion = xmlReader.Value;
                                        }
                                        else if (elementName == ElementNameDownloadLocation)
                                        {
                                            downloadLocation = xmlReader.Value;
                                        }
                                    }
                                }
                                else if (nodeType == XmlNodeType.EndElement && xmlReader.Name == ElementNameUpdate)
                                {
                                    break;
                                }
                            }

                            // Keep the update with the highest minimal required version
                            if (minHdVersion.IsGreaterThan(maxMinHdVersion))
                            {
                                maxMinHdVersion = minHdVersion;

                                // Reset so that a chosen entry without a location does not inherit
                                // one from an earlier chosen entry.
                                updateInfo.DownloadLocation = null;
                                if (!string.IsNullOrEmpty(downloadLocation))
                                {
                                    updateInfo.DownloadLocation = new Uri(downloadLocation);
                                }
                                // A chosen entry without latestVersion makes this constructor
                                // throw, which sends the whole call to the catch and returns null.
                                updateInfo.Version = new Version(latestVersion);
                            }
                        }
                    }
                }

                xmlReader.Close();
                // If no entry qualified, an UpdateInfo with null Version and DownloadLocation is
                // returned rather than null.
                return updateInfo;
            }
            catch (System.Exception ex)
            {
                logger.Log_Debug(ex.Message);
                xmlReader?.Close();

                // Either there exists no update-information file (e.g. no updates available or error while accessing)
                return null;
            }
        }

        public Uri DownloadLocation { get; set; }

        public Version Version { get; set; }
    }
}
