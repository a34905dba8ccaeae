using System;
using System.Drawing;
using System.Windows.Forms;

using fmInterfaceBase.AppLogic;
using Sylenix.Dental;

namespace fmHyperDent
{
    /// <summary>
    /// Sets the rotation of a blank around its Z axis, in whole degrees.
    /// </summary>
    public class RotateBlankDialog : Form
    {
        private readonly BlankModel mBlankModel;
        private readonly NumericUpDown mAngle;

        public RotateBlankDialog(BlankModel blankModel)
        {
            mBlankModel = blankModel;
            Font = SystemFonts.MessageBoxFont;
            Text = MultiLanguageUtil.TranslateStringID("Form_Dialog_RotateBlank", "Rotate blank");
            ShowInTaskbar = false;
            MinimizeBox = false;
            MaximizeBox = false;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;

            TableLayoutPanel table = new TableLayoutPanel();
            table.Dock = DockStyle.Fill;
            table.ColumnCount = 2;
            Label label = new Label();
            label.Text = MultiLanguageUtil.TranslateStringID("Form_Dialog_Print_BlankRot", "Blank rotation") + " [" + MultiLanguageUtil.TranslateStringID("Math_Degrees_Short", "deg") + "]";
            label.AutoSize = true;
            label.Anchor = AnchorStyles.Left;
            mAngle = new NumericUpDown();
            mAngle.Minimum = -359;
            mAngle.Maximum = 359;
            mAngle.Value = blankModel != null ? Math.Max(-359, Math.Min(359, blankModel.GetBlankZRotation())) : 0;
            mAngle.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            table.Controls.Add(label, 0, 0);
            table.Controls.Add(mAngle, 1, 0);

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
            ClientSize = new Size(300, 2 * fmInterfaceBase.Globals.CustomTableLayoutPanelRowHeight + buttons.PreferredSize.Height);
        }

        private void ok_Click(object sender, EventArgs e)
        {
            if (mBlankModel != null)
                mBlankModel.SetBlankZRotation((int)mAngle.Value);
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
