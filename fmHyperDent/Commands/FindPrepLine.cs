/*
 * Lets the user draw a margin line on exactly one selected part. PreExecute pushes mouse and key
 * handlers and blocks selection changes. Execute counts the part's existing curves and attaches
 * the draw control. The handlers pass clicks and hovers to that control. Finish decides success by
 * comparing the curve count with the one taken in Execute. PostExecute disposes the control, pops
 * only the handlers that were pushed and restores the earlier selection state. Subclasses override
 * CountResults to count another kind of curve.
 */
using System.Collections.Generic;

using Sylenix.Dental;
using Sylenix.Utils;

using fmInterfaceBase.AppLogic;
using fmInterfaceBase.Commands;
using fmInterfaceBase.Interaction.Base;
using fmInterfaceBase.Interaction.Events;

namespace fmHyperDent.Commands {
    /// <summary>
    /// Draws a margin line (user-defined area) on the selected part: each left click hands a point
    /// to the kernel's margin line drawing, the middle button takes the last point back, Return
    /// finishes. The command succeeds when the part holds a new margin line afterwards.
    /// </summary>
    public class FindPrepLine : Move {
        /// <summary>
        /// This size argument is passed with every hover and every point to the draw control.
        /// </summary>
        protected const uint SelSize = 5;

        protected NestedPart mPart;
        protected PrepDrawControl mDrawControl;
        protected bool mSelectionChangesDisabled;
        /// <summary>
        /// The curve count is taken in Execute, and Finish needs a larger count to report success.
        /// </summary>
        private int mCountBefore;

        private static LocString mLabel;

        public FindPrepLine() {
            commandMessage.UserInteractionMessage = MultiLanguageUtil.TranslateStringID("Command_FindPrepLine_MainMessage", "Click on the part to draw the curve - press Return to finish.");
            commandMessage.SuccessMessage = MultiLanguageUtil.TranslateStringID("Command_FindPrepLine_Success", "Curve created.");
            commandMessage.ErrorMessage = MultiLanguageUtil.TranslateStringID("Command_FindPrepLine_Error", "No curve could be created from the drawn points.");
        }

        public static LocString GetLabel(CommandContext cc) {
            // The label is built on first use and shared by all instances.
            if(mLabel == null)
                mLabel = new LocString("Command_FindPrepLine_Label", "Draw margin line");
            return mLabel;
        }

        public static bool CanBeExecuted(CommandContext cc) {
            return cc != null && cc.IsExactlyOneFreeObjectSelected<NestedPart>();
        }

        /// <summary>
        /// The number of curves of the kind this command draws that the part holds.
        /// </summary>
        protected virtual int CountResults() {
            PrepLine[] prepLines = mPart?.Part?.GetPrepLines();
            return prepLines != null ? prepLines.Length : 0;
        }

        public override bool PreExecute(CommandContext cc) {
            mCc = cc;
            // PreExecute returns false when not exactly one free part is selected. This happens
            // before any handler is pushed, so PostExecute then has nothing to pop.
            mPart = cc.ExactlyOneFreeObjectSelected<NestedPart>();
            if(mPart == null)
                return false;

            mMouseMoveHandler = new MouseEventHandler(MouseMove);
            cc.NavigationStack.PushMouseMoveHandler(mMouseMoveHandler);
            mMouseLMouseDownHandler = new MouseButtonEventHandler(MouseDown);
            cc.NavigationStack.PushMouseDownHandler(mMouseLMouseDownHandler);
            mMouseLMouseUpHandler = new MouseButtonEventHandler(MouseUp);
            cc.NavigationStack.PushMouseUpHandler(mMouseLMouseUpHandler);
            mKeyDownHandler = new KeyEventHandler(KeyDown);
            cc.NavigationStack.PushKeyDownHandler(mKeyDownHandler);

            // Selection changes are switched off while drawing. The earlier value is saved so
            // PostExecute restores it rather than forcing false.
            mSelectionChangesDisabled = cc.Selection.DisableChanges;
            cc.Selection.DisableChanges = true;
            return true;
        }

        public override bool Execute(CommandContext cc) {
            // The count is taken before the control exists, so curves already on the part do not
            // count as results. For example, 2 curves here and 3 at Finish means success.
            mCountBefore = CountResults();
            mDrawControl = new PrepDrawControl();
            mDrawControl.AttachToScene();
            InsertInformation(commandMessage.UserInteractionMessage);
            return true;
        }

        public override void PostExecute(CommandContext cc) {
            if(mDrawControl != null) {
                mDrawControl.DetachFromScene();
                mDrawControl.Dispose();
                mDrawControl = null;
            }
            // Each pop is guarded by its field, so PostExecute never pops a handler this command
            // did not push.
            if(mMouseMoveHandler != null) cc.NavigationStack.PopMouseMoveHandler();
            mMouseMoveHandler = null;
            if(mMouseLMouseDownHandler != null) cc.NavigationStack.PopMouseDownHandler();
            mMouseLMouseDownHandler = null;
            if(mMouseLMouseUpHandler != null) cc.NavigationStack.PopMouseUpHandler();
            mMouseLMouseUpHandler = null;
            if(mKeyDownHandler != null) cc.NavigationStack.PopKeyDownHandler();
            mKeyDownHandler = null;
            if(cc.Selection != null)
                cc.Selection.DisableChanges = mSelectionChangesDisabled;
        }

        #region Mouse & Key handling
        public override void MouseMove(object sender, MouseEventArgs e) {
            // Hover feedback is given only while the left button is released. The move is always
            // passed on to the controller.
            if(mDrawControl != null && e.LeftButton == MouseButtonStates.Released)
                mDrawControl.Hover((uint)e.Position.X, (uint)e.Position.Y, SelSize);
            if(mCc.Controller != null)
                mCc.Controller.MouseMoveInfo(sender, e);
        }

        public override void MouseDown(object sender, MouseButtonEventArgs e) {
            if(mDrawControl != null && e.ChangedButton == MouseButtons.Left) {
                // When AddPoint returns false, the error message is shown but the command keeps
                // running.
                if(!mDrawControl.AddPoint((uint)e.Position.X, (uint)e.Position.Y, SelSize, false))
                    InsertInformation(commandMessage.ErrorMessage);
            }
            else if(mDrawControl != null && e.ChangedButton == MouseButtons.Middle)
                mDrawControl.RemoveLastPoint();
            else if(mCc.Controller != null)
                mCc.Controller.MouseDown(sender, e);
        }

        public override void MouseUp(object sender, MouseButtonEventArgs e) {
            // Left releases are not forwarded, matching MouseDown, which keeps left presses for
            // drawing while a draw control exists.
            if(e.ChangedButton != MouseButtons.Left && mCc.Controller != null)
                mCc.Controller.MouseUp(sender, e);
        }

        /// <summary>
        /// Return finishes the drawing; Escape ends the command.
        /// </summary>
        public override bool KeyStroke(Keys key, ModifierKeys modifiers) {
            if(key == Keys.Return || key == Keys.Enter) {
                // Return and Enter both finish the drawing; every other key goes to the base
                // handling.
                Finish();
                return true;
            }
            return base.KeyStroke(key, modifiers);
        }
        #endregion

        /// <summary>
        /// Ends the command when the part holds a new curve; else shows the error and starts over.
        /// </summary>
        protected void Finish() {
            if(CountResults() > mCountBefore) {
                commandMessage.MessageType = CommandMessage.MessageTypeEnum.Success;
                InsertInformation(commandMessage.SuccessMessage);
                FireCommandEnded();
                return;
            }
            commandMessage.MessageType = CommandMessage.MessageTypeEnum.Error;
            InsertInformation(commandMessage.ErrorMessage);
            // After a failure the control is reset so the user can draw again, and the command
            // keeps running.
            mDrawControl?.ReInit();
        }
    }
}
