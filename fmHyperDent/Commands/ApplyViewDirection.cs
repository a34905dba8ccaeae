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
    /// Takes the current view direction into the part of the one selected T and hands it to SetDirection in one undo step.
    /// With mDoAutoSave the part is saved afterwards.
    /// </summary>
    public abstract class ApplyViewDirection<T> : Command
    {
        protected bool mDoAutoSave = true;

        public static bool CanBeExecuted(CommandContext cc)
        {
            return cc != null && cc.ExactlyOneFreeObjectSelected<T>() != null;
        }

        public override bool PreExecute(CommandContext cc)
        {
            return CanBeExecuted(cc);
        }

        /// <summary>
        /// The part that holds the selected object, by default the selected object itself; null stops the command with an error.
        /// </summary>
        protected virtual NestedPart FindPart(CommandContext cc, T selected)
        {
            return selected as NestedPart;
        }

        /// <summary>
        /// Sets the view direction, given in part coordinates, on the selected object.
        /// </summary>
        protected abstract void SetDirection(T selected, NestedPart np, Vector3d partDir);

        public override bool Execute(CommandContext cc)
        {
            try
            {
                T selected = cc.ExactlyOneFreeObjectSelected<T>();
                NestedPart np = FindPart(cc, selected);
                if (np == null || np.Part == null || cc.Scene == null)
                {
                    commandMessage.MessageType = CommandMessage.MessageTypeEnum.Error;
                    FireCommandEnded();
                    return false;
                }

                cc.Scene.GetViewRayAt(0, 0, out Point3d eye, out Vector3d lookDir);
                Vector3d partDir = np.PartToWorldTransformation.Inverse() * lookDir;

                cc.Model.GetUndoManager()?.StartTransaction();
                SetDirection(selected, np, partDir);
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
