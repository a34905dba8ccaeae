using System;
using System.Drawing;
using System.Windows.Forms;

using fmInterfaceBase.AppLogic;

namespace fmHyperDent
{
    /// <summary>
    /// Base of the dialogs that edit one value: a label and the value's control above OK and
    /// Cancel; OK applies the value and closes the dialog.
    /// </summary>
    public abstract class SingleValueDialog : Form
    {
        /// <summary>
        /// Lays the dialog out with the given title, label text, value control and client width.
        /// </summary>
        protected void InitializeLayout(string title, string labelText, Control valueControl, int width)
        {
            Font = SystemFonts.MessageBoxFont;
            Text = title;
            ShowInTaskbar = false;
            MinimizeBox = false;
            MaximizeBox = false;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;

            TableLayoutPanel table = new TableLayoutPanel();
            table.Dock = DockStyle.Fill;
            table.ColumnCount = 2;
            Label label = new Label();
            label.Text = labelText;
            label.AutoSize = true;
            label.Anchor = AnchorStyles.Left;
            table.Controls.Add(label, 0, 0);
            table.Controls.Add(valueControl, 1, 0);

            FlowLayoutPanel buttons = new FlowLayoutPanel();
            buttons.Dock = DockStyle.Bottom;
            buttons.FlowDirection = FlowDirection.RightToLeft;
            buttons.AutoSize = true;
            Button cancel = new Button();
            cancel.Text = MultiLanguageUtil.TranslateStringID("General_Cancel", "Cancel");
            cancel.DialogResult = DialogResult.Cancel;
            Button ok = new Button();
            ok.Text = MultiLanguageUtil.TranslateStringID("General_OK", "OK");
            ok.Click += new EventHandler(ok_Click);
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            AcceptButton = ok;
            CancelButton = cancel;

            Controls.Add(table);
            Controls.Add(buttons);
            ClientSize = new Size(width, 2 * fmInterfaceBase.Globals.CustomTableLayoutPanelRowHeight + buttons.PreferredSize.Height);
        }

        /// <summary>
        /// Applies the value entered; OK calls it before the dialog closes.
        /// </summary>
        protected abstract void ApplyValue();

        private void ok_Click(object sender, EventArgs e)
        {
            ApplyValue();
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
