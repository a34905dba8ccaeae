/*
 * Shows a modal dialog where the user extends a property's base restriction with an extra
 * condition expression, and reports whether it was confirmed. EditRestriction builds the dialog
 * from the property info: a read-only base restriction, template buttons chosen by the property's
 * type, an editable restriction box with a clear button, and a read-only resulting restriction.
 * Template buttons paste their own text at the caret and select the placeholder inside it. Every
 * edit recombines base and extension, validates the typed text, enables OK only when it parses,
 * and marks parse errors. After the dialog closes the caller reads OverwriteRestriction, and all
 * handlers wired during construction are detached before returning.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using landaRex;
using Sylenix.Dental;
using fmInterfaceBase;
using fmInterfaceBase.AppLogic;
using fmInterfaceBase.Windows.Dialogs;
using fmInterfaceBase.Components;
using System.Windows.Forms;
using System.Drawing.Design;
using Sylenix.Utils;

namespace fmHyperDent.Windows.PropertyGrid
{
    /// <summary>
    /// One instance is bound to one PropertyInfo; the UI fields below stay null until
    /// EditRestriction builds the dialog, and the event handlers null-check them for that reason.
    /// </summary>
    public sealed class MillStrategyEditRestriction
    {
        //used for combining restrictions
        private const string TYPE_STRING = "string";
        private const string TYPE_BOOL = "bool";
        /// <summary>
        /// The numeric type names are compared against mPropertyInfo.Type to decide whether the
        /// comparison template buttons are offered.
        /// </summary>
        private const string TYPE_DOUBLE = "double";
        private const string TYPE_INT = "int";
        private const string TYPE_DIRECTORY = "directory";

        /// <summary>
        /// Placeholder searched for after an and/or template is pasted, so it can be selected and
        /// typed over.
        /// </summary>
        private const string STATEMENT_1 = "statement1";

        private Sylenix.Dental.PropertyInfo mPropertyInfo;
        /// <summary>
        /// Copied from the property at the start of EditRestriction and combined with the typed
        /// text on every change.
        /// </summary>
        private string baseRestriction;
        private TextBox restrictionTextBox = null;
        private Button buttonResetRestriction = null;
        private TextBox restrictionCombinedLabel = null;
        private ToolTip toolTip = null;
        /// <summary>
        /// Kept as a field so the text-change handler can toggle the dialog's OK button.
        /// </summary>
        private GenericDataDialog genericDataDialog = null;
        /// <summary>
        /// Text currently in the extended-restriction box, or empty when EditRestriction has not
        /// yet created the box.
        /// </summary>
        public string OverwriteRestriction
        {
            get
            {
                return restrictionTextBox?.Text ?? string.Empty;
            }
        }
        /// <summary>
        /// Created lazily on the first text change and then reused, so only one error icon is
        /// attached.
        /// </summary>
        private ErrorProvider conditionErrorProvider;
        public MillStrategyEditRestriction(Sylenix.Dental.PropertyInfo propertyInfo)
        {
            mPropertyInfo = propertyInfo;
        }
        /// <summary>
        /// Returns true only when the dialog closes with OK; with no property info it returns false
        /// without showing anything.
        /// </summary>
        public bool EditRestriction()
        {
            if (mPropertyInfo == null) return false;
            baseRestriction = mPropertyInfo.BaseRestriction;
            var overStr = mPropertyInfo.OverwriteEnabledRestriction;
            // The using block disposes the dialog, and the controls added to it, when the method
            // returns.
            using (genericDataDialog = new GenericDataDialog(MultiLanguageUtil.TranslateStringID("Property_ExtendRestriction", "Extend restriction"), false, true))
            {
                // Doubles the default width so long restriction expressions stay readable.
                genericDataDialog.Width = (int)(genericDataDialog.Width * 2.0);
                genericDataDialog.FormBorderStyle = FormBorderStyle.SizableToolWindow;
                // The returned control is cast with as, so it may be null; it is only disabled
                // when the cast succeeds.
                var baseRestrictionTextBox = genericDataDialog.DataPanel.CreateDataRow(MultiLanguageUtil.TranslateStringID("Property_BaseRestriction", "Base restriction"), "", typeof(TextBox), baseRestriction, Globals.CustomTableLayoutPanelRowHeight, true) as TextBox;
                if (baseRestrictionTextBox != null)
                {
                    baseRestrictionTextBox.Enabled = false;
                }
                // Collects every template button so their Click handlers can be detached after the
                // dialog closes.
                List<Button> addedButton = new List<Button>();
                // Each template button's Text is both its caption and the exact text OnButtonClick
                // pastes.
                var and = new Button()
                {
                    Dock = DockStyle.Fill,
                    Text = "and(statement1, statement2)",
                    UseVisualStyleBackColor = true
                };
                and.Click += new EventHandler(OnButtonClick);
                addedButton.Add(and);
                var or = new Button()
                {
                    Dock = DockStyle.Fill,
                    Text = "or(statement1, statement2)",
                    UseVisualStyleBackColor = true
                };
                or.Click += new EventHandler(OnButtonClick);
                addedButton.Add(or);
                var tableLayoutPanel1 = new TableLayoutPanel();
                tableLayoutPanel1.ColumnCount = 2;
                // Two columns at 100 percent each split the row width equally between the two
                // buttons.
                tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
                tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
                tableLayoutPanel1.Controls.Add(and, 0, 0);
                tableLayoutPanel1.Controls.Add(or, 1, 0);
                tableLayoutPanel1.Dock = DockStyle.Fill;
                tableLayoutPanel1.Margin = new Padding(0);
                tableLayoutPanel1.Name = "tableLayoutPanel1";
                tableLayoutPanel1.RowCount = 1;
                tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, Globals.CustomTableLayoutPanelRowHeight));
                var row = genericDataDialog.DataPanel.AddDataRow("", "", tableLayoutPanel1, null, Globals.CustomTableLayoutPanelRowHeight, true, true);
                // Enum properties get an in<Type> template, int and double properties get four
                // comparison templates, and any other type gets only the and/or row.
                if (mPropertyInfo.IsEnum)
                {
                    var enumIn = new Button()
                    {
                        Dock = DockStyle.Fill,
                        Text = string.Format("in<{0}>(\"0\")", mPropertyInfo.Type),
                        UseVisualStyleBackColor = true
                    };
                    enumIn.Click += new EventHandler(OnButtonClick);
                    addedButton.Add(enumIn);

                    var tableLayoutPanelEnum = new TableLayoutPanel();
                    tableLayoutPanelEnum.ColumnCount = 1;
                    tableLayoutPanelEnum.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
                    tableLayoutPanelEnum.Controls.Add(enumIn, 0, 0);
                    tableLayoutPanelEnum.Dock = DockStyle.Fill;
                    tableLayoutPanelEnum.Margin = new Padding(0);
                    tableLayoutPanelEnum.Name = "tableLayoutPanel1";
                    tableLayoutPanelEnum.RowCount = 1;
                    tableLayoutPanelEnum.RowStyles.Add(new RowStyle(SizeType.Absolute, Globals.CustomTableLayoutPanelRowHeight));
                    var rowEnum = genericDataDialog.DataPanel.AddDataRow("", "", tableLayoutPanelEnum, null, Globals.CustomTableLayoutPanelRowHeight, true, true);
                }
                else if (mPropertyInfo.Type == TYPE_DOUBLE || mPropertyInfo.Type == TYPE_INT)
                {
                    var intBiggerEqual = new Button()
                    {
                        Dock = DockStyle.Fill,
                        Text = string.Format("biggerOrEqual<{0}>(\"0\")", mPropertyInfo.Type),
                        UseVisualStyleBackColor = true
                    };
                    intBiggerEqual.Click += new EventHandler(OnButtonClick);
                    addedButton.Add(intBiggerEqual);
                    var intBigger = new Button()
                    {
                        Dock = DockStyle.Fill,
                        Text = string.Format("bigger<{0}>(\"0\")", mPropertyInfo.Type),
                        UseVisualStyleBackColor = true
                    };
                    intBigger.Click += new EventHandler(OnButtonClick);
                    addedButton.Add(intBigger);
                    var intSmallerEqual = new Button()
                    {
                        Dock = DockStyle.Fill,
                        Text = string.Format("smallerOrEqual<{0}>(\"0\")", mPropertyInfo.Type),
                        UseVisualStyleBackColor = true
                    };
                    intSmallerEqual.Click += new EventHandler(OnButtonClick);
                    addedButton.Add(intSmallerEqual);
                    var intSmaller = new Button()
                    {
                        Dock = DockStyle.Fill,
                        Text = string.Format("smaller<{0}>(\"0\")", mPropertyInfo.Type),
                        UseVisualStyleBackColor = true
                    };
                    intSmaller.Click += new EventHandler(OnButtonClick);
                    addedButton.Add(intSmaller);

                    // Strict comparisons go on the first row and the inclusive ones on the second.
                    var tableLayoutPanel2 = new TableLayoutPanel();
                    tableLayoutPanel2.ColumnCount = 2;
                    tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
                    tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
                    tableLayoutPanel2.Controls.Add(intBigger, 0, 0);
                    tableLayoutPanel2.Controls.Add(intSmaller, 1, 0);
                    tableLayoutPanel2.Dock = DockStyle.Fill;
                    tableLayoutPanel2.Margin = new Padding(0);
                    tableLayoutPanel2.Name = "tableLayoutPanel1";
                    tableLayoutPanel2.RowCount = 1;
                    tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Absolute, Globals.CustomTableLayoutPanelRowHeight));
                    var tableLayoutPanel3 = new TableLayoutPanel();
                    tableLayoutPanel3.ColumnCount = 2;
                    tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
                    tableLayoutPanel3.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
                    tableLayoutPanel3.Controls.Add(intBiggerEqual, 0, 0);
                    tableLayoutPanel3.Controls.Add(intSmallerEqual, 1, 0);
                    tableLayoutPanel3.Dock = DockStyle.Fill;
                    tableLayoutPanel3.Margin = new Padding(0);
                    tableLayoutPanel3.Name = "tableLayoutPanel2";
                    tableLayoutPanel3.RowCount = 1;
                    tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Absolute, Globals.CustomTableLayoutPanelRowHeight));
                    var row2 = genericDataDialog.DataPanel.AddDataRow("", "", tableLayoutPanel2, null, Globals.CustomTableLayoutPanelRowHeight, true, true);
                    var row3 = genericDataDialog.DataPanel.AddDataRow("", "", tableLayoutPanel3, null, Globals.CustomTableLayoutPanelRowHeight, true, true);
                }
                // Starts from the property's current overwrite restriction; the TextChanged
                // handler is attached only later, so this assignment does not fire it.
                restrictionTextBox = new TextBox();
                restrictionTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
                restrictionTextBox.Text = overStr;
                buttonResetRestriction = new Button();
                buttonResetRestriction.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
                buttonResetRestriction.Margin = new Padding(3, 1, 3, 1);
                buttonResetRestriction.Padding = new Padding(0);
                // Sized to hold the 16 by 16 reset image placed on it below.
                buttonResetRestriction.Width = 24; buttonResetRestriction.Height = 25;
                ControlUtil.InsertButtonImage(buttonResetRestriction,
                    GraphicsUtil.ResizeImage(Globals.GetImage("reset"), 16, 16));
                toolTip = CustomToolTip.CreateCommonToolTip();
                toolTip.SetToolTip(buttonResetRestriction, MultiLanguageUtil.TranslateStringID("General_Clear", "Clear"));
                buttonResetRestriction.Click += OnButtonResetRestrictionClick;
                var tableLayoutPanelRestriction = new TableLayoutPanel();
                tableLayoutPanelRestriction.ColumnCount = 3;
                tableLayoutPanelRestriction.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
                // The empty 16-pixel middle column acts as a gap between the text box and the
                // reset button in column 2.
                tableLayoutPanelRestriction.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 16F));
                tableLayoutPanelRestriction.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, Globals.CustomTableLayoutPanelRowHeight));
                tableLayoutPanelRestriction.Controls.Add(restrictionTextBox, 0, 0);
                tableLayoutPanelRestriction.Controls.Add(buttonResetRestriction, 2, 0);
                tableLayoutPanelRestriction.Dock = DockStyle.Fill;
                tableLayoutPanelRestriction.Margin = new Padding(0);
                tableLayoutPanelRestriction.Name = "tableLayoutPanelRestriction";
                tableLayoutPanelRestriction.RowCount = 1;
                tableLayoutPanelRestriction.RowStyles.Add(new RowStyle(SizeType.Absolute, Globals.CustomTableLayoutPanelRowHeight));
                genericDataDialog.DataPanel.AddDataRow(MultiLanguageUtil.TranslateStringID("Property_ExtendedRestriction", "Extended restriction"), "", tableLayoutPanelRestriction,null, Globals.CustomTableLayoutPanelRowHeight, true, false);
                if (restrictionTextBox != null)
                {
                    // Focus starts in the editable box so the user can type immediately.
                    genericDataDialog.DataPanel.ControlWithInitFocus = restrictionTextBox;
                    restrictionTextBox.TextChanged += new EventHandler(OnRestrictionTextChanged);
                }
                // Initialised with the base restriction and disabled; OnRestrictionTextChanged
                // overwrites it with the combined expression.
                restrictionCombinedLabel = genericDataDialog.DataPanel.CreateDataRow(MultiLanguageUtil.TranslateStringID("Property_ResultingRestriction", "Resulting restriction"), "", typeof(TextBox), baseRestriction, Globals.CustomTableLayoutPanelRowHeight, true) as TextBox;
                if (restrictionCombinedLabel != null)
                {
                    restrictionCombinedLabel.Enabled = false;
                }
                // Runs the change logic once by hand so the combined text, the reset button state
                // and the OK button match the initial text before the dialog opens.
                OnRestrictionTextChanged(restrictionTextBox, new EventArgs());

                // Blocks until the user closes the dialog; any result other than OK counts as
                // cancelled.
                bool ret = (DialogUtil.ShowModalDialog(genericDataDialog, null) == DialogResult.OK);

                // Handlers are removed before the using block disposes the dialog, so no dialog
                // event can reach this instance afterwards.
                restrictionTextBox.TextChanged -= OnRestrictionTextChanged;
                buttonResetRestriction.Click -= OnButtonResetRestrictionClick;
                foreach (var b in addedButton)
                {
                    if (b == null) continue;
                    b.Click -= OnButtonClick;
                }

                return ret;
            }
        }
        /// <summary>
        /// Pastes the clicked template at the caret, replacing any selection, then selects its
        /// placeholder. Example: on an empty box, clicking "or(statement1, statement2)" pastes at
        /// 0, finds "statement1" at index 3 and selects 10 characters, so the next typing replaces
        /// it.
        /// </summary>
        private void OnButtonClick(object sender, EventArgs e)
        {
            if (restrictionTextBox == null) return;
            var s = (sender as Button).Text;
            // Captured before pasting so the placeholder search starts at the inserted text and
            // not at an earlier occurrence further left.
            int selectionStart = restrictionTextBox.SelectionStart;
            restrictionTextBox.Paste(s);
            restrictionTextBox.Focus();
            // Only the and/or templates begin with these prefixes; every other template is handled
            // by selecting its quoted value.
            if ( s.StartsWith("and") || s.StartsWith("or"))
            {
                var statement1 = restrictionTextBox.Text.IndexOf(STATEMENT_1, selectionStart);
                if (statement1 >= 0)
                {
                    restrictionTextBox.Select(statement1, STATEMENT_1.Length);
                }
            } 
            else
            {
                // Example: bigger<int>("0") pasted at 0 has its first quote at 12, so first
                // becomes 13, the second quote is at 14, and the single character "0" is selected.
                var first = restrictionTextBox.Text.IndexOf('"', selectionStart);
                if (first >= 0)
                {
                    first += 1;
                    var second = restrictionTextBox.Text.IndexOf('"', first);
                    if (second >= 0)
                    {
                        restrictionTextBox.Select(first, second - first);
                    }
                }
            }
        }
        /// <summary>
        /// Refreshes everything that depends on the typed text: reset button state, combined
        /// restriction, OK button and the error marker.
        /// </summary>
        private void OnRestrictionTextChanged(object sender, EventArgs e)
        {
            string str = (sender as TextBox).Text;
            if (buttonResetRestriction != null)
            {
                buttonResetRestriction.Enabled = !string.IsNullOrEmpty(str);
            }
            if (restrictionCombinedLabel != null)
            {
                // Empty parts are dropped, and when both are present the result is wrapped in and;
                // for example base "a" with typed "b" gives "and(a, b)".
                if (string.IsNullOrEmpty(baseRestriction) && string.IsNullOrEmpty(str)) restrictionCombinedLabel.Text = string.Empty;
                else if (string.IsNullOrEmpty(baseRestriction)) restrictionCombinedLabel.Text = str;
                else if (string.IsNullOrEmpty(str)) restrictionCombinedLabel.Text = baseRestriction;
                else restrictionCombinedLabel.Text = string.Format("and({0}, {1})", baseRestriction, str);
            }
            var ret = false;
            try
            {
                // Only the typed text is validated, not the combined expression; an exception from
                // the parser counts as invalid input.
                ret = Global.ValidateCondition(str);
            }
            catch (Exception)
            {
                ret = false;
            }
            // Null-conditional because the handler can run when no dialog is stored.
            genericDataDialog?.EnableOKButton(ret);
            if (conditionErrorProvider == null)
            {
                conditionErrorProvider = new ErrorProvider();
                conditionErrorProvider.BlinkStyle = ErrorBlinkStyle.NeverBlink;
            }
            // Cleared first so a text that now parses removes the marker left by an earlier error.
            conditionErrorProvider.Clear();
            if (!ret)
            {
                conditionErrorProvider.SetError((sender as System.Windows.Forms.Control), MultiLanguageUtil.TranslateStringID("Property_ParsingError", "Parsing error"));
            }
        }
        /// <summary>
        /// Emptying the text raises TextChanged, which then disables this button and recomputes the
        /// combined restriction and validation.
        /// </summary>
        private void OnButtonResetRestrictionClick(object sender, EventArgs e)
        {
            if (restrictionTextBox != null)
            {
                restrictionTextBox.Text = string.Empty;
            }
        }
    }
}
