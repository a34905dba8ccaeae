/*
 * Runs an interactive command that sets sintering pins on parts by clicking, with no edit control
 * in the scene. A left click picks a part and casts the view ray through the click point onto the
 * part's surface. It then creates a pin there with the stored diameter and angle, inside one undo
 * transaction. Other buttons and all moves are passed to the controller, and Enter is consumed
 * unless mEndOnReturn is set.
 */
using InfoBox;
using Sylenix.Dental;
using Sylenix.Geo;
using Sylenix.Utils;
using fmInterfaceBase.Commands;
using fmInterfaceBase.Interaction.Base;
using fmInterfaceBase.Interaction.Events;

namespace fmHyperDent.Commands
{
    /// <summary>
    /// Sets sintering pins: a click on a part that allows connectors sets a pin with the current
    /// diameter and angle where the view ray meets the part's surface (one undo transaction per
    /// click). Changed values are used for the pins set next.
    /// </summary>
    public sealed class SetSinterPin : MoveBase
    {
        private static LocString mLabel;
        private readonly bool mEndOnReturn;
        private double mDiameter;
        private double mAngle;

        public SetSinterPin(bool commandEndOnReturn, double diameter, double angle)
        {
            mEndOnReturn = commandEndOnReturn;
            mCanSelectionBeChanged = true;
            UpdateParameters(diameter, angle);
        }

        public static LocString GetLabel(CommandContext cc)
        {
            if (mLabel == null)
            {
                mLabel = new LocString("Form_Operation_SetSinterPin", "Set sintering pin");
            }
            return mLabel;
        }

        public static new bool CanBeExecuted(CommandContext cc)
        {
            return cc != null;
        }

        /// <summary>
        /// Only stores the values for the next pins; pins already set keep theirs, unlike
        /// SetSinterFrame.UpdateParameters.
        /// </summary>
        public void UpdateParameters(double diameter, double angle)
        {
            mDiameter = diameter;
            mAngle = angle;
        }

        public override bool PreExecute(CommandContext cc)
        {
            if (cc?.Scene == null)
                return false;
            PushHandlers(cc);
            // The base selection handler stays detached only while the command runs; PostExecute
            // reattaches it and pops the handlers pushed here.
            cc.Selection.Changed -= new ChangedHandler(OnSelectionChanged);
            return true;
        }

        public override void PostExecute(CommandContext cc)
        {
            cc.Selection.Changed += new ChangedHandler(OnSelectionChanged);
            PopHandlers(cc);
        }

        public override void MouseMove(object sender, MouseEventArgs e)
        {
            // Moves are only reported to the controller; this command gives no hover feedback.
            mCc.Controller?.MouseMoveInfo(sender, e);
        }

        public override void LMouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton != MouseButtons.Left)
            {
                mCc.Controller?.MouseDown(sender, e);
                return;
            }
            Sylenix.Graphics.Scene scene = mCc.Scene;
            NestedPart part = scene.PickSelect((uint)e.Position.X, (uint)e.Position.Y, 4u) as NestedPart;
            // Unlike SetSinterFrame, the part must also allow connectors; a rejected click is
            // ignored without a message.
            if (part == null || !part.SetConnectorsAllowed || part.GetUserLocked() || part.GetSystemLocked() || part.IsDeleted())
                return;
            scene.GetViewRayAt(e.Position.X, e.Position.Y, out Point3d eye, out Vector3d dir);
            SinterPin pin = null;
            // The transaction opens before the surface test, so a ray that misses the part leaves
            // pin null and still ends in a rollback and the error box.
            mCc.Model?.GetUndoManager()?.StartTransaction();
            if (part.GetSurfacePoint(eye, dir, out Point3d position))
                pin = part.CreateSinterPin(position, mDiameter, mAngle);
            if (pin != null)
            {
                mCc.Model?.GetUndoManager()?.CommitTransaction();
                return;
            }
            mCc.Model?.GetUndoManager()?.RollbackTransaction();
            LocString message = new LocString("Msg_SetSinterPin_Failed", "The sintering pin could not be set at this position.");
            Globals.ShowMessageBox(message.GetString(), new LocString("Msg_Title_Error", "Error").GetString(), InformationBoxButtons.OK, InformationBoxIcon.Error);
        }

        public override bool KeyStroke(Keys key, ModifierKeys modifiers)
        {
            if (key == Keys.Enter && !mEndOnReturn)
                return true;
            return base.KeyStroke(key, modifiers);
        }

        public override void KeyDown(object sender, KeyEventArgs e)
        {
            // Only keys that KeyStroke reports as unhandled reach the base KeyDown.
            if (!KeyStroke(e.Key, e.Modifiers))
                base.KeyDown(sender, e);
        }
    }
}
