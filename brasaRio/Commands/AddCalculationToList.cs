/*
 * Lets the user pick a calculation info XML file and adds the folder that holds it to the
 * calculation list through ProjectLogic.AddProjectListData. The folder of the picked file is
 * stored under the "openFileDialogAddCalc_Directory" setting, so the next dialog opens there. When
 * that setting is not usable, the dialog falls back to the "calculationpath" setting. The command
 * is unavailable while CalculationMerger reports a running calculation.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.IO;

using InfoBox;

using fmInterfaceBase.Commands;
using fmInterfaceBase.Windows.Dialogs;
using fmInterfaceBase.AppLogic;

using brasaRio.DataModels;
using CalculationMerger = brasaRio.DataModels.CalculationMerger;

using Sylenix.Dental;
using Sylenix.Utils;

namespace brasaRio.Commands
{
    /// <summary>
    /// AddCalculationToList-Command.
    /// </summary>
    public class AddCalculationToList : fmInterfaceBase.Commands.Command
    {
        #region constructors
        /// <summary>
        /// Initializes the <see cref="AddCalculationToList"/> class.
        /// </summary>
        public AddCalculationToList() : base() { }
        #endregion

        #region methods

        #region GetLabel

        /// <summary>
        /// Gets the label.
        /// </summary>
        /// <param name="cc">The cc.</param>
        /// <returns></returns>
        public static string GetLabel(CommandContext cc)
        {
            return MultiLanguageUtil.TranslateStringID("CalcMerge_Selection_AddCalculation", "Add calculation");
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
            // Adding rows is blocked while a merge calculation runs; otherwise the command is
            // always available.
            if (CalculationMerger.IsCalculationActive) return false;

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
                using (OpenFileDialog sfi = new OpenFileDialog())
                {
                    // The start folder is chosen in order. The remembered folder wins if the
                    // setting is present, non-empty and exists on disk. Otherwise the calculation
                    // path is used if it passes the same three tests. If neither passes,
                    // InitialDirectory is left unset and the dialog uses its own default.
                    if ((AppGlobals.Instance() != null) && (AppGlobals.Instance().GetValue("openFileDialogAddCalc_Directory") != null) && 
                        (!((string)AppGlobals.Instance().GetValue("openFileDialogAddCalc_Directory")).Equals(string.Empty)) &&
                        (Directory.Exists((string)AppGlobals.Instance().GetValue("openFileDialogAddCalc_Directory"))))
                    {
                        sfi.InitialDirectory = (string)AppGlobals.Instance().GetValue("openFileDialogAddCalc_Directory");
                    }
                    else if ((AppGlobals.Instance() != null) && (AppGlobals.Instance().GetValue("calculationpath") != null) &&
                        (!((string)AppGlobals.Instance().GetValue("calculationpath")).Equals(string.Empty)) &&
                        (Directory.Exists((string)AppGlobals.Instance().GetValue("calculationpath"))))
                    {
                        sfi.InitialDirectory = (string)AppGlobals.Instance().GetValue("calculationpath");
                    }
                    // The filter format is "display text|pattern". There is only one entry, so
                    // FilterIndex 1 selects it, because the index is one-based.
                    sfi.Filter = MultiLanguageUtil.TranslateStringID("CalcMerge_Selection_InfoFileFilter", "Calculation info file") + " (*.xml)|*.xml";
                    sfi.FilterIndex = 1;

                    if (DialogUtil.ShowModalDialog(sfi, Globals.GetApplicationForm()) == DialogResult.OK)
                    {
                        //add calculation
                        ProjectLogic.AddProjectListData(sfi.FileName);
                        if (AppGlobals.Instance() != null)
                        {
                            // The folder is saved only after OK, so cancelling keeps the folder
                            // remembered before. For example, picking C:\calc\A\calcinfo.xml
                            // stores C:\calc\A.
                            AppGlobals.Instance().SetValue("openFileDialogAddCalc_Directory", Path.GetDirectoryName(sfi.FileName));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception from the dialog, or from reading the picked calculation, ends up
                // here and is shown as an error box instead of propagating.
                LocString title = new LocString("Msg_Title_Error", "Error");
                Globals.ShowMessageBox(ex.Message, title.GetString(), InformationBoxButtons.OK, InformationBoxIcon.Error);
            }
            // This is reached on OK, cancel and error alike. The framework is therefore always
            // told that the command ended, and Execute always reports true.
            base.FireCommandEnded();
            return true;
        }
        #endregion

        #endregion
    }
}
