/*
 * Runs an interactive mode for editing part tags in the scene. PreExecute stores the context and
 * pushes mouse-move, mouse-down and key-down handlers onto the navigation stack. Further handlers
 * are pushed and popped during clicks, and PostExecute pops each handler whose field is still set.
 * Picking treats a PartTag as usable only if its part is not processed and not user- or
 * system-locked. Hover changes the cursor, a click selects or toggles the tag, a double click
 * starts MoveTag and Delete starts DeletePartTag. Input the mode does not consume is passed to the
 * context's controller.
 */
using System;
using System.Collections.Generic;

namespace fmHyperDent.Commands
{
    using Sylenix.Dental;
    using Sylenix.Graphics;
    using Sylenix.Utils;
    using fmInterfaceBase.Interaction.Base;
    using fmInterfaceBase.Commands;
    using fmInterfaceBase.CommandObjects.Selection;
    using fmInterfaceBase.Interaction.Events;
    using fmInterfaceBase.Interaction.WinForms;
    using fmInterfaceBase;
    using Sylenix.Graphics.Misc;

    [Serializable]
    public sealed class SelectedTags : Command
    {
        /// <summary>
        /// Label shared by all instances, built lazily by GetLabel.
        /// </summary>
        static private LocString mLabel;

        /// <summary>
        /// Each handler field is set when its delegate is pushed onto the navigation stack and
        /// reset to null when it is popped, so the fields record what this command currently has on
        /// the stack.
        /// </summary>
        private fmInterfaceBase.Interaction.Events.KeyEventHandler mKeyDownHandler = null;
        private fmInterfaceBase.Interaction.Events.KeyEventHandler mKeyUpHandler = null;
        private fmInterfaceBase.Interaction.Events.MouseEventHandler mMouseMoveHandler = null;

        private fmInterfaceBase.Interaction.Events.MouseButtonEventHandler mMouseLMouseDownHandler = null;
        private fmInterfaceBase.Interaction.Events.MouseButtonEventHandler mMouseLMouseUpHandler = null;
        private fmInterfaceBase.Interaction.Events.MouseButtonEventHandler mMouseDblClickHandler = null;

        public SelectedTags() : base()
        {
            mCommandEndOnReturn = false;
            mCanBeInterrupted = true;
            mCancelOnInterrupt = false;
            mCanSelectionBeChanged = true;

            mShowObjectToolTipInformation = true;

            SetInformationMessages();
        }

        private void SetInformationMessages()
        {
            commandMessage.UpdateImmediately = true;

            commandMessage.UserInteractionMessage = fmInterfaceBase.AppLogic.MultiLanguageUtil.TranslateStringID("Command_SelectedTags_MainMessage", "Edit selected tags.");
        }

        public static LocString GetLabel(CommandContext cc)
        {
            if (mLabel == null)
            {
                mLabel = new LocString("Form_Operation_Tag_Edit", "Edit tags");
            }
            return mLabel;
        }

        public override List<Type> GetValidCommandsInContext(CommandContext cc)
        {
            List<System.Type> valid_commands = base.GetValidCommandsInContext(cc);

            // These five command types are added to the base list of commands valid while tags are
            // being edited.
            valid_commands.Add(typeof(SetTag));
            valid_commands.Add(typeof(MoveTag));
            valid_commands.Add(typeof(SetTagInsertDirection));
            valid_commands.Add(typeof(DeletePartTag));
            valid_commands.Add(typeof(ShowPartIdentificationSettingsDialog));

            return valid_commands;
        }

        public static bool CanBeExecuted(CommandContext cc)
        {
            // Only a non-null context is required; whether any tag exists is not checked.
            if (cc == null)
                return false;

            return true;
        }

        public override bool PreExecute(CommandContext cc)
        {
            // Stored because the event handlers receive no context argument and all read mCc.
            mCc = cc;

            mMouseMoveHandler = new fmInterfaceBase.Interaction.Events.MouseEventHandler(MouseMove);
            cc.NavigationStack.PushMouseMoveHandler(mMouseMoveHandler);

            mMouseLMouseDownHandler = new fmInterfaceBase.Interaction.Events.MouseButtonEventHandler(LMouseDown);
            cc.NavigationStack.PushMouseDownHandler(mMouseLMouseDownHandler);

            mKeyDownHandler = new fmInterfaceBase.Interaction.Events.KeyEventHandler(KeyDown);
            cc.NavigationStack.PushKeyDownHandler(mKeyDownHandler);

            return true;
        }


        public override void PostExecute(CommandContext cc)
        {
            if (cc == null)
                return;
            // Pops only handlers whose field is still non-null, then clears every field so a
            // second call pops nothing more.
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

        public override bool Execute(CommandContext cc)
        {
            // All interaction happens in the handlers pushed by PreExecute; Execute itself does no
            // work and returns false.
            return false;
        }

        public void MouseMove(object sender, MouseEventArgs e)
        {
            if (mCc.Controller != null)
            {
                // Every move is forwarded to the controller first, before the tag hover check.
                mCc.Controller.MouseMoveInfo(sender, e);
            }

            // The cursor is only updated while the right button is up. SelCur is set over an
            // eligible tag, and the default cursor over empty space, other objects or tags on
            // processed or locked parts.
            if (e.RightButton == MouseButtonStates.Up)
            {
                Object o = mCc.Scene.PickSelect((uint)(e.Position.X), (uint)(e.Position.Y), 4);

                if (o == null)
                {
                    SetCursor(fmInterfaceBase.Interaction.Base.Cursors.Default, e);
                }
                else if (o is Sylenix.Dental.PartTag &&
                    (o as Sylenix.Dental.PartTag).NestedPart.ProcessStatus != Sylenix.Dental.ProcessStatus.Processed &&
                    !(o as Sylenix.Dental.PartTag).NestedPart.GetUserLocked() && !(o as Sylenix.Dental.PartTag).NestedPart.GetSystemLocked())
                {
                    SetCursor(fmInterfaceBase.Interaction.Base.Cursors.SelCur, e);
                }
                else
                    SetCursor(fmInterfaceBase.Interaction.Base.Cursors.Default, e);
            }
        }

        public void LMouseDown(object sender, MouseButtonEventArgs e)
        {
            // Presses of other buttons go to the controller and do not touch the selection.
            if (e.ChangedButton != MouseButtons.Left)
            {
                // Something else, should not happen
                if (mCc.Controller != null)
                {
                    mCc.Controller.MouseDown(sender, e);
                }
                return;
            }
            // The second press of a double click only arms MouseDblClick. The first press of the
            // pair already passed through the single-click branch below, which picked and selected
            // the tag.
            if (e.Clicks == 2)
            {
                // Handled after this click event is released
                mMouseDblClickHandler =
                    new fmInterfaceBase.Interaction.Events.MouseButtonEventHandler(MouseDblClick);
                mCc.NavigationStack.PushMouseDoubleClickHandler(mMouseDblClickHandler);
            }
            else
            {
                Object o = mCc.Scene.PickSelect((uint)e.Position.X, (uint)e.Position.Y, 2);

                if (o != null && o is Sylenix.Dental.PartTag &&
                    (o as Sylenix.Dental.PartTag).NestedPart.ProcessStatus != Sylenix.Dental.ProcessStatus.Processed &&
                    !(o as Sylenix.Dental.PartTag).NestedPart.GetUserLocked() && !(o as Sylenix.Dental.PartTag).NestedPart.GetSystemLocked())
                {
                    // Selection-changed events are off while the selection is edited. With Ctrl
                    // held, the tag is toggled, so an already selected tag is removed; without
                    // Ctrl, it becomes the only selected object.
                    mCc.Selection.EnableSelectionChangedEvent = false;

                    if (WinFormsMouseKeyBinding.IsKeyDown_Static(fmInterfaceBase.Interaction.Base.Keys.Control))
                    {
                        if (mCc.Selection.IsSelected(o))
                            mCc.Selection.Remove(o);
                        else
                            mCc.Selection.Add(o);
                    }
                    else
                    {
                        mCc.Selection.Clear();
                        mCc.Selection.Add(o);
                    }
                    mCc.Selection.EnableSelectionChangedEvent = true;
                }
                else
                {
                    // End command if we click on emptyspace
                    mCc.Selection.EnableSelectionChangedEvent = false;
                    mCc.Selection.Clear();
                    mCc.Selection.EnableSelectionChangedEvent = true;
                    // Any object that fails the tag test, such as a tag on a processed part, also
                    // clears the selection and ends the command, not only empty space.
                    FireCommandEnded();
                }

                // Any mouse-up handler still pushed is popped before a new one is pushed, so this
                // command never has more than one on the stack.
                if (mMouseLMouseUpHandler != null)
                {
                    mCc.NavigationStack.PopMouseUpHandler();
                }
                mMouseLMouseUpHandler =
                    new fmInterfaceBase.Interaction.Events.MouseButtonEventHandler(LMouseUp);
                mCc.NavigationStack.PushMouseUpHandler(mMouseLMouseUpHandler);
            }
        }

        public void LMouseUp(object sender, MouseButtonEventArgs e)
        {
            // Releases of other buttons are forwarded to the controller and leave the mouse-up
            // handler in place.
            if (e.ChangedButton != MouseButtons.Left)
            {
                // Something else, should not happen
                if (mCc.Controller != null)
                {
                    mCc.Controller.MouseUp(sender, e);
                }
                return;
            }

            // After the left release the handler pops itself and clears its field, so PostExecute
            // will not pop it a second time.
            if (mMouseLMouseUpHandler != null)
            {
                mCc.NavigationStack.PopMouseUpHandler();
            }
            mMouseLMouseUpHandler = null;
        }

        // Double click on a tag will start the move tag command
        public void MouseDblClick(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton == MouseButtons.Left)
            {
                // The double-click handler removes itself, so the next double click must be armed
                // again by LMouseDown.
                if (mCc != null && mCc.NavigationStack != null)
                {
                    if (mMouseDblClickHandler != null)
                    {
                        mCc.NavigationStack.PopMouseDoubleClickHandler();
                    }
                    mMouseDblClickHandler = null;
                }

                // Same pop-then-push pattern as in LMouseDown, so the release of this click still
                // reaches LMouseUp.
                if (mMouseLMouseUpHandler != null)
                {
                    mCc.NavigationStack.PopMouseUpHandler();
                }
                mMouseLMouseUpHandler =
                    new fmInterfaceBase.Interaction.Events.MouseButtonEventHandler(LMouseUp);
                mCc.NavigationStack.PushMouseUpHandler(mMouseLMouseUpHandler);

                // MoveTag is started through the command handler instance. Nothing here checks
                // that a tag lies under the cursor; it relies on the selection made by the first
                // press.
                if (CommandHandler.GetInstance() != null)
                {
                    CommandHandler.GetInstance().CommandExe(new MoveTag());
                }
            }
        }

        public void KeyDown(object sender, KeyEventArgs e)
        {
            // KeyStroke gets the first chance at the key; keys it reports as unhandled are passed
            // to the controller.
            if (!KeyStroke(e.Key, e.Modifiers))
            {
                if (mCc.Controller != null)
                {
                    mCc.Controller.KeyDown(sender, e);
                }
            }
        }

        public override bool KeyStroke(fmInterfaceBase.Interaction.Base.Keys key, fmInterfaceBase.Interaction.Base.ModifierKeys modifiers)
        {
            // Delete is consumed and returns true even when no handler instance exists or
            // DeleteObject<PartTag>.CanBeExecuted refuses, so Delete never reaches the controller.
            // Every other key returns false.
            if (key == fmInterfaceBase.Interaction.Base.Keys.Delete)
            {
                if (CommandHandler.GetInstance() != null)
                {
                    if (DeleteObject<PartTag>.CanBeExecuted(mCc))
                    {
                        CommandHandler.GetInstance().CommandExe(new DeletePartTag());
                    }
                }
                return true;
            }
            return false;
        }
    }
}
