/*
 * Runs an interactive editing mode for connectors that works entirely through input handlers,
 * since Execute does nothing. PreExecute pushes mouse-move, mouse-down and key-down handlers onto
 * the navigation stack, and PostExecute pops every handler whose field is still set. While the
 * mode is active, the cursor shows a screw only over a connector whose nested part is not
 * user-locked, not system-locked and not in pre-production. A left click on such a connector
 * selects it, or toggles it when Ctrl is held. A click anywhere else clears the selection and ends
 * the command. A double click starts MoveConnector, Delete starts DeleteConnector, and all other
 * input is passed to the controller.
 */
using System;
using System.Collections.Generic;

using Sylenix.System;
using Sylenix.Math;

using Sylenix.Database;
using Sylenix.Draw;
using Sylenix.Geometry;
using Sylenix.Graphics;
using Sylenix.IPC;

using fmInterfaceBase.Commands;

using fmInterfaceBase.Interaction.Base;
using fmInterfaceBase.Interaction.Events;
using fmInterfaceBase.Interaction.WinForms;
using fmInterfaceBase.AppLogic;

using Sylenix.Dental;
using Sylenix.Dental.IF;
using Sylenix.Json;

namespace fmHyperDent.Commands
{
    /// <summary>
    /// The command's state is the stored context plus six handler references; a non-null reference
    /// means that handler is currently pushed on the navigation stack and still has to be popped.
    /// </summary>
    public sealed class SelectedConnectors : Command
    {
        /// <summary>
        /// Shared by all instances and built on the first GetLabel call.
        /// </summary>
        private static Sylenix.Utils.LocString mLabel;

        /// <summary>
        /// Each field pairs with one Push/Pop pair on the navigation stack, and PostExecute uses
        /// the null check to decide whether a pop is owed.
        /// </summary>
        private KeyEventHandler mKeyDownHandler = null;
        private KeyEventHandler mKeyUpHandler = null;
        private MouseEventHandler mMouseMoveHandler = null;
        private MouseButtonEventHandler mMouseLMouseDownHandler = null;
        private MouseButtonEventHandler mMouseLMouseUpHandler = null;
        private MouseButtonEventHandler mMouseDblClickHandler = null;

        public SelectedConnectors()
        {
            // Return does not end this mode, and an interruption leaves it running instead of
            // cancelling it.
            mCommandEndOnReturn = false;
            mCanBeInterrupted = true;
            mCancelOnInterrupt = false;
            mCanSelectionBeChanged = true;
            mShowObjectToolTipInformation = true;

            SetInformationMessages();
        }

        private void SetInformationMessages()
        {
            // The message is shown as soon as it is set, not on a later refresh.
            commandMessage.UpdateImmediately = true;

            // do not use the label
            commandMessage.UserInteractionMessage = MultiLanguageUtil.TranslateStringID("Command_SelectedConnectors_MainMessage", "Edit selected connectors.");
        }

        /// <summary>
        /// The context is ignored; the label is created once and then reused.
        /// </summary>
        public static Sylenix.Utils.LocString GetLabel(CommandContext cc)
        {
            if (mLabel == null)
            {
                mLabel = new Sylenix.Utils.LocString("Form_Operation_EditConnectors", "Edit connectors");
            }
            return mLabel;
        }


        /// <summary>
        /// Adds the connector commands that may run while this mode is active: move, delete, the
        /// settings dialog, the blank-wide set and delete, and the two selection commands.
        /// </summary>
        public override List<Type> GetValidCommandsInContext(CommandContext cc)
        {
            List<Type> validCommands = base.GetValidCommandsInContext(cc);

            validCommands.Add(typeof(MoveConnector));
            validCommands.Add(typeof(DeleteConnector));
            
            validCommands.Add(typeof(ShowBuildingElementSettingsDialog));
            validCommands.Add(typeof(SetAllConnectorsForBlank));
            validCommands.Add(typeof(DeleteAllConnectorsForBlank));
            
            validCommands.Add(typeof(SelectConnectors));
            validCommands.Add(typeof(SelectAllConnectors));

            return validCommands;
        }

        public static bool CanBeExecuted(CommandContext cc)
        {
            // Only a context is required; the current selection is not checked.
            return (cc != null);
        }

        public override bool PreExecute(CommandContext cc)
        {
            // The handlers take no context parameter and all read mCc, so PreExecute must run
            // before any input reaches them.
            mCc = cc;

            // register event handlers
            mMouseMoveHandler = new MouseEventHandler(this.MouseMove);
            cc.NavigationStack.PushMouseMoveHandler(mMouseMoveHandler);

            mMouseLMouseDownHandler = new MouseButtonEventHandler(this.LMouseDown);
            cc.NavigationStack.PushMouseDownHandler(mMouseLMouseDownHandler);

            mKeyDownHandler = new KeyEventHandler(this.KeyDown);
            cc.NavigationStack.PushKeyDownHandler(mKeyDownHandler);

            // Always succeeds once the three handlers are pushed.
            return true;        // can be executed
        }

        /// <summary>
        /// Each pop depends on its field being non-null, and the field is then cleared, so a second
        /// call pops nothing. Mouse-up and double-click handlers pushed during interaction are also
        /// removed here if they are still registered.
        /// </summary>
        public override void PostExecute(CommandContext cc)
        {
            // With no context, nothing is popped and the fields keep their values.
            if (cc == null)
                return;

            if (mMouseMoveHandler != null)
                cc.NavigationStack.PopMouseMoveHandler();
            mMouseMoveHandler = null;

            if (mMouseLMouseDownHandler != null)
                cc.NavigationStack.PopMouseDownHandler();
            mMouseLMouseDownHandler = null;

            if (mMouseLMouseUpHandler != null)
                cc.NavigationStack.PopMouseUpHandler();
            mMouseLMouseUpHandler = null;

            if (mKeyDownHandler != null)
                cc.NavigationStack.PopKeyDownHandler();
            mKeyDownHandler = null;

            if (mKeyUpHandler != null)
                cc.NavigationStack.PopKeyUpHandler();
            mKeyUpHandler = null;

            if (mMouseDblClickHandler != null)
                cc.NavigationStack.PopMouseDoubleClickHandler();
            mMouseDblClickHandler = null;
        }

        // NOP
        public override bool Execute(CommandContext cc)
        {
            // Returns false because all the work happens in the event handlers.
            return false;
        }

        public void MouseMove(object sender, MouseEventArgs e)
        {
            // for showing tooltips
            if (mCc.Controller != null)
            {
                mCc.Controller.MouseMoveInfo(sender, e);
            }

            // While the right button is held, no pick is made and the cursor is left as it is.
            if (e.RightButton != MouseButtonStates.MOUSE_PRESSED)
            {
                // Hover uses a tolerance of 4, while a click uses 2, so the screw cursor can
                // appear at a point where a click does not pick the connector.
                var pickedObj = mCc.Scene.PickSelect((uint)e.Position.X, (uint)e.Position.Y, 4/*ToleranceInElements*/);
                if (pickedObj == null)
                {
                    SetCursor(Cursors.DEFAULT, e);
                }
                else
                {
                    var connector = pickedObj as Connector;
                    // These are the same editability conditions that LMouseDown uses to decide
                    // whether a click selects.
                    if (connector != null && !connector.NestedPart.GetUserLocked()
                        && !connector.NestedPart.GetSystemLocked() &&
                        connector.NestedPart.ProcessStatus != Sylenix.Dental.PartProcessStatus.PRE_PRODUCTION)
                    {
                        SetCursor(Cursors.SCREW, e);
                    }
                    else
                        SetCursor(Cursors.DEFAULT, e);
                }
            }
        }

        public void LMouseDown(object sender, MouseButtonEventArgs e)
        {
            // Buttons other than the left one go to the controller, and the selection is not
            // touched.
            if (e.ChangedButton != MouseButtons.MOUSE_BUTTON_1)
            {
                if (mCc.Controller != null)
                {
                    mCc.Controller.MouseDown(sender, e);
                }

                return;
            }

            // The second press of a double click changes nothing here; it only pushes
            // MouseDblClick, which handles the double-click event and pops itself again.
            if (e.Clicks == 2)
            {
                mMouseDblClickHandler = new MouseButtonEventHandler(this.MouseDblClick);
                mCc.NavigationStack.PushMouseDoubleClickHandler(mMouseDblClickHandler);
            }
            else
            {
                // The smaller tolerance of 2 makes a click stricter than the hover test in
                // MouseMove.
                var pickedObj = mCc.Scene.PickSelect((uint)e.Position.X, (uint)e.Position.Y, 2/*ToleranceInElements*/);

                if (pickedObj != null && pickedObj is Connector && !(pickedObj as Connector).NestedPart.GetUserLocked() && !(pickedObj as Connector).NestedPart.GetSystemLocked() &&
                    (pickedObj as Connector).NestedPart.ProcessStatus != Sylenix.Dental.PartProcessStatus.PRE_PRODUCTION)
                {
                    // select connector to edit
                    mCc.Selection.EnableSelectionChangedEvent = false;
                    // With Ctrl held, the click toggles the connector: if it is already selected
                    // it is removed, otherwise it is added. Without Ctrl, the selection becomes
                    // just this connector.
                    if (WinFormsMouseKeyBinding.IsKeyDown_Static(Keys.KEY_CTRL))
                    {//add to selection
                        if (mCc.Selection.IsSelected(pickedObj))//filter if already selected
                            mCc.Selection.Remove(pickedObj);
                        else
                            mCc.Selection.Add(pickedObj);

                    }
                    else
                    {
                        mCc.Selection.Clear(); // clear current 
                        mCc.Selection.Add(pickedObj);
                    }
                    mCc.Selection.EnableSelectionChangedEvent = true;
                }
                else
                {
                    // A click on empty space, on a non-connector or on a connector of a locked or
                    // pre-production part clears the selection and leaves the mode.
                    mCc.Selection.EnableSelectionChangedEvent = false;
                    mCc.Selection.Clear(); // clear current 
                    mCc.Selection.EnableSelectionChangedEvent = true;

                    FireCommandEnded();
                }

                // register to MouseUp event handler
                if (mMouseLMouseUpHandler != null)
                {
                    mCc.NavigationStack.PopMouseUpHandler();
                }
                // Any earlier mouse-up handler from this command is popped first, so at most one
                // is on the stack; LMouseUp pops it again on release.
                mMouseLMouseUpHandler = new MouseButtonEventHandler(this.LMouseUp);
                mCc.NavigationStack.PushMouseUpHandler(mMouseLMouseUpHandler);
            }
        }

        /// <summary>
        /// A left release only removes this command's own mouse-up handler; releases of other
        /// buttons go to the controller.
        /// </summary>
        public void LMouseUp(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton != MouseButtons.MOUSE_BUTTON_1)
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
        }

        /// <summary>
        /// Only a left double click is handled; otherwise the pushed double-click handler stays
        /// registered until PostExecute.
        /// </summary>
        public void MouseDblClick(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton == MouseButtons.MOUSE_BUTTON_1)
            {
                // pop current event handler
                if (mCc != null && mCc.NavigationStack != null)
                {
                    if (mMouseDblClickHandler != null)
                    {
                        mCc.NavigationStack.PopMouseDoubleClickHandler();
                    }
                    mMouseDblClickHandler = null;
                }


                // register to MouseUp event handler
                if (mMouseLMouseUpHandler != null)
                {
                    mCc.NavigationStack.PopMouseUpHandler();
                }
                // A mouse-up handler is registered for the coming release, replacing any earlier
                // one, before MoveConnector starts.
                mMouseLMouseUpHandler = new MouseButtonEventHandler(this.LMouseUp);
                mCc.NavigationStack.PushMouseUpHandler(mMouseLMouseUpHandler);

                // Without a command handler, the double click only swaps handlers and nothing is
                // moved.
                if (CommandHandler.GetInstance() != null)
                    CommandHandler.GetInstance().CommandExe(new MoveConnector());
                return;
            }
        }

        public void KeyDown(object sender, KeyEventArgs e)
        {
            // Keys that KeyStroke does not consume are passed to the controller.
            if (KeyStroke(e.Key, e.Modifiers) == false)
            {
                if (mCc.Controller != null)
                {
                    mCc.Controller.KeyDown(sender, e);
                }
            }
        }
        public override bool KeyStroke(Keys key, ModifierKeys modifiers)
        {
            // Delete is always reported as handled, even when DeleteConnector cannot run or no
            // command handler exists, so it never reaches the controller.
            if (key == Keys.KEY_DEL)
            {
                if (CommandHandler.GetInstance() != null)
                {
                    if (DeleteConnector.CanBeExecuted(mCc))
                        CommandHandler.GetInstance().CommandExe(new DeleteConnector());
                }
                return true;
            }
            else
                return false;
        }
    }
}
