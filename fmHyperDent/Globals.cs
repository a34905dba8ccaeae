/*
 * Gathers the hyperDENT-side globals in one static class: image keys, bitmap accessors, the main
 * form, a decimal-digit setting, members forwarded to fmInterfaceBase.Globals, and builders for
 * file-dialog filter strings. Nothing here holds state of its own beyond the image-key fields.
 * Every bitmap, size and filter is computed again on each read from fmInterfaceBase.Globals,
 * AppGlobals or MultiLanguageUtil. So whatever those return at the moment of the call is what
 * callers get.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using fmInterfaceBase.AppLogic;
using fmInterfaceBase.Commands;
using fmInterfaceBase.Interaction.Operation;
using InfoBox;
using Sylenix.Dental;

namespace fmHyperDent
{
    /// <summary>
    /// The hyperDENT side of the application globals: the main form, the file filters and the
    /// images of part types, operations and process states. The members shared with the
    /// interface base are handed on to fmInterfaceBase.Globals.
    /// </summary>
    public static class Globals
    {
        #region Image names (looked up through GetImage)

        /// <summary>
        /// These fields hold keys, not images; a caller passes one to GetImage to get the Bitmap.
        /// </summary>
        public static string imageBackground = "background";
        public static string imageBackgroundAlpha = "background_alpha";
        public static string imageButtonAppSaveAndClose = "app_save_and_close";
        public static string imageButtonAppCloseWithoutSave = "app_close_without_save";
        public static string imageButtonStatusSet = "status_set";
        public static string imageButtonStatusNotSet = "status_not_set";
        public static string imagePicToolTypeBall = "tooltype_ball";
        public static string imagePicToolTypeEnd = "tooltype_end";
        public static string imagePicToolTypeBullEnd = "tooltype_bullend";
        public static string imagePicToolTypeDrill = "tooltype_drill";
        public static string imagePicToolTypeLollipop = "tooltype_lollipop";
        public static string imagePicToolTypeTSlotcutter = "tooltype_tslotcutter";

        #endregion

        #region Bitmaps (loaded on first use, null when the image is not installed)

        /// <summary>
        /// A null from GetImage passes through as null, so the properties below can return null and
        /// callers check before drawing.
        /// </summary>
        static Bitmap Bmp(string name) => fmInterfaceBase.Globals.GetImage(name) as Bitmap;

        /// <summary>
        /// Part icons use the key "part_" plus the part type in lower snake case. Each property has
        /// no backing field, so every read calls Bmp, and through it GetImage, again.
        /// </summary>
        public static Bitmap imBmpPartIconAbutment => Bmp("part_abutment");
        public static Bitmap imBmpPartIconAbutmentBridge => Bmp("part_abutment_bridge");
        public static Bitmap imBmpPartIconAbutmentCrown => Bmp("part_abutment_crown");
        public static Bitmap imBmpPartIconAbutmentCrownBridge => Bmp("part_abutment_crown_bridge");
        public static Bitmap imBmpPartIconAnatomicalBitesplint => Bmp("part_anatomical_bitesplint");
        public static Bitmap imBmpPartIconBitesplint => Bmp("part_bitesplint");
        public static Bitmap imBmpPartIconCoping => Bmp("part_coping");
        public static Bitmap imBmpPartIconCopingBridge => Bmp("part_coping_bridge");
        public static Bitmap imBmpPartIconCopingFine => Bmp("part_coping_fine");
        public static Bitmap imBmpPartIconCrown => Bmp("part_crown");
        public static Bitmap imBmpPartIconCrownBridge => Bmp("part_crown_bridge");
        public static Bitmap imBmpPartIconLowerDenture => Bmp("part_lower_denture");
        public static Bitmap imBmpPartIconLowerPartial => Bmp("part_lower_partial");
        public static Bitmap imBmpPartIconMarylandBridge => Bmp("part_maryland_bridge");
        public static Bitmap imBmpPartIconModel => Bmp("part_model");
        public static Bitmap imBmpPartIconModelStump => Bmp("part_model_stump");
        public static Bitmap imBmpPartIconOnlay => Bmp("part_onlay");
        public static Bitmap imBmpPartIconOnlayBridge => Bmp("part_onlay_bridge");
        public static Bitmap imBmpPartIconOnlayCrown => Bmp("part_onlay_crown");
        public static Bitmap imBmpPartIconOnlayCrownBridge => Bmp("part_onlay_crown_bridge");
        public static Bitmap imBmpPartIconOverpress => Bmp("part_overpress");
        public static Bitmap imBmpPartIconReducedAbutmentCrown => Bmp("part_reduced_abutment_crown");
        public static Bitmap imBmpPartIconReducedAbutmentCrownBridge => Bmp("part_reduced_abutment_crown_bridge");
        public static Bitmap imBmpPartIconSecondaryTelescope => Bmp("part_secondary_telescope");
        public static Bitmap imBmpPartIconSecondaryTelescopeBridge => Bmp("part_secondary_telescope_bridge");
        public static Bitmap imBmpPartIconTelescope => Bmp("part_telescope");
        public static Bitmap imBmpPartIconTest => Bmp("part_test");
        public static Bitmap imBmpPartIconThimbleBridge => Bmp("part_thimble_bridge");
        public static Bitmap imBmpPartIconUpperDenture => Bmp("part_upper_denture");
        public static Bitmap imBmpPartIconUpperPartial => Bmp("part_upper_partial");
        public static Bitmap imBmpPartIconVeneer => Bmp("part_veneer");

        /// <summary>
        /// Operation icons follow the same pattern with the prefix "operation_".
        /// </summary>
        public static Bitmap imBmpOperationBars => Bmp("operation_bars");
        public static Bitmap imBmpOperationConnectors_auto => Bmp("operation_connectors_auto");
        public static Bitmap imBmpOperationConnectors_manu => Bmp("operation_connectors_manu");
        public static Bitmap imBmpOperationConnectors_screw => Bmp("operation_connectors_screw");
        public static Bitmap imBmpOperationConnectors_trav => Bmp("operation_connectors_trav");
        public static Bitmap imBmpOperationScrewchannel_Corner => Bmp("operation_screwchannel_corner");
        public static Bitmap imBmpOperationScrewchannel_Initialize => Bmp("operation_screwchannel_initialize");
        public static Bitmap imBmpOperationScrewchannel_Plane => Bmp("operation_screwchannel_plane");
        public static Bitmap imBmpOperationScrewchannel_Selected => Bmp("operation_screwchannel_selected");
        public static Bitmap imBmpOperationSinterFrame => Bmp("operation_sinterframe");
        public static Bitmap imBmpOperationSupportStructure => Bmp("operation_supportstructure");

        /// <summary>
        /// Process-state icons use the prefix "status_"; these are the images of the process
        /// states.
        /// </summary>
        public static Bitmap imBmpProcessStatusLocked => Bmp("status_locked");
        public static Bitmap imBmpProcessStatusLockedCalculated => Bmp("status_locked_calculated");
        public static Bitmap imBmpProcessStatusNotReady => Bmp("status_not_ready");
        public static Bitmap imBmpProcessStatusProblems => Bmp("status_problems");
        public static Bitmap imBmpProcessStatusReady => Bmp("status_ready");
        public static Bitmap imBmpProcessStatusSystemLocked => Bmp("status_system_locked");

        #endregion

        /// <summary>
        /// The main form of the program, or null while it is not open.
        /// </summary>
        public static fmHyperDentForm GetApplicationForm()
        {
            // The cast yields null in two cases: when the base returns no form, and when its form
            // is not an fmHyperDentForm. Callers such as OpenPartDialog and the part browser test
            // for null before using it.
            return fmInterfaceBase.Globals.GetApplicationForm() as fmHyperDentForm;
        }

        /// <summary>
        /// Decimal places of lengths shown to the user: the setting "nrDecimalDigits", else 3.
        /// </summary>
        public static int NrDecimalDigits()
        {
            // Instance() may be null, and then value is null. A stored value that is not a boxed
            // int also fails the pattern, for example a long 4 or the string "4". In all these
            // cases the result is 3.
            object value = AppGlobals.Instance()?.GetValue("nrDecimalDigits");
            return value is int digits ? digits : 3;
        }

        #region Handed on to fmInterfaceBase.Globals

        /// <summary>
        /// The two overloads differ by the out parameter. A call must write "out" to reach the
        /// second, so a call without it always binds to the first.
        /// </summary>
        public static InformationBoxResult ShowMessageBox(string message, params object[] parameters)
            => fmInterfaceBase.Globals.ShowMessageBox(message, parameters);
        public static InformationBoxResult ShowMessageBox(string message, out CheckState checkBoxState, params object[] parameters)
            => fmInterfaceBase.Globals.ShowMessageBox(message, out checkBoxState, parameters);
        /// <summary>
        /// The part browser and the open dialogs read the selection and model from this context and
        /// allow for a null result.
        /// </summary>
        public static CommandContext GetCommandContext() => fmInterfaceBase.Globals.GetCommandContext();
        public static bool LockWindowUpdate(IntPtr hWndLock) => fmInterfaceBase.Globals.LockWindowUpdate(hWndLock);
        public static void SetLabelFont(Control ctrl) => fmInterfaceBase.Globals.SetLabelFont(ctrl);
        public static Icon SetFormIcon(Form form, string imageName) => fmInterfaceBase.Globals.SetFormIcon(form, imageName);
        public static Bitmap GetImage(string name) => fmInterfaceBase.Globals.GetImage(name);
        public static Bitmap GetOverlayBitmap(string name, bool transparent) => fmInterfaceBase.Globals.GetOverlayBitmap(name, transparent);
        public static Bitmap GetPreFilteredTabIcon(string name) => fmInterfaceBase.Globals.GetPreFilteredTabIcon(name);
        public static string TranslatedAppName => fmInterfaceBase.Globals.TranslatedAppName;
        public static IOperationInfo OperationInfo => fmInterfaceBase.Globals.OperationInfo;

        /// <summary>
        /// The accessors attach to and detach from the base event directly. A handler added here
        /// can therefore be removed here or on fmInterfaceBase.Globals with the same delegate, and
        /// it runs whenever the base raises the event.
        /// </summary>
        public static event fmInterfaceBase.Globals.GetOperationInfoHandler GetOperationInfo
        {
            add { fmInterfaceBase.Globals.GetOperationInfo += value; }
            remove { fmInterfaceBase.Globals.GetOperationInfo -= value; }
        }

        /// <summary>
        /// These are getters rather than copied fields, so each read returns the base value current
        /// at that moment.
        /// </summary>
        public static int StandardControlMarginSize => fmInterfaceBase.Globals.StandardControlMarginSize;
        public static int StandardCustomTableLayoutPanelRowHeight => fmInterfaceBase.Globals.StandardCustomTableLayoutPanelRowHeight;
        public static int CustomTableLayoutPanelRowHeight => fmInterfaceBase.Globals.CustomTableLayoutPanelRowHeight;
        public static int CustomTableLayoutPanelRowHeightInfoLine => fmInterfaceBase.Globals.CustomTableLayoutPanelRowHeightInfoLine;
        public static int OperationPanelLabelColumnWidth => fmInterfaceBase.Globals.OperationPanelLabelColumnWidth;
        public static int OperationPanelUnitColumnWidth => fmInterfaceBase.Globals.OperationPanelUnitColumnWidth;
        public static float OperationPanelMinWidth => fmInterfaceBase.Globals.OperationPanelMinWidth;
        public static float StandardDataPanelLabelColumnWidth => fmInterfaceBase.Globals.StandardDataPanelLabelColumnWidth;
        public static double StandardDataPanelWidth => fmInterfaceBase.Globals.StandardDataPanelWidth;
        public static int StandardListIconSize => fmInterfaceBase.Globals.StandardListIconSize;
        public static int StandardBigDialogWidth => fmInterfaceBase.Globals.StandardBigDialogWidth;
        public static int StandardBigDialogHeight => fmInterfaceBase.Globals.StandardBigDialogHeight;

        /// <summary>
        /// The dialog buttons are square.
        /// </summary>
        public static Size StandardDialogButtonAndMarginSize => fmInterfaceBase.Globals.StandardDialogButtonAndMarginSize;
        public static Size StandardDialogBigButtonSize => fmInterfaceBase.Globals.StandardDialogBigButtonSize;

        #endregion

        #region File filters

        /// <summary>
        /// This builds one description|pattern pair in the form FileDialog.Filter expects, with the
        /// pattern shown in brackets too. If the translation of "General_FileFilter_Project" is T,
        /// the result is "T (*.hdproj)|*.hdproj".
        /// </summary>
        static string Filter(string stringId, string text, string pattern)
        {
            return string.Format("{0} ({1})|{1}", MultiLanguageUtil.TranslateStringID(stringId, text), pattern);
        }

        /// <summary>
        /// This is recomputed on each read, so the translated text follows the language in effect
        /// at the call.
        /// </summary>
        static string AllFiles => Filter("General_FileFilter_All", "All files", "*.*");

        /// <summary>
        /// Project files, with an all-files entry after it when allFiles is set.
        /// </summary>
        public static string ProjectFileFilter(bool allFiles)
        {
            // The pairs are joined with "|" into one filter string. FileDialog lists the entries
            // in this order, with the project entry first.
            string projects = Filter("General_FileFilter_Project", "hyperDENT projects", "*.hdproj");
            // With allFiles the result holds two entries, projects then all files, so the dialog's
            // default FilterIndex of 1 picks projects.
            return allFiles ? projects + "|" + AllFiles : projects;
        }

        /// <summary>
        /// Part (model) files, with an all-files entry first when allFiles is set.
        /// </summary>
        public static string PartFileFilter(bool allFiles)
        {
            // The part filter is limited to the "*.stl" pattern.
            string parts = Filter("General_FileFilter_stl", "Model files", "*.stl");
            // Here all files comes first, so with the default FilterIndex of 1 the dialog opens
            // showing every file. OpenPartDialog calls this with true.
            return allFiles ? AllFiles + "|" + parts : parts;
        }

        public static string XMLFilter()
        {
            // XMLFilter is forwarded as a method and reads the base property on each call.
            return fmInterfaceBase.Globals.XMLFilter;
        }

        public static string InterfaceGeoFileFilter()
        {
            return fmInterfaceBase.Globals.InterfaceGeoFileFilter;
        }

        public static string FileDecryptFilter()
        {
            // The file-decrypt dialog gets the all-files entry alone, with no narrower pattern.
            return AllFiles;
        }

        #endregion
    }
}
