/*
 * Runs an interactive command that places and drags labeled tags through a LabeledTagEditControl
 * that lives from PreExecute to PostExecute. Whenever the settings are applied, the tag text is
 * built from the typed text or the selected part's name, trimmed, and stored with the other values
 * as the global labeled tag defaults. Mouse moves either hover or modify, depending on whether a
 * drag is running. A left press starts a drag and its release ends it, and other buttons go to the
 * controller. PreExecute must run first, since it sets mCc and creates the control.
 */
using Sylenix.Dental;
using Sylenix.Utils;
using fmInterfaceBase.Commands;
using fmInterfaceBase.Interaction.Base;
using fmInterfaceBase.Interaction.Events;

namespace fmHyperDent.Commands
{
    /// <summary>
    /// Sets labeled tags with the labeled tag edit control, which takes the labeled tag defaults:
    /// the command makes the panel's values and the tag text the defaults and drags the tag under
    /// the cursor (one undo transaction per drag). The text is the typed text or, without one, the
    /// name of the selected part; it is cut to the maximum length at its end (prefix) or its start
    /// (suffix).
    /// </summary>
    public sealed class SetLabeledTag : MoveBase
    {
        private static LocString mLabel;
        private LabeledTagEditControl mControl;
        /// <summary>
        /// Never null after SetTagParameters, because a null argument is replaced by the current
        /// defaults; ApplyDefaults writes the text into this object before storing it as the
        /// defaults.
        /// </summary>
        private LabeledTagParams mParams;
        private TagContentType mContentType;
        private TagContentPattern mContentPattern;
        private int mMaxChars;
        private string mText;

        public SetLabeledTag(LabeledTagParams tagParameters, TagContentType contentType, TagContentPattern contentPattern, int maxChars, string text)
        {
            mCanSelectionBeChanged = true;
            SetTagParameters(tagParameters, contentType, contentPattern, maxChars, text);
        }

        public static LocString GetLabel(CommandContext cc)
        {
            if (mLabel == null)
            {
                mLabel = new LocString("Form_Operation_SetLabeledTag", "Set labeled tag");
            }
            return mLabel;
        }

        public static new bool CanBeExecuted(CommandContext cc)
        {
            return cc != null;
        }

        private void SetTagParameters(LabeledTagParams tagParameters, TagContentType contentType, TagContentPattern contentPattern, int maxChars, string text)
        {
            mParams = tagParameters ?? LabeledTags.GetDefaultParams();
            mContentType = contentType;
            mContentPattern = contentPattern;
            mMaxChars = maxChars;
            mText = text;
        }

        /// <summary>
        /// Called with the panel's new values while the command runs; unlike the constructor, it
        /// also publishes the defaults again at once.
        /// </summary>
        public void UpdateTagParameters(LabeledTagParams tagParameters, TagContentType contentType, TagContentPattern contentPattern, int maxChars, string text)
        {
            SetTagParameters(tagParameters, contentType, contentPattern, maxChars, text);
            ApplyDefaults();
        }

        /// <summary>
        /// The text of the tag for the selected part.
        /// </summary>
        private string TagText()
        {
            string text = mText;
            // The part name is looked up only when no text was typed and the content type is one
            // of the two part-name values. It needs exactly one free selected part; otherwise the
            // text stays null or empty.
            if (string.IsNullOrEmpty(text) && (mContentType == TagContentType.PART_NAME || mContentType == TagContentType.PartName))
                text = mCc?.ExactlyOneFreeObjectSelected<NestedPart>()?.Part?.Name;
            if (string.IsNullOrEmpty(text) || mMaxChars <= 0 || text.Length <= mMaxChars)
                return text ?? string.Empty;
            // Example: with mMaxChars 4 and the text "ABCDEFG", SUFFIX takes Substring(7 - 4 = 3),
            // which is "DEFG"; any other pattern keeps "ABCD". A limit of zero or less returns the
            // text whole.
            return mContentPattern == TagContentPattern.SUFFIX ? text.Substring(text.Length - mMaxChars) : text.Substring(0, mMaxChars);
        }

        private void ApplyDefaults()
        {
            // The text is recomputed from the current selection on every call, so the calls at
            // PreExecute and at each left press pick up a changed selection.
            mParams.Text = TagText();
            LabeledTags.SetDefaultParams(mParams);
        }

        public override bool PreExecute(CommandContext cc)
        {
            if (cc?.Scene == null)
                return false;
            mCc = cc;
            ApplyDefaults();
            mControl = new LabeledTagEditControl();
            mControl.AttachToScene();
            PushHandlers(cc);
            // The base selection handler stays detached while the command runs; PostExecute
            // reattaches it before popping the handlers pushed here.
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
            if (mControl == null)
                return;
            // A non-null mMouseLMouseUpHandler is taken as a drag in progress, so moves go to
            // Modify; otherwise Hover only tracks what is under the cursor.
            if (mMouseLMouseUpHandler == null)
                mControl.Hover((uint)e.Position.X, (uint)e.Position.Y, 4u);
            else
                mControl.Modify((uint)e.Position.X, (uint)e.Position.Y);
        }

        public override void LMouseDown(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton != MouseButtons.Left || mControl == null)
            {
                mCc.Controller?.MouseDown(sender, e);
                return;
            }
            ApplyDefaults();
            StartDrag();
            // If the control cannot start modifying at this position, the drag just opened is
            // ended again, with false where a normal release passes true.
            if (!mControl.StartModify((uint)e.Position.X, (uint)e.Position.Y, 4u))
                EndDrag(false);
        }

        public override void LMouseUp(object sender, MouseButtonEventArgs e)
        {
            if (e.ChangedButton != MouseButtons.Left)
            {
                mCc.Controller?.MouseUp(sender, e);
                return;
            }
            mControl?.EndModify((uint)e.Position.X, (uint)e.Position.Y);
            EndDrag(true);
        }

        public override bool KeyStroke(Keys key, ModifierKeys modifiers)
        {
            // Enter is consumed here so it never reaches the base handling; every other key falls
            // through.
            if (key == Keys.Enter)
                return true;
            return base.KeyStroke(key, modifiers);
        }

        public override void KeyDown(object sender, KeyEventArgs e)
        {
            if (!KeyStroke(e.Key, e.Modifiers))
                base.KeyDown(sender, e);
        }
    }
}
