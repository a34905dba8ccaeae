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
    /// Sets the occlusal insertion direction of the one selected part to the current view direction, the direction SetViewToPartSide looks along for the occlusal side.
    /// With mDoAutoSave the part is saved afterwards.
    /// </summary>
    public class SetPartOcclusalInsertDirection : Command
    {
        protected bool mDoAutoSave = true;

        static LocString mLabel;
        public static LocString GetLabel(CommandContext cc)
        {
            if (mLabel == null)
            {
                mLabel = new LocString("Menu_Part_SetOcclusalInsertDir", "Set occlusal insertion direction from view");
            }
            return mLabel;
        }

        public static string GetIconName(CommandContext cc)
        {
            return "SetPartOcclusalInsertDirection";
        }

        public static bool CanBeExecuted(CommandContext cc)
        {
            return cc != null && cc.ExactlyOneFreeObjectSelected<NestedPart>() != null;
        }

        public override bool PreExecute(CommandContext cc)
        {
            return CanBeExecuted(cc);
        }

        public override bool Execute(CommandContext cc)
        {
            try
            {
                NestedPart selected = cc.ExactlyOneFreeObjectSelected<NestedPart>();
                NestedPart np = selected;
                if (np == null || np.Part == null || cc.Scene == null)
                {
                    commandMessage.MessageType = CommandMessage.MessageTypeEnum.Error;
                    FireCommandEnded();
                    return false;
                }

                ((Scene)cc.Scene).GetViewRayAt(0, 0, out Point3d eye, out Vector3d lookDir);
                Vector3d partDir = np.PartToWorldTransformation.Inverse() * lookDir;

                cc.Model.GetUndoManager()?.StartTransaction();
                np.Part.OcclusalInsertionDirection = partDir;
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
