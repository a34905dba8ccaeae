using System;
using System.Collections.Generic;
using System.Text;
using InfoBox;

using fmCalculationInfo;

using Sylenix.Dental;

using fmInterfaceBase;
using fmInterfaceBase.Commands;
using fmInterfaceBase.AppLogic;

using brasaRio.DataModels;

using Sylenix.Utils;

namespace brasaRio.Commands
{
    /// <summary>
    /// OpenPartToolpathsHyperView-Command.
    /// </summary>
    public class OpenPartToolpathsHyperView : fmInterfaceBase.Commands.Command
    {
        #region constructors
        /// <summary>
        /// Initializes the <see cref="OpenPartToolpathsHyperView"/> class.
        /// </summary>
        public OpenPartToolpathsHyperView() : base()
        {
            // The viewer launch can be interrupted by other commands without being cancelled.
            this.mCanBeInterrupted = true;
            this.mCancelOnInterrupt = false;
        
        }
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
            return MultiLanguageUtil.TranslateStringID("Menu_Part_ShowToolpaths", "Show toolpaths");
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
            // Needs exactly one selected row; the viewer opens a single calculation folder.
            if ((checkedobj == null) || (checkedobj.Count != 1)) return false;
            return true;
        }
        #endregion

        #region PreExecut

        /// <summary>
        /// Execution before, can only be executed if PreExecut returned true.
        /// </summary>
        /// <param name="cc">The command context.</param>
        /// <returns>true, if pre execution valid, otherwise false.</returns>
        public override bool PreExecute(CommandContext cc)
        {
            if (!CanBeExecuted(cc)) return false;
            return true;
        }
        #endregion

        #region PostExecut
        /// <summary>
        /// Is called after execution.
        /// </summary>
        /// <param name="cc">The command context.</param>
        public override void PostExecute(CommandContext cc)
        {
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
                List<CalculationInstance> clist = ProjectLogic.GetSelectedProjectListObjects();
                if ((clist != null) && (clist.Count > 0) && (clist[0] != null) && (CalculationMergeApp.Instance != null))
                {
                    // The calculation's folder is passed to the viewer; opening it is left to
                    // CalculationMergeApp.
                    CalculationMergeApp.Instance.LaunchHyperVIEW(clist[0].DateDirectory);
                }
            }
            catch (Exception ex)
            {
                LocString title = new LocString("Msg_Title_Error", "Error");
                Globals.ShowMessageBox(ex.Message, title.GetString(), InformationBoxButtons.OK, InformationBoxIcon.Error);
            }
            base.FireCommandEnded();
            return true;
        }
        #endregion
        #endregion
    }
}
