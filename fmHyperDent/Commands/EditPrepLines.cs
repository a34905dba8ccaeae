using System;
using System.Collections.Generic;
using System.Linq;

using Sylenix.Dental;

using fmInterfaceBase.CadUI;
using fmInterfaceBase.Commands;
using fmInterfaceBase.Interaction.Base;
using fmInterfaceBase.Interaction.Events;

namespace fmHyperDent.Commands
{
    /// <summary>
    /// This command is used to edit the parameters of the prep line.
    /// It can be used to edit multiple prep lines at once.
    /// Once the command is active, clicking a prep line in the view selects it; with Shift or Control held, further prep lines are added to the selection.
    /// Double clicking a selected prep line starts moving it, and the Delete key deletes the selected prep lines.
    /// </summary>
    public sealed class EditPrepLines : Command
    {
        private PrepLineType mType;
        /// <summary>
        /// Write-only. Assigning also sets mSetType, so ApplyChanges overwrites the Type of every
        /// selected prep line only once this setter has been called.
        /// </summary>
        public PrepLineType Type
        {
            set { mType = value; mSetType = true; }
        }
        private bool mHasUndercuts;
        /// <summary>
        /// Write-only. Assigning also sets mSetHasUndercut, so prep lines keep their own undercut
        /// flag unless this setter has been called.
        /// </summary>
        public bool HasUndercuts
        {
            set { mHasUndercuts = value; mSetHasUndercut = true; }
        }
        private int mCategory;
        /// <summary>
        /// Write-only. Assigning also sets mSetCategory; until then ApplyChanges leaves each prep
        /// line's Category unchanged.
        /// </summary>
        public int Category
        {
            set { mCategory = value; mSetCategory = true; }
        }
        /// <summary>
        /// These flags stay set for the life of this command instance, so a later ApplyChanges
        /// reapplies every value set earlier.
        /// </summary>
        private bool mSetType;
        private bool mSetHasUndercut;
        private bool mSetCategory;

        private static Sylenix.Utils.LocString mLabel;

        // This is the mode where we have already selected prep lines.
        private bool mPrepSelectMode = false;
        private bool mSelectionChangesDisabled = false;

        // Handlers for mouse, which are added to CommandContext on PreExecute(),
        // and removed from CommandContext on PostExecute().
        private MouseEventHandler mMouseMoveHandler = null;
        private MouseButtonEventHandler mMouseLMouseDownHandler = null;
        private MouseButtonEventHandler mMouseDblClickHandler = null;
        private KeyEventHandler mKeyDownHandler = null;

        public EditPrepLines()
        {
            mSetType = false;
            mSetHasUndercut = false;
            mSetCategory = false;
            mCanInterrupt = true;
            mCanBeInterrupted = true;
            mCancelOnInterrupt = false;
            mShowObjectToolTipInformation = true;
        }

        /// <summary>
        /// This static method should/need not be present in the concrete commands, but is required for the command to
        /// appear in the navigation menus.
        /// </summary>
        /// <param name="cc">The CommandContext, although not used in this static method, it is here in case it is needed</param>
        /// <returns>The Locstring of the label to be used in menus</returns>
        public static Sylenix.Utils.LocString GetLabel(CommandContext cc)
        {
            if (mLabel == null)
            {
                mLabel = new Sylenix.Utils.LocString("Menu_Prep_EditParams", "Edit margin line parameters");
            }
            return mLabel;
        }

        /// <summary>
        ///  This is a virtual method override.  In the derived concrete commands, these two methods determine what can/should be used after the concrete command has executed successfully
        /// </summary>
        /// <param name="cc">The CommandContext, in case it is needed</param>
        /// <returns> a list of applicable Command objects, in this case, append the MovePrepLine and DeletePrepLine commands</returns>
        public override List<System.Type> GetValidCommandsInContext(CommandContext cc)
        {
            List<System.Type> list = base.GetValidCommandsInContext(cc);
            list.Add(typeof(MovePrepLine));
            list.Add(typeof(DeletePrepLine));

            return list;
        }

        // This is called before Execute() to let the command do any work that might cancel execution.
        public override bool PreExecute(CommandContext cc)
        {
            // A second PreExecute while prep lines are already selected only clears the selection.
            // It registers no handlers and does not overwrite the saved DisableChanges state, so
            // handlers are not pushed twice.
            if (mPrepSelectMode)
            {
                ClearSelection();
                return true;
            }

            if (cc.Scene == null)
            {
                return false;
            }

            // mCc is stored only past the null-scene check. The handlers and ApplyChanges all
            // dereference it, so they depend on a successful PreExecute.
            mCc = cc;

            #region Add handers for mouse and key, and save and clear selection
            // Register the command specific handlers for mouse and key events.
            mMouseMoveHandler = new MouseEventHandler(MouseMove);
            // Each push here is matched by exactly one pop in PostExecute, guarded by the handler
            // field being non-null. Pushing without that pairing would leave this command's
            // handlers on the navigation stack.
            cc.NavigationStack.PushMouseMoveHandler(mMouseMoveHandler);
            mMouseLMouseDownHandler = new MouseButtonEventHandler(LMouseDown);
            cc.NavigationStack.PushMouseDownHandler(mMouseLMouseDownHandler);
            mKeyDownHandler = new KeyEventHandler(KeyDown);
            cc.NavigationStack.PushKeyDownHandler(mKeyDownHandler);

            // Enable changes to selection as preceding commands may have disabled it, saving off the original state to restore on post execute
            mSelectionChangesDisabled = cc.Selection.DisableChanges;
            mCc.Selection.DisableChanges = false;
            #endregion
            
            return true;
        }

        private void ClearSelection()
        {
            // make sure selection changes is enabled so prep line specific commands can modify the state of the prepline object
            mCc.Selection.DisableChanges = false;
            mCc.Selection.Clear();
        }

        public override void PostExecute(CommandContext cc)
        {
            // RESTORE the state of the selection changes
            mCc.Selection.DisableChanges = mSelectionChangesDisabled;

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
            if (mKeyDownHandler != null)
            {
                cc.NavigationStack.PopKeyDownHandler();
            }
            mKeyDownHandler = null;
            // The double-click handler exists only after a double click in select mode, and
            // MouseDblClick pops it itself. The null check keeps it from being popped twice.
            if (mMouseDblClickHandler != null)
            {
                cc.NavigationStack.PopMouseDoubleClickHandler();
            }
            mMouseDblClickHandler = null;
        }

        public void ApplyChanges()
        {
            // All property changes across the selection form one undo step. If there is no model
            // or undo manager, the changes are still applied, but with no transaction.
            mCc.Model?.GetUndoManager()?.StartTransaction();
            try
            {
                // Non-PrepLine objects in the selection are skipped, and a null or empty selection
                // commits an empty transaction.
                object[] objects = mCc.Selection.GetObjects();
                if (objects != null)
                {
                    foreach (object o in objects)
                    {
                        PrepLine prepLine = o as PrepLine;
                        if (prepLine != null)
                        {
                            if (mSetType)
                            {
                                prepLine.Type = mType;
                            }
                            if (mSetHasUndercut)
                            {
                                prepLine.Undercut = mHasUndercuts;
                            }
                            if (mSetCategory != false)
                            {
                                prepLine.Category = mCategory;
                            }
                        }
                    }
                }
                mCc.Model?.GetUndoManager()?.CommitTransaction();
            }
            catch
            {
                mCc.Model?.GetUndoManager()?.RollbackTransaction();
            }
        }

        // The core command-specific function of this command.
        public override bool Execute(CommandContext cc)
        {
            // Should never be called for this command...
            return false;
        }

        public void MouseMove(object sender, MouseEventArgs e)
        {
            mCc.Controller?.MouseMoveInfo(sender, e);

            // The cursor is only updated while the right button is up. The controller gets every
            // move first, so view navigation keeps working.
            if (e.RightButton == MouseButtonStates.Released)
            {
                // A 2 pixel pick tolerance, the same one LMouseDown uses, so the cursor shape
                // matches what a click would select.
                object obj = mCc.Scene.PickSelect((uint)e.Position.X, (uint)e.Position.Y, 2u);
                // -- Cursor changes
                if (obj == null)
                {
                    SetCursor(Cursors.Default, e);
                }
                else if (obj is PrepLine)
                {
                    SetCursor(Cursors.Select, e);
                }
                else
                    SetCursor(Cursors.Default, e);
            }
        }

        /// <summary>
        /// With this command active, clicking on the prep line selects it.
        /// In select mode, double clicking a prep line prepares moving it.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e">The MouseButtonEventArgs used to get the x, y of the current mouse position</param>
        public void LMouseDown(object sender, MouseButtonEventArgs e)
        {
            // The mouse event on which we have to act is the left button.
            if (e.ChangedButton != MouseButtons.Left)
            {
                // Non-left buttons go to the controller unchanged, so rotation, panning and
                // similar actions still work while this command is active.
                mCc.Controller?.MouseDown(sender, e);
                return;
            }

            object obj = mCc.Scene.PickSelect((uint)e.Position.X, (uint)e.Position.Y, 2u);

            // Nothing picked, nothing to do
            if (obj == null)
                return;

                #region If in prep select mode and double click, move to command so move prep line is valid command
                // Double click is only honoured once a prep line is already selected. A double
                // click with nothing selected falls through to the single-click branch on its
                // second click.
                if (mPrepSelectMode && e.Clicks == 2)
                {
                    // Prep lines on parts whose ProcessStatus is Finished cannot be selected. A
                    // part that cannot be found counts as not finished.
                    if ((obj is PrepLine) && (mCc.Model?.FindPartOf((PrepLine)obj)?.ProcessStatus != ProcessStatus.Finished))
                    {
                        // Make sure this is only one object so off state remains and subsequent move only moves prep line
                        mCc.Selection.EnableSelectionChangedEvent = false;
                        mCc.Selection.DisableChanges = false;
                        mCc.Selection.Clear();
                        mCc.Selection.Add(obj);
                        mCc.Selection.EnableSelectionChangedEvent = true;

                        mPrepSelectMode = true;
                        // The move starts on the next double-click event, not here. MouseDblClick
                        // then launches MovePrepLine.
                        mMouseDblClickHandler = new MouseButtonEventHandler(MouseDblClick);
                        mCc.NavigationStack.PushMouseDoubleClickHandler(mMouseDblClickHandler);
                    }
                }
                #endregion

                #region If in prep select mode and single click, add or remove the picked objected
                else if ((obj is PrepLine) && (mCc.Model?.FindPartOf((PrepLine)obj)?.ProcessStatus != ProcessStatus.Finished))
                {
                    // Go to Prep select mode
                    // Make sure this is only one object so off state remains and subsequent move only moves prep line
                    mCc.Selection.EnableSelectionChangedEvent = false;
                    // if we haven't already selected a prep line for modification, we need to clear selection of based prepline and allow this new one to be selected
                    // (e.g. PrepEditMode was false), otherwise, when we're in select mode only remove/add from existing selection
                    if (!mPrepSelectMode || (!fmInterfaceBase.Interaction.WinForms.WinFormsMouseKeyBinding.IsKeyDown_Static(fmInterfaceBase.Interaction.Base.Keys.ShiftKey) && (!fmInterfaceBase.Interaction.WinForms.WinFormsMouseKeyBinding.IsKeyDown_Static(fmInterfaceBase.Interaction.Base.Keys.ControlKey)))) // not add or remove mode
                    {
                        mCc.Selection.DisableChanges = false;
                        mCc.Selection.Clear();
                    }
                    mCc.Selection.Add(obj);
                    mCc.Selection.EnableSelectionChangedEvent = true;

                    mPrepSelectMode = true;
                }
                // If we are in "prepSelectMode", treat undesired pickings as stop selection of PrepLine
                else if (mPrepSelectMode)
                {
                    ClearSelection();
                    mPrepSelectMode = false;
                }
                #endregion
        }

        public void MouseDblClick(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton == MouseButtons.Left)
            {
                // Pop mouse action
                if (mCc != null && mCc.NavigationStack != null)
                {
                    if (mMouseDblClickHandler != null)
                    {
                        // Popped before MovePrepLine runs, so the handler is not left on the stack
                        // during the move.
                        mCc.NavigationStack.PopMouseDoubleClickHandler();
                    }
                    mMouseDblClickHandler = null;
                }

                CommandHandler.GetInstance()?.CommandExe(new MovePrepLine());
            }
        }

        public void KeyDown(object sender, KeyEventArgs e)
        {
            // Keys that KeyStroke does not take pass to the controller, so other shortcuts keep
            // working.
            if (!KeyStroke(e.Key, e.Modifiers))
            {
                mCc.Controller?.KeyDown(sender, e);
            }
        }

        public override bool KeyStroke(Keys key, ModifierKeys modifiers)
        {
            if (key == Keys.Delete)
            {
                // -- invoke delete
                if ((mPrepSelectMode) && (CommandHandler.GetInstance() != null))
                {
                    if (DeletePrepLine.CanBeExecuted(mCc))
                    {
                        // Selection and mode are reset only if deletion succeeds. On failure, the
                        // lines stay selected.
                        if (CommandHandler.GetInstance().CommandExe(new DeletePrepLine()))
                        {
                            mPrepSelectMode = false;
                            ClearSelection();
                        }
                    }
                }
                // Delete is always reported as handled, even when nothing is selected or deletion
                // is not allowed, so it never reaches the controller.
                return true;    // handled, return true.
            }
            else
                return false;
        }
    }
}
