/*
 * Holds a fixed dongle record, set once in the constructor, with a serial-and-version display
 * label and an icon that appears only for non-local dongles.
 */
using zalviNor.Converter;
using System.Windows.Media;

namespace renveDor.DataHandling
{
    [System.Diagnostics.DebuggerDisplay("{DisplayName}")]
    public sealed class DongleInfo
    {
        #region Properties
        public string Serial { get; }
        public string Version { get; }
        public bool IsLocal { get; }

        /// <summary>
        /// Local dongles get a null image; others call ImageConverter with network.png on every
        /// read, since nothing is cached.
        /// </summary>
        public ImageSource ImageSrc => IsLocal ? null : ImageConverter.ConvertImage("network.png");

        public string DisplayName => Serial + " - Version: " + Version;
        #endregion

        public DongleInfo(string serial, string version, bool isLocal)
        {
            Serial = serial;
            Version = version;
            IsLocal = isLocal;
        }
    }
}
