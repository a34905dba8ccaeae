/*
 * Implements the Undo command by stepping the model's undo manager back, with static events that
 * let other code react before and after each undo. CanBeExecuted checks that an undo step is
 * available, Execute performs it and PostExecute regenerates the scene.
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
    public sealed class Undo : InstantCommand
    {
        private static LocString mLabel = null;
        public static event UndoOperationHandler ObjectsBeforeUndo;        // будут вызваны перед каждым Undo
        public static event UndoOperationHandler ObjectsAfterUndo;         // будут вызваны после Undo, если обработчик ObjectsBeforeUndo вернул true

        public static LocString GetLabel(CommandContext cc)
        {
            // The label is created once and reused on later requests.
            if (mLabel == null)
            {
                mLabel = new LocString("Menu_Edit_Undo", "Undo");
            }
            return mLabel;
        }

        public static bool CanBeExecuted(CommandContext cc)
        {
            // Returns false when there is no context, model or undo manager.
            var um = cc?.Model?.GetUndoManager();
            if (um == null) return false;
            return um.CanUndo();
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

                // The undo happens regardless of the handlers' answer. Only a true result, which
                // is the last subscriber's result when several subscribe, triggers
                // ObjectsAfterUndo, and no subscribers gives null.
                var res = ObjectsBeforeUndo?.Invoke(cc);
                um.Undo();
                if (res == true)
                {
                    ObjectsAfterUndo?.Invoke(cc);
                }
            }
            catch (Exception ex)
            {
                // Exceptions go to a message box, and FireCommandEnded is still called before
                // false is returned.
                InformationBox.Show(ex.Message, Globals.TranslatedAppName, InformationBoxButtons.OKCancel, InformationBoxIcon.Error);
                FireCommandEnded();
                return false;
            }

            FireCommandEnded();
            return true;
        }

        public override void PostExecute(CommandContext cc)
        {
            // Regenerates the scene to display the undone state.
            var scene = cc?.Scene;
            scene?.Regenerate();
        }
    }
}
