/*
 * Puts the caller's code box, and the case box when one is given, into rows of the base table,
 * hides the rows it does not use, and forwards the boxes' text-change and leave events as its own.
 * Nothing is looked up while typing. A host calls GetBlankTypeFromCode or
 * GetSelectedBlankTypeFromMaterialCode, and with select set the result becomes the type
 * GetSelectedBlankType returns. Each lookup reads all blank types from a fresh BlankTypeSet and
 * compares the trimmed code without regard to case. A change of selection is passed to the base
 * through BlankTypeChanged.
 */
using System;
using System.Windows.Forms;

using fmInterfaceBase.AppLogic;
using Sylenix.Dental;

namespace fmHyperDent.Dialogs.Blank.NewBlankDialog
{
    /// <summary>
    /// Chooses the blank type by its code (the blank type ID or a material code), typed or
    /// scanned into the code box; an optional case box above it takes a case ID that holds the
    /// code.
    /// </summary>
    public class BlankSelectionPanel_CodeInput : BlankSelectionPanel
    {
        public delegate void CodeInputTextChangedEventHandler();
        public delegate void CodeInputFieldLeaveEventHandler();
        public delegate void CaseInputTextChangedEventHandler();
        public delegate void CaseInputFieldLeaveEventHandler();

        public event CodeInputTextChangedEventHandler CodeInputTextChangedEvent;
        public event CodeInputFieldLeaveEventHandler CodeInputFieldLeaveEvent;
        public event CaseInputTextChangedEventHandler CaseInputTextChangedEvent;
        public event CaseInputFieldLeaveEventHandler CaseInputFieldLeaveEvent;

        private readonly TextBox mCaseInputTextBox;
        private readonly TextBox mCodeInputTextBox;
        private BlankType mSelectedBlankType;

        /// <param name="caseInputTextBox">Case ID box; null shows none.</param>
        /// <param name="codeInputTextBox">Blank code box.</param>
        public BlankSelectionPanel_CodeInput(TextBox caseInputTextBox, TextBox codeInputTextBox)
        {
            mCaseInputTextBox = caseInputTextBox;
            mCodeInputTextBox = codeInputTextBox;

            // Row 0 holds the case box. Without one, that row is hidden, so no empty case row
            // shows.
            if (mCaseInputTextBox != null)
            {
                AddRow(0, MultiLanguageUtil.TranslateStringID("Form_Dialog_NewBlank_CaseID", "Case ID"), mCaseInputTextBox);
                mCaseInputTextBox.TextChanged += new EventHandler(CaseInput_TextChanged);
                mCaseInputTextBox.Leave += new EventHandler(CaseInput_Leave);
            }
            else
                landaRex.ControlUtil.SetTableRowVisibility(CustomTableLayoutPanelBlank, 0, 0, false);

            AddRow(1, MultiLanguageUtil.TranslateStringID("Form_Dialog_NewBlank_BlankID", "Blank ID"), mCodeInputTextBox);
            mCodeInputTextBox.TextChanged += new EventHandler(CodeInput_TextChanged);
            mCodeInputTextBox.Leave += new EventHandler(CodeInput_Leave);

            // Rows 2 and 3 of the base table are not used for code input and are hidden.
            landaRex.ControlUtil.SetTableRowVisibility(CustomTableLayoutPanelBlank, 2, 0, false);
            landaRex.ControlUtil.SetTableRowVisibility(CustomTableLayoutPanelBlank, 3, 0, false);
        }

        /// <summary>
        /// These let a host see whether any handler is attached to the leave events.
        /// </summary>
        public bool HasCodeInputFieldLeaveEventMembers()
        {
            return CodeInputFieldLeaveEvent != null;
        }

        public bool HasCaseInputFieldLeaveEventMembers()
        {
            return CaseInputFieldLeaveEvent != null;
        }

        /// <summary>
        /// The blank type the last accepted code stands for.
        /// </summary>
        public BlankType GetSelectedBlankType()
        {
            return mSelectedBlankType;
        }

        /// <summary>
        /// The blank type whose ID is the code; with select, it becomes the selected type.
        /// </summary>
        public BlankType GetBlankTypeFromCode(bool select)
        {
            // An empty or all-blank code finds nothing, and the first type whose ID matches wins.
            // For example, "abc " matches a type with ID "ABC".
            BlankType found = null;
            string code = mCodeInputTextBox.Text.Trim();
            if (code.Length > 0)
            {
                using (BlankTypeSet set = new BlankTypeSet())
                {
                    foreach (BlankType bt in set.GetAll() ?? new BlankType[0])
                    {
                        if (bt != null && string.Equals(bt.ID, code, StringComparison.OrdinalIgnoreCase))
                        {
                            found = bt;
                            break;
                        }
                    }
                }
            }
            // With select, a null result clears the selection as well.
            if (select)
                Select(found);
            return found;
        }

        /// <summary>
        /// With a material code: the blank type of that material, when exactly one has it.
        /// </summary>
        public BlankType GetSelectedBlankTypeFromMaterialCode(bool select)
        {
            BlankType found = null;
            // Every type with the material code is counted. One match is returned, but a second
            // match makes the result null, so a code shared by two types selects nothing.
            string code = mCodeInputTextBox.Text.Trim();
            using (BlankTypeSet set = new BlankTypeSet())
            {
                foreach (BlankType bt in set.GetAll() ?? new BlankType[0])
                {
                    if (bt == null || bt.Mat == null || !string.Equals(bt.Mat.ID, code, StringComparison.OrdinalIgnoreCase))
                        continue;
                    if (found != null)
                    {
                        found = null;
                        break;
                    }
                    found = bt;
                }
            }
            if (select)
                Select(found);
            return found;
        }

        /// <summary>
        /// The blank type was chosen here through the code that was entered.
        /// </summary>
        public bool BlankTypeWasUsed(BlankType blankType, string intendedName)
        {
            // The result is true only when a type has been selected through Select and the
            // argument equals it. A null argument never counts, and intendedName plays no part.
            return blankType != null && blankType == mSelectedBlankType;
        }

        private void Select(BlankType blankType)
        {
            // Assigning the same type again returns early, so BlankTypeChanged runs only on a real
            // change. The field is set before that call, so GetSelectedBlankType already returns
            // the new type while it runs.
            if (mSelectedBlankType == blankType)
                return;
            mSelectedBlankType = blankType;
            BlankTypeChanged();
        }

        private void AddRow(int row, string text, Control input)
        {
            Label label = new Label();
            label.Text = text;
            label.AutoSize = true;
            label.Anchor = AnchorStyles.Left;
            // The label sits left in column 0, and the input stretches across column 1.
            input.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            CustomTableLayoutPanelBlank.Controls.Add(label, 0, row);
            CustomTableLayoutPanelBlank.Controls.Add(input, 1, row);
        }

        private void CodeInput_TextChanged(object sender, EventArgs e)
        {
            CodeInputTextChangedEvent?.Invoke();
        }

        private void CodeInput_Leave(object sender, EventArgs e)
        {
            CodeInputFieldLeaveEvent?.Invoke();
        }

        private void CaseInput_TextChanged(object sender, EventArgs e)
        {
            CaseInputTextChangedEvent?.Invoke();
        }

        private void CaseInput_Leave(object sender, EventArgs e)
        {
            CaseInputFieldLeaveEvent?.Invoke();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The boxes come from the caller, so the handlers attached here are taken off them
                // again.
                mCodeInputTextBox.TextChanged -= new EventHandler(CodeInput_TextChanged);
                mCodeInputTextBox.Leave -= new EventHandler(CodeInput_Leave);
                if (mCaseInputTextBox != null)
                {
                    mCaseInputTextBox.TextChanged -= new EventHandler(CaseInput_TextChanged);
                    mCaseInputTextBox.Leave -= new EventHandler(CaseInput_Leave);
                }
            }
            base.Dispose(disposing);
        }
    }
}
