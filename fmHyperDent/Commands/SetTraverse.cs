/*
 * Creates a traverse between two clicked spots with a TraverseSetControl. The shape values live in
 * fields of SetConnectorBase. CreateControl copies them into a new control, and the property
 * setters write both the field and any live control, so later controls start with the latest
 * values. Mouse moves hover the control and switch the cursor. A left click without a start
 * records the start; the next left click creates the traverse inside an undo transaction, then
 * resets the control. Escape clears a started traverse; otherwise the key goes to the base class.
 */
using Sylenix.Dental;
using Sylenix.Utils;
using fmInterfaceBase.Commands;
using fmInterfaceBase.Interaction.Base;
using fmInterfaceBase.Interaction.Events;

namespace fmHyperDent.Commands
{
    /// <summary>
    /// Sets traverses (connectors between two parts) with the traverse set control: the first click
    /// sets the start, the second creates the traverse to the spot clicked, in one undo
    /// transaction. Escape drops a started traverse, a second Escape ends the command.
    /// </summary>
    public sealed class SetTraverse : SetConnectorBase
    {
        private static LocString mLabel;
        private TraverseSetControl mControl;

        public SetTraverse(bool commandEndOnReturn, int shapeType, double width, double diameter, double angle, double distToPrep, double millingCutPercentage, double millingCutObjectDist)
            : base(commandEndOnReturn, shapeType, width, diameter, angle, distToPrep, millingCutPercentage, millingCutObjectDist, "Command_SetTraverse_MainMessage",
                "Click on the start and then on the end position of the traverse.")
        {
        }

        public static LocString GetLabel(CommandContext cc)
        {
            if (mLabel == null)
            {
                mLabel = new LocString("Form_Operation_SetTraverses", "Set traverses");
            }
            return mLabel;
        }

        /// <summary>
        /// Each setter stores the value in the base field, which seeds the next CreateControl. If a
        /// control exists, the setter also passes the value on at once.
        /// </summary>
        public int ShapeType { set { mShapeType = value; if (mControl != null) mControl.ShapeType = value; } }
        public double Width { set { mWidth = value; if (mControl != null) mControl.Width = value; } }
        public double Diameter { set { mDiameter = value; if (mControl != null) mControl.Diameter = value; } }
        public double DistToPrep { set { mDistToPrep = value; if (mControl != null) mControl.DistToPrep = value; } }
        public double MillingCutPercentage { set { mMillingCutPercentage = value; if (mControl != null) mControl.MillingCutPercentage = value; } }
        public double MillingCutObjectDist { set { mMillingCutObjectDist = value; if (mControl != null) mControl.MillingCutObjectDist = value; } }

        protected override void CreateControl()
        {
            // All values are set before AttachToScene, so the control never appears in the scene
            // unconfigured.
            mControl = new TraverseSetControl();
            mControl.ShapeType = mShapeType;
            mControl.Width = mWidth;
            mControl.Diameter = mDiameter;
            mControl.DistToPrep = mDistToPrep;
            mControl.MillingCutPercentage = mMillingCutPercentage;
            mControl.MillingCutObjectDist = mMillingCutObjectDist;
            mControl.AttachToScene();
        }

        protected override void RemoveControl()
        {
            // Null-conditional calls make a second RemoveControl harmless, and the nulled field
            // stops the mouse handlers from using a disposed control.
            mControl?.DetachFromScene();
            mControl?.Dispose();
            mControl = null;
        }

        public override void MouseMove(object sender, MouseEventArgs e)
        {
            mCc.Controller?.MouseMoveInfo(sender, e);
            if (mControl == null)
                return;
            // The cursor is a cross only while Hover reports a hit under the pointer.
            SetCursor(mControl.Hover((uint)e.Position.X, (uint)e.Position.Y, 4u) ? Cursors.Cross : Cursors.Default);
        }

        public override void LMouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton != MouseButtons.Left || mControl == null)
            {
                mCc.Controller?.MouseDown(sender, e);
                return;
            }
            // StartSet false means no start is recorded yet. This click sets the start only and
            // opens no transaction.
            if (!mControl.StartSet())
            {
                mControl.SetStart((uint)e.Position.X, (uint)e.Position.Y, 4u);
                return;
            }
            mCc.Model?.GetUndoManager()?.StartTransaction();
            // An exception from CreateTraverse rolls the transaction back and is swallowed without
            // a message.
            try
            {
                mControl.CreateTraverse((uint)e.Position.X, (uint)e.Position.Y, 4u);
                mCc.Model?.GetUndoManager()?.CommitTransaction();
            }
            catch
            {
                mCc.Model?.GetUndoManager()?.RollbackTransaction();
            }
            // Reset runs after success and after failure, so the next click always begins a new
            // traverse.
            mControl.Reset();
        }

        public override bool KeyStroke(Keys key, ModifierKeys modifiers)
        {
            // Escape is used here only while a start is set; otherwise it falls through to
            // base.KeyStroke.
            if (key == Keys.Escape && mControl != null && mControl.StartSet())
            {
                mControl.Reset();
                return true;
            }
            return base.KeyStroke(key, modifiers);
        }
    }
}
