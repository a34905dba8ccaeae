/*
 * Command that calls SliceMesh on the single selected free NestedPart; its menu label reads
 * "Analyze mesh". CanBeExecuted gates both menu availability and PreExecute. Execute fetches the
 * part again and sets the message type to Error or Exception when something fails.
 */
using System;
using System.Text;
using fmInterfaceBase.Commands;
using velteZo;
using System.Windows.Forms;
using Sylenix.Dental;
using Sylenix.Utils;
using fmInterfaceBase.Utils;
using fmCalculationInfo;
using fmInterfaceBase.Commands.Conditions;

namespace fmHyperDent.Commands
{
    public sealed class SliceMesh : Command
    {
        static LocString mLabel;

        public SliceMesh()
        {
            commandMessage.UpdateImmediately = false;
        }

        public static LocString GetLabel(CommandContext cc)
        {
            if (mLabel == null)
            {
                mLabel = new LocString("Command_AnalyzeMesh_MainMessage", "Analyze mesh");
            }
            return mLabel;
        }

        #region Can be executed

        /// <summary>
        /// Needs a context with a model and a view, and exactly one free NestedPart selected; zero
        /// or several selected parts disable the command.
        /// </summary>
        public static bool CanBeExecuted(CommandContext cc)
        {
            if (cc == null || cc.Model == null || cc.ModelView == null)
                return false;
            if (!cc.IsExactlyOneFreeObjectSelected<NestedPart>())
                return false;
            return true;
        }

        #endregion

        #region Pre Execute

        public override bool PreExecute(CommandContext cc)
        {
            if (!CanBeExecuted(cc))
                return false;

            return true;
        }

        #endregion

        #region Execute

        public override bool Execute(CommandContext cc)
        {
            try
            {               
                NestedPart nestedpart = cc.ExactlyOneFreeObjectSelected<NestedPart>();  
                // The selection is checked again here because it may have changed since
                // PreExecute, and a NestedPart without a Part cannot be sliced.
                if (nestedpart == null || nestedpart.Part == null)
                {
                    // The Error type is set before ending, so listeners of the end event see the
                    // failure.
                    commandMessage.MessageType = CommandMessage.MessageTypeEnum.Error;
                    FireCommandEnded();
                    return false;
                }
                nestedpart.SliceMesh();
                FireCommandEnded();
                return true;
            }
            catch (Exception ex)
            {
                // Exception!
                commandMessage.MessageType = CommandMessage.MessageTypeEnum.Exception;
                LocString errorTitle = new LocString("Msg_Title_Error", "Error");
                fmInterfaceBase.Globals.ShowMessageBox(ex.Message, errorTitle.GetString(), InfoBox.InformationBoxButtons.OK, InfoBox.InformationBoxIcon.Information);
            }
            // Only the catch path reaches this line; both earlier paths have already ended the
            // command.
            FireCommandEnded(); // always call
            return true;
        }
        #endregion
    }
}
