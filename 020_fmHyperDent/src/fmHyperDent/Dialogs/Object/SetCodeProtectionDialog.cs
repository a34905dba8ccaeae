using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using fmInterfaceBase.AppLogic;
using Sylenix.Dental;

namespace fmHyperDent.Dialogs.Object
{
    /// <summary>
    /// Sets the protection code of the given parts; an empty code removes the protection.
    /// </summary>
    public class SetCodeProtectionDialog : Form
    {
        private readonly List<NestedPart> mParts;
        private readonly TextBox mCode;

        public SetCodeProtectionDialog(List<NestedPart> parts)
        {
            mParts = parts ?? new List<NestedPart>();
            Font = SystemFonts.MessageBoxFont;
            Text = MultiLanguageUtil.TranslateStringID("Form_Dialog_PartCodeProtection", "Set code protection");
            ShowInTaskbar = false;
            MinimizeBox = false;
            MaximizeBox = false;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;

            TableLayoutPanel table = new TableLayoutPanel();
            table.Dock = DockStyle.Fill;
            table.ColumnCount = 2;
            Label label = new Label();
            label.Text = MultiLanguageUtil.TranslateStringID("Form_Dialog_PartCodeProtection_Code", "Code");
            label.AutoSize = true;
            label.Anchor = AnchorStyles.Left;
            mCode = new TextBox();
            mCode.Anchor = AnchorStyles.Left | AnchorStyles.Right;
            // The code shown is the parts' common code; parts with different codes show none.
            string common = null;
            foreach (NestedPart np in mParts)
            {
                string code = np != null && np.Part != null ? np.Part.CodeId() : string.Empty;
                common = common == null ? code : (common == code ? common : string.Empty);
            }
            mCode.Text = common ?? string.Empty;
            table.Controls.Add(label, 0, 0);
            table.Controls.Add(mCode, 1, 0);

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
            ClientSize = new Size(320, 2 * fmInterfaceBase.Globals.CustomTableLayoutPanelRowHeight + buttons.PreferredSize.Height);
        }

        private void ok_Click(object sender, EventArgs e)
        {
            foreach (NestedPart np in mParts)
                if (np != null && np.Part != null)
                    np.Part.SetCodeId(mCode.Text.Trim());
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
