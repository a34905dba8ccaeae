/*
 * Runs an interactive command for marking undercut areas on a nested part, either by drawing a
 * contour on a working surface or by generating undercut prep lines automatically. PreExecute
 * pushes mouse and key handlers onto the navigation stack and subscribes to selection and deletion
 * events. Execute inserts the operation panel, whose mode changes reach OnInitModeChanged, and
 * PostExecute pops the same handlers and unsubscribes. In drawing modes a left press and release
 * bracket one surface edit inside an undo transaction, and SaveToPart projects a spline of more
 * than two points onto the part as an undercut prep line. Automatically generated prep lines are
 * tracked in AutoGenUDAs, which picking, deletion and the UDAAdded/UDARemoved events keep in step.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using InfoBox;
using fmInterfaceBase;
using fmInterfaceBase.Interaction.Events;
using fmInterfaceBase.Commands;
using fmInterfaceBase.Interaction.Base;
using fmInterfaceBase.Scene;
using fmInterfaceBase.AppLogic;
using fmInterfaceBase.Components;
using Sylenix.Dental;
using Sylenix.Geo;
using Sylenix.Graphics;
using Sylenix.Utils;

namespace fmHyperDent.Commands
{
    /// <summary>
    /// Baseclass for edit undercuts. It works with help of OperationEditUndercutsPanel.
    /// </summary>
    public class EditUndercuts: ShowEditPanel
    {
        /// <summary>
        /// Pick result that has to confirm to work with accept button of operation panel.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="accept"></param>
        public delegate void PickAcceptHandler(object sender, bool accept);

        /// <summary>
        /// Gives access to the edit control that PostExecute, SaveToPart, PickUDACancel and
        /// HandleWorkingSurface detach, dispose and replace; assigning a new value here does not
        /// detach or dispose the previous control.
        /// </summary>
        public WorkingSurfaceEditControl WorkingSurfaceEditControl
        {
            get { return mWorkingSurfaceEditControl; }
            set { mWorkingSurfaceEditControl = value; }
        }
        /// <summary>
        /// The nested part being edited; SaveToPart, GenerateAutoUDA and each new working surface
        /// control read it, and while it is null SaveToPart returns false.
        /// </summary>
        public NestedPart Part
        {
            get { return mPart; }
            set { mPart = value; }
        }
        /// <summary>
        /// Raised by UpdateAcceptButtonStatus with true once the surface spline holds more than two
        /// points, which is the same count SaveToPart needs to create a prep line.
        /// </summary>
        public event PickAcceptHandler PickAcceptable = null;
        protected uint mLastX = 0, mLastY = 0;
        /// <summary>
        /// Mirrors the last EnableRotating call; GetInvalidCommandsInContext blocks the view
        /// commands while this is false in free-hand or rectangle mode.
        /// </summary>
        protected bool mCan3DBeRotated = true;

        /// <summary>
        /// Created in Execute for the current part; SaveToPart takes the prep line category from it
        /// and only assigns one when it exists.
        /// </summary>
        protected OperationEditUndercutsPanel mOperPanel = null;
        protected WorkingSurfaceEditControl mWorkingSurfaceEditControl = null;
        /// <summary>
        /// The surface whose spline holds the drawn contour points; its point count drives the
        /// accept state, the info text and whether a left press starts a new contour.
        /// </summary>
        protected WorkingSurface mSurface;
        protected NestedPart mPart = null;
        protected MoveRotationControl.HotOperationType mHotOpMoveRotControl;

        /// <summary>
        /// Each handler field is non-null only while its handler sits on the navigation stack, so
        /// PostExecute pops exactly the handlers that are still installed.
        /// </summary>
        protected KeyEventHandler mKeyDownHandler = null;
        protected KeyEventHandler mKeyUpHandler = null;

        protected MouseEventHandler mMouseMoveHandler = null;
        protected MouseButtonEventHandler mMouseLMouseDownHandler = null;
        /// <summary>
        /// Pushed on each left press and popped on the matching release or on a double click, so at
        /// most one up handler of this command is on the stack at a time.
        /// </summary>
        protected MouseButtonEventHandler mMouseLMouseUpHandler = null;
        protected MouseButtonEventHandler mMouseDoubleClickHandler = null;

        /// <summary>
        /// The command starts in automatic generation mode, so no working surface exists until the
        /// panel switches to another mode.
        /// </summary>
        private SurfaceInitMode mInitMode = SurfaceInitMode.AUTO_UDA__FROM_UNDERCUTS;

        /// <summary>
        /// Null until GenerateAutoUDA or InitExistingAutoGenUDAs fills it; while it is null,
        /// ContainsUDA and RemoveUDA return false and picking never selects a prep line.
        /// </summary>
        public List<PrepLine> AutoGenUDAs { get; set; } = null;
        /// <summary>
        /// When true, OnSelectionChanged turns the view along the insertion direction of a newly
        /// selected prep line.
        /// </summary>
        public bool IsSetViewToUDAEnabled { get; set; } = false;

        /// <summary>
        /// Makes Dispose(bool) run only once, whether it is reached through Dispose or the
        /// finalizer.
        /// </summary>
        private bool mHasBeenDisposed = false;

        /// <summary>
        /// Shared by all instances; GetLabel creates it on the first call and returns the same
        /// object afterwards.
        /// </summary>
        private static LocString mLabel;
        /// <summary>
        /// The command may be interrupted without being cancelled, shows object tool tips, and
        /// pushes message changes to the UI immediately.
        /// </summary>
        public EditUndercuts() : base()
        {
            mCanBeInterrupted = true;
            mCancelOnInterrupt = false;
            mShowObjectToolTipInformation = true;
            SetCursor(Cursors.Default);
            commandMessage.UpdateImmediately = true;
        }
        public static LocString GetLabel(CommandContext cc)
        {
            if (mLabel == null)
            {
                mLabel = new LocString("Menu_Undercuts_Edit", "Edit undercuts");
            }
            return mLabel;
        }

        /// <summary>
        /// Commands allowed while this one runs: moving and deleting prep lines and setting the
        /// insert direction; the context argument is not consulted.
        /// </summary>
        public override List<Type> GetValidCommandsInContext(CommandContext cc)
        {
            var ls = new List<Type>();
            ls.Add(typeof(MovePrepLine));
            ls.Add(typeof(DeletePrepLine));
            ls.Add(typeof(SetMarginLineInsertDirection));
            return ls;
        }
        /// <summary>
        /// Extends the base list. The global undercut draw mode command is always blocked; the view
        /// commands are blocked only in free-hand or rectangle mode while rotation is locked.
        /// Example: in free-hand mode after a left press that starts a new contour, mCan3DBeRotated
        /// is false, so SetView, RotateViewToSurface and SetViewToMarginLineInsertDirection are
        /// added.
        /// </summary>
        public override List<Type> GetInvalidCommandsInContext(CommandContext cc)
        {
            var ls = base.GetInvalidCommandsInContext(cc);
            ls.Add(typeof(SetPartDrawModeUndercutsGlobalSettings));
            if ((mInitMode == SurfaceInitMode.FREE_HAND) ||
                (mInitMode == SurfaceInitMode.RECTANGLE))
            {
                if (!mCan3DBeRotated)
                {
                    ls.Add(typeof(SetView));
                    ls.Add(typeof(RotateViewToSurface));
                    ls.Add(typeof(SetViewToMarginLineInsertDirection));
                }
            }
            return ls;
        }
        /// <summary>
        /// Each signed single-axis rotation shares its axis cursor, every multi-axis rotation uses
        /// the generic rotate cursor, each single-axis translation has its own cursor, and any
        /// value not listed falls back to the default cursor.
        /// </summary>
        protected static Cursors GetCursor(MoveRotationControl.HotOperationType hotOp)
        {
            Cursors cursor;
            switch (hotOp)
            {
                case MoveRotationControl.HotOperationType.ROTATE_X_POS:
                case MoveRotationControl.HotOperationType.ROTATE_X_NEG:
                    cursor = Cursors.RotateX;
                    break;
                case MoveRotationControl.HotOperationType.ROTATE_Y_POS:
                case MoveRotationControl.HotOperationType.ROTATE_Y_NEG:
                    cursor = Cursors.RotateY;
                    break;
                case MoveRotationControl.HotOperationType.ROTATE_Z_POS:
                case MoveRotationControl.HotOperationType.ROTATE_Z_NEG:
                    cursor = Cursors.RotateZ;
                    break;
                case MoveRotationControl.HotOperationType.ROTATE_XY:
                case MoveRotationControl.HotOperationType.ROTATE_XZ:
                case MoveRotationControl.HotOperationType.ROTATE_YZ:
                case MoveRotationControl.HotOperationType.ROTATE_XYZ:
                    cursor = Cursors.Rotate;
                    break;
                case MoveRotationControl.HotOperationType.TRANSLATE_X:
                    cursor = Cursors.TranslateX;
                    break;
                case MoveRotationControl.HotOperationType.TRANSLATE_Y:
                    cursor = Cursors.TranslateY;
                    break;
                case MoveRotationControl.HotOperationType.TRANSLATE_Z:
                    cursor = Cursors.TranslateZ;
                    break;
                case MoveRotationControl.HotOperationType.TRANSLATE_XY:
                case MoveRotationControl.HotOperationType.TRANSLATE_XZ:
                case MoveRotationControl.HotOperationType.TRANSLATE_YZ:
                    cursor = Cursors.Translate;
                    break;
                default:
                    cursor = Cursors.Default;
                    break;
            }
            return cursor;
        }

        /// <summary>
        /// Places no condition of its own; PreExecute still refuses a context without a scene.
        /// </summary>
        public static bool CanBeExecuted(CommandContext cc)
        {
            return true;
        }

        /// <summary>
        /// Returns false without changing anything when the scene is missing; otherwise stores the
        /// context, applies the starting mode and installs the handlers that PostExecute removes
        /// again.
        /// </summary>
        public override bool PreExecute(CommandContext cc)
        {
            if (!CanBeExecuted(cc))
                return false;
            if (cc.Scene == null)
                return false;
            mCc = cc;

            // Must follow the assignment of mCc, because HandleWorkingSurface and EnableRotating
            // read the context.
            this.OnInitModeChanged(this, mInitMode);

            mMouseMoveHandler = new MouseEventHandler(MouseMove);
            // The up handler is deliberately not pushed here; LMouseDown pushes one per press so a
            // release is only handled after a press seen by this command.
            mCc.NavigationStack.PushMouseMoveHandler(mMouseMoveHandler);

            // 1st couple handler - down
            mMouseLMouseDownHandler = new MouseButtonEventHandler(LMouseDown);
            mCc.NavigationStack.PushMouseDownHandler(mMouseLMouseDownHandler);

            // mMouseLMouseUpHandler is already installed during LMouseDown

            mMouseDoubleClickHandler = new MouseButtonEventHandler(MouseDoubleClick);
            mCc.NavigationStack.PushMouseDoubleClickHandler(mMouseDoubleClickHandler);

            mKeyDownHandler = new KeyEventHandler(KeyDown);
            mCc.NavigationStack.PushKeyDownHandler(mKeyDownHandler);

            mKeyUpHandler = new KeyEventHandler(KeyUp);
            cc.NavigationStack.PushKeyUpHandler(mKeyUpHandler);

            // The selection subscription is removed in PostExecute under the same null check.
            if (mCc.Selection != null)
            {
                mCc.Selection.Changed += this.OnSelectionChanged;
            }

            fmInterfaceBase.Commands.Delete.ObjectsDeleted += this.OnObjectsDeleted;

            return true;
        }
        public override bool Execute(CommandContext cc)
        {
            // Shows the interaction text chosen by the starting mode before the panel appears.
            CommandContext.CommandInfoText.InsertInformation_NoStack(commandMessage.UserInteractionMessage);
            mOperPanel = new OperationEditUndercutsPanel(this.Part);
            if (mOperPanel != null)
            {
                this.InsertPanel(mOperPanel, false);
                
                // In the starting automatic mode no surface exists yet, so no PickAcceptable event
                // is raised and no info text is inserted here.
                this.UpdateAcceptButtonStatus();

                // Subscribed after the panel is inserted; later mode changes from the panel route
                // through OnInitModeChanged.
                mOperPanel.InitModeChanged += OnInitModeChanged;
                
                return true;
            }
            else return false;
        }
        /// <summary>
        /// Tears down in the reverse order of setup: the working surface is detached and disposed,
        /// every recorded handler is popped, events are unsubscribed, rotation is re-enabled and
        /// the part becomes the selection.
        /// </summary>
        public override void PostExecute(CommandContext cc)
        {
            // Cancels only when the command is set to cancel on interrupt and a working surface is
            // still open.
            if (mCancelOnInterrupt && (mWorkingSurfaceEditControl != null))
            {
                CancelCommand();
            }

            if (mOperPanel != null)
            {
                mOperPanel.InitModeChanged -= OnInitModeChanged;
            }
            if (mWorkingSurfaceEditControl != null)
            {
                mWorkingSurfaceEditControl.DetachFromScene();
                mWorkingSurfaceEditControl.Dispose();
            }
            mWorkingSurfaceEditControl = null;

            if (mMouseMoveHandler != null)      cc.NavigationStack.PopMouseMoveHandler();
            mMouseMoveHandler = null;

            if (mMouseLMouseDownHandler != null) cc.NavigationStack.PopMouseDownHandler();
            mMouseLMouseDownHandler = null;

            if (mMouseLMouseUpHandler != null) cc.NavigationStack.PopMouseUpHandler();
            mMouseLMouseUpHandler = null;

            if (mMouseDoubleClickHandler != null) cc.NavigationStack.PopMouseDoubleClickHandler();
            mMouseDoubleClickHandler = null;

            if (mKeyDownHandler != null)        cc.NavigationStack.PopKeyDownHandler();
            mKeyDownHandler = null;

            if (mKeyUpHandler != null)          cc.NavigationStack.PopKeyUpHandler();
            mKeyUpHandler = null;

            if (mCc.Selection != null)
            {
                mCc.Selection.Changed -= this.OnSelectionChanged;
            }

            Delete.ObjectsDeleted -= this.OnObjectsDeleted;

            // Set directly so a rotation lock left by a drawing that was never finished does not
            // outlive the command.
            mCc.NavigationBinding.RotateEnabled = true;

            // select part
            SelectPart();
        }
        /// <summary>
        /// Automatic mode owns no working surface, so switching to it disposes any existing
        /// control; every other mode creates a surface and a control of size 0.5 only when none
        /// exists, keeping an existing one across mode changes.
        /// </summary>
        private void HandleWorkingSurface()
        {
            switch (mInitMode)
            {
                default:
                    if (mWorkingSurfaceEditControl == null)
                    {
                        mSurface = WorkingSurface.Create();
                        if (mSurface != null)
                        {
                            mWorkingSurfaceEditControl = new WorkingSurfaceEditControl(mSurface, mCc.Scene, Part);
                            mWorkingSurfaceEditControl.Size = 0.5;
                            mWorkingSurfaceEditControl.AttachToScene();
                        }
                    }
                    break;
                case SurfaceInitMode.AUTO_UDA__FROM_UNDERCUTS:
                    if (mWorkingSurfaceEditControl != null)
                    {
                        mWorkingSurfaceEditControl.DetachFromScene();
                        mWorkingSurfaceEditControl.Dispose();
                        mWorkingSurfaceEditControl = null;
                    }
                    break;
            }
        }
        /// <summary>
        /// Called by PreExecute with the starting mode and by the panel on each change; it first
        /// rebuilds or removes the surface, then unlocks rotation, then sets messages. Modes other
        /// than free-hand and automatic keep the messages set earlier.
        /// </summary>
        private void OnInitModeChanged(object sender, SurfaceInitMode initMode)
        {
            mInitMode = initMode;
            HandleWorkingSurface();
            EnableRotating(true);

            switch (initMode)
            {
                case SurfaceInitMode.FREE_HAND:
                    // The control is null here when WorkingSurface.Create returned no surface.
                    if (this.WorkingSurfaceEditControl != null)
                    {
                        this.WorkingSurfaceEditControl.SurfaceEditInitMode = SurfaceInitMode.FREE_HAND;
                    }
                    commandMessage.UserInteractionMessage = MultiLanguageUtil.TranslateStringID("Command_EditWorkingSurface_SelectFromUndercutArea_SupportMessage", "Rotate the view frontally to the drawing surface - Then click into an undercut area to generate a contour.");
                    // Empty, so UpdateAcceptButtonStatus inserts an empty text while the spline
                    // holds one or two points.
                    commandMessage.SupportMessage = string.Empty;
                    commandMessage.SuccessMessage = MultiLanguageUtil.TranslateStringID("Command_EditWorkingSurface_SelectFromUndercutArea_SuccessMessage", "If desired, edit contour. Press 'Accept' to create contour as margin line.");
                    break;
                case SurfaceInitMode.AUTO_UDA__FROM_UNDERCUTS:
                    commandMessage.UserInteractionMessage = MultiLanguageUtil.TranslateStringID("Form_Operation_FeatureDetect_AutoUDAFromUndercuts_Interaction", "Set up parameters and click 'Generate'.");
                    break;
                default:
                    break;
            }
            commandMessage.MessageType = CommandMessage.MessageTypeEnum.Interaction;
            this.InsertInformation(commandMessage.UserInteractionMessage);
        }
        /// <summary>
        /// The panel's accept path; SaveToPart's result is not passed on, and with fewer than three
        /// points nothing changes.
        /// </summary>
        public void PickUDAAccept()
        {
            SaveToPart();
        }
        /// <summary>
        /// Discards the drawn contour by replacing the control with one on a fresh empty surface,
        /// carrying over the old control's edit mode, or free-hand when there was no control.
        /// </summary>
        public void PickUDACancel()
        {
            SurfaceInitMode surfaceInitMode = SurfaceInitMode.FREE_HAND;
            if (mWorkingSurfaceEditControl != null)
            {
                surfaceInitMode = mWorkingSurfaceEditControl.SurfaceEditInitMode;
                mWorkingSurfaceEditControl.DetachFromScene();
                mWorkingSurfaceEditControl.Dispose();
            }
            mWorkingSurfaceEditControl = null;
            // Unlike HandleWorkingSurface, this creates a surface without checking the current
            // mode.
            mSurface = WorkingSurface.Create();
            if (mSurface != null)
            {
                mWorkingSurfaceEditControl = new WorkingSurfaceEditControl(mSurface, mCc.Scene, Part);
                mWorkingSurfaceEditControl.Size = 0.5;
                mWorkingSurfaceEditControl.AttachToScene();
                mWorkingSurfaceEditControl.SurfaceEditInitMode = surfaceInitMode;
            }
            EnableRotating(true);
            this.UpdateAcceptButtonStatus();
        }
        /// <summary>
        /// In drawing modes the working surface reacts to the move first; then, with the right
        /// button released and no points drawn, hovering over a tracked undercut prep line shows
        /// the pick cursor. In automatic mode every move is forwarded to the controller before the
        /// hover check.
        /// </summary>
        public void MouseMove(object sender, fmInterfaceBase.Interaction.Events.MouseEventArgs e)
        {
            switch (mInitMode)
            {
                default:
                    if (mWorkingSurfaceEditControl != null)
                    {
                        if (e.LeftButton == MouseButtonStates.Released)
                            // until WorkingSurface is created by ACIS functions - sometimes sequence go
                            // from multi clicks to a mouse move instead of LMouseDown / LMouseUp
                            // therefore calculation may change though the user did not realize it
                            mWorkingSurfaceEditControl.Hover((uint)e.Position.X, (uint)e.Position.Y, (uint)FilterFlags.IS_PREPLINE);
                        else
                            mWorkingSurfaceEditControl.Modify((uint)e.Position.X, (uint)e.Position.Y);
                    }
                    // The pick-cursor check runs only while the contour is empty, so once drawing
                    // has begun hovering no longer offers prep lines for selection.
                    if (e.RightButton == MouseButtonStates.Released)
                    {
                        if ((mSurface != null) && (mSurface.Spline != null) && (mSurface.Spline.Count == 0))
                        {
                            var obj = mCc.Scene.PickSelect((uint)e.Position.X, (uint)e.Position.Y, (uint)FilterFlags.IS_PREPLINE);
                            if (obj == null)
                            {
                                SetCursor(Cursors.Default, e);
                                return;
                            }
                            var prep = obj as PrepLine;
                            // An undercut prep line that is not tracked returns without changing
                            // the cursor, so the previous cursor stays.
                            if ((prep != null) && (prep.Type == PrepLineType.UNDERCUT_AREA))
                            {
                                if (ContainsUDA(prep))
                                {
                                    // In drawing modes the controller only gets move info over a
                                    // tracked prep line.
                                    mCc.Controller?.MouseMoveInfo(sender, e);
                                    SetCursor(Cursors.Pick, e);
                                }
                                return;
                            }
                            SetCursor(Cursors.Default, e);
                        }
                    }
                    break;
                case SurfaceInitMode.AUTO_UDA__FROM_UNDERCUTS:
                    if (mCc.Controller != null)
                        mCc.Controller.MouseMoveInfo(sender, e);
                    if (e.RightButton == MouseButtonStates.Released)
                    {
                        var obj = mCc.Scene.PickSelect((uint)e.Position.X, (uint)e.Position.Y, (uint)FilterFlags.IS_PREPLINE);
                        if (obj == null)
                        {
                            SetCursor(Cursors.Default, e);
                            return;
                        }
                        var prep = obj as PrepLine;
                        if ((prep != null) && (prep.Type == PrepLineType.UNDERCUT_AREA))
                        {
                            if (ContainsUDA(prep))
                            {
                                SetCursor(Cursors.Pick, e);
                            }
                            return;
                        }
                        SetCursor(Cursors.Default, e);
                    }
                    break;
            }
        }
        public void LMouseDown(object sender, fmInterfaceBase.Interaction.Events.MouseButtonEventArgs e)
        {
            if (mCc == null)
                return;

            switch (mInitMode)
            {
                default:
                    // A right press with a surface tries to erase a point inside its own undo
                    // transaction. If nothing was erased and the binding is panning or rotating,
                    // the event falls through to the final else and reaches the controller;
                    // otherwise it stops here.
                    if ((e.ChangedButton == MouseButtons.Right) && (mWorkingSurfaceEditControl != null))
                    {
                        mCc.Model.GetUndoManager().StartTransaction();
                        if (!mWorkingSurfaceEditControl.ErasePoint((uint)e.Position.X, (uint)e.Position.Y,
                            (uint)FilterFlags.IS_PREPLINE))
                        {
                            mCc.Model.GetUndoManager().RollbackTransaction();
                            this.UpdateAcceptButtonStatus();
                            // Both checks false means the right press did nothing else, so it is
                            // consumed without reaching the controller.
                            if (!mCc.NavigationBinding.Panning(e) &&
                                !mCc.NavigationBinding.Rotating(e))
                                break;
                        }
                        else
                        {
                            mCc.Model.GetUndoManager().CommitTransaction();
                            this.UpdateAcceptButtonStatus();
                            break;
                        }
                    }
                    // Any pending up handler is popped before pushing a new one, so a press whose
                    // release never arrived does not leave a second handler on the stack.
                    if (e.ChangedButton == MouseButtons.Left)
                    {
                        if (mMouseLMouseUpHandler != null)
                        {
                            mCc.NavigationStack.PopMouseUpHandler();
                        }
                        mMouseLMouseUpHandler = new MouseButtonEventHandler(LMouseUp);
                        mCc.NavigationStack.PushMouseUpHandler(mMouseLMouseUpHandler);
                        if (mWorkingSurfaceEditControl != null)
                        {
                            if (mSurface != null)
                            {
                                // An empty contour means this press may start a new one. Pressing
                                // on an automatically generated undercut area leaves for LMouseUp
                                // to select it, without locking rotation or opening a transaction.
                                if (mSurface.Spline.Count == 0)
                                {
                                    var obj = mCc.Scene.PickSelect((uint)e.Position.X, (uint)e.Position.Y, (uint)FilterFlags.IS_PREPLINE);
                                    var prep = obj as PrepLine;
                                    if (prep != null)
                                    {
                                        if (prep.Type == PrepLineType.UNDERCUT_AREA)
                                        {
                                            if (prep.IsAutoGenerated)
                                            {
                                                break;
                                            }
                                        }
                                    }
                                    // Rotation stays locked while the first contour point is
                                    // placed, so the drawing plane set below keeps facing the
                                    // viewer.
                                    EnableRotating(false);

                                    Point3d p;
                                    Vector3d v;
                                    // The plane normal is the view ray direction at pixel (0,0),
                                    // and the plane point lies 80 units back along that direction
                                    // from the origin; for a ray direction of (0,0,-1) the point
                                    // becomes (0,0,80).
                                    mCc.Scene.GetViewRayAt(0, 0, out p, out v);
                                    double dd = 80.0;
                                    Point3d cp = new Point3d(v.X * (-dd), v.Y * (-dd), v.Z * (-dd));
                                    mSurface.PlanePoint = cp;
                                    mSurface.PlaneNormal = v;
                                }

                                // Opened on every left press that reaches here with a surface;
                                // LMouseUp commits it on the release.
                                mCc.Model.GetUndoManager().StartTransaction();

                                // StartModify is called only when points already exist, so the
                                // first press of a contour does not try to grab an existing point.
                                bool showError = mSurface.Spline.Count > 0;
                                if (showError)
                                {
                                    WorkingSurfaceEditControl.StartModify(
                                      (uint)e.Position.X,
                                      (uint)e.Position.Y,
                                      (uint)FilterFlags.IS_PREPLINE);
                                }
                            }
                        }
                    }
                    else mCc?.Controller?.MouseDown(sender, e);
                    break;
                case SurfaceInitMode.AUTO_UDA__FROM_UNDERCUTS:
                    if (e.ChangedButton == MouseButtons.Left)
                    {
                        if (mMouseLMouseUpHandler != null)
                        {
                            mCc.NavigationStack.PopMouseUpHandler();
                        }
                        mMouseLMouseUpHandler = new MouseButtonEventHandler(LMouseUp);
                        mCc.NavigationStack.PushMouseUpHandler(mMouseLMouseUpHandler);
                    }
                    else mCc?.Controller?.MouseDown(sender, e);
                    break;
            }
        }
        /// <summary>
        /// In drawing modes the left release pops its handler, selects a tracked undercut prep line
        /// under the cursor while no contour exists, ends the surface edit, commits the transaction
        /// and refreshes the accept state. Other buttons go to the controller.
        /// </summary>
        public void LMouseUp(object sender, fmInterfaceBase.Interaction.Events.MouseButtonEventArgs e)
        {
            switch (mInitMode)
            {
                default:
                    if (e.ChangedButton == MouseButtons.Left)
                    {
                        if (mMouseLMouseUpHandler != null) mCc.NavigationStack.PopMouseUpHandler();
                        mMouseLMouseUpHandler = null;
                        if ((mSurface != null) && (mSurface.Spline != null) && (mSurface.Spline.Count == 0))
                        {
                            var obj = mCc.Scene.PickSelect((uint)e.Position.X, (uint)e.Position.Y, (uint)FilterFlags.IS_PREPLINE);
                            var prep = obj as PrepLine;
                            if (prep != null)
                            {
                                if (prep.Type == PrepLineType.UNDERCUT_AREA)
                                {
                                    if (ContainsUDA(prep))
                                    {
                                        SelectPrepLine(prep);
                                    }
                                }
                            }
                        }
                        if (mWorkingSurfaceEditControl != null)
                        {
                            mWorkingSurfaceEditControl.EndModify((uint)e.Position.X, (uint)e.Position.Y);
                        }
                        // Commits on every left release, pairing with the transaction opened by
                        // LMouseDown.
                        mCc.Model.GetUndoManager().CommitTransaction();
                        this.UpdateAcceptButtonStatus();
                        // Rotation unlocks only when the contour is still empty; once points exist
                        // the view stays fixed until the contour is saved or discarded.
                        if ((mSurface != null) && (mSurface.Spline != null) && (mSurface.Spline.Count == 0))
                        {
                            EnableRotating(true);
                        }
                    }
                    else
                    {
                        mCc?.Controller?.MouseUp(sender, e);
                        this.UpdateAcceptButtonStatus();
                    }
                    break;
                // In automatic mode a left release only selects a tracked undercut prep line under
                // the cursor; nothing is drawn and no transaction is used.
                case SurfaceInitMode.AUTO_UDA__FROM_UNDERCUTS:
                    if (e.ChangedButton == MouseButtons.Left)
                    {
                        if (mMouseLMouseUpHandler != null) mCc.NavigationStack.PopMouseUpHandler();
                        mMouseLMouseUpHandler = null;

                        var obj = mCc.Scene.PickSelect((uint)e.Position.X, (uint)e.Position.Y, (uint)FilterFlags.IS_PREPLINE);
                        var prep = obj as PrepLine;
                        if (prep != null)
                        {
                            if (prep.Type == PrepLineType.UNDERCUT_AREA)
                            {
                                if (ContainsUDA(prep))
                                {
                                    SelectPrepLine(prep);
                                }
                            }
                        }
                    }
                    else mCc?.Controller?.MouseUp(sender, e);
                    break;
            }
        }
        /// <summary>
        /// Pops the pending up handler so the release that follows a double click is not taken as
        /// the end of an edit, then passes the click to the controller.
        /// </summary>
        public void MouseDoubleClick(object sender, fmInterfaceBase.Interaction.Events.MouseButtonEventArgs e)
        {
            if (mMouseLMouseUpHandler != null) mCc.NavigationStack.PopMouseUpHandler();
            mMouseLMouseUpHandler = null;
            mCc?.Controller?.MouseDblClick(sender, e);
        }
        /// <summary>
        /// Keys consumed by KeyStroke stop here; all others reach the controller.
        /// </summary>
        public void KeyDown(object sender, KeyEventArgs e)
        {
            if (!KeyStroke(e.Key, e.Modifiers))
            {
                mCc?.Controller?.KeyDown(sender, e);
            }
        }
        public void KeyUp(object sender, KeyEventArgs e)
        {
            mCc?.Controller?.KeyUp(sender, e);
        }
        /// <summary>
        /// In drawing modes Enter saves the contour and returns true. Delete runs the prep line
        /// delete command when it can run, yet still returns false, so the controller also receives
        /// that key. In automatic mode Delete removes the selected prep line and updates the
        /// tracked list.
        /// </summary>
        public override bool KeyStroke(Keys key, ModifierKeys modifiers)
        {
            switch (mInitMode)
            {
                default:
                    if (key == Keys.Enter)
                    {
                        SaveToPart();
                        return true;
                    }
                    if (key == Keys.Delete)
                    {
                        if (DeleteObject<PrepLine>.CanBeExecuted(mCc))
                        {
                            CommandHandler.GetInstance()?.CommandExe(new DeletePrepLine());
                        }
                    }
                    break;
                case SurfaceInitMode.AUTO_UDA__FROM_UNDERCUTS:
                    if (key == Keys.Delete)
                    {
                        DeleteSelectedPrepLine();
                        return true;
                    }
                    break;
            }
            return false;
        }

        /// <summary>
        /// Raised by SaveToPart with each newly created prep line, after AutoGenUDAs has been
        /// rebuilt from the part.
        /// </summary>
        public delegate void UDAAddedHandler(PrepLine autoGenUDA);
        public event UDAAddedHandler UDAAdded;
        /// <summary>
        /// Transfers the drawn contour to the model as a projected prep line.
        /// </summary>
        /// <returns></returns>
        protected bool SaveToPart()
        {
            // Returns false without side effects unless a part, a control and at least three
            // spline points exist. After a save the control is replaced by one on an empty surface
            // with the same edit mode, and true is returned even when no prep line was created.
            if (Part == null)
                return false;
            if (mWorkingSurfaceEditControl == null)
                return false;
            if ((mWorkingSurfaceEditControl.Surface != null) &&
                (mWorkingSurfaceEditControl.Surface.Spline != null) &&
                (mWorkingSurfaceEditControl.Surface.Spline.Count > 2))
            {
                using (WaitCursor.Show())
                {
                    Presentation p = null;
                    if (mCc.Scene != null)
                        p = mCc.Scene.GetPresentation(Part);
                    // Converted open or closed according to the control's OpenCurve flag.
                    Polyline3d polyline = mWorkingSurfaceEditControl.Surface.ToPolyline(mWorkingSurfaceEditControl.OpenCurve, 0.05);
                    Vector3d planeNormal = mWorkingSurfaceEditControl.Surface.PlaneNormal;
                    // The polyline and plane normal are moved from world space into the part
                    // presentation's object space before projection; without a presentation they
                    // stay in world coordinates.
                    if (p != null)
                    {
                        polyline.TransformBy(p.WorldToObjectTransformation);
                        planeNormal = p.WorldToObjectTransformation * planeNormal;
                    }
                    if (polyline != null)
                    {
                        // Created as an undercut area; the final argument is true only in
                        // free-hand mode.
                        var prepLine = Part.CreateProjectedPrepLine(planeNormal,
                                    polyline, PrepLineType.UNDERCUT_AREA,
                                    false, mInitMode == SurfaceInitMode.FREE_HAND);
                        // Without a panel the new prep line keeps its default category and no
                        // UDAAdded event is raised.
                        if ((prepLine != null) && (mOperPanel != null))
                        {
                            prepLine.Category = mOperPanel.PrepCategory;

                            InitExistingAutoGenUDAs();
                            UDAAdded?.Invoke(prepLine);
                        }
                    }
                }
            }
            else
            {
                return false;
            }
            // Same replacement as in PickUDACancel, so the next contour starts from an empty
            // spline.
            SurfaceInitMode surfaceInitMode = SurfaceInitMode.FREE_HAND;
            if (mWorkingSurfaceEditControl != null)
            {
                surfaceInitMode = mWorkingSurfaceEditControl.SurfaceEditInitMode;
                mWorkingSurfaceEditControl.DetachFromScene();
                mWorkingSurfaceEditControl.Dispose();
            }
            mWorkingSurfaceEditControl = null;
            mSurface = WorkingSurface.Create();
            if (mSurface != null)
            {
                mWorkingSurfaceEditControl = new WorkingSurfaceEditControl(mSurface, mCc.Scene, Part);
                mWorkingSurfaceEditControl.Size = 0.5;
                mWorkingSurfaceEditControl.AttachToScene();
                mWorkingSurfaceEditControl.SurfaceEditInitMode = surfaceInitMode;
            }
            EnableRotating(true);
            this.UpdateAcceptButtonStatus();
            return true;
        }
        /// <summary>
        /// Keeps the flag, the navigation binding and the UI in step; the UI rebuild lets the
        /// view-command blocking in GetInvalidCommandsInContext take effect.
        /// </summary>
        private void EnableRotating(bool enable)
        {
            mCan3DBeRotated = enable;
            if (mCc.NavigationBinding != null)
                mCc.NavigationBinding.RotateEnabled = enable;
            Globals.GetApplicationForm()?.UpdateUIBuilder();
        }
        /// <summary>
        /// Accept is offered for more than two spline points. The info text follows the same count:
        /// 0 points shows the interaction message, 1 or 2 the support message, 3 or more the
        /// success message.
        /// </summary>
        private void UpdateAcceptButtonStatus()
        {
            if ((mOperPanel != null) &&
                (mSurface != null) &&
                (mSurface.Spline != null))
            {
                PickAcceptable?.Invoke(this, mSurface.Spline.Count > 2);
            }

            if ((mSurface != null) && (mSurface.Spline != null))
            {
                if (mSurface.Spline.Count == 0)
                    this.InsertInformation(commandMessage.UserInteractionMessage);
                else
                    if (mSurface.Spline.Count < 3)
                    this.InsertInformation(commandMessage.SupportMessage);
                else
                    this.InsertInformation(commandMessage.SuccessMessage);
            }
        }

        /// <summary>
        /// Compares by reference against the tracked list; false for a null argument or before the
        /// list exists.
        /// </summary>
        private bool ContainsUDA(PrepLine prepLine)
        {
            if (prepLine == null) return false;
            if (AutoGenUDAs == null) return false;
            foreach (PrepLine pl in AutoGenUDAs)
            {
                if (pl == null) continue;
                if (pl == prepLine) return true;
            }
            return false;
        }
        public void InitExistingAutoGenUDAs()
        {
            var ls = Part?.Part?.GetPrepLines();
            if (ls == null) return;
            AutoGenUDAs = new List<PrepLine>();
            foreach (var pl in ls)
            {
                if (pl == null) continue;
                if (pl.IsAutoGenerated) AutoGenUDAs.Add(pl);
            }
        }

        public delegate void UDARemovedHandler(PrepLine autoGenUDA);
        public event UDARemovedHandler UDARemoved;
        /// <summary>
        /// Removes the first reference-equal entry and raises UDARemoved with it; returns false
        /// when nothing matched or the list does not exist.
        /// </summary>
        private bool RemoveUDA(PrepLine prepLine)
        {
            if (prepLine == null) return false;
            if (AutoGenUDAs == null) return false;
            PrepLine rl = null;
            foreach (PrepLine pl in AutoGenUDAs)
            {
                if (pl == null) continue;
                if (pl == prepLine)
                {
                    rl = pl; break;
                }
            }
            if (rl != null)
            {
                AutoGenUDAs.Remove(rl);
                UDARemoved?.Invoke(rl);               
                return true;
            }
            return false;
        }

        /// <summary>
        /// Only the first prep line found in the selection turns the view; any other selected
        /// objects are ignored.
        /// </summary>
        private void OnSelectionChanged(object sender)
        {
            if (!IsSetViewToUDAEnabled) return;

            var objSel = sender as ObjectSelection;
            if (objSel == null) return;
            object[] objs = objSel.GetObjects();
            if (objs != null)
            {
                foreach (var obj in objs)
                {
                    if (obj == null) continue;
                    var prepLine = obj as PrepLine;
                    if (prepLine != null)
                    {
                        SetViewToInsertionDirection(prepLine);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Finds the part that owns the prep line, first in the model and then by scanning every
        /// part of the blank model; when neither holds it nothing changes. Any exception is shown
        /// in an error box and marks the command message as an error.
        /// </summary>
        private void SetViewToInsertionDirection(PrepLine prep)
        {
            try
            {
                NestedPart prepPart = null;
                if (mCc.Model != null)
                {
                    prepPart = mCc.Model.FindPartOf(prep);
                }
                if ((prepPart == null) && (mCc.BlankModel != null))
                {
                    var parts = mCc.BlankModel.GetParts();
                    if ((parts != null) && (parts.Length > 0))
                    {
                        foreach (var part in parts)
                        {
                            if ((part == null) || (part.Part == null)) continue;
                            var prepLines = part.Part.GetPrepLines();
                            if ((prepLines != null) && (prepLines.Length > 0))
                            {
                                foreach (var pl in prepLines)
                                {
                                    if (pl == null) continue;
                                    if (pl == prep)
                                    {
                                        prepPart = part;
                                        // Ends only the inner loop; the outer loop keeps scanning,
                                        // so a later part holding the same prep line replaces the
                                        // one found here.
                                        break;
                                    }
                                }
                            }

                        }
                    }
                }
                if ((prepPart == null) || (prepPart.Part == null))
                {
                    return;
                }
                Vector3d prepLineDir = prep.InsertionDirection;
                // A zero-length insertion direction falls back to negative Z mapped through the
                // inverse of the part's base transformation.
                if (prepLineDir.Length == 0.0)
                {
                    //try default direction
                    prepLineDir = prepPart.Part.BaseTransformation.Inverse() * new Vector3d(0.0, 0.0, -1.0);
                }

                Presentation presPrep = mCc.Scene.GetPresentation(prep);

                // The reversed direction is carried into world space through the part-to-world and
                // presentation transformations and then used as the custom view direction around
                // the view's pivot point.
                prepLineDir = presPrep.ObjectToWorldTransformation * 
                    prepPart.PartToWorldTransformation * (prepLineDir * -1.0);

                mCc.Scene.SetCustomViewDirectionImmediate(prepLineDir.X, prepLineDir.Y, prepLineDir.Z, 
                    GraphicViewUtilities.GetGraphicViewPivotPoint());
                // Afterwards the view moves in to fit the prep line's bounding box.
                mCc.Scene.TranslateToMinDistImmediate(presPrep.BoundingBox);

            }
            catch (Exception ex)
            {
                LocString msgTitleError = new LocString("Msg_Title_Error", "Error");
                Globals.ShowMessageBox(
                    ex.Message,
                    new object[] { msgTitleError.GetString(), InformationBoxButtons.OK, InformationBoxIcon.Error });
                commandMessage.MessageType = CommandMessage.MessageTypeEnum.Error;
            }
        }
        /// <summary>
        /// Each deleted prep line that is tracked is removed from AutoGenUDAs and raises
        /// UDARemoved; untracked objects and null entries are skipped.
        /// </summary>
        private void OnObjectsDeleted(CommandContext cc, Dictionary<DomainObject, List<IDeleteable>> parentsAndDeletedObjects)
        {
            if (parentsAndDeletedObjects != null)
            {
                foreach (var pair in parentsAndDeletedObjects)
                {
                    var del = pair.Value;
                    {
                        if (del == null) continue;
                        foreach (IDeleteable d in del)
                        {
                            if (d == null) continue;
                            PrepLine prepLine;
                            if ((prepLine = d as PrepLine) != null)
                            {
                                {
                                    if (ContainsUDA(prepLine))
                                    {
                                        RemoveUDA(prepLine);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The first selected prep line is captured before the delete command runs and is untracked
        /// only when the command reports success. If OnObjectsDeleted has already untracked it, the
        /// ContainsUDA check prevents a second removal and a second UDARemoved.
        /// </summary>
        public bool DeleteSelectedPrepLine()
        {
            var objs = this.mCc?.Selection?.GetObjects();
            PrepLine prepLine = null;
            if (objs != null)
            {
                foreach (var obj in objs)
                {
                    if (obj == null) continue;
                    PrepLine pl;
                    if ((pl = obj as PrepLine) != null)
                    {
                        prepLine = pl;
                        break;
                    }
                }
            }

            // A missing command handler counts as failure.
            bool ok = CommandHandler.GetInstance()?.CommandExe(new DeletePrepLine()) ?? false;

            if (ok)
            {
                if (prepLine != null)
                {
                    if (ContainsUDA(prepLine))
                    {
                        RemoveUDA(prepLine);
                    }
                }
            }

            return ok;
        }

        public bool DeleteResultPrepLines(bool force)
        {
            bool ok = true;
            if (!force)
            {
                var value = Sylenix.Dental.AppGlobals.Instance()?.GetValue("deleteSelectionQuestion");
                // The setting is converted to bool, as SetValue below stores the string "false".
                bool questionValue = value != null ? Convert.ToBoolean(value) : false;
                if (questionValue)
                {
                    System.Windows.Forms.CheckState chkState = System.Windows.Forms.CheckState.Indeterminate;
                    InformationBoxResult result = fmInterfaceBase.Globals.ShowMessageBox(
                        MultiLanguageUtil.TranslateStringID("Form_Operation_FeatureDetect_DeleteResult", "Delete current result?"), out chkState,
                        new object[] { "hyperDENT", InformationBoxButtons.YesNo, InformationBoxIcon.Question });
                    // Any answer other than Yes skips the deletion.
                    ok = result == InformationBoxResult.Yes;
                    if (chkState == System.Windows.Forms.CheckState.Checked)
                        Sylenix.Dental.AppGlobals.Instance()?.SetValue("deleteSelectionQuestion", "false");
                }
            }
            if (ok)
            {
                if (DeleteSelection(mCc))
                {
                    // The tracked list is cleared directly, so no UDARemoved events are raised for
                    // these prep lines.
                    AutoGenUDAs?.Clear();

                    return true;
                }
                else
                {
                    Globals.ShowMessageBox(
                        MultiLanguageUtil.TranslateStringID("Command_Delete_Msg_NotPossible", "Deleting is not possible."),
                        new object[] { "hyperDENT", InformationBoxButtons.OK, InformationBoxIcon.Warning });
                    ok = false;
                }
            }
            return false;
        }
        private bool DeleteSelection(CommandContext cc)
        {
            if (cc == null)
                return false;
            if (cc.Model != null && cc.Model.GetUndoManager() != null)
                cc.Model.GetUndoManager().StartTransaction();
            bool oldDisabledState = false;
            bool oldEnabledState = true;
            // Captured before the try block so finally can restore the part's dependent updating;
            // false when there is no part.
            var oldUpdateDepends = Part?.UpdateDependents ?? false;
            try
            {
                if (Part != null)
                {
                    Part.UpdateDependents = false;
                }
                if (cc.Selection != null)
                {
                    oldDisabledState = cc.Selection.DisableChanges;
                    oldEnabledState = cc.Selection.EnableSelectionChangedEvent;
                    cc.Selection.DisableChanges = false;
                    cc.Selection.EnableSelectionChangedEvent = false;
                }
                int deletedCount = 0;
                var selectedObjects = 
                    AutoGenUDAs != null ? new List<object>(AutoGenUDAs) : // here exclude to copy list (else would ruin actual list) 
                    new List<object>(0);

                foreach (object obj in selectedObjects)
                {
                    IDeleteable d;
                    if ((d = obj as IDeleteable) != null)
                    {
                        DomainObject dobj = obj as DomainObject;
                        if (dobj != null && cc.Model != null)
                        {
                            if (!cc.Model.CanEdit(dobj))
                                continue;
                        }
                        if (dobj != null && cc.BlankModel != null)
                        {
                            if (!cc.BlankModel.CanEdit(dobj))
                                continue;
                        }
                        NestedPart part;
                        if ((part = obj as NestedPart) != null)
                        {
                            if (!part.DeleteAllowed)
                                continue;
                        }
                        // Counted only after every edit and delete check has passed.
                        d.SetDeleted();
                        deletedCount++;
                    }
                }
                if (cc.Model != null && cc.Model.GetUndoManager() != null)
                    cc.Model.GetUndoManager().CommitTransaction();

                if (cc.Selection != null)
                {
                    foreach (object obj in selectedObjects)
                    {
                        if (obj == null)
                            continue;
                        cc.Selection.Remove(obj);
                    }
                }
                // One deletion sets a success message type and several set info; zero deletions
                // leave the type unchanged.
                if (deletedCount == 1)
                    commandMessage.MessageType = CommandMessage.MessageTypeEnum.Success;
                else if (deletedCount > 1)
                    commandMessage.MessageType = CommandMessage.MessageTypeEnum.Info;
            }
            catch
            {
                // On any failure the transaction is rolled back and false is returned; finally
                // still restores the selection flags and the part setting.
                if (cc.Model != null && cc.Model.GetUndoManager() != null)
                    cc.Model.GetUndoManager().RollbackTransaction();
                commandMessage.MessageType = CommandMessage.MessageTypeEnum.Error;
                return false;
            }
            finally
            {
                if (cc.Selection != null)
                {
                    cc.Selection.DisableChanges = oldDisabledState;
                    cc.Selection.EnableSelectionChangedEvent = oldEnabledState;
                }
                if (Part != null)
                {
                    Part.UpdateDependents = oldUpdateDepends;
                }
            }
            // Reached only on success, after the saved state has been restored.
            fmInterfaceBase.Globals.UIBuilderUpdate();
            return true;
        }

        protected static object movingObject = null;

        /// <summary>
        /// Replaces the selection with the given prep line, or just clears it for null, with
        /// selection-changed events switched off during the change; the saved flags are written
        /// back afterwards.
        /// </summary>
        public void SelectPrepLine(PrepLine prep)
        {
            var oldDisabledState = mCc.Selection.DisableChanges;
            var oldEnabledState = mCc.Selection.EnableSelectionChangedEvent;
            try
            {
                mCc.Selection.DisableChanges = false;
                mCc.Selection.EnableSelectionChangedEvent = false;
                mCc.Selection.Clear();

                if (prep != null)
                {
                    mCc.Selection.Add(prep);
                }
            }
            finally
            {
                mCc.Selection.EnableSelectionChangedEvent = true;
                mCc.Selection.DisableChanges = oldDisabledState;
                mCc.Selection.EnableSelectionChangedEvent = oldEnabledState;
            }
        }
        /// <summary>
        /// Same pattern as SelectPrepLine applied to the part; PostExecute calls it so the part is
        /// selected when the command ends.
        /// </summary>
        public void SelectPart()
        {
            var oldDisabledState = mCc.Selection.DisableChanges;
            var oldEnabledState = mCc.Selection.EnableSelectionChangedEvent;
            try
            {
                mCc.Selection.DisableChanges = false;
                mCc.Selection.EnableSelectionChangedEvent = false;
                mCc.Selection.Clear();

                if (Part != null)
                {
                    mCc.Selection.Add(Part);
                }
            }
            finally
            {
                mCc.Selection.EnableSelectionChangedEvent = true;
                mCc.Selection.DisableChanges = oldDisabledState;
                mCc.Selection.EnableSelectionChangedEvent = oldEnabledState;
            }
        }
        /// <summary>
        /// Runs automatic undercut detection on the part with the panel's parameters. Without a
        /// part presentation or when the calculation fails, AutoGenUDAs is left unchanged;
        /// otherwise it is replaced by the result, or by an empty list when none is returned. No
        /// UDAAdded events are raised here.
        /// </summary>
        public void GenerateAutoUDA(AxisId rotationAxis,
            double maxDeviation_deg,
            double minUdaSurfaceAreaThreshold_mm2,
            double minUdaDepthThreshold_mm,
            double categoryDepthThreshold,
            int belowDepthThresholdCategory,
            int aboveDepthThresholdCategory,
            double fuzzyDistance_mm)
        {
            var nestPartPres = mCc?.Scene?.GetPresentation(Part) as NestedPartPresentation;
            if ((nestPartPres == null)) return;
            // Combines the presentation's object-to-world and the part-to-world transformations;
            // the presentation's world-to-object matrix is passed alongside for the inverse
            // mapping.
            Matrix3d worldTransform = nestPartPres.ObjectToWorldTransformation *
                                        Part.PartToWorldTransformation;

            var autoUDAs = new AutoUDAs()
            {
                RotationAxis = rotationAxis,
                MaxDeviation_deg = maxDeviation_deg,
                MinUdaSurfaceAreaThreshold_mm2 = minUdaSurfaceAreaThreshold_mm2,
                MinUdaDepthThreshold_mm = minUdaDepthThreshold_mm,
                CategoryDepthThreshold = categoryDepthThreshold,
                BelowDepthThresholdCategory = belowDepthThresholdCategory,
                AboveDepthThresholdCategory = aboveDepthThresholdCategory,
                FuzzyDistance_mm = fuzzyDistance_mm
            };
            bool ok = autoUDAs.Calculate(Part, worldTransform, nestPartPres.WorldToObjectTransformation);
            if (!ok) return;

            PrepLine[] autoGenUDAList = autoUDAs.GetUdaPrepLines();
            if (autoGenUDAList != null)
            {
                AutoGenUDAs = new List<PrepLine>(autoGenUDAList);
            }
            else
            {
                AutoGenUDAs = new List<PrepLine>(0);
            }
        }

        #region DISPOSABLE
        /// <summary>
        /// Suppressing finalization keeps the finalizer from calling Dispose(false) after an
        /// explicit disposal.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            System.GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Only the working surface control is released, and only when disposing is true; the flag
        /// ensures the base class is disposed once.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (mHasBeenDisposed)
                return;
            if (disposing)
            {
                if (mWorkingSurfaceEditControl != null)
                {
                    mWorkingSurfaceEditControl.Dispose();
                    mWorkingSurfaceEditControl = null;
                }
            }
            mHasBeenDisposed = true;
            base.Dispose(disposing);
        }
        /// <summary>
        /// Finalizer path: disposing is false, so the working surface control is not touched.
        /// </summary>
        ~EditUndercuts()
        {
            Dispose(false);
        }
        #endregion
    }
}
