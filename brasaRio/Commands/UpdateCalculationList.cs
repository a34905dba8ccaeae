/*
 * Menu command that refreshes the project list data and is disabled while a calculation merge is
 * running.
 */
using fmInterfaceBase.Commands;
using fmInterfaceBase.AppLogic;
using Sylenix.Utils;
using fmInterfaceBase;
using InfoBox;

namespace brasaRio.Commands
{
    public class UpdateCalculationList : Command
    {
        #region Public methods

        // Label action displayed in Xml menus
        public static string GetLabel(CommandContext cc)
        {
            return MultiLanguageUtil.TranslateStringID("CalcMerge_UpdateCalcList", "Update calculation list");
        }

        public static bool CanBeExecuted(CommandContext cc)
        {
            // Keeps the list from being refreshed while a calculation is active.
            return !DataModels.CalculationMerger.IsCalculationActive;
        }

        // Method to permit specific usage of that command
        public override bool Execute(CommandContext cc)
        {
            // Errors from the refresh are shown to the user. FireCommandEnded runs either way, and
            // Execute always returns true.
            try
            {
                DataModels.ProjectLogic.UpdateProjectListData();
            }
            catch (System.Exception ex)
            {
                LocString titleString = new LocString("Msg_Title_Error", "Error");
                fmInterfaceBase.Globals.ShowMessageBox(ex.Message, titleString.GetString(), InformationBoxButtons.OK, InformationBoxIcon.Error);
            }

            FireCommandEnded();

            return true;
        }
        #endregion
    }
}
