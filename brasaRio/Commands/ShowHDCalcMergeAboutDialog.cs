using System;
using System.Linq;
using System.Text;

using InfoBox;

using fmInterfaceBase;
using fmInterfaceBase.Commands;
using fmInterfaceBase.AppLogic;
using fmInterfaceBase.Windows.Dialogs;

using Sylenix.Dental;
using Sylenix.AppBase;
using Sylenix.Utils;

namespace brasaRio.Commands
{
    /// <summary>
    /// ShowHDCalcMergeAboutDialog-Command.
    /// </summary>
    public class ShowHDCalcMergeAboutDialog : fmInterfaceBase.Commands.Command
    {
        #region constructors
        /// <summary>
        /// Initializes the <see cref="ShowHDCalcMergeAboutDialog"/> class.
        /// </summary>
        public ShowHDCalcMergeAboutDialog() : base() { }
        #endregion

        #region methods

        #region GetLabel

        /// <summary>
        /// Gets the label.
        /// </summary>
        /// <param name="cc">The cc.</param>
        /// <returns></returns>
        public static string GetLabel(fmInterfaceBase.Commands.CommandContext cc)
        {
            return MultiLanguageUtil.TranslateStringID("Menu_Help_AboutAmp", "&About...");
        }
        #endregion

        #region CanBeExecuted

        /// <summary>
        /// Determines whether this instance can be executed.
        /// </summary>
        /// <param name="cc">The cc.</param>
        /// <returns></returns>
        public static bool CanBeExecuted(fmInterfaceBase.Commands.CommandContext cc)
        {
            // The About dialog is available in every state.
            return true;
        }
        #endregion

        #region Execute

        /// <summary>
        /// Executes the command.
        /// </summary>
        /// <param name="cc">The command context.</param>
        /// <returns>Return.</returns>
        public override bool Execute(CommandContext cc)
        {
            try
            {
                StringBuilder sb = new StringBuilder();

                if (AppGlobals.Instance() != null)
                {
                    object predecessor = AppGlobals.Instance().GetValue("aboutTextPredecessor");
                    // Only a non-empty string is used; a missing value, or a value of another
                    // type, is ignored.
                    if ((predecessor != null) && (predecessor is string) && !String.IsNullOrEmpty(predecessor as string))
                    {
                        sb.AppendLine(predecessor as string);
                    }

                    sb.AppendLine(Globals.TranslatedAppName);
                    sb.Append(MultiLanguageUtil.TranslateStringID("Form_Dialog_About_Version", "Version"));
                    sb.Append(": ");
                    sb.Append(Application.Instance.AppVersion);
                    sb.AppendLine();
                    sb.AppendLine();
                }
                sb.Append("Copyright ");
                sb.Append("©");
                sb.Append(Globals.Copyright);

                if (Application.Instance.AppSettings != null)
                {
                    object successor = Application.Instance.AppSettings.GetValue("aboutTextSuccessor");
                    if ((successor != null) && (successor is string) && !String.IsNullOrEmpty(successor as string))
                    {
                        sb.AppendLine();
                        sb.Append(successor as string);
                    }
                }

                string about = sb.ToString();
                // Turns literal backslash sequences, as stored in a setting, into real line
                // breaks. The \r\n form must be replaced first. Replacing \n first would turn the
                // text \r\n into a leftover \r followed by a newline.
                about = about.Replace("\\r\\n", Environment.NewLine);
                about = about.Replace("\\n", Environment.NewLine);

                using (AboutDialog fmAbout = new AboutDialog(Globals.TranslatedAppName, about, Globals.GetOverlayBitmap("about_calcmerge.bmp", false)))
                {
                    // The object returned by SetFormIcon is disposed only after the modal dialog
                    // closes, so the icon lasts for as long as the dialog is shown.
                    using (fmInterfaceBase.Globals.SetFormIcon(fmAbout, "appCalcMerge_icon.bmp"))
                    {
                        DialogUtil.ShowModalDialog(fmAbout, Globals.GetApplicationForm());
                    }
                }
            }
            catch (Exception ex)
            {
                LocString title = new LocString("Msg_Title_Error", "Error");
                Globals.ShowMessageBox(ex.Message, 
                    title.GetString(), InformationBoxButtons.OK, InformationBoxIcon.Error);
            }
            // This runs after success or after a shown error, so the command always ends and
            // returns true.
            base.FireCommandEnded();
            return true;
        }
        #endregion

        #endregion
    }
}
