using System.Text;
using System.Windows.Media;
using zalviNor;
using zalviNor.Converter;

namespace fensaNor {
    public sealed class Globals : zalviNor.Globals {

        public static Globals GetInstance() {
            // Yields null when the base class's instance is not of this type, because of the as
            // cast.
            return zalviNor.Globals.GetInstance() as Globals;
        }

        public static Globals Create() {
            return new Globals();
        }

        #region Constructor/Destructor

        /// <summary>
        /// Initializes a new instance of the Globals class.
        /// </summary>
        private Globals() {
        }
        #endregion

        #region Properties
        public override ImageSource AppIcon {
            get {
                // The icon is converted anew on every read; nothing is cached here.
                return ImageConverter.ConvertImage("appInstallWizard_icon.ico");
            }
        }

        /// <summary>
        /// Returns the application copyright.
        /// </summary>
        public override string Copyright {
            get {
                StringBuilder sb = new StringBuilder();

                sb.AppendLine(this.TranslatedAppName);
                sb.Append("Copyright ");
                sb.Append("©");
                sb.Append("2025-2026 by Example Software Ltd.");

                // Turns literal backslash escape text, such as a \r\n pair inside the translated
                // name, into real line breaks; the four-character pair is replaced before the lone
                // \n so it is not split in two.
                return sb.ToString().Replace("\\r\\n", System.Environment.NewLine).Replace("\\n", System.Environment.NewLine);
            }
        }

        /// <summary>
        /// Returns path to images folder.
        /// </summary>
        public override System.Collections.Generic.List<string> ImagesPath {
            get {
                // Keeps the base folders first and appends the two wizard folders, both given as
                // relative paths.
                System.Collections.Generic.List<string> result = base.ImagesPath;
                result.AddRange(new string[] {
                    @"..\..\config\Images\Base17\",
                    @"..\..\config\Images\InstallWizard\"
                });
                return result;
            }
        }

        public override string TranslatedAppName {
            get {
                return zalviNor.Utilities.MultiLanguageUtil.TranslateStringID("InstallWizard_InstallWizard", "Installation Wizard");
            }
        }

        #endregion
    }
}
