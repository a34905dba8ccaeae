using talneZo.AppLogic;
using talneZo.Calculation;
using talneZo.Controls;
using zalviNor.Utilities;

namespace talneZo
{
    /// <summary>
    /// The machine-connect program's globals: its name, the calculation to preselect and the
    /// calculation shown in the main window.
    /// </summary>
    public class Globals : zalviNor.Globals
    {
        public static Globals Create()
        {
            return new Globals();
        }

        public static new Globals GetInstance()
        {
            return zalviNor.Globals.GetInstance() as Globals;
        }

        private Globals()
        {
        }

        /// <summary>
        /// Image names of the settings dialog's background.
        /// </summary>
        public string imageBackground = "background";
        public string imageBackgroundAlpha = "background_alpha";

        public override string TranslatedAppName
        {
            get { return MultiLanguageUtil.TranslateStringID("MachineConnect_Connect_Title", "CyreLio"); }
        }

        public override string Copyright
        {
            get { return "SYLENIX! Technology GmbH"; }
        }

        /// <summary>
        /// The calculation to select at the start (-calcInfo:NAME), or null.
        /// </summary>
        public string CalcInfoFile
        {
            get
            {
                string calcInfo = null;
                CommandLineHandler.GetCommandLineValue("-calcInfo:", ref calcInfo);
                return calcInfo;
            }
        }

        /// <summary>
        /// The calculation selected in the main window, or null.
        /// </summary>
        public NcConnectItem CurrentNcItem
        {
            get { return (GetMainAppWindow() as MachineConnectWindow)?.ViewModel?.SelectedItem; }
        }
    }
}
