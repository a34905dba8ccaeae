/*
 * Opens Windows Explorer on the calculation output folder of the single selected nested part.
 * CanBeExecuted enables the command only when exactly one NestedPart with a part and a non-empty
 * ToolPathFolder is selected and that folder's parent exists. Execute then reads the selection
 * again and requires the folder itself to exist before starting explorer.exe.
 */
using System;
using fmInterfaceBase.Commands;
using Sylenix.Dental;
using Sylenix.Utils;
using InfoBox;
using fmInterfaceBase;
using System.IO;
using fmInterfaceBase.Components;
using landaRex;


namespace fmHyperDent.Commands
{
	/// <summary>
    /// Command: Opens the explorer with the folder of the calculation output
    /// </summary>
    public sealed class OpenExplorerCalcPath : Command
	{
        #region Members
        private static LocString mLabel;
        #endregion

        #region Constructor
        public OpenExplorerCalcPath()
		{
			commandMessage.UpdateImmediately=false;
		}
        #endregion

		public static LocString GetLabel(CommandContext cc)
		{
            if (mLabel == null)
            {
                // Open explorer with calculation files
                mLabel = new LocString("CalcMerge_Selection_FolderCalculation", "Open calculation output folder");
            }

            return mLabel;
        }

		public static bool CanBeExecuted(CommandContext cc)
		{
			if (cc == null || cc.Model == null) return false;

            // This is null unless exactly one NestedPart is selected.
            NestedPart nestedPart = cc.ExactlyOneObjectSelected<NestedPart>();
            if (nestedPart == null || nestedPart.Part == null || nestedPart.ToolPathFolder == null || nestedPart.ToolPathFolder.Equals(string.Empty)) return false;

            // Only the parent folder is checked here, so the command can be enabled while
            // ToolPathFolder itself is absent; in that case Execute ends and returns false without
            // opening anything.
            string toolPathFolder = PathUtil.GetParentFolderPath(nestedPart.ToolPathFolder);
            if (!Directory.Exists(toolPathFolder)) return false;

            return true;
		}

		public override bool PreExecute(CommandContext cc)
		{
			if (!CanBeExecuted(cc)) return false; 

			return true;
		}

		public override bool Execute(CommandContext cc)
		{
            try
            {
                NestedPart nestedPart = cc.ExactlyOneObjectSelected<NestedPart>();

                if (nestedPart == null || nestedPart.Part == null)
                {
                    this.FireCommandEnded();
                    return false;
                }

                string toolPathFolder = nestedPart.ToolPathFolder;
                if (!Directory.Exists(toolPathFolder))
                {
                    this.FireCommandEnded();
                    return false;
                }

                // The path is wrapped in double quotes so that a folder name containing spaces
                // reaches explorer.exe as one argument.
                System.Diagnostics.Process.Start("explorer.exe", @"""" + toolPathFolder + @"""");
            }
            catch (Exception ex)
            {
                LocString strTitle = new LocString("Msg_Title_Error", "Error");
                fmInterfaceBase.Globals.ShowMessageBox(ex.Message, new object[] { strTitle.GetString(), InformationBoxButtons.OK, InformationBoxIcon.Error });

                // Only this path sets ERROR; the early returns above end the command with the
                // message type unchanged.
                this.commandMessage.MessageType = CommandMessage.MessageTypeEnum.MSG_TYPE_ERROR;
            }
            
            this.FireCommandEnded();

            return true;
		}
	}
}
