/*
 * Lets the user draw a contour and project it onto a part. PreExecute stores the context and part
 * and pushes the mouse and key handlers. Execute then creates the WorkingSurface and its edit
 * control, which the handlers drive, so PreExecute must run first. Each left press/release pair
 * forms one undo transaction. Accept projects the spline and either ends the command or starts a
 * fresh surface. PostExecute releases the surface, pops only the handlers that were pushed and
 * turns rotation back on.
 */
using System.Collections.Generic;

using Sylenix.Dental;
using Sylenix.Geo;
using Sylenix.Graphics;
using Sylenix.Utils;

using fmInterfaceBase.AppLogic;
using fmInterfaceBase.Commands;
using fmInterfaceBase.Interaction.Base;
using fmInterfaceBase.Interaction.Events;

namespace fmHyperDent.Commands {
    /// <summary>
    /// Draws a contour on a working surface in front of the part (the plane faces the view of the
    /// first click) and projects it onto the part as a user-defined area. Left clicks add and move
    /// points, the right button erases a point, Return accepts the contour. Started from an
    /// operation panel, the command stays for the next area after accepting.
    /// </summary>
    public class EditWorkingSurface : Move {
        /// <summary>
        /// Chooses what Accept does after success: Standalone ends the command, OperationPanel
        /// keeps it running with a fresh surface.
        /// </summary>
        public enum IntegrationMode {
            Standalone,
            OperationPanel
        }

        /// <summary>
        /// Pick tolerance passed with the mouse position to Hover, StartModify and ErasePoint.
        /// </summary>
        protected const uint SelSize = 5;

        /// <summary>
        /// Null before Execute and after ReleaseSurface. The handlers and IsContourEmpty check it
        /// before use.
        /// </summary>
        protected WorkingSurface mSurface;
        private static LocString mLabel;

        public EditWorkingSurface() {
            mCanBeInterrupted = true;
            mCancelOnInterrupt = false;
            commandMessage.UpdateImmediately = true;
            commandMessage.UserInteractionMessage = MultiLanguageUtil.TranslateStringID("Command_EditWorkingSurface_MainMessage", "Rotate the view frontally to the drawing surface - Then click to set the points of the contour.");
            commandMessage.SuccessMessage = MultiLanguageUtil.TranslateStringID("Command_EditWorkingSurface_SuccessMessage", "Click on curve segment to insert a new point, hold and move for refinement - Click middle mouse button to delete point.");
            commandMessage.ErrorMessage = MultiLanguageUtil.TranslateStringID("Command_EditWorkingSurface_Error", "The contour could not be projected onto the part.");
        }

        /// <summary>
        /// A caller may set the part before PreExecute. If it is null there, it is taken from an
        /// exactly-one selection.
        /// </summary>
        public NestedPart Part { get; set; }
        public IntegrationMode Integration { get; set; } = IntegrationMode.Standalone;
        /// <summary>
        /// Copied onto the prep line that Accept creates.
        /// </summary>
        public bool IsNestingArea { get; set; }
        public WorkingSurfaceEditControl WorkingSurfaceEditControl { get; private set; }

        public static LocString GetLabel(CommandContext cc) {
            if(mLabel == null)
                mLabel = new LocString("Command_EditWorkingSurface_Label", "Draw contour on working surface");
            return mLabel;
        }

        public static bool CanBeExecuted(CommandContext cc) {
            return cc != null && cc.IsExactlyOneFreeObjectSelected<NestedPart>();
        }

        public override bool PreExecute(CommandContext cc) {
            // Stored first because CreateSurface, the handlers and Accept all read the context
            // through mCc.
            mCc = cc;
            if(Part == null)
                Part = cc.ExactlyOneFreeObjectSelected<NestedPart>();
            // Returning here pushes no handler, so PostExecute's null checks pop nothing.
            if(Part == null || cc.Scene == null)
                return false;

            mMouseMoveHandler = new MouseEventHandler(MouseMove);
            cc.NavigationStack.PushMouseMoveHandler(mMouseMoveHandler);
            mMouseLMouseDownHandler = new MouseButtonEventHandler(LMouseDown);
            cc.NavigationStack.PushMouseDownHandler(mMouseLMouseDownHandler);
            mMouseLMouseUpHandler = new MouseButtonEventHandler(LMouseUp);
            cc.NavigationStack.PushMouseUpHandler(mMouseLMouseUpHandler);
            mKeyDownHandler = new KeyEventHandler(KeyDown);
            cc.NavigationStack.PushKeyDownHandler(mKeyDownHandler);
            return true;
        }

        public override bool Execute(CommandContext cc) {
            // If no surface can be created, the error message is shown and Execute returns false.
            if(!CreateSurface()) {
                commandMessage.MessageType = CommandMessage.MessageTypeEnum.Error;
                InsertInformation(commandMessage.ErrorMessage);
                return false;
            }
            InsertInformation(commandMessage.UserInteractionMessage);
            return true;
        }

        public override void PostExecute(CommandContext cc) {
            ReleaseSurface();
            if(mMouseMoveHandler != null) cc.NavigationStack.PopMouseMoveHandler();
            mMouseMoveHandler = null;
            if(mMouseLMouseDownHandler != null) cc.NavigationStack.PopMouseDownHandler();
            mMouseLMouseDownHandler = null;
            if(mMouseLMouseUpHandler != null) cc.NavigationStack.PopMouseUpHandler();
            mMouseLMouseUpHandler = null;
            if(mKeyDownHandler != null) cc.NavigationStack.PopKeyDownHandler();
            mKeyDownHandler = null;
            // Undoes the rotation lock that the first click of a contour sets.
            if(cc.NavigationBinding != null)
                cc.NavigationBinding.RotateEnabled = true;
        }

        private bool CreateSurface() {
            mSurface = WorkingSurface.Create();
            if(mSurface == null)
                return false;
            WorkingSurfaceEditControl = new WorkingSurfaceEditControl(mSurface, mCc.Scene, Part);
            WorkingSurfaceEditControl.Size = 0.5;
            WorkingSurfaceEditControl.AttachToScene();
            return true;
        }

        private void ReleaseSurface() {
            if(WorkingSurfaceEditControl != null) {
                WorkingSurfaceEditControl.DetachFromScene();
                WorkingSurfaceEditControl.Dispose();
            }
            WorkingSurfaceEditControl = null;
            mSurface = null;
        }

        private bool IsContourEmpty {
            // True with no surface, no spline or zero points. It decides whether a left click sets
            // up a new plane and which message follows a release.
            get { return mSurface == null || mSurface.Spline == null || mSurface.Spline.Count == 0; }
        }

        #region Mouse & Key handling
        public override void MouseMove(object sender, MouseEventArgs e) {
            if(WorkingSurfaceEditControl != null) {
                // With the left button up the control only highlights under the cursor; while it
                // is held, each move drags the point being modified.
                if(e.LeftButton == MouseButtonStates.Released)
                    WorkingSurfaceEditControl.Hover((uint)e.Position.X, (uint)e.Position.Y, SelSize);
                else
                    WorkingSurfaceEditControl.Modify((uint)e.Position.X, (uint)e.Position.Y);
            }
            // The controller gets every move as well, whether or not a surface exists.
            if(mCc.Controller != null)
                mCc.Controller.MouseMoveInfo(sender, e);
        }

        public override void LMouseDown(object sender, MouseButtonEventArgs e) {
            // Without a surface, clicks go straight to the controller.
            if(WorkingSurfaceEditControl == null || mSurface == null) {
                mCc.Controller?.MouseDown(sender, e);
                return;
            }
            if(e.ChangedButton == MouseButtons.Right) {
                // The right button erases a point near the cursor. If none is hit, the click goes
                // on to the controller. The erase opens no undo transaction.
                if(!WorkingSurfaceEditControl.ErasePoint((uint)e.Position.X, (uint)e.Position.Y, SelSize))
                    mCc.Controller?.MouseDown(sender, e);
                return;
            }
            if(e.ChangedButton != MouseButtons.Left) {
                mCc.Controller?.MouseDown(sender, e);
                return;
            }
            if(IsContourEmpty) {
                // The contour is drawn on a plane facing the current view, so the view is locked
                // while drawing.
                if(mCc.NavigationBinding != null)
                    mCc.NavigationBinding.RotateEnabled = false;
                Point3d p;
                Vector3d v;
                // The view ray is taken at window position (0, 0), and only its direction v is
                // used.
                mCc.Scene.GetViewRayAt(0, 0, out p, out v);
                double dd = 80.0;
                // The plane lies 80 units against the view direction from the origin and faces
                // along v. Example: v = (0, 0, -1) gives PlanePoint (0, 0, 80).
                mSurface.PlanePoint = new Point3d(v.X * (-dd), v.Y * (-dd), v.Z * (-dd));
                mSurface.PlaneNormal = v;
            }
            // This transaction stays open until LMouseUp commits it, so each added or dragged
            // point is one undo step.
            mCc.Model?.GetUndoManager()?.StartTransaction();
            WorkingSurfaceEditControl.StartModify((uint)e.Position.X, (uint)e.Position.Y, SelSize);
        }

        public override void LMouseUp(object sender, MouseButtonEventArgs e) {
            // A non-left release is forwarded without committing, so the transaction of a left
            // press waits for the left release.
            if(e.ChangedButton != MouseButtons.Left || WorkingSurfaceEditControl == null) {
                mCc.Controller?.MouseUp(sender, e);
                return;
            }
            WorkingSurfaceEditControl.EndModify((uint)e.Position.X, (uint)e.Position.Y);
            mCc.Model?.GetUndoManager()?.CommitTransaction();
            // After the last point is erased, the drawing prompt is shown again; otherwise the
            // editing hint is shown.
            InsertInformation(IsContourEmpty ? commandMessage.UserInteractionMessage : commandMessage.SuccessMessage);
        }

        public override bool KeyStroke(Keys key, ModifierKeys modifiers) {
            // Return and Enter both accept. The key counts as handled even when Accept fails.
            if(key == Keys.Return || key == Keys.Enter) {
                Accept();
                return true;
            }
            return base.KeyStroke(key, modifiers);
        }
        #endregion

        /// <summary>
        /// Projects the contour onto the part as a user-defined area. Returns false (with the error
        /// message) when there is no contour or the projection fails.
        /// </summary>
        public bool Accept() {
            // The projection follows the plane normal chosen at the first click.
            Polyline3d polyline = IsContourEmpty ? null : mSurface.ToPolyline(false, 0.01);
            PrepLine prepLine = polyline != null ? Part.CreateProjectedPrepLine(mSurface.PlaneNormal, polyline, PrepLineType.UserDefArea, true, true) : null;
            // On failure the command keeps running with its contour, so the user can correct it
            // and accept again.
            if(prepLine == null) {
                commandMessage.MessageType = CommandMessage.MessageTypeEnum.Error;
                InsertInformation(commandMessage.ErrorMessage);
                return false;
            }
            prepLine.IsNestingArea = IsNestingArea;
            commandMessage.MessageType = CommandMessage.MessageTypeEnum.Success;
            // In the panel the old surface is replaced by an empty one and rotation is unlocked.
            // The next first click then picks a new plane for the next area.
            if(Integration == IntegrationMode.OperationPanel) {
                ReleaseSurface();
                CreateSurface();
                if(mCc.NavigationBinding != null)
                    mCc.NavigationBinding.RotateEnabled = true;
            }
            else
                FireCommandEnded();
            return true;
        }

        protected override void Dispose(bool disposing) {
            // Disposes the edit control if it is still held, for example when the command is
            // disposed without PostExecute.
            if(disposing && WorkingSurfaceEditControl != null) {
                WorkingSurfaceEditControl.Dispose();
                WorkingSurfaceEditControl = null;
            }
            base.Dispose(disposing);
        }
    }
}
