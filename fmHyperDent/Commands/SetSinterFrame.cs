/*
 * Runs an interactive command that creates sinter frames on parts by clicking, using a
 * SinterFrameSetControl that lives from PreExecute to PostExecute. Mouse moves update the
 * control's side under the cursor and the cursor shape. A left click on an unlocked part creates a
 * frame on that side with the stored values, inside one undo transaction. The nine stored values
 * come from the constructor or from UpdateParameters. The frame created last is kept so that
 * UpdateParameters can rewrite it. Other buttons and all moves are also passed to the controller.
 */
using InfoBox;
using Sylenix.Dental;
using Sylenix.Utils;
using fmInterfaceBase.Commands;
using fmInterfaceBase.Interaction.Base;
using fmInterfaceBase.Interaction.Events;

namespace fmHyperDent.Commands
{
    /// <summary>
    /// Sets sinter frames: the sinter frame set control shows the side of the part under the
    /// cursor, a click creates the frame with the current values on that side (one undo
    /// transaction). Changed values are also given to the frame set last.
    /// </summary>
    public sealed class SetSinterFrame : MoveBase
    {
        private static LocString mLabel;
        private SinterFrameSetControl mControl;
        /// <summary>
        /// Null until a click succeeds, and left unchanged by clicks that fail.
        /// </summary>
        private SinterFrame mFrame;
        /// <summary>
        /// When false, KeyStroke consumes Enter; when true, Enter goes to the base handling.
        /// </summary>
        private readonly bool mEndOnReturn;
        private double mWallHeight;
        private bool mWallTopAlignPart;
        private double mWallTopOffset;
        private double mWallCenterOffset;
        private double mWallThickness;
        private double mBaseThickness;
        private double mBaseExtendedWidth;
        private double mSupportPlateThickness;
        private bool mAddBaseConnectors;

        public SetSinterFrame(bool commandEndOnReturn, double wallHeight, bool wallTopAlignPart, double wallTopOffset, double wallCenterOffset, double wallThickness,
            double baseThickness, double baseExtendedWidth, double supportPlateThickness, bool addBaseConnectors)
        {
            mEndOnReturn = commandEndOnReturn;
            mCanSelectionBeChanged = true;
            SetParameters(wallHeight, wallTopAlignPart, wallTopOffset, wallCenterOffset, wallThickness, baseThickness, baseExtendedWidth, supportPlateThickness, addBaseConnectors);
        }

        public static LocString GetLabel(CommandContext cc)
        {
            if (mLabel == null)
            {
                mLabel = new LocString("Form_Operation_SetSinterFrame", "Set sinter frame");
            }
            return mLabel;
        }

        public static new bool CanBeExecuted(CommandContext cc)
        {
            return cc != null;
        }

        private void SetParameters(double wallHeight, bool wallTopAlignPart, double wallTopOffset, double wallCenterOffset, double wallThickness,
            double baseThickness, double baseExtendedWidth, double supportPlateThickness, bool addBaseConnectors)
        {
            mWallHeight = wallHeight;
            mWallTopAlignPart = wallTopAlignPart;
            mWallTopOffset = wallTopOffset;
            mWallCenterOffset = wallCenterOffset;
            mWallThickness = wallThickness;
            mBaseThickness = baseThickness;
            mBaseExtendedWidth = baseExtendedWidth;
            mSupportPlateThickness = supportPlateThickness;
            mAddBaseConnectors = addBaseConnectors;
        }

        /// <summary>
        /// Takes the panel's values for the next frames and gives them to the frame set last.
        /// </summary>
        public void UpdateParameters(double wallHeight, bool wallTopAlignPart, double wallTopOffset, double wallCenterOffset, double wallThickness,
            double baseThickness, double baseExtendedWidth, double supportPlateThickness, bool addBaseConnectors)
        {
            SetParameters(wallHeight, wallTopAlignPart, wallTopOffset, wallCenterOffset, wallThickness, baseThickness, baseExtendedWidth, supportPlateThickness, addBaseConnectors);
            // With no frame yet, or once it is deleted, the new values apply only to frames
            // created later.
            if (mFrame == null || mFrame.IsDeleted())
                return;
            mCc?.Model?.GetUndoManager()?.StartTransaction();
            mFrame.WallHeight = wallHeight;
            mFrame.WallTopAlignPart = wallTopAlignPart;
            mFrame.WallTopOffset = wallTopOffset;
            mFrame.WallCenterOffset = wallCenterOffset;
            mFrame.WallThickness = wallThickness;
            mFrame.BaseThickness = baseThickness;
            mFrame.BaseExtendedWidth = baseExtendedWidth;
            mFrame.SupportPlateThickness = supportPlateThickness;
            mFrame.AddBaseConnectors = addBaseConnectors;
            // All nine values are written before ParameterChanged is called once, so the whole
            // change is one undo step.
            mFrame.ParameterChanged();
            mCc?.Model?.GetUndoManager()?.CommitTransaction();
        }

        public override bool PreExecute(CommandContext cc)
        {
            if (cc?.Scene == null)
                return false;
            mControl = new SinterFrameSetControl();
            mControl.AttachToScene();
            PushHandlers(cc);
            // The base selection handler stays detached while the command runs; PostExecute
            // reattaches it before popping the handlers pushed here.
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
            // The move goes to the controller before the control is checked, so this happens even
            // without a control.
            mCc.Controller?.MouseMoveInfo(sender, e);
            if (mControl == null)
                return;
            mControl.Hover((uint)e.Position.X, (uint)e.Position.Y, 4u);
            // The cross cursor shows only when the side under the cursor is Left or Right; any
            // other side gives the default cursor.
            SetCursor(mControl.Side == SinterFrameSide.Left || mControl.Side == SinterFrameSide.Right ? Cursors.Cross : Cursors.Default);
        }

        public override void LMouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton != MouseButtons.Left || mControl == null)
            {
                mCc.Controller?.MouseDown(sender, e);
                return;
            }
            NestedPart part = mCc.Scene.PickSelect((uint)e.Position.X, (uint)e.Position.Y, 4u) as NestedPart;
            // Clicks on empty space or on a locked or deleted part are ignored, without opening a
            // transaction or showing a message.
            if (part == null || part.GetUserLocked() || part.GetSystemLocked() || part.IsDeleted())
                return;
            // Hovering again at the click position makes mControl.Side match the clicked spot
            // rather than the last move.
            mControl.Hover((uint)e.Position.X, (uint)e.Position.Y, 4u);
            // Passed by reference to CreateSinterFrame; the value it holds afterwards is not used
            // here.
            int debugSegmentationIndex = -1;
            mCc.Model?.GetUndoManager()?.StartTransaction();
            SinterFrame frame = part.CreateSinterFrame(mControl.Side, mWallHeight, mWallTopAlignPart, mWallTopOffset, mWallCenterOffset, mWallThickness,
                mBaseThickness, mBaseExtendedWidth, mSupportPlateThickness, mAddBaseConnectors, ref debugSegmentationIndex);
            // Only a successful creation replaces mFrame; on failure the transaction is rolled
            // back and the user is told.
            if (frame != null)
            {
                mFrame = frame;
                mCc.Model?.GetUndoManager()?.CommitTransaction();
                return;
            }
            mCc.Model?.GetUndoManager()?.RollbackTransaction();
            LocString message = new LocString("Msg_SetSinterFrame_Failed", "The sinter frame could not be created for the part.");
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
