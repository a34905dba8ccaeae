/*
 * Edits exactly one selected free screw channel through an edit control. PreExecute finds the
 * nested part that owns the channel, builds and attaches the control at the current mouse
 * position, sets the prompt from the component the control reports and pushes mouse and key
 * handlers. Execute ends the command with a warning when that component is Invalid. Each left drag
 * or middle-click point erase runs in its own undo transaction, and cylinder drags raise
 * AngulationModified with the control's angle. PostExecute unsubscribes, removes temporary
 * entities, releases the control, pops the handlers and autosaves the owning part.
 */
using System;
using fmInterfaceBase.Commands;
using Sylenix.Dental;
using Sylenix.Graphics;
using Sylenix.Utils;
using fmInterfaceBase.Interaction.Events;
using fmInterfaceBase.Interaction;
using fmInterfaceBase.Interaction.Base;
using fmHyperDentAPI;


namespace fmHyperDent.Commands
{
    /// <summary>
    /// Command to edit a screw channel.
    /// </summary>
    public sealed class MoveScrewChannel : fmInterfaceBase.Commands.Move
    {
        /// <summary>
        /// Created in PreExecute and released in PostExecute, or in LMouseDown when nothing is
        /// grabbed; every handler checks whether it is still set.
        /// </summary>
        private ScrewChannelEditControl mScrewChannelEditControl = null;

        private ScrewChannel mScrewChannel;

        /// <summary>
        /// The part that owns the edited channel. It must be visible for the command to start, and
        /// it is the part that is autosaved at the end.
        /// </summary>
        private NestedPart mRelatedPart;

        /// <summary>
        /// Created on first use and shared by all instances; GetLabel ignores the context.
        /// </summary>
        private static Sylenix.Utils.LocString mLabel;
        public static Sylenix.Utils.LocString GetLabel(fmInterfaceBase.Commands.CommandContext cc)
        {
            if (mLabel == null)
            {
                mLabel = new Sylenix.Utils.LocString("Menu_ScrewChannel_Edit", "Edit screw channel");
            }
            return mLabel;
        }

        /// <summary>
        /// Raised with the control's current Angulation on every drag move and on mouse-up, but
        /// only while the cylinder component is being edited.
        /// </summary>
        public delegate void AngulationModifiedHandler(double angle);
        public event AngulationModifiedHandler AngulationModified;


        public MoveScrewChannel()
        {
            commandMessage.UpdateImmediately = true;
        }

        
        /// <summary>
        /// A null context gives false through ??; otherwise the command starts only when exactly
        /// one free ScrewChannel is selected.
        /// </summary>
        public static bool CanBeExecuted(fmInterfaceBase.Commands.CommandContext cc) => cc?.IsExactlyOneFreeObjectSelected<ScrewChannel>() ?? false;

       
        public override bool PreExecute(fmInterfaceBase.Commands.CommandContext cc)
        {
            if (!CanBeExecuted(cc))
                return false;
            if (cc.Scene == null)
                return false;

            mScrewChannel = cc.ExactlyOneFreeObjectSelected<ScrewChannel>();
            mCc = cc;

            // The owner is looked up in Model when there is one; BlankModel is searched only when
            // Model is null.
            if (mScrewChannel != null)
            {
                mRelatedPart = null;
                if (cc.Model != null)
                {
                    mRelatedPart = cc.Model.FindPartOf(mScrewChannel);
                }
                else if (cc.BlankModel != null)
                {
                    var parts = cc.BlankModel.GetParts();
                    if (parts != null && parts.Length > 0)
                    {
                        // Scans each part's screw channels, compares them with == and stops at the
                        // first match in both loops. Null parts, missing channel arrays and null
                        // entries are skipped, so mRelatedPart can stay null.
                        foreach (var p in parts)
                        {
                            var screwChannels = p?.Part?.GetAllScrewChannels();
                            if (screwChannels != null && screwChannels.Length > 0)
                            {
                                foreach (var sc in screwChannels)
                                {
                                    if (sc == null)
                                        continue;
                                    if (sc == mScrewChannel)
                                    {
                                        mRelatedPart = p;
                                        break;
                                    }
                                }
                            }
                            if (mRelatedPart != null)
                                break;
                        }
                    }
                }
            }

            // Returns before any handler is pushed, so a rejected start leaves nothing on the
            // navigation stack.
            if (mRelatedPart == null || mRelatedPart.ProcessStatus == ProcessStatus.Invisible)
            {
                return false;
            }

            // InitPosition receives the current cursor position, and Component is read only after
            // it and AttachToScene, so both the prompt and the check in Execute depend on what the
            // control reports for that position.
            mScrewChannelEditControl = new ScrewChannelEditControl(mRelatedPart, mScrewChannel, cc.Scene);

            // init mouse event args
            var pos = cc.NavigationBinding.GetMouseMoveEventArgs(cc);
            // init mouse position
            mScrewChannelEditControl.InitPosition((uint)pos.Position.X, (uint)pos.Position.Y);
            // init scale
            mScrewChannelEditControl.Size = 0.5;
            mScrewChannelEditControl.AttachToScene();

            SC_Components component = mScrewChannelEditControl.Component;
            // Spot and Line get the boundary point prompt and Cylinder gets the gripper prompt;
            // any other component leaves the message unchanged.
            if (component == SC_Components.Spot || component == SC_Components.Line)
                commandMessage.UserInteractionMessage = fmInterfaceBase.AppLogic.MultiLanguageUtil.TranslateStringID(
                  "Command_Move_ScrewChannel", 
                  "Click on point of boundary curve, hold and move for refinement - Click middle mouse button to delete point.");
            else if (component == SC_Components.Cylinder)
                commandMessage.UserInteractionMessage = fmInterfaceBase.AppLogic.MultiLanguageUtil.TranslateStringID(
                  "Command_Move_ScrewChannelCylinder",
                  "Click and move gripper element of cylinder.");

            // Each pushed handler is matched by one pop in PostExecute, which pops only handlers
            // that are still set.
            mMouseMoveHandler = new fmInterfaceBase.Interaction.Events.MouseEventHandler(MouseMove);
            cc.NavigationStack.PushMouseMoveHandler(mMouseMoveHandler);
            mMouseLMouseDownHandler = new fmInterfaceBase.Interaction.Events.MouseButtonEventHandler(LMouseDown);
            cc.NavigationStack.PushMouseDownHandler(mMouseLMouseDownHandler);
            mKeyDownHandler = new fmInterfaceBase.Interaction.Events.KeyEventHandler(KeyDown);
            cc.NavigationStack.PushKeyDownHandler(mKeyDownHandler);
            mKeyUpHandler = new fmInterfaceBase.Interaction.Events.KeyEventHandler(KeyUp);
            cc.NavigationStack.PushKeyUpHandler(mKeyUpHandler);
            cc.Selection.Changed += new Sylenix.Dental.ChangedHandler(OnSelectionChanged);

            return true;
        }



        /// <summary>
        /// Ends the command when base.Execute fails, or when the control is missing or reports
        /// Invalid; in the second case a warning is shown after the end has been fired.
        /// </summary>
        public override bool Execute(fmInterfaceBase.Commands.CommandContext cc)
        {
            if (!base.Execute(cc))
            {
                FireCommandEnded();
                return false;
            }
            
            SC_Components component = mScrewChannelEditControl?.Component ?? SC_Components.Invalid;

            // init operation done by preexecute
            if (component == SC_Components.Invalid)
            {
                FireCommandEnded();
                fmInterfaceBase.Globals.ShowMessageBox(fmInterfaceBase.AppLogic.MultiLanguageUtil.TranslateStringID(
                  "Command_Move_ScrewChannelCylinder_Error", "Edit screw channel cylinder is not possible"),
                  fmInterfaceBase.AppLogic.MultiLanguageUtil.TranslateStringID("Msg_Title_Warning", "Warning"),
                  InfoBox.InformationBoxButtons.OKCancel,
                  InfoBox.InformationBoxIcon.Warning);
                return false;
            }
            return true;
        }

        public override void PostExecute(fmInterfaceBase.Commands.CommandContext cc)
        {
            // Removing a new delegate works because delegate equality compares target and method,
            // so it matches the subscription made in PreExecute.
            cc.Selection.Changed -= new Sylenix.Dental.ChangedHandler(OnSelectionChanged);
            // alle tmpEnts weg
            DisposeTmpEnts(cc);

            // Cancelling runs before ReleaseEditControl, while the control still exists.
            if (mCancelOnInterrupt && mScrewChannelEditControl != null)
            {
                this.CancelCommand();
            }
            ReleaseEditControl();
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

            // Autosave runs after all handlers are popped; DoAutoSave skips a missing part.
            DoAutoSave(mRelatedPart);

        }

        /// <summary>
        /// Detaches before disposing and sets the field to null; calling it again does nothing.
        /// </summary>
        private void ReleaseEditControl()
        {
            if (mScrewChannelEditControl != null)
            {
                mScrewChannelEditControl.DetachFromScene();
                mScrewChannelEditControl.Dispose();
            }
            mScrewChannelEditControl = null;
        }

        /// <summary>
        /// With the button released the control only hovers. While it is held, each move modifies
        /// the channel, and a cylinder drag reports the new angle each time.
        /// </summary>
        public override void MouseMove(object sender, fmInterfaceBase.Interaction.Events.MouseEventArgs e)
        {
            if (mScrewChannelEditControl == null)
                return;
            if (e.LeftButton == fmInterfaceBase.Interaction.Base.MouseButtonStates.Released)
            {
                mScrewChannelEditControl.Hover((uint)e.Position.X, (uint)e.Position.Y, 
                    (uint)(Sylenix.Graphics.MoveRotationControl.HoverFlags.Zpos));
            }
            else
            {
                mScrewChannelEditControl.Modify((uint)e.Position.X, (uint)e.Position.Y);
                
                SC_Components component = mScrewChannelEditControl.Component;
                if (component == SC_Components.Cylinder)
                    AngulationModified?.Invoke(mScrewChannelEditControl.Angulation);
            }
        }

        public override void LMouseDown(object sender, fmInterfaceBase.Interaction.Events.MouseButtonEventArgs e)
        {
            // A middle click tries to erase the point under the cursor in its own transaction. A
            // successful erase is committed and handling stops. Otherwise the transaction is
            // rolled back, and the event is passed on only when the navigation binding treats it
            // as panning or rotating.
            if (e.ChangedButton == MouseButtons.MiddleButton && mScrewChannelEditControl != null)
            {
                if (mCc.Model?.GetUndoManager() != null)
                    mCc.Model.GetUndoManager().StartTransaction();
                try
                {
                    if (mScrewChannelEditControl.ErasePoint((uint)e.Position.X, (uint)e.Position.Y,
                        (uint)(Sylenix.Graphics.MoveRotationControl.HoverFlags.Zpos)))
                    {
                        mCc.Model?.GetUndoManager()?.CommitTransaction();
                        return;
                    }
                    else
                    {
                        mCc.Model?.GetUndoManager()?.RollbackTransaction();
                        if (!mCc.NavigationBinding.Panning(e) && !mCc.NavigationBinding.Rotating(e))
                        {
                            return;
                        }
                    }
                }
                catch
                {
                    // After an exception the event falls through to the non-left branch below and
                    // goes to the controller.
                    mCc.Model?.GetUndoManager()?.RollbackTransaction();
                }
            }

            if (e.ChangedButton != MouseButtons.LeftButton)
            {
                if (mCc.Controller != null)
                {
                    mCc.Controller.MouseDown(sender, e);
                }
                return;

            }
            // Any pending mouse-up handler is replaced, so at most one is on the stack.
            if (mMouseLMouseUpHandler != null)
            {
                mCc.NavigationStack.PopMouseUpHandler();
            }
            mMouseLMouseUpHandler = new fmInterfaceBase.Interaction.Events.MouseButtonEventHandler(LMouseUp);
            mCc.NavigationStack.PushMouseUpHandler(mMouseLMouseUpHandler);

            bool finish = false;
            if (mScrewChannelEditControl != null)
            {
                // The transaction spans from this press to LMouseUp, so one drag is undone as one
                // step.
                if (mCc.Model?.GetUndoManager() != null)
                    mCc.Model.GetUndoManager().StartTransaction();
                try
                {
                    if (mScrewChannelEditControl.StartModify((uint)e.Position.X, (uint)e.Position.Y,
                        (uint)(Sylenix.Graphics.MoveRotationControl.HoverFlags.Zpos)))
                    {
                        // alles is ok
                    }
                    else
                    {
                        
                        // Nothing was grabbed. The transaction is rolled back, the pending
                        // mouse-up handler is popped, the control is released and the command
                        // ends.
                        mCc.Model?.GetUndoManager()?.RollbackTransaction();

                        if (mMouseLMouseUpHandler != null)
                        {
                            mCc.NavigationStack.PopMouseUpHandler();
                        }
                        mMouseLMouseUpHandler = null;
                        ReleaseEditControl();
                        finish = true;
                    }

                }
                catch
                {
                    // After an exception only the transaction is rolled back; the mouse-up handler
                    // and the control stay.
                    mCc.Model?.GetUndoManager()?.RollbackTransaction();
                }
            }

            if (finish)
            {
                FireCommandEnded();
            }
        }

        /// <summary>
        /// Non-left buttons go to the controller. A left release ends the drag and commits the
        /// transaction opened in LMouseDown, or rolls it back if any step throws.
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
            if (mMouseLMouseUpHandler != null)
            {
                mCc.NavigationStack.PopMouseUpHandler();
            }
            mMouseLMouseUpHandler = null;
            try
            {
                // For a cylinder edit, the final angle is reported once more after EndModify, so
                // listeners see the value that was applied.
                mScrewChannelEditControl?.EndModify((uint)e.Position.X, (uint)e.Position.Y);
                SC_Components component = mScrewChannelEditControl.Component;
                if (component == SC_Components.Cylinder)
                    AngulationModified?.Invoke(mScrewChannelEditControl.Angulation);

                mCc.Model?.GetUndoManager()?.CommitTransaction();
            }
            catch
            {
                mCc.Model?.GetUndoManager()?.RollbackTransaction();
            }
        }

        #region KeyMethods
        /// <summary>
        /// Holding left Ctrl turns the control's transparency on; every key, Ctrl included, is
        /// still passed to the controller.
        /// </summary>
        public override void KeyDown(object sender, fmInterfaceBase.Interaction.Events.KeyEventArgs e)
        {
            if (e.Key == fmInterfaceBase.Interaction.Base.Keys.LEFT_CONTROL)
            {
                mScrewChannelEditControl.Transparency = true;
                mScrewChannelEditControl.SwitchTransparency();
            }
            mCc.Controller?.KeyDown(sender, e);
        }

        /// <summary>
        /// Releasing left Ctrl turns the transparency off again; the key is passed on as in
        /// KeyDown.
        /// </summary>
        public override void KeyUp(object sender, fmInterfaceBase.Interaction.Events.KeyEventArgs e)
        {
            if (e.Key == fmInterfaceBase.Interaction.Base.Keys.LEFT_CONTROL)
            {
                mScrewChannelEditControl.Transparency = false;
                mScrewChannelEditControl.SwitchTransparency();
            }
            mCc.Controller?.KeyUp(sender, e);
        }
        #endregion


        /// <summary>
        /// A null part, or a part without Part, is skipped; otherwise a PartSaver autosaves the
        /// given part.
        /// </summary>
        private void DoAutoSave(NestedPart nPart)
        {
            if ((nPart == null) || (nPart.Part == null))
                return;
            PartSaver ps = new PartSaver(nPart);
            ps.DoAutosave();
        }

        #region IDisposable Members
        /// <summary>
        /// The finalizer passes false, so the managed control is left alone.
        /// </summary>
        ~MoveScrewChannel()
        {
            Dispose(false);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The flag makes repeated calls do nothing. The edit control is disposed only on an
        /// explicit Dispose; the base class is disposed on both paths.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (mHasBeenDisposed)
                return;
            if (disposing)
            {
                // Dispose managed resources
                if (mScrewChannelEditControl != null)
                {
                    mScrewChannelEditControl.Dispose();
                    mScrewChannelEditControl = null;
                }
            }
            mHasBeenDisposed = true;
            base.Dispose(disposing);
        }

        bool mHasBeenDisposed;
        #endregion


    }
}
