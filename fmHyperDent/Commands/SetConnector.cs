/*
 * Places connectors on nested parts with a connector set control that follows the cursor. The base
 * class calls CreateControl when the command starts, which copies the stored values into the
 * control, and calls RemoveControl at its end. Each value setter stores its value and passes it to
 * a live control, so changes made during the command show at the next hover. A left click on a
 * part that allows connectors hovers the control at the click inside an undo transaction. The
 * transaction is kept only if the part gained a connector.
 */
using Sylenix.Dental;
using Sylenix.Utils;
using fmInterfaceBase.Commands;
using fmInterfaceBase.Interaction.Base;
using fmInterfaceBase.Interaction.Events;

namespace fmHyperDent.Commands
{
    /// <summary>
    /// Sets connectors with the connector set control: it shows the connector the current values
    /// give at the spot under the cursor, and a click keeps it (one undo transaction per click).
    /// The values may be changed while the command runs.
    /// </summary>
    public sealed class SetConnector : SetConnectorBase
    {
        private static LocString mLabel;
        private ConnectorSetControl mControl;

        /// <summary>
        /// The message id and text given to the base are the user interaction message shown while
        /// the command runs.
        /// </summary>
        public SetConnector(bool commandEndOnReturn, int shapeType, double width, double diameter, double angle, double distToPrep, double millingCutPercentage, double millingCutObjectDist)
            : base(commandEndOnReturn, shapeType, width, diameter, angle, distToPrep, millingCutPercentage, millingCutObjectDist, "Command_SetConnector_MainMessage",
                "Click on parts to create connector at this position. Double click on connector to activate moving mode.")
        {
        }

        public static LocString GetLabel(CommandContext cc)
        {
            if (mLabel == null)
            {
                mLabel = new LocString("Form_Operation_SetConnectors", "Set connectors");
            }
            return mLabel;
        }

        /// <summary>
        /// Before CreateControl only the field changes, and CreateControl then copies it. Angle is
        /// set in the base class and is not passed to the control.
        /// </summary>
        public int ShapeType { set { mShapeType = value; if (mControl != null) mControl.ShapeType = value; } }
        public double Width { set { mWidth = value; if (mControl != null) mControl.Width = value; } }
        public double Diameter { set { mDiameter = value; if (mControl != null) mControl.Diameter = value; } }
        public double DistToPrep { set { mDistToPrep = value; if (mControl != null) mControl.DistToPrep = value; } }
        public double MillingCutPercentage { set { mMillingCutPercentage = value; if (mControl != null) mControl.MillingCutPercentage = value; } }
        public double MillingCutObjectDist { set { mMillingCutObjectDist = value; if (mControl != null) mControl.MillingCutObjectDist = value; } }

        protected override void CreateControl()
        {
            mControl = new ConnectorSetControl();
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
            mControl?.DetachFromScene();
            mControl?.Dispose();
            mControl = null;
        }

        public override void MouseMove(object sender, MouseEventArgs e)
        {
            // Mouse info goes to the scene controller first; then the control follows the cursor.
            mCc.Controller?.MouseMoveInfo(sender, e);
            mControl?.Hover((uint)e.Position.X, (uint)e.Position.Y, 4u);
        }

        /// <summary>
        /// A click on a part that allows connectors keeps the connector the control shows there.
        /// </summary>
        public override void LMouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton != MouseButtons.Left || mControl == null)
            {
                mCc.Controller?.MouseDown(sender, e);
                return;
            }
            // Only a nested part under the click can take a connector; other objects and empty
            // space do nothing.
            NestedPart part = mCc.Scene.PickSelect((uint)e.Position.X, (uint)e.Position.Y, 4u) as NestedPart;
            // Parts that do not allow connectors, or are locked or deleted, are ignored without
            // ending the command.
            if (part == null || !part.SetConnectorsAllowed || part.GetUserLocked() || part.GetSystemLocked() || part.IsDeleted())
                return;
            // The count taken before the click decides the outcome. For example, 2 before and 3
            // after the hover commits; 2 after rolls back, so a click that adds nothing leaves no
            // undo step.
            uint before = part.CountConnectors();
            mCc.Model?.GetUndoManager()?.StartTransaction();
            mControl.Hover((uint)e.Position.X, (uint)e.Position.Y, 4u);
            if (part.CountConnectors() > before)
                mCc.Model?.GetUndoManager()?.CommitTransaction();
            else
                mCc.Model?.GetUndoManager()?.RollbackTransaction();
        }
    }
}
