using System;
using System.Drawing;
using System.Windows.Forms;

using fmInterfaceBase.AppLogic;
using InfoBox;

using brasaRio.UserControls;

namespace brasaRio
{
    /// <summary>
    /// The Calculation Merge side of the application globals: the main form, its calculation
    /// list, the program name and icon. The members shared with the interface base are handed on
    /// to fmInterfaceBase.Globals.
    /// </summary>
    public static class Globals
    {
        public static string Copyright { get; set; } = "SYLENIX! Technology GmbH";

        /// <summary>
        /// The main form of the program, or null while it is not open.
        /// </summary>
        public static brasaRioForm GetApplicationForm()
        {
            return fmInterfaceBase.Globals.GetApplicationForm() as brasaRioForm;
        }

        /// <summary>
        /// The list of calculations on the main form, or null while the form is not open.
        /// </summary>
        public static CalcDataGridView GetCalcProjectView()
        {
            return GetApplicationForm()?.CalculationList;
        }

        public static string TranslatedAppName
        {
            get { return MultiLanguageUtil.TranslateStringID("CalcMerge_AppName", "Calculation Merge"); }
        }

        public static Icon imBmpAppCalcMergeIcon
        {
            get { return landaRex.GraphicsUtil.ImageToIcon(fmInterfaceBase.Globals.GetImage("appCalcMerge_icon.ico")); }
        }

        #region Handed on to fmInterfaceBase.Globals

        public static InformationBoxResult ShowMessageBox(string message, params object[] parameters)
            => fmInterfaceBase.Globals.ShowMessageBox(message, parameters);
        public static bool LockWindowUpdate(IntPtr hWndLock) => fmInterfaceBase.Globals.LockWindowUpdate(hWndLock);
        public static Bitmap GetOverlayBitmap(string name, bool transparent) => fmInterfaceBase.Globals.GetOverlayBitmap(name, transparent);
        public static int NrDecimalDigits() => fmInterfaceBase.Globals.NrDecimalDigits();
        public static int StandardListIconSize => fmInterfaceBase.Globals.StandardListIconSize;

        #endregion
    }
}
