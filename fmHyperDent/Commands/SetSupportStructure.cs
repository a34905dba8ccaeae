/*
 * Sets the supports of laser-sintered parts by clicking. PreExecute attaches an
 * SLMSupportPinEditControl, pushes the handlers and unsubscribes OnSelectionChanged; PostExecute
 * reverses all three. A left press first offers a drag to the control. If the control declines,
 * the press picks a NestedPart and generates its supports inside one undo transaction, rolled back
 * with an error box on failure. MouseMove keeps the last pointer position so that Del can erase
 * the pin there. UpdateSupportParameters and UpdateGenerationProfiles replace the values used by
 * the next click while the command runs.
 */
using System.Collections.Generic;
using InfoBox;
using Sylenix.Dental;
using Sylenix.Utils;
using fmInterfaceBase.Commands;
using fmInterfaceBase.Interaction.Base;
using fmInterfaceBase.Interaction.Events;

namespace fmHyperDent.Commands
{
    /// <summary>
    /// Sets the support structures of laser sintered parts: a click on a part generates its
    /// supports with the kernel's support suggestion and the current values (one undo
    /// transaction); the support pin edit control moves single pins by a drag and erases the pin
    /// under the cursor with Del.
    /// </summary>
    public sealed class SetSupportStructure : MoveBase
    {
        private static LocString mLabel;
        private SLMSupportPinEditControl mControl;
        /// <summary>
        /// Never null: the constructor falls back to the default params, and
        /// UpdateSupportParameters ignores null.
        /// </summary>
        private SLMSupportStructureParams mParams;
        private readonly LabeledTagParams mTagParams;
        /// <summary>
        /// May be null; it is passed to the support suggestion as it is.
        /// </summary>
        private List<SLMSupportStructureGenerationProfile> mProfiles;
        /// <summary>
        /// Last pointer position from MouseMove. KeyStroke erases at this spot because key events
        /// carry no position.
        /// </summary>
        private uint mX;
        private uint mY;

        public SetSupportStructure(SLMSupportStructureParams supportParameters, LabeledTagParams tagParameters, List<SLMSupportStructureGenerationProfile> profiles)
        {
            mParams = supportParameters ?? SLMSupportStructures.GetDefaultParams();
            mTagParams = tagParameters;
            mProfiles = profiles;
            mCanSelectionBeChanged = true;
        }

        public static LocString GetLabel(CommandContext cc)
        {
            if (mLabel == null)
            {
                mLabel = new LocString("Form_Operation_SetSupportStructure", "Set support structure");
            }
            return mLabel;
        }

        public static new bool CanBeExecuted(CommandContext cc)
        {
            return cc != null;
        }

        public void UpdateSupportParameters(SLMSupportStructureParams supportParameters)
        {
            // A null argument keeps the current params, so mParams stays non-null.
            if (supportParameters != null)
                mParams = supportParameters;
        }

        /// <summary>
        /// Null when the generation profiles are not used.
        /// </summary>
        public void UpdateGenerationProfiles(List<SLMSupportStructureGenerationProfile> profiles)
        {
            mProfiles = profiles;
        }

        public override bool PreExecute(CommandContext cc)
        {
            if (cc?.Scene == null)
                return false;
            mControl = new SLMSupportPinEditControl();
            mControl.AttachToScene();
            PushHandlers(cc);
            // The selection handler stays detached while the command runs and only PostExecute
            // adds it back, so the two calls must come as a pair.
            cc.Selection.Changed -= new ChangedHandler(OnSelectionChanged);
            return true;
        }

        public override void PostExecute(CommandContext cc)
        {
            cc.Selection.Changed += new ChangedHandler(OnSelectionChanged);
            PopHandlers(cc);
            if (mControl != null)
            {
                mControl.DetachFromScene();
                mControl.Dispose();
                mControl = null;
            }
        }

        public override void MouseMove(object sender, MouseEventArgs e)
        {
            mX = (uint)e.Position.X;
            mY = (uint)e.Position.Y;
            mCc.Controller?.MouseMoveInfo(sender, e);
            if (mControl == null)
                return;
            // While no left-button-up handler is set, the pointer only hovers the control;
            // otherwise it drags the pin that was grabbed.
            if (mMouseLMouseUpHandler == null)
                mControl.Hover(mX, mY, 4u);
            else
                mControl.Modify(mX, mY);
        }

        public override void LMouseDown(object sender, MouseButtonEventArgs e)
        {
            // Other buttons, or a command without a control, are passed to the controller
            // unchanged.
            if (e.ChangedButton != MouseButtons.Left || mControl == null)
            {
                mCc.Controller?.MouseDown(sender, e);
                return;
            }
            uint x = (uint)e.Position.X, y = (uint)e.Position.Y;
            // The drag state is set before asking the control. If StartModify declines,
            // EndDrag(false) clears that state and the click goes on to part picking.
            StartDrag();
            if (mControl.StartModify(x, y, 4u))
                return;
            EndDrag(false);

            NestedPart part = mCc.Scene.PickSelect(x, y, 4u) as NestedPart;
            // Locked or deleted parts, or a click on no part, return before any transaction is
            // opened.
            if (part == null || part.GetUserLocked() || part.GetSystemLocked() || part.IsDeleted())
                return;
            // The tags on the supports take the tag values of the panel.
            if (mTagParams != null)
                LabeledTags.SetDefaultParams(mTagParams);
            bool done;
            // The transaction opens before the suggestion runs, so everything SetSupportStructures
            // changes forms one undo step, or is discarded on false.
            mCc.Model?.GetUndoManager()?.StartTransaction();
            using (SuggestSupportStructure suggest = new SuggestSupportStructure())
            {
                // Only the clicked part is passed, as a one-element array.
                done = suggest.SetSupportStructures(part.Model, new NestedPart[] { part }, mParams, mProfiles);
            }
            if (done)
            {
                mCc.Model?.GetUndoManager()?.CommitTransaction();
                return;
            }
            // The failure is rolled back before the box is shown, so the model is back in its
            // earlier state while the message is visible.
            mCc.Model?.GetUndoManager()?.RollbackTransaction();
            LocString message = new LocString("Msg_SetSupportStructure_Failed", "No support structure could be generated for the part.");
            Globals.ShowMessageBox(message.GetString(), new LocString("Msg_Title_Error", "Error").GetString(), InformationBoxButtons.OK, InformationBoxIcon.Error);
        }

        public override void LMouseUp(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton != MouseButtons.Left)
            {
                mCc.Controller?.MouseUp(sender, e);
                return;
            }
            // The drag ends at the release position, and EndDrag(true) closes the drag state
            // opened in LMouseDown.
            mControl?.EndModify((uint)e.Position.X, (uint)e.Position.Y);
            EndDrag(true);
        }

        public override bool KeyStroke(Keys key, ModifierKeys modifiers)
        {
            if (key == Keys.KEY_DEL && mControl != null)
            {
                mCc.Model?.GetUndoManager()?.StartTransaction();
                // A true result from ErasePoint at the last hover position is committed; a false
                // result rolls the transaction back.
                if (mControl.ErasePoint(mX, mY, 4u))
                    mCc.Model?.GetUndoManager()?.CommitTransaction();
                else
                    mCc.Model?.GetUndoManager()?.RollbackTransaction();
                return true;
            }
            // Enter is taken here and never reaches base.KeyStroke.
            if (key == Keys.Enter)
                return true;
            return base.KeyStroke(key, modifiers);
        }

        public override void KeyDown(object sender, KeyEventArgs e)
        {
            // KeyDown goes through KeyStroke first; only keys it does not handle reach
            // base.KeyDown.
            if (!KeyStroke(e.Key, e.Modifiers))
                base.KeyDown(sender, e);
        }
    }
}
