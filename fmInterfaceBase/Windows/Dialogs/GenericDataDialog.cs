using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using fmInterfaceBase.Components;

namespace fmInterfaceBase.Windows.Dialogs
{
    /// <summary>
    /// A dialog of labelled data rows (DataPanel) above OK and Cancel.
    /// </summary>
    public class GenericDataDialog : Form
    {
        public GenericDataPanel DataPanel { get; }

        private readonly Button mOkButton;

        public GenericDataDialog(string title, bool resizeForm, bool showVertScroll)
            : this(title, Globals.StandardDataPanelWidth, (int)Globals.StandardDataPanelLabelColumnWidth, 0, resizeForm, showVertScroll)
        {
        }

        public GenericDataDialog(string title, int width, int labelColumnWidth, int unitColumnWidth = 0, bool resizeForm = false, bool showVertScroll = false)
        {
            Text = title;
            FormBorderStyle = resizeForm ? FormBorderStyle.Sizable : FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            AutoSize = !resizeForm;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            Width = width;

            DataPanel = new GenericDataPanel(labelColumnWidth, unitColumnWidth) { Dock = DockStyle.Fill, AutoScroll = showVertScroll };
            var ok = new Button { Text = "OK", Tag = "General_OK", DialogResult = DialogResult.OK, AutoSize = true };
            ok.Click += (s, e) => buttonOK_Click(s, e);
            mOkButton = ok;
            var cancel = new Button { Text = "Cancel", Tag = "General_Cancel", DialogResult = DialogResult.Cancel, AutoSize = true };
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            Controls.Add(DataPanel);
            Controls.Add(buttons);
            AcceptButton = ok;
            CancelButton = cancel;
            Shown += (s, e) => DataPanel.ControlWithInitFocus?.Focus();
        }

        public void EnableOKButton(bool enable)
        {
            mOkButton.Enabled = enable;
        }

        /// <summary>
        /// The dialog's height follows its rows (on by default for a dialog that is not resizable).
        /// </summary>
        public bool SetAutoDialogHeight
        {
            get { return AutoSize; }
            set { AutoSize = value; }
        }

        /// <summary>
        /// Acts as a click on OK (e.g. on a double click in the dialog's list).
        /// </summary>
        protected void TriggerOKButton()
        {
            mOkButton.PerformClick();
        }

        /// <summary>
        /// OK closes the dialog with DialogResult.OK; a subclass may check its data first.
        /// </summary>
        protected virtual void buttonOK_Click(object sender, EventArgs e)
        {
        }
    }

    /// <summary>
    /// Rows of label, control and unit.
    /// </summary>
    public class GenericDataPanel : CustomTableLayoutPanel
    {
        /// <summary>
        /// The control that gets the focus when the dialog opens.
        /// </summary>
        public Control ControlWithInitFocus { get; set; }

        public GenericDataPanel(int labelColumnWidth, int unitColumnWidth)
        {
            ColumnCount = 3;
            ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, labelColumnWidth));
            ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, unitColumnWidth));
            RowCount = 0;
            AutoSize = true;
        }

        /// <summary>
        /// Adds a row with a new control of the type, showing the value (a list fills list and
        /// combo boxes), filling its cell when start (fillRow of AddDataRow); returns the control. The caller makes it
        /// read-only or disables it where it shows data only.
        /// </summary>
        public Control CreateDataRow(string label, string unit, Type controlType, object value, float rowHeight, bool start = true, bool spanLabel = false)
        {
            var control = (Control)Activator.CreateInstance(controlType);
            switch (control)
            {
                case TextBox textBox:
                    textBox.Text = value?.ToString() ?? string.Empty;
                    break;
                case ComboBox comboBox:
                    comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
                    if (value is IEnumerable comboItems && !(value is string))
                        foreach (object item in comboItems)
                            comboBox.Items.Add(item);
                    if (comboBox.Items.Count > 0)
                        comboBox.SelectedIndex = 0;
                    break;
                case ListBox listBox:
                    if (value is IEnumerable listItems && !(value is string))
                        foreach (object item in listItems)
                            listBox.Items.Add(item);
                    break;
                case CheckBox checkBox:
                    checkBox.Checked = value is bool b && b;
                    break;
                case NumericUpDown numeric:
                    // An empty field keeps the control's default.
                    if (value != null && !(value is string text && text.Length == 0))
                        numeric.Value = Convert.ToDecimal(value);
                    break;
            }
            AddDataRow(label, unit, control, value, rowHeight, start, spanLabel);
            return control;
        }

        /// <summary>
        /// Adds a row holding the control (over the label column too when spanLabel); returns
        /// the row's index.
        /// </summary>
        public int AddDataRow(string label, string unit, Control control, object value, float rowHeight, bool fillRow, bool spanLabel)
        {
            int row = RowCount;
            RowCount = row + 1;
            RowStyles.Add(new RowStyle(SizeType.Absolute, rowHeight));
            if (control != null)
            {
                control.Dock = fillRow ? DockStyle.Fill : DockStyle.None;
                Controls.Add(control, spanLabel ? 0 : 1, row);
                if (spanLabel)
                    SetColumnSpan(control, 2);
            }
            if (!spanLabel && !string.IsNullOrEmpty(label))
                Controls.Add(new Label { Text = label, AutoSize = true, Anchor = AnchorStyles.Left }, 0, row);
            if (!string.IsNullOrEmpty(unit))
                Controls.Add(new Label { Text = unit, AutoSize = true, Anchor = AnchorStyles.Left }, 2, row);
            return row;
        }
    }
}
