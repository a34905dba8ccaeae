// ToolPlugins/FeatureCurveEdit/Source/FeatureCurveCommands.cs
using System;
using System.Collections.Generic;
using System.Windows;

using fmAppBase.AppLogic;
using fmInterfaceBase;
using fmInterfaceBase.AppLogic;
using fmInterfaceBase.Commands;
using fmInterfaceBase.Interaction.Events;

using Sylenix.Dental;
using Sylenix.Graphics;
using Sylenix.Utils;
using Sylenix.Geo;

namespace fmHyperDent.Commands
{   
    /// <summary>
    /// Move command for moving feature curve.
    /// </summary>
    public class MoveFeatureCurve : Move
    {
        /// <summary>
        /// Start working surface edit control for editing the feature curve
        /// </summary>
        public WorkingSurfaceEditControl WorkingSurfaceEditControl { get; private set; } = null;

        /// <summary>
        /// Work surface for creating/moving curve
        /// </summary>
        protected WorkingSurface mSurface;

        /// <summary>
        /// Selected curve that will be edited
        /// </summary>
        private FeatureCurve mFeatureCurve;

        /// <summary>
        /// Part containing the selected feature curve
        /// </summary>
        public NestedPart Part { get; private set; } = null;

        /// <summary>
        /// Saved scene view.
        /// </summary>
        private object mSavedView;

        /// <summary>
        /// The switch that indicates if the curve has been modified
        /// </summary>
        protected bool mIsModified = false;

        /// <summary>
        /// Handler that activates double click 
        /// </summary>
        protected MouseButtonEventHandler mMouseDoubleClickHandler = null;
        
        /// <summary>
        /// When adding new points the background can't be rotated
        /// </summary>
        protected bool mCan3DBeRotated = true; 

        private List<CommandMenuItem> mMenuEntries = null;

        private const string ERROR_10 = "Failed to get spline from polyline - Error 10";

        private static LocString mLabel;

        /// <summary>
        /// Get the label of this command
        /// </summary>
        /// <param name="cc">Context command</param>
        /// <returns>returns the command label</returns>
        public static LocString GetLabel(CommandContext cc)
        {
            // The label is created once and shared by all instances.
            if (mLabel == null)
            {
                mLabel = new LocString("Menu_FeatureCurve_Edit", "Edit feature curve");
            }

            return mLabel;
        }

        /// <summary>
        /// Create an instance of this command
        /// </summary>
        public MoveFeatureCurve()
            : base()
        {
            // The command may interrupt others, but it cannot be interrupted itself, so
            // PostExecute always runs its own cleanup.
            mCanBeInterrupted = false;
            mCanInterrupt = true;
            mShowObjectToolTipInformation = true;

            commandMessage.UpdateImmediately = true;
            commandMessage.UserInteractionMessage = MultiLanguageUtil.TranslateStringID("Command_EditWorkingSurface_SuccessMessage",
                "Click on curve to insert a new point, hold and move for refinement - Click middle mouse button to delete point.");
            commandMessage.MessageType = CommandMessage.MessageTypeEnum.LastMessage;

            SetCursor(fmInterfaceBase.Interaction.Base.Cursors.Cross);
        }
        
        #region disposable pattern
        private bool mHasBeenDisposed = false;

        /// <summary>
        /// Finalizer that destroys resources created in this module
        /// </summary>
        ~MoveFeatureCurve()
        {
            Dispose(false);
        }

        /// <summary>
        /// Public implementation of Dispose pattern callable by consumers.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Destroy resources created in this module
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // The guard makes repeated Dispose calls, and a finalizer run after Dispose, do
            // nothing.
            if (mHasBeenDisposed)
                return;

            // Managed members are released only on the explicit Dispose path. The finalizer must
            // not touch other managed objects.
            if (disposing)
            {
                if (WorkingSurfaceEditControl != null)
                {
                    WorkingSurfaceEditControl.Dispose();
                    WorkingSurfaceEditControl = null;
                }
            }

            mHasBeenDisposed = true;

            base.Dispose(disposing);
        }
        #endregion

        /// <summary>
        /// Determine if one free feature curve is selected
        /// </summary>
        /// <param name="cc">Context command</param>
        /// <returns>returns true if exactly one free feature curve is selected, otherwise false</returns>
        public static bool CanBeExecuted(CommandContext cc)
        {
            // A null context counts as not executable.
            return cc?.IsExactlyOneFreeObjectSelected<FeatureCurve>() ?? false;
        }

        /// <summary>
        /// Determine a list of command types that are valid together with this command.
        /// </summary>
        /// <param name="cc">context command</param>
        /// <returns>returns list of valid commands</returns>
        public override List<Type> GetValidCommandsInContext(CommandContext cc)
        {
            var validCommandsList = new List<Type>();

            // add set view to occlusal side
            validCommandsList.Add(typeof(SetViewToPartSide));

            return validCommandsList;
        }

        /// <summary>
        /// Determine a list of command types that can NOT be used at the same time as this command
        /// </summary>
        /// <param name="cc">Command Context</param>
        /// <returns>returns list of invalid commands</returns>
        public override List<Type> GetInvalidCommandsInContext(CommandContext cc)
        {
            List<Type> res = base.GetInvalidCommandsInContext(cc);

            // Disable Rotate view and change view when editing
            if(!mCan3DBeRotated)
            {
                res.Add(typeof(SetView));
                res.Add(typeof(RotateViewToSurface));
            }

            return res;
        }

        /// <summary>
        /// Activate all event handlers that allows editing a feature curve
        /// </summary>
        /// <param name="cc"></param>
        /// <returns></returns>
        public override bool PreExecute(CommandContext cc)
        {
            if (!CanBeExecuted(cc))
            {
                return false;
            }

            if (cc.Scene == null)
            {
                return false;
            }

            mCc = cc;

            mFeatureCurve = cc.ExactlyOneFreeObjectSelected<FeatureCurve>();

            if (mFeatureCurve != null)
            {
                // Part is reset so that a curve found in neither the model nor the blank model
                // leaves it null, and no part from an earlier run is kept.
                Part = null;

                if (cc.Model != null)
                {
                    Part = cc.Model.FindPartOf(mFeatureCurve);
                }
                else
                {
                    // If a blankmodel, look inside
                    if (cc.BlankModel != null)
                    {
                        NestedPart[] nestedParts = cc.BlankModel.GetParts();

                        if (nestedParts != null && nestedParts.Length > 0)
                        {
                            foreach (var tempNestedPart in nestedParts)
                            {
                                if (tempNestedPart == null || tempNestedPart.Part == null)
                                    continue;

                                FeatureCurve[] featureCurves = tempNestedPart.Part.GetFeatureCurves();

                                if (featureCurves != null && featureCurves.Length > 0)
                                {
                                    foreach (var fc in featureCurves)
                                    {
                                        if (fc == null)
                                            continue;

                                        if (fc == mFeatureCurve)
                                        {
                                            Part = tempNestedPart;
                                            break;
                                        }
                                    }
                                }

                                // The break in the inner loop ends only the curve scan. This check
                                // stops the outer part scan at the first match.
                                if (Part != null)
                                    break;
                            }
                        }
                    }
                }
            }

            // The view is saved after the part is focused but before the default side and
            // isolation are applied, so PostExecute restores the user's own view.
            mCc?.AddFocusedObject(Part);

            // save the current view, we give back the view on exit
            mSavedView = mCc?.Scene?.SaveView();

            SetViewToDefaultSide(mFeatureCurve);

            ShowPartOnly(Part);

            // Make working surface and build context menu
            if (!HandleWorkingSurface())
                return false;

            // drop rotating of view
            EnableRotating(false);

            mMouseMoveHandler = new MouseEventHandler(MouseMove);
            mCc.NavigationStack.PushMouseMoveHandler(mMouseMoveHandler);

            //P1 mouse down
            mMouseLMouseDownHandler = new MouseButtonEventHandler(LMouseDown);
            mCc.NavigationStack.PushMouseDownHandler(mMouseLMouseDownHandler);


            //double click
            mMouseDoubleClickHandler = new MouseButtonEventHandler(MouseDoubleClick);
            mCc.NavigationStack.PushMouseDoubleClickHandler(mMouseDoubleClickHandler);

            mKeyDownHandler = new KeyEventHandler(KeyDown);
            mCc.NavigationStack.PushKeyDownHandler(mKeyDownHandler);
            mKeyUpHandler = new KeyEventHandler(KeyUp);
            cc.NavigationStack.PushKeyUpHandler(mKeyUpHandler);

            // Update this commands selection list if user click on a 
            // different object while this command is active.
            cc.Selection.Changed += OnSelectionChanged;

            return true; // return true if execution was successful, see ExecuteWithTransactionCommand
        }

        /// <summary>
        /// Deactivate event handlers 
        /// </summary>
        /// <param name="cc"></param>
        public override void PostExecute(CommandContext cc)
        {
            // The steps mirror PreExecute in reverse. The curve is saved while the edit control
            // and its surface still exist, and the control is disposed only after that.
            cc.Selection.Changed -= OnSelectionChanged;

            // allow rotation again
            EnableRotating(true);

            // update data in module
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

            // restore saved scene view
            if (mSavedView != null)
            {
                mCc?.Scene?.RestoreView(mSavedView);
            }

            mCc?.RemoveFocusedObject(Part);
            
            // Each pop is guarded by its field because the framework removes handlers by stack
            // order. Popping one that was never pushed would remove a handler that belongs to
            // someone else.
            if (mMouseMoveHandler != null)
            {
                cc.NavigationStack.PopMouseMoveHandler();
            }

            mMouseMoveHandler = null;

            if (mMouseLMouseDownHandler != null)
            {
                cc.NavigationStack.PopMouseDownHandler();
            }

            mMouseLMouseDownHandler = null;

            if (mMouseLMouseUpHandler != null)
            {
                cc.NavigationStack.PopMouseUpHandler();
            }

            mMouseLMouseUpHandler = null;

            if (mMouseDoubleClickHandler != null)
            {
                cc.NavigationStack.PopMouseDoubleClickHandler();
            }

            mMouseDoubleClickHandler = null;

            if (mKeyDownHandler != null)
            {
                cc.NavigationStack.PopKeyDownHandler();
            }

            mKeyDownHandler = null;

            if (mKeyUpHandler != null)
            {
                cc.NavigationStack.PopKeyUpHandler();
            }

            mKeyUpHandler = null;

            ReleaseMenuEntries();
        }

        /// <summary>
        /// Create the working surface for editting the feature curve
        /// </summary>
        /// <returns></returns>
        private bool HandleWorkingSurface()
        {
            mSurface = WorkingSurface.Create();

            // create surface plane
            Point3d workPlanePoint;
            Vector3d viewDir;
            mCc.Scene.GetViewRayAt(0, 0, out workPlanePoint, out viewDir);
            // The plane is placed 80 units back along the view ray from the origin and faces the
            // view direction. For viewDir (0,0,-1) this gives PlanePoint (0,0,80). The curve is
            // projected into this plane in view space.
            double distance = 80;
            
            Point3d p = new Point3d(viewDir.X * -distance, viewDir.Y * -distance, viewDir.Z * -distance);
            mSurface.PlanePoint = p;
            mSurface.PlaneNormal = viewDir;

            try
            {
                // The chain goes part to object to world to view plane. Its inverse projects the
                // 3D curve onto the 2D plane. The projection fails when the view is not turned
                // toward the part.
                Matrix3d invprojTransform = Matrix3d.CreateFromVectorAndPoint(viewDir, new Point3d()).Inverse();
                Sylenix.Dental.Presentation mPresentation = mCc.Scene.GetPresentation(Part);
                // Part is null when the curve was not found in any model or blank model part, and
                // this line then throws into the catch block below.
                Matrix3d projTransform = mPresentation.ObjectToWorldTransformation * Part.PartToWorldTransformation;
                Polyline2d projected = mFeatureCurve.Curve.GetProjected((invprojTransform * projTransform).Inverse());
                mSurface.Spline = new Spline2d(projected);
            }
            catch(Exception e)
            {
                string msg = e.Message;
                // The exception message is compared as text. ERROR_10 must match the thrown
                // message exactly for the user to see the translated hint about rotating the view.
                if (e.Message == ERROR_10)
                {
                    msg = MultiLanguageUtil.TranslateStringID("Command_Move_FeatureCurve_RotateView", "View needs to be rotated towards part model.");

                }

                LocString sTitle = new LocString("Msg_Title_Error", "Error");
                Globals.ShowMessageBox(msg, new object[] { sTitle.GetString(), InfoBox.InformationBoxButtons.OK, InfoBox.InformationBoxIcon.Error });

                return false;
            }

            // create edit control
            WorkingSurfaceEditControl = new WorkingSurfaceEditControl(mSurface, mCc.Scene, Part, mFeatureCurve)
            {
                Size = 0.5,
                OpenCurve = true
            };

            WorkingSurfaceEditControl.AttachToScene();

            return true;
        }

        /// <summary>
        /// Make sure that the correct part side will be in view
        /// </summary>
        /// <param name="featureCurve"></param>
        private void SetViewToDefaultSide(FeatureCurve featureCurve)
        {
            try
            {
                // Present curves are edited from the cavity side and margin lines from the
                // occlusal side. Other curve types keep the current view.
                if (featureCurve.Type == FeatureCurveType.PresentCurve)
                {
                    CommandHandler.GetInstance().CommandExe(new SetViewToPartCavitySideImmediate());
                }
                else if(featureCurve.Type == FeatureCurveType.MarginLine)
                {
                    CommandHandler.GetInstance().CommandExe(new SetViewToPartOcclusalSideImmediate());
                }
            }
            catch (Exception ex)
            {
                LocString sTitle = new LocString("Msg_Title_Error", "Error");
                Globals.ShowMessageBox(ex.Message, new object[] { sTitle.GetString(), InfoBox.InformationBoxButtons.OK, InfoBox.InformationBoxIcon.Error });

                // FailCancel marks the command message as failed. PreExecute still goes on.
                commandMessage.MessageType = CommandMessage.MessageTypeEnum.FailCancel;
            }
        }

        /// <summary>
        /// Hide all parts except the selected part
        /// </summary>
        /// <param name="nestedPart"></param>
        private void ShowPartOnly(NestedPart nestedPart)
        {
            try
            {
                mCc.Scene.HideAll();
                mCc.Scene.Show(nestedPart, true);
            }
            catch (Exception ex)
            {
                LocString sTitle = new LocString("Msg_Title_Error", "Error");
                Globals.ShowMessageBox(ex.Message, new object[] { sTitle.GetString(), InfoBox.InformationBoxButtons.OK, InfoBox.InformationBoxIcon.Error });

                commandMessage.MessageType = CommandMessage.MessageTypeEnum.FailCancel;
            }
        }

        public override void MouseMove(object sender, MouseEventArgs e)
        {
            if (WorkingSurfaceEditControl != null)
            {
                // With the button released, only a hover highlight is shown. With it held, the
                // drag that StartModify began is continued.
                if (e.LeftButton == fmInterfaceBase.Interaction.Base.MouseButtonStates.Released)
                    WorkingSurfaceEditControl.Hover((uint)e.Position.X, (uint)e.Position.Y, 4u);
                else
                    WorkingSurfaceEditControl.Modify((uint)e.Position.X, (uint)e.Position.Y);
            }
        }


        public override void LMouseDown(object sender, MouseButtonEventArgs e)
        {
            if(mCc == null)
            {
                return;
            }

            if (e.ChangedButton == fmInterfaceBase.Interaction.Base.MouseButtons.Middle && WorkingSurfaceEditControl != null)
            {
                // start transaction and delete point...
                mCc.Model?.GetUndoManager()?.StartTransaction();

                // ErasePoint uses the same 4 pixel pick tolerance as Hover and StartModify, so a
                // point that shows as hovered is also the one deleted.
                if (WorkingSurfaceEditControl.ErasePoint((uint)e.Position.X, (uint)e.Position.Y, 4u))
                {
                    // point was deleted. stop command
                    mCc.Model?.GetUndoManager()?.CommitTransaction();
                    return;
                }
                else
                {
                    // didn't delete point. rollback transaction so we don't get a new undo state, then continue to pan/rotate function
                    mCc.Model?.GetUndoManager()?.RollbackTransaction();

                    if (!mCc.NavigationBinding.Panning(e) && !mCc.NavigationBinding.Rotating(e))
                    {
                        return;
                    }
                }                
            }

            // Buttons other than left, including a middle click that fell through to pan or
            // rotate, are passed to the normal scene controller.
            if (e.ChangedButton != fmInterfaceBase.Interaction.Base.MouseButtons.Left)
            {
                mCc?.Controller?.MouseDown(sender, e);

            }
            else
            {
                // A left press can arrive while an earlier up handler is still on the stack, for
                // example after a missed release. Popping it first keeps exactly one up handler
                // from this command on the stack, so PostExecute's single pop stays balanced.
                if (mMouseLMouseUpHandler != null)
                {
                    mCc.NavigationStack.PopMouseUpHandler();
                }
                mMouseLMouseUpHandler = new MouseButtonEventHandler(LMouseUp);
                mCc.NavigationStack.PushMouseUpHandler(mMouseLMouseUpHandler);
                
                bool fireCommandEnded = true;
                
                if (WorkingSurfaceEditControl != null)
                {
                    // start transaction
                    mCc.Model?.GetUndoManager()?.StartTransaction();

                    // Editing is allowed on an empty spline only in Brush mode, because the other
                    // modes need an existing point to grab. If StartModify grabs nothing, the
                    // transaction is rolled back and the command ends through FireCommandEnded.
                    bool editWorkingSurface =
                        mSurface.Spline.Count > 0 ||
                        WorkingSurfaceEditControl.SurfaceEditInitMode == SurfaceInitMode.Brush; // if point count = 0, we can only start if InitMode == Brush
                    if (editWorkingSurface)
                    {
                        if (WorkingSurfaceEditControl.StartModify((uint)e.Position.X, (uint)e.Position.Y, 4u))
                        {
                            fireCommandEnded = false;
                            mIsModified = true;
                        }
                    }

                    if (fireCommandEnded)
                    {
                        // nothing grabbed. rollback transaction so we don't get a new undo state
                        mCc.Model?.GetUndoManager()?.RollbackTransaction();
                    }
                }

                if (fireCommandEnded)
                {
                    FireCommandEnded();
                }
            }
        }

        public override void LMouseUp(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton != fmInterfaceBase.Interaction.Base.MouseButtons.Left)
            {
                mCc?.Controller?.MouseUp(sender, e);
            }
            else
            {
                // The up handler is popped and cleared before the edit is finished, so PostExecute
                // will not pop it a second time.
                if (mMouseLMouseUpHandler != null)
                {
                    mCc.NavigationStack.PopMouseUpHandler();
                }
                mMouseLMouseUpHandler = null;
                WorkingSurfaceEditControl?.EndModify((uint)e.Position.X, (uint)e.Position.Y);

                // commit transaction to finish the feature curve edit.
                mCc.Model?.GetUndoManager()?.CommitTransaction();

                if (mSurface != null && mSurface.Spline != null)
                {
                    // allow user to rotate if there are no points, regardless if the current draw mode
                    // is freehand, straight or smooth.
                    if(mSurface.Spline.Count == 0)
                    {
                        EnableRotating(true);
                    }
                }
            }
        }

        public void MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // A double click can follow a press that pushed an up handler without a matching
            // release. The handler is dropped here so the stack does not keep a stale entry.
            if (mMouseLMouseUpHandler != null)
            {
                mCc.NavigationStack.PopMouseUpHandler();
            }
            mMouseLMouseUpHandler = null;
            mCc?.Controller?.MouseDblClick(sender, e);
        }

        public override void KeyDown(object sender, KeyEventArgs e)
        {
            // Keys that KeyStroke handles are not passed on. All others go to the scene
            // controller.
            bool key = KeyStroke(e.Key, e.Modifiers);

            if (!key)
            {
                mCc?.Controller?.KeyDown(sender, e);
            }
        }

        public override void KeyUp(object sender, KeyEventArgs e)
        {
            mCc?.Controller?.KeyUp(sender, e);
        }

        /// <summary>
        /// Save edited feature curve to the selected part
        /// </summary>
        protected bool SaveToPart()
        {
            // Without a started modification nothing is written and nothing is autosaved.
            if (mIsModified == false)
                return false;

            if (Part == null || WorkingSurfaceEditControl == null)
                return false;

            // Fewer than three spline points are not written back. In that case SaveToPart returns
            // false and no autosave runs.
            if (WorkingSurfaceEditControl.Surface != null && WorkingSurfaceEditControl.Surface.Spline != null && WorkingSurfaceEditControl.Surface.Spline.Count > 2)
            {
                using (var Wait = fmInterfaceBase.Components.WaitCursor.Show())
                {
                    // transfrom polyline
                    Sylenix.Dental.Presentation part = mCc.Scene?.GetPresentation(Part);
                    // The surface is sampled into a polyline with a tolerance of 0.05. The
                    // polyline is then moved from world space into the part's object space
                    // together with the view direction, so the projection is done in the same
                    // frame as the part.
                    Polyline3d polyline = WorkingSurfaceEditControl.Surface.ToPolyline(WorkingSurfaceEditControl.OpenCurve, 0.05);
                    Vector3d viewDir = WorkingSurfaceEditControl.Surface.PlaneNormal;
                    if (part != null)
                    {
                        polyline.TransformBy(part.WorldToObjectTransformation);
                        viewDir = part.WorldToObjectTransformation * viewDir;
                    }

                    // move selected feature curve
                    if (polyline != null)
                    {
                        // Present curves are re-projected onto the part along the view direction.
                        // Margin lines go through ModifyFeatureCurve. Other curve types are left
                        // unchanged, but the method still returns true.
                        if (mFeatureCurve.Type == FeatureCurveType.PresentCurve)
                        {
                            Part.ModifyProjectedFeatureCurve(viewDir, polyline, mFeatureCurve);
                        }
                        else if (mFeatureCurve.Type == FeatureCurveType.MarginLine)
                        {
                            Part.ModifyFeatureCurve(viewDir, polyline, mFeatureCurve);
                        }
                    }
                }

                return true;
            }

            return false;
        }

        private void EnableRotating(bool enable)
        {
            this.mCan3DBeRotated = enable;

            // The flag is stored even without a navigation binding, so the lists of invalid
            // commands still follow it.
            if (mCc.NavigationBinding != null)
            {
                mCc.NavigationBinding.RotateEnabled = enable;
            }

            // update UI
            Globals.GetApplicationForm()?.UpdateUIBuilder();
        }

        private void DoAutoSave(NestedPart nPart)
        {
            if (nPart == null || nPart.Part == null)
            {
                return;
            }

            // Only a part with an underlying Part object is autosaved.
            PartSaver pSaver = new PartSaver(nPart);
            pSaver.DoAutosave();
        }

        public override List<CommandMenuItem> GetContextMenuEntries()
        {
            // The handlers on the earlier entries are removed before new items are built, so one
            // click never runs OnMenuItemExecute for stale items.
            ReleaseMenuEntries();

            CommandMenuItem curvedLinesMenuItem = new CommandMenuItem
            {
                ImageName = String.Empty,
                Label = MultiLanguageUtil.TranslateStringID("CAD_CornerCurve", "Smooth curve"),
                CheckOnClick = true,
                Checked = (WorkingSurfaceEditControl.CornerEditType == CornerType.ROUND),
                ItemTag = CornerType.ROUND
            };
            curvedLinesMenuItem.MenuItemExecute += OnMenuItemExecute;

            CommandMenuItem straightLinesMenuItem = new CommandMenuItem
            {
                ImageName = String.Empty,
                Label = MultiLanguageUtil.TranslateStringID("CAD_CornerLine", "Straight line"),
                CheckOnClick = true,
                Checked = (WorkingSurfaceEditControl.CornerEditType == CornerType.SHARP),
                ItemTag = CornerType.SHARP
            };
            straightLinesMenuItem.MenuItemExecute += OnMenuItemExecute;

            CommandMenuItem freehandMenuItem = new CommandMenuItem
            {
                ImageName = String.Empty,
                Label = MultiLanguageUtil.TranslateStringID("CAD_CornerFreehand", "Freehand"),
                CheckOnClick = true,
                Checked = (WorkingSurfaceEditControl.CornerEditType == CornerType.FREEHAND),
                ItemTag = CornerType.FREEHAND
            };
            freehandMenuItem.MenuItemExecute += OnMenuItemExecute;

            mMenuEntries = new List<CommandMenuItem>()
            {
                curvedLinesMenuItem,
                straightLinesMenuItem,
                freehandMenuItem
            };

            return mMenuEntries;
        }

        private void OnMenuItemExecute(object sender)
        {
            if (sender is CommandMenuItem menuItem && menuItem.ItemTag != null)
            {
                // The ItemTag holds the CornerType that the edit control uses for the next points
                // drawn.
                WorkingSurfaceEditControl.CornerEditType = (CornerType)menuItem.ItemTag;
            }
        }

        private void ReleaseMenuEntries()
        {
            if (mMenuEntries != null)
            {
                foreach (CommandMenuItem menuItem in mMenuEntries)
                {
                    if (menuItem == null)
                    {
                        continue;
                    }

                    menuItem.MenuItemExecute -= OnMenuItemExecute;
                }
            }
        }
    }
}
