using System;

using fmInterfaceBase.Commands;
using Sylenix.Dental;
using Sylenix.Geo;
using Sylenix.Graphics;
using Sylenix.Utils;
using InfoBox;

namespace fmHyperDent.Commands
{
    /// <summary>
    /// Sets the insertion direction of the one selected prep line to the current view: the view then looks against it, as SetViewToMarginLineInsertDirection turns it.
    /// With mDoAutoSave the part is saved afterwards.
    /// </summary>
    public class SetMarginLineInsertDirection : Command
    {
        protected bool mDoAutoSave = true;

        static LocString mLabel;
        public static LocString GetLabel(CommandContext cc)
        {
            if (mLabel == null)
            {
                mLabel = new LocString("Menu_Prep_SetInsertDir", "Set insertion direction from view");
            }
            return mLabel;
        }

        public static string GetIconName(CommandContext cc)
        {
            return "SetMarginLineInsertDirection";
        }

        public static bool CanBeExecuted(CommandContext cc)
        {
            return cc != null && cc.ExactlyOneFreeObjectSelected<PrepLine>() != null;
        }

        public override bool PreExecute(CommandContext cc)
        {
            return CanBeExecuted(cc);
        }

        public override bool Execute(CommandContext cc)
        {
            try
            {
                PrepLine selected = cc.ExactlyOneFreeObjectSelected<PrepLine>();
                NestedPart np = selected != null ? cc.Model?.FindPartOf(selected) : null;
                if (np == null || np.Part == null || cc.Scene == null)
                {
                    commandMessage.MessageType = CommandMessage.MessageTypeEnum.Error;
                    FireCommandEnded();
                    return false;
                }

                ((Scene)cc.Scene).GetViewRayAt(0, 0, out Point3d eye, out Vector3d lookDir);
                Vector3d partDir = np.PartToWorldTransformation.Inverse() * lookDir;

                cc.Model.GetUndoManager()?.StartTransaction();
                // The view looks against the insertion direction.
                selected.InsertionDirection = partDir * -1.0;
                cc.Model.GetUndoManager()?.CommitTransaction();

                if (mDoAutoSave)
                    new PartSaver(np).DoAutosave();
            }
            catch (Exception ex)
            {
                cc.Model?.GetUndoManager()?.RollbackTransaction();
                LocString errorLS = new LocString("Msg_Title_Error", "Error");
                Globals.ShowMessageBox(ex.Message, errorLS.GetString(), InformationBoxButtons.OK, InformationBoxIcon.Error);
                commandMessage.MessageType = CommandMessage.MessageTypeEnum.Error;
                FireCommandEnded();
                return false;
            }

            FireCommandEnded();
            return true;
        }
    }
}
