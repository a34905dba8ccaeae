/*
 * Lets the user edit a prep line (margin line) as a 2D spline drawn on a plane facing the viewer,
 * then writes the result back to the part that owns the line. PreExecute finds that part, turns
 * the view to the insertion direction, shows only that part, projects the curve into a spline and
 * pushes the mouse and key handlers. The handlers pass hover, drag, insert and erase to
 * WorkingSurfaceEditControl, and each edit runs in an undo transaction. PostExecute projects the
 * edited spline back onto the part, autosaves, restores the saved view and pops every handler it
 * pushed.
 */
using System;
using System.Collections.Generic;

using fmInterfaceBase;
using fmInterfaceBase.AppLogic;
using fmInterfaceBase.Commands;
using fmInterfaceBase.Components;
using fmInterfaceBase.Interaction.Base;
using fmInterfaceBase.Interaction.Events;

using Sylenix.Dental;
using Sylenix.Geo;
using Sylenix.Utils;
using Sylenix.Graphics;

namespace fmHyperDent.Commands
{
    /// <summary>
    /// Command that edits a prep line. It owns one WorkingSurface and its WorkingSurfaceEditControl
    /// from PreExecute until PostExecute or Dispose.
    /// </summary>
    public class MovePrepLine_Spline : MoveBase
    {
        /// <summary>
        /// Set when StartModify hits the curve or a point is erased. SaveToPart does nothing while this stays
        /// false.
        /// </summary>
        protected bool mIsModified = false;
        /// <summary>
        /// Copy of the rotation state last set by EnableRotating, read by
        /// GetInvalidCommandsInContext.
        /// </summary>
        protected bool mCan3DBeRotated = true;
        // working surface
        protected WorkingSurface mSurface = null;
        /// <summary>
        /// Created in HandleWorkingSurface. PostExecute saves from it, then detaches and disposes
        /// it and sets it to null. Every handler checks it for null.
        /// </summary>
        public WorkingSurfaceEditControl WorkingSurfaceEditControl { get; private set; } = null;
        /// <summary>
        /// Part that holds the edited prep line, found in PreExecute. It supplies the transforms
        /// for the projection and is the target of SaveToPart and DoAutoSave.
        /// </summary>
        public NestedPart Part { get; private set; } = null;
        // edited prep line
        private PrepLine mPrep = null;
        // saved view
        private object mSavedView; 

        /// <summary>
        /// Pushed in PreExecute and popped in PostExecute only while non-null.
        /// </summary>
        protected MouseButtonEventHandler mMouseDoubleClickHandler = null;

        /// <summary>
        /// Menu items from the last GetContextMenuEntries call, kept so their handlers can be
        /// detached later.
        /// </summary>
        private List<CommandMenuItem> mMenuEntries = null;
        /// <summary>
        /// Makes Dispose(bool) run only once, whether it is reached through Dispose() or the
        /// finalizer.
        /// </summary>
        private bool mHasBeenDisposed = false;

        /// <summary>
        /// Sets the framework flags, the status bar hint and a crosshair cursor. All scene work
        /// waits for PreExecute.
        /// </summary>
        public MovePrepLine_Spline()
            : base()
        {
            // handle command
            mCanBeInterrupted = false;
            mCanInterrupt = true;
            mShowObjectToolTipInformation = true;

            // command message for status bar
            commandMessage.UpdateImmediately = true;
            commandMessage.UserInteractionMessage =
                MultiLanguageUtil.TranslateStringID("Command_EditWorkingSurface_SuccessMessage", "Click on curve segment to insert a new point, hold and move for refinement - Click middle mouse button to delete point.");
            commandMessage.MessageType = CommandMessage.MessageTypeEnum.UserInteractionMessage;

            SetCursor(fmInterfaceBase.Interaction.Base.Cursors.CrossHair);
        }

        // localization support

        private static LocString mLabel;
        /// <summary>
        /// Builds the localized label on first use and caches it in a static field that every
        /// instance shares.
        /// </summary>
        public static LocString GetLabel(CommandContext cc)
        {
            if (mLabel == null)
            {
                mLabel = new LocString(@"Menu_Prep_Edit", "Edit margin line");
            }
            return mLabel;
        }

        /// <summary>
        /// The command can always be started. PreExecute rejects a context without a scene.
        /// </summary>
        public static bool CanBeExecuted(CommandContext cc)
        {
            return true;
        }

        /// <summary>
        /// While rotation is off, the three commands that change the view direction are blocked.
        /// This keeps the view that the working surface plane and the projected spline were built
        /// from.
        /// </summary>
        public override List<System.Type> GetInvalidCommandsInContext(CommandContext cc)
        {
            List<System.Type> toExclude = base.GetInvalidCommandsInContext(cc);

            if (!mCan3DBeRotated)
            {
                toExclude.Add(typeof(SetView));
                toExclude.Add(typeof(RotateViewToSurface));
                toExclude.Add(typeof(SetViewToMarginLineInsertDirection));
            }

            return toExclude;
        }

        /// <summary>
        /// The order matters: the view is saved before it is turned, the part must be known before
        /// the view and visibility are set, and the handlers are pushed only after the working
        /// surface exists. If HandleWorkingSurface fails, the command returns false with no
        /// handlers pushed.
        /// </summary>
        public override bool PreExecute(CommandContext cc)
        {
            if (!CanBeExecuted(cc))
                return false;

            if (cc.Scene == null)
                return false;

            mCc = cc;

            // get prep line
            mPrep =
                cc.ExactlyOneFreeObjectSelected<PrepLine>();

            // The Model lookup is used first. Without a Model, the parts of BlankModel are scanned
            // until one lists the selected prep line, and both loops stop at the first match.
            if (mPrep != null)
            {
                Part = null;
                if (cc.Model != null)
                {
                    Part = cc.Model.FindPartOf(mPrep);
                }
                else 
                {
                    if (cc.BlankModel != null)
                    {
                        NestedPart[] nestedParts = cc.BlankModel.GetParts();
                        if (nestedParts != null && nestedParts.Length > 0)
                        {
                            foreach (NestedPart nestedPart in nestedParts)
                            {
                                if (nestedPart == null)
                                    continue;
                                if (nestedPart.Part == null)
                                    continue;

                                PrepLine[] prepLines = nestedPart.Part.GetPrepLines();
                                if (prepLines != null && prepLines.Length > 0)
                                {
                                    foreach (var prep in prepLines)
                                    {
                                        if (prep == null)
                                            continue;
                                        if (prep == mPrep)
                                        {
                                            Part = nestedPart;
                                            break;
                                        }
                                    }
                                }

                                if (Part != null)
                                    break;
                            }
                        }
                    }
                }
            }

            // Captured before SetViewToInsertionDirection turns the camera, so PostExecute can
            // bring back the user's view.
            mSavedView = mCc?.Scene?.SaveView();

            // set view to insertion direction
            SetViewToInsertionDirection(mPrep);

            // hide everything beside the selected part
            ShowPartOnly(Part);

            // handle working surface
            if (!HandleWorkingSurface())
                return false;

            // disable 3d rotation
            EnableRotating(false);

            // handle Mouse
            mMouseMoveHandler =
                new MouseEventHandler(MouseMove);

            // Each Push here has a matching Pop in PostExecute, guarded by the handler field being
            // non-null.
            mCc.NavigationStack.PushMouseMoveHandler(mMouseMoveHandler);

            // Mouse handler
            mMouseLMouseDownHandler =
                new MouseButtonEventHandler(LMouseDown);

            // Every button press, not only the left one, arrives in LMouseDown. That method
            // forwards what it does not handle to the controller.
            mCc.NavigationStack.PushMouseDownHandler(mMouseLMouseDownHandler);

            // Mouse double click handler
            mMouseDoubleClickHandler =
               new MouseButtonEventHandler(MouseDoubleClick);

            mCc.NavigationStack.PushMouseDoubleClickHandler(mMouseDoubleClickHandler);

            // key handler
            mKeyDownHandler =
                new fmInterfaceBase.Interaction.Events.KeyEventHandler(KeyDown);

            mCc.NavigationStack.PushKeyDownHandler(mKeyDownHandler);

            mKeyUpHandler =
                new fmInterfaceBase.Interaction.Events.KeyEventHandler(KeyUp);

            cc.NavigationStack.PushKeyUpHandler(mKeyUpHandler);

            // handle selection changes
            cc.Selection.Changed += new ChangedHandler(OnSelectionChanged);

            return true;
        }

        /// <summary>
        /// The spline is saved before WorkingSurfaceEditControl is disposed, because SaveToPart
        /// reads its surface and curve. The autosave runs only when SaveToPart reports a change.
        /// </summary>
        public override void PostExecute(CommandContext cc)
        {
            // reset selection
            cc.Selection.Changed -= new ChangedHandler(OnSelectionChanged);

            // enable 3d rotation
            EnableRotating(true);

            if (SaveToPart())
            {
                DoAutoSave(Part);
            }

            if (WorkingSurfaceEditControl != null)
            {
                WorkingSurfaceEditControl.DetachFromScene();
                WorkingSurfaceEditControl.Dispose();
            }
            WorkingSurfaceEditControl = null;

            // Restores the camera that PreExecute saved before the view was changed.
            if (mSavedView != null)
            {
                mCc?.Scene?.RestoreView(mSavedView);
            }

            // Mouse
            if (mMouseMoveHandler != null)
                cc.NavigationStack.PopMouseMoveHandler();

            mMouseMoveHandler = null;

            if (mMouseLMouseDownHandler != null)
                cc.NavigationStack.PopMouseDownHandler();

            mMouseLMouseDownHandler = null;

            // Mouse up
            if (mMouseLMouseUpHandler != null)
                cc.NavigationStack.PopMouseUpHandler();

            mMouseLMouseUpHandler = null;

            // MouseDbClick
            if (mMouseDoubleClickHandler != null)
                cc.NavigationStack.PopMouseDoubleClickHandler();

            mMouseDoubleClickHandler = null;

            if (mKeyDownHandler != null)
                cc.NavigationStack.PopKeyDownHandler();

            mKeyDownHandler = null;

            if (mKeyUpHandler != null)
                cc.NavigationStack.PopKeyUpHandler();

            mKeyUpHandler = null;

            // Detaches the context menu handlers so the menu items no longer call back into this
            // command.
            ReleaseMenuEntries();

            FireMoveBaseEnded();
        }

        /// <summary>
        /// Builds the working surface from the current view. The plane normal is the view ray
        /// direction, and the plane point is 80 units back along that ray. For example, delta
        /// (0,0,1) gives PlanePoint (0,0,-80). The prep line is then projected into the plane's 2D
        /// frame and stored as the surface spline. Returns false after showing an error if the
        /// projection fails.
        /// </summary>
        private bool HandleWorkingSurface()
        {
            // Make working surface
            mSurface = WorkingSurface.Create();

            // retrieve point and view ray
            Point3d pnt;
            Vector3d delta;
            // Only the direction of the ray at screen position (0,0) is used. The point is
            // ignored.
            mCc.Scene.GetViewRayAt(0, 0, out pnt, out delta);
            // place surface plane along the view ray
            double magicAlignFactor = 80.0d;
            Point3d origin = new Point3d(
                delta.X * -magicAlignFactor,
                delta.Y * -magicAlignFactor,
                delta.Z * -magicAlignFactor);
            mSurface.PlanePoint = origin;
            mSurface.PlaneNormal = delta;

            try
            {
                // get platform matrix
                Matrix3d platformTransform =
                Matrix3d.CreateFromVectorAndPoint(delta,
                                                new Point3d()).Inverse();

                // get presentation matrix
                Presentation pres = mCc.Scene.GetPresentation(Part);

                // Chains part-to-world, presentation object-to-world and the inverted view frame,
                // then inverts the product. GetProjected uses the result to map curve coordinates
                // into the plane's 2D frame.
                Matrix3d platform2BaseTransform = (platformTransform * (pres.ObjectToWorldTransformation * Part.PartToWorldTransformation)).Inverse();

                Polyline2d projectedPolyline =
                    mPrep.Curve.GetProjected(platform2BaseTransform);

                Spline2d spline = new Spline2d(projectedPolyline);

                // update surface
                mSurface.Spline = spline;
            }
            catch (Exception e)
            {
                LocString title = new LocString("Msg_Title_Error", "Error");
                Globals.ShowMessageBox(
                    e.Message,
                    title.GetString(),
                    InfoBox.InformationBoxButtons.OK,
                    InfoBox.InformationBoxIcon.Error);
                return false;
            }

            // working surface controller
            WorkingSurfaceEditControl =
                new WorkingSurfaceEditControl(mSurface,
                                              mCc.Scene,
                                              Part,
                                              mPrep);

            // length of inserted point towards curve
            WorkingSurfaceEditControl.Size = 0.5;

            // make usable outside of scene graph
            WorkingSurfaceEditControl.AttachToScene();

            return true;
        }

        /// <summary>
        /// Turns the camera to look against the prep line's insertion direction. A zero-length
        /// direction falls back to the part base transformation applied to (0,0,-1). On an
        /// exception the error is shown in a message box, the status message type changes, and the
        /// command goes on with the current view.
        /// </summary>
        private void SetViewToInsertionDirection(PrepLine prep)
        {
            try
            {
                Vector3d viewDirection = prep.InsertionDirection;
                if (viewDirection.Length == 0)
                {
                    // vector to inverted base normal, no insertion direction existing
                    viewDirection = Part.Part.BaseTransformation.Inverse() * new Vector3d(0, 0, -1);
                }

                Presentation pres = mCc.Scene.GetPresentation(prep);
                // The direction is negated before it is moved to world space, so the camera looks
                // against the insertion direction rather than along it.
                viewDirection = pres.ObjectToWorldTransformation *
                                Part.PartToWorldTransformation * (viewDirection * -1d);

                mCc.Scene.SetCustomViewDirectionImmediate(viewDirection.X, viewDirection.Y, viewDirection.Z,
                    GraphicViewUtilities.GetGraphicViewPivotPoint());
            }
            catch (Exception e)
            {
                LocString title = new LocString("Msg_Title_Error", "Error");
                Globals.ShowMessageBox(
                    e.Message,
                    title.GetString(),
                    InfoBox.InformationBoxButtons.OK,
                    InfoBox.InformationBoxIcon.Error);
                commandMessage.MessageType = CommandMessage.MessageTypeEnum.NonGeneralUserInformation;
            }
        }

        /// <summary>
        /// Hides every scene object and then shows only the given part. A failure is shown in a
        /// message box and does not stop the command.
        /// </summary>
        private void ShowPartOnly(NestedPart nestedPart)
        {
            try
            {
                mCc.Scene.HideAll();
                mCc.Scene.Show(nestedPart, true);
            }
            catch (Exception e)
            {
                LocString title = new LocString("Msg_Title_Error", "Error");
                Globals.ShowMessageBox(
                    e.Message,
                    title.GetString(),
                    InfoBox.InformationBoxButtons.OK,
                    InfoBox.InformationBoxIcon.Error);
                commandMessage.MessageType = CommandMessage.MessageTypeEnum.NonGeneralUserInformation;
            }
        }

        #region Event Handling

        public override void MouseMove(object sender, MouseEventArgs e)
        {
            if (WorkingSurfaceEditControl != null)
            {
                // With the left button up this only highlights what lies near the cursor. With it
                // held, the point grabbed in LMouseDown is dragged.
                if (e.LeftButton == MouseButtonStates.Released)
                    WorkingSurfaceEditControl.Hover((uint)e.Position.X, (uint)e.Position.Y, 4u);
                else
                    WorkingSurfaceEditControl.Modify((uint)e.Position.X, (uint)e.Position.Y);
            }
        }

        /// <summary>
        /// Handles every button press. A middle click on a point erases it in its own committed
        /// transaction; a middle click that misses is rolled back and, when it is not a pan or
        /// rotate gesture, dropped. Other non-left buttons go to the controller. A left press that
        /// hits the spline starts a drag that LMouseUp finishes. A left press that misses, or one
        /// made while nothing can be edited, ends the command.
        /// </summary>
        public override void LMouseDown(object sender, MouseButtonEventArgs e)
        {
            if (mCc == null)
                return;

            if (e.ChangedButton == MouseButtons.Middle && WorkingSurfaceEditControl != null)
            {
                mCc.Model?.GetUndoManager()?.StartTransaction();

                if (WorkingSurfaceEditControl.ErasePoint((uint)e.Position.X, (uint)e.Position.Y, 4u))
                {
                    mCc.Model?.GetUndoManager()?.CommitTransaction();
                    mIsModified = true;
                    return;
                }
                else
                {  
                    mCc.Model?.GetUndoManager()?.RollbackTransaction();
                    // A missed middle click that the navigation binding treats as panning or
                    // rotating falls through to the forwarding branch below, because Middle is not
                    // Left.
                    if (!mCc.NavigationBinding.Panning(e) && !mCc.NavigationBinding.Rotating(e) )
                    return;
                }
            }

            if (e.ChangedButton != MouseButtons.Left)
            {
                mCc?.Controller?.MouseDown(sender, e);
            }
            // Left down
            else
            {
                // Pops any up handler still pushed by an earlier press, so only one LMouseUp is on
                // the stack at a time.
                if (mMouseLMouseUpHandler != null)
                    mCc.NavigationStack.PopMouseUpHandler();

                mMouseLMouseUpHandler =
                    new MouseButtonEventHandler(LMouseUp);

                mCc.NavigationStack.PushMouseUpHandler(mMouseLMouseUpHandler);

                bool eventHandled = true;
                if (WorkingSurfaceEditControl != null)
                {
                    // This transaction stays open until LMouseUp commits it. A missed click's
                    // transaction is rolled back below, as the command then ends.
                    mCc.Model?.GetUndoManager()?.StartTransaction();

                    // With an empty spline, editing is tried only in Scratch init mode. In other
                    // cases eventHandled stays true and the command ends.
                    if (mSurface.Spline.Count > 0 || WorkingSurfaceEditControl.SurfaceEditInitMode == SurfaceInitMode.Scratch)
                    {
                        // click on existing surface/spline, start to modify it or insert a new point
                        bool success = WorkingSurfaceEditControl.StartModify((uint)e.Position.X, (uint)e.Position.Y, 4u);
                        // no hit in surface
                        eventHandled =  !success;

                        if (success)
                            mIsModified = true;
                    }
                }
     
                if (eventHandled)
                {
                    // A transaction exists only when the edit control was present, so only then is
                    // there anything to roll back.
                    if (WorkingSurfaceEditControl != null)
                        mCc.Model?.GetUndoManager()?.RollbackTransaction();

                    FireCommandEnded();
                }
            }
        }

        /// <summary>
        /// Finishes a left-button drag: it pops its own up handler, ends the edit and commits the
        /// transaction that LMouseDown opened. If the spline has been emptied, rotation is turned
        /// back on. Other buttons go to the controller.
        /// </summary>
        public override void LMouseUp(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton != MouseButtons.Left)
            {
                mCc?.Controller?.MouseUp(sender, e);
            }
            // Left up
            else
            {
                if (mMouseLMouseUpHandler != null)
                    mCc.NavigationStack.PopMouseUpHandler();

                mMouseLMouseUpHandler = null;

                WorkingSurfaceEditControl?.EndModify((uint)e.Position.X, (uint)e.Position.Y);

                mCc.Model?.GetUndoManager()?.CommitTransaction();

                if (mSurface != null && mSurface.Spline != null 
                    && mSurface.Spline.Count == 0)
                {
                    EnableRotating(true);
                }
            }
        }

        /// <summary>
        /// Mouse doublecklick event handler. Forwards the event back to
        /// the controller.
        /// </summary>
        public void MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Drops a pending up handler so a double click does not leave LMouseUp on the stack.
            if (mMouseLMouseUpHandler != null)
                mCc.NavigationStack.PopMouseUpHandler();

            mMouseLMouseUpHandler = null;

            mCc?.Controller?.MouseDblClick(sender, e);
        }

        public override void KeyDown(object sender, fmInterfaceBase.Interaction.Events.KeyEventArgs e)
        {
            // The base key handling runs first, and only keys it does not consume reach the
            // controller.
            if (!base.KeyStroke(e.Key, e.Modifiers))
                mCc?.Controller?.KeyDown(sender, e);
        }

        public override void KeyUp(object sender, fmInterfaceBase.Interaction.Events.KeyEventArgs e)
        {
            mCc?.Controller?.KeyUp(sender, e);
        }

        #endregion Event Handling

        #region HelperMethods

        /// <summary>
        /// Writes the edited spline back to the prep line only after a hit or an erase, and only
        /// when the spline has more than two points. With three points it saves; with two it
        /// returns false and the prep line is left unchanged. Returns true when the part was
        /// changed, which is the caller's cue to autosave.
        /// </summary>
        protected bool SaveToPart()
        {
            if (!mIsModified)
            {
                return false;
            }

            if (Part == null || WorkingSurfaceEditControl == null)
                return false;

            if (WorkingSurfaceEditControl.Surface != null && WorkingSurfaceEditControl.Surface.Spline != null 
                && WorkingSurfaceEditControl.Surface.Spline.Count > 2)
            {
                using (WaitCursor.Show())
                {
                    // project polyline curve on surface layer
                    Presentation pres = mCc.Scene?.GetPresentation(Part);
                    // The plane curve is lifted into a 3D polyline in world space, and the surface
                    // plane normal serves as the projection direction.
                    Polyline3d prepLine = WorkingSurfaceEditControl.Surface.ToPolyline(
                                WorkingSurfaceEditControl.OpenCurve, 0.05);

                    // need surface normal for correct projection of the line
                    Vector3d surfaceNormal = WorkingSurfaceEditControl.Surface.PlaneNormal;

                    // Polyline and normal are moved from world space into the part presentation's
                    // object space. Without a presentation they stay in world coordinates.
                    if (pres != null)
                    {
                        prepLine.TransformBy(pres.WorldToObjectTransformation);
                        surfaceNormal = pres.WorldToObjectTransformation * surfaceNormal;
                    }

                    // change prep line
                    if (prepLine != null)
                        Part.ModifyProjectedPrepLine(surfaceNormal, prepLine, mPrep);
                }
                return true;
            }
            else return false;
        }

        /// <summary>
        /// Sets the navigation binding, the flag read by GetInvalidCommandsInContext and the
        /// application UI refresh together, so menus match the current rotation state.
        /// </summary>
        private void EnableRotating(bool enable)
        {
            mCan3DBeRotated = enable;
            if (mCc.NavigationBinding != null)
            {
                mCc.NavigationBinding.RotateEnabled = enable;
            }
            Globals.GetApplicationForm()?.UpdateUIBuilder();
        }

        /// <summary>
        /// Skips a missing nested part or one without an inner Part. Otherwise it hands the part to
        /// PartSaver for an autosave.
        /// </summary>
        private void DoAutoSave(NestedPart nPart)
        {
            if (nPart == null || nPart.Part == null)
                return;
            PartSaver part = new PartSaver(nPart);
            part.DoAutosave();
        }
        #endregion HelperMethods

        #region ContextMenu
        /// <summary>
        /// Builds three corner-type items. Each item carries its CornerType in ItemTag and is
        /// checked when that type is the control's current CornerEditType. Choosing an item sets
        /// that type through OnMenuItemExecute.
        /// </summary>
        public override List<CommandMenuItem> GetContextMenuEntries()
        {
            // In case we are clicking on context menu a second time:
            ReleaseMenuEntries();

            CommandMenuItem smoothItem = new CommandMenuItem();
            smoothItem.ImageName = string.Empty;
            smoothItem.Label = MultiLanguageUtil.TranslateStringID("CAD_CornerCurve", @"Smooth curve");
            smoothItem.CheckOnClick = true;
            smoothItem.Checked = WorkingSurfaceEditControl.CornerEditType == CornerType.Smooth;
            smoothItem.ItemTag = CornerType.Smooth;
            smoothItem.MenuItemExecute += new CommandMenuItem.MenuItemExecuteHandler(OnMenuItemExecute);

            CommandMenuItem lineItem = new CommandMenuItem();
            lineItem.ImageName = string.Empty;
            lineItem.Label = MultiLanguageUtil.TranslateStringID("CAD_CornerLine", @"Straight line");
            lineItem.CheckOnClick = true;
            lineItem.Checked = WorkingSurfaceEditControl.CornerEditType == CornerType.Line;
            lineItem.ItemTag = CornerType.Line;
            lineItem.MenuItemExecute += new CommandMenuItem.MenuItemExecuteHandler(OnMenuItemExecute);

            CommandMenuItem freehandItem = new CommandMenuItem();
            freehandItem.ImageName = string.Empty;
            freehandItem.Label = MultiLanguageUtil.TranslateStringID("CAD_CornerFreehand", @"Freehand");
            freehandItem.CheckOnClick = true;
            freehandItem.Checked = WorkingSurfaceEditControl.CornerEditType == CornerType.Freehand;
            freehandItem.ItemTag = CornerType.Freehand;
            freehandItem.MenuItemExecute += new CommandMenuItem.MenuItemExecuteHandler(OnMenuItemExecute);

            mMenuEntries = new List<CommandMenuItem> { smoothItem, lineItem, freehandItem };

            return mMenuEntries;
        }

        /// <summary>
        /// Senders that are not menu items, or items without a tag, are ignored. Otherwise the tag
        /// is cast back to CornerType and applied to the edit control.
        /// </summary>
        void OnMenuItemExecute(object sender)
        {
            CommandMenuItem menuItem = sender as CommandMenuItem;
            CommandMenuItem item = menuItem;

            if (menuItem != null && menuItem.ItemTag != null)
            {
                WorkingSurfaceEditControl.CornerEditType = (CornerType)item.ItemTag;
            }
        }

        /// <summary>
        /// Detaches the handlers from the last built items. The list is kept, and detaching again
        /// does nothing.
        /// </summary>
        void ReleaseMenuEntries()
        {
            if (mMenuEntries != null)
            {
                foreach (CommandMenuItem entry in mMenuEntries)
                {
                    if (entry == null)
                        continue;
                    entry.MenuItemExecute -= OnMenuItemExecute;
                }
            }
        }
        #endregion ContextMenu

        #region IDisposable Support

        /// <summary>
        /// Finalizer path: it passes false, so the edit control is not disposed here.
        /// </summary>
        ~MovePrepLine_Spline()
        {
            Dispose(false);
        }

        /// <summary>
        /// Standard Dispose using the protected Dispose method of IDisposable.
        /// See the Dispose(bool disposing) documentation for more information.
        /// </summary>
        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Dispose method of IDisposable.
        /// See the IDisposable documentation for guidelines of implementing this.
        /// </summary>
        /// <param name="disposing">
        /// If true, managed resources are called to get disposed, too.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // The flag is set only after cleanup, and the base class is disposed on both paths.
            if (mHasBeenDisposed)
                return;

            //cleanup managed resources
            if (disposing)
            {
                if(WorkingSurfaceEditControl != null)
                {
                    WorkingSurfaceEditControl.Dispose();
                    WorkingSurfaceEditControl = null;
                }
            }

            mHasBeenDisposed = true;

            // base class
            base.Dispose(disposing);
        }
        #endregion
    }
}
