/*
 * Lets the user drag a single nested part the moment the command starts. PreExecute stores the
 * context, builds a move/rotation control around the part, draws boundary curves as temporary
 * entities and pushes mouse and key handlers onto the navigation stack. Execute then calls
 * InitOperation with the current mouse position, so a drag begins without a click. Each drag runs
 * inside an undo transaction: it is started on mouse-down (or in InitOperation), committed on left
 * mouse-up, and rolled back when nothing is grabbed or an exception is thrown.
 * Part.UpdateDependents stays false while a drag is in progress.
 */
using System;
using System.Collections.Generic;
using fmInterfaceBase.Commands;
using Sylenix.Dental;
using Sylenix.Graphics;
using Sylenix.Utils;
using fmInterfaceBase.Interaction.Events;
using fmInterfaceBase.Interaction;
using fmInterfaceBase.Interaction.Base;
using fmHyperDentAPI;
using Sylenix.Geo;
using Sylenix.Functors;
using fmInterfaceBase.Documents;
using fmHyperDent.Dialogs;


namespace fmHyperDent.Commands
{
    /// <summary>
    /// Command to position nested part.
    /// </summary>
    public sealed class MovePartImmediate : MovePart
    {
        /// <summary>
        /// Caches the "partMoveInMainViewsOnly" setting; null means it has not been read yet, so
        /// AppGlobals is queried at most once per command instance.
        /// </summary>
        private bool? mPartMoveInMainViewsOnly;
        private bool PartMoveInMainViewsOnly
        {
            get
            {
                if (mPartMoveInMainViewsOnly == null)
                {
                    // With no AppGlobals instance or no stored value, v is null and the default of
                    // false is used; a stored value must be a boxed bool, or the cast throws
                    // InvalidCastException.
                    object v = AppGlobals.Instance()?.GetValue("partMoveInMainViewsOnly");
                    mPartMoveInMainViewsOnly = (v != null) ? (bool)v : false;
                }
                return mPartMoveInMainViewsOnly.Value;
            }
        }

        /// <summary>
        /// Cached "enableGraphicTilting" setting; unlike the other two settings, it defaults to
        /// true when nothing is stored.
        /// </summary>
        private bool? mEnableGraphicTilting;
        private bool EnableGraphicTilting
        {
            get
            {
                if (mEnableGraphicTilting == null)
                {
                    object v = AppGlobals.Instance()?.GetValue("enableGraphicTilting");
                    mEnableGraphicTilting = (v != null) ? (bool)v : true;
                }
                return mEnableGraphicTilting.Value;
            }
        }

        /// <summary>
        /// Cached "showWorkspaceSegments" setting, defaulting to false; it decides whether the
        /// black workspace boundaries are drawn.
        /// </summary>
        private bool? mShowWorkspaceSegments;
        private bool ShowWorkspaceSegments
        {
            get
            {
                if (mShowWorkspaceSegments == null)
                {
                    object v = AppGlobals.Instance()?.GetValue("showWorkspaceSegments");
                    mShowWorkspaceSegments = (v != null) ? (bool)v : false;
                }
                return mShowWorkspaceSegments.Value;
            }
        }

        /// <summary>
        /// The lifted comparison Parts?.Count &gt; 0 is false when Parts is null, so this returns
        /// null both for a missing list and for an empty one.
        /// </summary>
        public Sylenix.Dental.NestedPart Part
        {
            get => Parts?.Count > 0 ? Parts[0] : null;
        }

        /// <summary>
        /// Wraps the single part in the Parts list that the base class works on, and sets an empty
        /// prompt because the drag starts at once.
        /// </summary>
        public MovePartImmediate(Sylenix.Dental.NestedPart nestedPart)
        {
            Parts = new List<Sylenix.Dental.NestedPart>() { nestedPart };
            commandMessage.UpdateImmediately = true;
            commandMessage.UserInteractionMessage = string.Empty;
            commandMessage.MessageType = fmInterfaceBase.Commands.CommandMessage.MessageTypeEnum.SingleMouseClick;
        }
        /// <summary>
        /// Accepts every context, so the CanBeExecuted checks in PreExecute and Execute never
        /// reject; the part-level checks are in the NestedPart overload.
        /// </summary>
        public static bool CanBeExecuted(fmInterfaceBase.Commands.CommandContext cc)
        {
            return true;
        }

        /// <summary>
        /// Rejects a null part, a part without Part, one that cannot be edited or moved, and one
        /// with all three user locks set; a part with only some axes locked passes, e.g. only the Z
        /// position locked still allows XY moves and rotation.
        /// </summary>
        public static bool CanBeExecuted(NestedPart nPart)
        {
            if (nPart == null || nPart.Part == null)
            {
                return false;
            }
            if (!nPart.CanEdit())
            {
                return false;
            }

            if (!nPart.MoveAllowed)
            {
                return false;
            }

            bool isLocked = nPart.RotationUserLock && nPart.XYPositionUserLock && nPart.ZPositionUserLock;
            if (isLocked)
            {
                return false;
            }

            return true;
        }


        /// <summary>
        /// Requires a selection and a scene; mCc must be assigned before InitMoveRotControl,
        /// because that method and everything it calls read the stored context.
        /// </summary>
        public override bool PreExecute(fmInterfaceBase.Commands.CommandContext cc)
        {
            if (cc == null || cc.Selection == null)
                return false;
            if (cc.Scene == null)
                return false;

            if (!CanBeExecuted(cc))
            {
                return false;
            }

            mCc = cc;
            InitMoveRotControl();
            return true;
        }

        /// <summary>
        /// Builds the control before pushing the handlers. If PreExecute_OnePart returns early,
        /// mMoveRotControl stays null, and MouseMove and the button handlers then skip the control.
        /// </summary>
        protected override void InitMoveRotControl()
        {
            PreExecute_OnePart();

            mMouseMoveHandler = new fmInterfaceBase.Interaction.Events.MouseEventHandler(this.MouseMove);
            mCc.NavigationStack.PushMouseMoveHandler(mMouseMoveHandler);
            mMouseLMouseDownHandler = new fmInterfaceBase.Interaction.Events.MouseButtonEventHandler(this.LMouseDown);
            mCc.NavigationStack.PushMouseDownHandler(mMouseLMouseDownHandler);
            mKeyDownHandler = new fmInterfaceBase.Interaction.Events.KeyEventHandler(this.KeyDown);
            mCc.NavigationStack.PushKeyDownHandler(mKeyDownHandler);
            mKeyUpHandler = new fmInterfaceBase.Interaction.Events.KeyEventHandler(this.KeyUp);
            mCc.NavigationStack.PushKeyUpHandler(mKeyUpHandler);
            mCc.Selection.Changed += new Sylenix.Dental.ChangedHandler(OnSelectionChanged);
        }

        /// <summary>
        /// Returns early when the context or part is missing, or when the part has no scene
        /// presentation, so no control is built in those cases.
        /// </summary>
        protected override void PreExecute_OnePart()
        {
            if ((mCc == null) || (Part == null))
                return;
            // Without a presentation of the part in the scene there is nothing to drag, so no
            // control is built.
            Sylenix.Dental.Presentation nci = mCc.Scene.GetPresentation(Part);
            if (nci == null)
                return;
            mCc.Scene.SetModifyEnabled(nci, true);


            // The base frame is the product of the part's two stored transformations, and
            // AddViewTrafo is the presentation's object-to-world transformation that the drawables
            // are shown with.
            mMoveRotControl = new Sylenix.Graphics.MoveRotationControl(mCc.Scene)
            {
                BaseSystem = Part.NestedPartToWorldTransformation * Part.PartToNestedPartTransformation,
                AddViewTrafo = nci.ObjectToWorldTransformation,
                XSize = 0,
                YSize = 0,
                ZSize = 30,
                ModifyInMainViewsOnly = PartMoveInMainViewsOnly
            };
            // Overrides the ZSize of 30 from the initializer: with main-views-only moves it
            // becomes 0, otherwise it stays 30.
            mMoveRotControl.ZSize = PartMoveInMainViewsOnly ? 0 : 30;
            // Without a rotation lock, only Z rotation is offered, over the connectors outline.
            // The sphere radius is set when hyperDENT.cl("parttilt") and EnableGraphicTilting are
            // both true; e.g. a bounding sphere radius of 12 gives 12.5.
            if (!Part.RotationLock)
            {
                mMoveRotControl.ZRotationArea = Part.ConnectorsOutline;
                mMoveRotControl.ShowRotationArea = true;
                mMoveRotControl.XRotationEnabled = mMoveRotControl.YRotationEnabled = false;
                if (hyperDENT.cl("parttilt") && EnableGraphicTilting)
                {
                    mMoveRotControl.RotationShpereRadius = Part.BoundingSphereRadius + 0.5;
                }

            }
            else // no rotation allowed
            {
                // A rotation-locked part gets no rotation on any axis; only the XY and Z movement
                // flags set below apply.
                mMoveRotControl.XRotationEnabled = mMoveRotControl.YRotationEnabled = mMoveRotControl.ZRotationEnabled = false;
            }

            // Registers every drawable of the presentation with the control, so the part's
            // graphics follow the XY drag.
            foreach (Sylenix.Graphics.Drawable drawable in nci.Drawables)
            {
                mMoveRotControl.AddToXYMove(drawable);
            }

            mMoveRotControl.SetFunctor(new MultiplyWithPartNestingTrafo(Part));

            //alle boundaries zeichnen
            Sylenix.Geo.Polyline3d[] crvs = hyperDENT.CalculateBoundCurvesForPartMove(Part, mCc.Model);
            if (crvs != null)
            {
                foreach (var crv in crvs)
                {
                    // The part's boundary curves are moved into world space with the presentation
                    // transformation before drawing. They go into TmpEnts as well as the scene, so
                    // they can be removed with the other temporary entities.
                    crv.TransformBy(nci.ObjectToWorldTransformation);
                    Sylenix.Graphics.PolylineEntity pcrv = new Sylenix.Graphics.PolylineEntity(crv);
                    pcrv.Color = Sylenix.Utils.RgbColors.Red;
                    pcrv.Linewidth = 3;
                    TmpEnts.Add(pcrv);
                    mCc.Scene.AddEntity(pcrv);
                }
            }

            // boundaries from workspace segments
            if (ShowWorkspaceSegments)
            {
                // Reuses crvs. Workspace segment curves are drawn untransformed, thin and black,
                // to tell them apart from the red part boundaries.
                crvs = hyperDENT.WorkspaceSegmentBoundaries(mCc.Model);
                if (crvs != null)
                {
                    foreach (var crv in crvs)
                    {
                        Sylenix.Graphics.PolylineEntity pcrv = new Sylenix.Graphics.PolylineEntity(crv);
                        pcrv.Color = Sylenix.Utils.RgbColors.Black;
                        pcrv.Linewidth = 1;
                        TmpEnts.Add(pcrv);
                        mCc.Scene.AddEntity(pcrv);
                    }
                }
            }

            // The XY and Z user locks only switch off the matching movement;
            // CanBeExecuted(NestedPart) rejects the part only when the rotation lock is set as
            // well.
            mMoveRotControl.XYMovementEnabled = !Part.XYPositionUserLock; // if false, no move allowed
            mMoveRotControl.ZMovementEnabled = !Part.ZPositionUserLock;

            // Attached only after every option has been set, so the control first appears in its
            // final configuration.
            mMoveRotControl.AttachToScene();


        }

        public override void PostExecute(fmInterfaceBase.Commands.CommandContext cc)
        {
            base.PostExecute(cc);
        }

        /// <summary>
        /// After the idle/running subscriptions, the current mouse position is used to start the
        /// drag at once, which is what lets the part follow the cursor without a click.
        /// </summary>
        public override bool Execute(fmInterfaceBase.Commands.CommandContext cc)
        {
            if (!CanBeExecuted(cc))
            {
                this.FireCommandEnded();
                return false;
            }

            if (CommandHandler.GetInstance() != null)
            {

                CommandHandler.GetInstance().CommandRunningEvent +=
                    new fmInterfaceBase.Commands.CommandHandler.CommandRunning(MovePart_CommandRunningEvent);
                CommandHandler.GetInstance().CommandIdleEvent +=
                    new fmInterfaceBase.Commands.CommandHandler.CommandIdle(MovePart_CommandIdleEvent);
            }
            fmInterfaceBase.Commands.CommandContext.CommandInfoText.InsertInformation_NoStack(commandMessage.UserInteractionMessage);
            var mea = mCc.NavigationBinding.GetMouseMoveEventArgs(mCc);
            // start operation
            this.InitOperation(mea);
            return true;
        }

        public override void KeyDown(object sender, fmInterfaceBase.Interaction.Events.KeyEventArgs e)
        {
            base.KeyDown(sender, e);
        }

        /// <summary>
        /// Releasing left Ctrl after a tilt was handled switches tilting off and hovers again at
        /// the last position recorded by MouseMove, so the control shows its Z state. The event is
        /// marked handled and is not passed to the base class.
        /// </summary>
        public override void KeyUp(object sender, fmInterfaceBase.Interaction.Events.KeyEventArgs e)
        {
            if (e.Key == Keys.LEFT_CONTROL && mControlHandled == true)
            {
                mControlHandled = false;
                mMoveRotControl.TiltInsteadMove = false;
                mMoveRotControl.Hover(mLastX, mLastY, (uint)Sylenix.Graphics.MoveRotationControl.HoverFlags.Zpos);
                e.Handled = true;
            }
            else
                base.KeyUp(sender, e);
        }

        public override bool KeyStroke(fmInterfaceBase.Interaction.Base.Keys key, fmInterfaceBase.Interaction.Base.ModifierKeys modifiers)
        {
            return base.KeyStroke(key, modifiers);
        }



        /// <summary>
        /// Follows the same steps as LMouseDown without checking the button. Any pending mouse-up
        /// handler is popped first, so at most one stays on the stack.
        /// </summary>
        private void InitOperation(fmInterfaceBase.Interaction.Events.MouseEventArgs e)
        {

            if (mMouseLMouseUpHandler != null)
            {
                mCc.NavigationStack.PopMouseUpHandler();
            }
            mMouseLMouseUpHandler = new fmInterfaceBase.Interaction.Events.MouseButtonEventHandler(LMouseUp);
            mCc.NavigationStack.PushMouseUpHandler(mMouseLMouseUpHandler);
            bool finish = false;
            if ((mMoveRotControl != null))
            {
                if ((mCc.Model != null) && ((mCc.Model.GetUndoManager() != null)))
                {
                    // The transaction opens before StartModify, so the whole drag, up to LMouseUp,
                    // can be undone as one step.
                    mCc.Model.GetUndoManager().StartTransaction();
                }
                try
                {
                    // StartModify returns false when nothing of the control is hit at the
                    // position. The control is then torn down, the transaction is rolled back and
                    // the command ends.
                    if (mMoveRotControl.StartModify((uint)e.Position.X, (uint)e.Position.Y,
                        (uint)(Sylenix.Graphics.MoveRotationControl.HoverFlags.Zpos)))
                    {
                        if ((Part != null))
                        {
                            // Dependents are not updated while the drag runs; LMouseUp sets this
                            // back to true.
                            Part.UpdateDependents = false;

                        }
                    }
                    else
                    {
                        mCc.NavigationStack.PopMouseUpHandler();
                        mMouseLMouseUpHandler = null;
                        mMoveRotControl.DetachFromScene();
                        mMoveRotControl.Dispose();
                        mMoveRotControl = null;
                        finish = true;
                        if ((mCc.Model != null) && ((mCc.Model.GetUndoManager() != null)))
                        {
                            mCc.Model.GetUndoManager().RollbackTransaction();
                        }
                    }

                }
                catch
                {
                    // After an exception only the transaction is rolled back; the mouse-up handler
                    // and the control stay in place.
                    if ((mCc.Model != null) && ((mCc.Model.GetUndoManager() != null)))
                    {
                        mCc.Model.GetUndoManager().RollbackTransaction();
                    }
                }

            }
            if (finish)
            {
                FireCommandEnded();
            }

        }

        /// <summary>
        /// Records the position for KeyUp. With the left button released, the control only hovers
        /// (highlighting); while it is held, each move drags the part.
        /// </summary>
        public override void MouseMove(object sender, fmInterfaceBase.Interaction.Events.MouseEventArgs e)
        {
            mLastX = (uint)e.Position.X;
            mLastY = (uint)e.Position.Y;
            if ((mMoveRotControl != null))
            {
                if (e.LeftButton == fmInterfaceBase.Interaction.Base.MouseButtonStates.Released)
                {
                    mMoveRotControl.Hover((uint)e.Position.X, (uint)e.Position.Y, (uint)(Sylenix.Graphics.MoveRotationControl.HoverFlags.Zpos));
                }
                else
                {
                    mMoveRotControl.Modify((uint)e.Position.X, (uint)e.Position.Y);
                }
            }
        }

        /// <summary>
        /// Non-left buttons go to the controller, for example for navigation. A left press starts a
        /// new drag in the same way as InitOperation.
        /// </summary>
        public override void LMouseDown(object sender, fmInterfaceBase.Interaction.Events.MouseButtonEventArgs e)
        {
            if (e.ChangedButton != MouseButtons.LeftButton)
            {
                if (mCc.Controller != null)
                {
                    mCc.Controller.MouseDown(sender, e);
                }
                return;
            }

            if (mMouseLMouseUpHandler != null)
            {
                mCc.NavigationStack.PopMouseUpHandler();
            }
            mMouseLMouseUpHandler = new fmInterfaceBase.Interaction.Events.MouseButtonEventHandler(LMouseUp);
            mCc.NavigationStack.PushMouseUpHandler(mMouseLMouseUpHandler);
            bool finish = false;
            if ((mMoveRotControl != null))
            {
                if ((mCc.Model != null) && ((mCc.Model.GetUndoManager() != null)))
                {
                    mCc.Model.GetUndoManager().StartTransaction();
                }
                try
                {
                    if (mMoveRotControl.StartModify((uint)e.Position.X, (uint)e.Position.Y,
                        (uint)(Sylenix.Graphics.MoveRotationControl.HoverFlags.Zpos)))
                    {
                        if ((Part != null))
                        {
                            Part.UpdateDependents = false;
                        }
                    }
                    else
                    {
                        mCc.NavigationStack.PopMouseUpHandler();
                        mMouseLMouseUpHandler = null;
                        mMoveRotControl.DetachFromScene();
                        mMoveRotControl.Dispose();
                        mMoveRotControl = null;
                        finish = true;
                        if ((mCc.Model != null) && ((mCc.Model.GetUndoManager() != null)))
                        {
                            mCc.Model.GetUndoManager().RollbackTransaction();
                        }
                    }

                }
                catch
                {
                    if ((mCc.Model != null) && ((mCc.Model.GetUndoManager() != null)))
                    {
                        mCc.Model.GetUndoManager().RollbackTransaction();
                    }
                }

            }
            if (finish)
            {
                FireCommandEnded();
            }

        }

        /// <summary>
        /// Ends the drag that LMouseDown or InitOperation started: EndModify applies the last
        /// position, dependents are updated again, and the transaction is committed, or rolled back
        /// if any step throws.
        /// </summary>
        public override void LMouseUp(object sender, fmInterfaceBase.Interaction.Events.MouseButtonEventArgs e)
        {
            if (e.ChangedButton != MouseButtons.LeftButton)
            {
                if (mCc.Controller != null)
                {
                    mCc.Controller.MouseUp(sender, e);
                }
                return;

            }

            // The handler is popped here so that each drag leaves no mouse-up handler behind on
            // the stack.
            if (mMouseLMouseUpHandler != null)
            {
                mCc.NavigationStack.PopMouseUpHandler();
            }
            mMouseLMouseUpHandler = null;
            try
            {
                if ((mMoveRotControl != null))
                {
                    mMoveRotControl.EndModify((uint)e.Position.X, (uint)e.Position.Y);
                }
                if ((Part != null))
                {
                    Part.UpdateDependents = true;
                }
                if ((mCc.Model != null) && ((mCc.Model.GetUndoManager() != null)))
                {
                    mCc.Model.GetUndoManager().CommitTransaction();
                }
            }
            catch
            {
                if ((mCc.Model != null) && ((mCc.Model.GetUndoManager() != null)))
                {
                    mCc.Model.GetUndoManager().RollbackTransaction();
                }
            }
        }

        #region IDisposable members
        /// <summary>
        /// The finalizer passes false, so the managed control is not touched from the finalizer
        /// thread.
        /// </summary>
        ~MovePartImmediate()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The flag makes repeated calls do nothing. The control is disposed only on an explicit
        /// Dispose, while the base class is disposed on both paths.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (mHasBeenDisposed)
                return;
            if (disposing)
            {
                // Dispose managed resources
                if (mMoveRotControl != null)
                {
                    mMoveRotControl.Dispose();
                    mMoveRotControl = null;
                }
            }
            mHasBeenDisposed = true;
            base.Dispose(disposing);
        }

        bool mHasBeenDisposed;
        #endregion


    }
}
