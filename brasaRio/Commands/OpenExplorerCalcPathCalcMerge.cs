/*
 * Opens Windows Explorer on the date directory of the selected calculation. The command is offered
 * only when exactly one calculation is selected, and Execute uses the first entry of the grid's
 * selection.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using InfoBox;

using fmCalculationInfo;

using fmInterfaceBase;
using fmInterfaceBase.Commands;
using fmInterfaceBase.AppLogic;

using brasaRio.UserControls;
using brasaRio.DataModels;

using Sylenix.Utils;
using Sylenix.Dental;

namespace brasaRio.Commands
{
    /// <summary>
    /// OpenExplorerCalcPathCalcMerge-Command.
    /// </summary>
    public class OpenExplorerCalcPathCalcMerge : fmInterfaceBase.Commands.Command
    {
        #region constructors
        /// <summary>
        /// Initializes the <see cref="OpenExplorerCalcPathCalcMerge"/> class.
        /// </summary>
        public OpenExplorerCalcPathCalcMerge() : base() { }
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
            return MultiLanguageUtil.TranslateStringID("CalcMerge_MergeInteraction_Folder", "Open calculation output folder");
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
            List<CalculationInstance> checkedobj = ProjectLogic.GetSelectedProjectListObjects();
            // Zero selected rows or several selected rows disable the command; a null list counts
            // as no selection.
            if ((checkedobj == null) || (checkedobj.Count != 1)) return false;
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
                // Execute reads the grid's SelectedObjects directly rather than going through
                // ProjectLogic.
                CalcDataGridView dg = Globals.GetCalcProjectView();
                if (dg != null)
                {
                    List<CalculationInstance> calculations = dg.SelectedObjects;
                    // Each guard only skips the launch, so an empty selection ends the command
                    // without any message.
                    if ((calculations != null) && (calculations.Count > 0) && (calculations[0] != null))
                    {
                        // The directory is wrapped in double quotes so that a path containing
                        // spaces reaches Explorer as a single argument.
                        Process.Start("explorer.exe", "\"" + calculations[0].DateDirectory + "\"");
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures while starting the process are shown as an error box rather than
                // escaping the command.
                LocString title = new LocString("Msg_Title_Error", "Error");
                Globals.ShowMessageBox(ex.Message, title.GetString(), InformationBoxButtons.OK, InformationBoxIcon.Error);
            }
            // This is called on every path, so the framework always sees the command end; the
            // return value is always true.
            base.FireCommandEnded();
            return true;
        }
        #endregion
        #endregion
    }
}
