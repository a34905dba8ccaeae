using Sylenix.Dental;
using Sylenix.Utils;
using fmInterfaceBase.AppLogic;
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
    public sealed class SetTraverse : MoveBase
    {
        private static LocString mLabel;
        private TraverseSetControl mControl;
        private readonly bool mEndOnReturn;
        private int mShapeType;
        private double mWidth;
        private double mDiameter;
        private double mAngle;
        private double mDistToPrep;
        private double mMillingCutPercentage;
        private double mMillingCutObjectDist;

        public SetTraverse(bool commandEndOnReturn, int shapeType, double width, double diameter, double angle, double distToPrep, double millingCutPercentage, double millingCutObjectDist)
        {
            mEndOnReturn = commandEndOnReturn;
            mShapeType = shapeType;
            mWidth = width;
            mDiameter = diameter;
            mAngle = angle;
            mDistToPrep = distToPrep;
            mMillingCutPercentage = millingCutPercentage;
            mMillingCutObjectDist = millingCutObjectDist;
            mCanSelectionBeChanged = true;
            commandMessage.UpdateImmediately = true;
            commandMessage.UserInteractionMessage = MultiLanguageUtil.TranslateStringID("Command_SetTraverse_MainMessage",
                "Click on the start and then on the end position of the traverse.");
        }

        public static LocString GetLabel(CommandContext cc)
        {
            if (mLabel == null)
            {
                mLabel = new LocString("Form_Operation_SetTraverses", "Set traverses");
            }
            return mLabel;
        }

        public static new bool CanBeExecuted(CommandContext cc)
        {
            return cc != null;
        }

        public int ShapeType { set { mShapeType = value; if (mControl != null) mControl.ShapeType = value; } }
        public double Width { set { mWidth = value; if (mControl != null) mControl.Width = value; } }
        public double Diameter { set { mDiameter = value; if (mControl != null) mControl.Diameter = value; } }
        public double DistToPrep { set { mDistToPrep = value; if (mControl != null) mControl.DistToPrep = value; } }
        public double MillingCutPercentage { set { mMillingCutPercentage = value; if (mControl != null) mControl.MillingCutPercentage = value; } }
        public double MillingCutObjectDist { set { mMillingCutObjectDist = value; if (mControl != null) mControl.MillingCutObjectDist = value; } }

        /// <summary>
        /// The control has no angle of its own; the angle is kept for the traverses set next.
        /// </summary>
        public double Angle { set { mAngle = value; } }

        public override bool PreExecute(CommandContext cc)
        {
            if (cc?.Scene == null)
                return false;
            mControl = new TraverseSetControl();
            mControl.ShapeType = mShapeType;
            mControl.Width = mWidth;
            mControl.Diameter = mDiameter;
            mControl.DistToPrep = mDistToPrep;
            mControl.MillingCutPercentage = mMillingCutPercentage;
            mControl.MillingCutObjectDist = mMillingCutObjectDist;
            mControl.AttachToScene();
            PushHandlers(cc);
            cc.Selection.Changed -= new ChangedHandler(OnSelectionChanged);
            return true;
        }

        public override void PostExecute(CommandContext cc)
        {
            cc.Selection.Changed += new ChangedHandler(OnSelectionChanged);
            PopHandlers(cc);
            if (mControl != null)
            {
                mControl.DetachFromScene();
                mControl.Dispose();
                mControl = null;
            }
        }

        public override void MouseMove(object sender, MouseEventArgs e)
        {
            mCc.Controller?.MouseMoveInfo(sender, e);
            if (mControl == null)
                return;
            SetCursor(mControl.Hover((uint)e.Position.X, (uint)e.Position.Y, 4u) ? Cursors.Cross : Cursors.Default);
        }

        public override void LMouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton != MouseButtons.Left || mControl == null)
            {
                mCc.Controller?.MouseDown(sender, e);
                return;
            }
            if (!mControl.StartSet())
            {
                mControl.SetStart((uint)e.Position.X, (uint)e.Position.Y, 4u);
                return;
            }
            mCc.Model?.GetUndoManager()?.StartTransaction();
            try
            {
                mControl.CreateTraverse((uint)e.Position.X, (uint)e.Position.Y, 4u);
                mCc.Model?.GetUndoManager()?.CommitTransaction();
            }
            catch
            {
                mCc.Model?.GetUndoManager()?.RollbackTransaction();
            }
            mControl.Reset();
        }

        public override bool KeyStroke(Keys key, ModifierKeys modifiers)
        {
            if (key == Keys.Escape && mControl != null && mControl.StartSet())
            {
                mControl.Reset();
                return true;
            }
            if (key == Keys.Enter && !mEndOnReturn)
                return true;
            return base.KeyStroke(key, modifiers);
        }

        public override void KeyDown(object sender, KeyEventArgs e)
        {
            if (!KeyStroke(e.Key, e.Modifiers))
                base.KeyDown(sender, e);
        }
    }
}
