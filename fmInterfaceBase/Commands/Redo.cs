/*
 * Implements the Redo command on top of the model's undo manager and exposes static events that
 * outside code can hook around each redo. CanBeExecuted enables the command only when a redo step
 * exists, Execute performs the step and PostExecute regenerates the scene.
 */
using System;
using System.Windows.Forms;

using GRV10;
using InfoBox;

using Sylenix.Utils;
using Sylenix.Dental;
using Sylenix.Geometry;
using Sylenix.Graphics;

namespace fmInterfaceBase.Commands
{
    public sealed class Redo : InstantCommand
    {
        private static LocString mLabel = null;
        public static event UndoOperationHandler ObjectsBeforeRedo;        // будут вызваны перед каждым Redo
        public static event UndoOperationHandler ObjectsAfterRedo;         // будут вызваны после Redo, если обработчик ObjectsBeforeRedo вернул true

        public static LocString GetLabel(CommandContext cc)
        {
            // The localized label is created on first request and shared afterwards.
            if (mLabel == null)
            {
                mLabel = new LocString("Menu_Edit_Redo", "Redo");
            }
            return mLabel;
        }

        public static bool CanBeExecuted(CommandContext cc)
        {
            // Returns false when the context, its model or the undo manager is missing.
            var um = cc?.Model?.GetUndoManager();
            if (um == null) return false;
            return um.CanRedo();
        }

        public override bool PreExecute(CommandContext cc)
        {
            return true;
	    }

        public override bool Execute(CommandContext cc)
        {
            try
            {
                var um = cc?.Model?.GetUndoManager();
                if (um == null) return false;

                // The redo runs whatever the before-handlers return. res is null with no
                // subscribers, and with several subscribers only the last one's result decides
                // whether the after-handlers fire.
                var res = ObjectsBeforeRedo?.Invoke(cc);
                um.Redo();
                if (res == true)
                {
                    ObjectsAfterRedo?.Invoke(cc);
                }
            }
            catch (Exception ex)
            {
                // Any error is shown to the user, and the command is still marked ended before it
                // reports failure.
                InformationBox.Show(ex.Message, Globals.TranslatedAppName, InformationBoxButtons.OKCancel, InformationBoxIcon.Error);
                FireCommandEnded();
                return false;
            }

            FireCommandEnded();
            return true;
        }

        public override void PostExecute(CommandContext cc)
        {
            // Rebuilds the scene so the redone state becomes visible.
            var scene = cc?.Scene;
            scene?.Regenerate();
        }
    }
}
