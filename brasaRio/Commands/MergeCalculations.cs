/*
 * Merges the calculations checked in the list into one new calculation, named after the blank name
 * typed into the merge panel. Execute rejects an empty name, or one that does not form a valid
 * path under the "calculationpath" setting. It then re-reads the checked calculations and hands
 * them to CalculationMerger.MergeCalculations. When the merger reports success, the main form is
 * told that a calculation started. Both CanBeExecuted and Execute require at least two checked
 * calculations, and CanBeExecuted also requires that no calculation is already running.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using InfoBox;

using fmCalculationInfo;

using brasaRio.UserControls;
using brasaRio.DataModels;
using CalculationMerger = brasaRio.DataModels.CalculationMerger;

using fmInterfaceBase.Commands;
using fmInterfaceBase.AppLogic;
using Sylenix.Dental;
using Sylenix.Utils;

namespace brasaRio.Commands
{
    /// <summary>
    /// Command to merge calculations.
    /// </summary>
    public class MergeCalculations : fmInterfaceBase.Commands.Command
    {
        #region constructors
        /// <summary>
        /// Initializes the <see cref="MergeCalculations"/> class.
        /// </summary>
        public MergeCalculations() : base() { }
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
            return MultiLanguageUtil.TranslateStringID("CalcMerge_MergeCalculations", "Merge calculations");
        }
        #endregion

        /// <summary>
        /// Adds UpdateCalculationList to the commands the framework allows while this command is
        /// the context, on top of those the base class permits.
        /// </summary>
        public override List<Type> GetValidCommandsInContext(CommandContext cc)
        {
            List<Type> returnList = base.GetValidCommandsInContext(cc);
            returnList.Add(typeof(UpdateCalculationList));
            return returnList;
        }

        #region CanBeExecuted

        /// <summary>
        /// Determines whether this instance can be executed.
        /// </summary>
        /// <param name="cc">The cc.</param>
        /// <returns></returns>
        public static bool CanBeExecuted(fmInterfaceBase.Commands.CommandContext cc)
        {
            if (CalculationMerger.IsCalculationActive) return false;

            List<CalculationInstance> cmInfo = ProjectLogic.GetCheckedProjectListObjects();
            // Merging needs two or more checked rows; a null list is treated like an empty one.
            if ((cmInfo == null) || (cmInfo.Count < 2)) return false;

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
            // Repeats the availability test right before execution, because the checked rows or
            // the running state may have changed since the menu was enabled.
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
                CalcMergeInteraction inter = (Globals.GetApplicationForm() != null) ? Globals.GetApplicationForm().MergeInteraction: null;
                // Without the main form or its merge panel there is no name to read and nowhere to
                // report to, so the command stops at once with false.
                if (inter == null) return false;

                //clear message output first
                inter.ClearMessageOutput();

                //blank name
                string blankName = inter.BlankName;
                // The panel's message output was cleared first, so it shows only messages produced
                // by this run. A null or empty blank name then ends the command with an error box
                // and returns false.
                if ((blankName == null) || (blankName.Equals(string.Empty)))
                {
                    //no blank name specified -> return
                    LocString title = new LocString("Msg_Title_Error", "Error");
                    Globals.ShowMessageBox(MultiLanguageUtil.TranslateStringID("CalcMerge_MergeInteraction_EnterName", "Enter blank name for merged calculations."),
                        title.GetString(), InformationBoxButtons.OK, InformationBoxIcon.Error);
                    // Focus goes back to the name box so the user can type a name right away.
                    inter.SetFocusOnTextBoxMergeName();
                    base.FireCommandEnded();
                    return false;
                }

                if (AppGlobals.Instance().GetValue("calculationpath") != null)
                {
                    try
                    {
                        // An invalid combined path and any exception thrown while combining or
                        // checking it both land in the catch below, so every failure gives the
                        // same invalid-characters message. The check is skipped when no
                        // calculation path is configured.
                        if (!landaRex.PathUtil.IsPathValid(Path.Combine(AppGlobals.Instance().GetValue("calculationpath") as string, blankName)))
                        {
                            throw new ArgumentException();
                        }
                    }
                    catch (Exception)
                    {
                        LocString title = new LocString("Msg_Title_Error", "Error");
                        Globals.ShowMessageBox(MultiLanguageUtil.TranslateStringID("CalcMerge_MergeInteraction_InvalidNameChars", "Invalid characters in name."),
                            title.GetString(), InformationBoxButtons.OK, InformationBoxIcon.Error);
                        inter.SetFocusOnTextBoxMergeName();
                        base.FireCommandEnded();
                        return false;
                    }
                }

                // The checked set is read again rather than reusing the CanBeExecuted result, so
                // the merge uses the rows checked at this moment.
                List<CalculationInstance> cmInfo = ProjectLogic.GetCheckedProjectListObjects();
                if ((cmInfo == null) || (cmInfo.Count < 2))
                {
                    base.FireCommandEnded();
                    return false;
                }

                string lastMergeFolder = string.Empty;
                bool result = CalculationMerger.MergeCalculations(cmInfo, blankName, out lastMergeFolder);
                // Only a successful merge start notifies the form. On false nothing more happens,
                // and the command still ends normally below.
                if (result)
                {
                    brasaRioForm frm = Globals.GetApplicationForm();
                    if (frm != null)
                    {
                        frm.OnCalculationStarted();
                    }
                }
            }
            catch (Exception ex)
            {
                LocString title = new LocString("Msg_Title_Error", "Error");
                Globals.ShowMessageBox(ex.Message, title.GetString(), InformationBoxButtons.OK, InformationBoxIcon.Error);
            }
            // This is reached after a merge attempt or a caught exception. True is returned even
            // when MergeCalculations returned false.
            base.FireCommandEnded();
            return true;
        }
        #endregion

        #endregion
    }
}
