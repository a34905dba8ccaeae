/*
 * Lets the user pick a font family from the installed fonts, previewed at 20 points, and
 * optionally a closed-outline flag. The caller prefills both through the two setter methods, shows
 * the dialog and then reads FontType and ClosedOutline. Selecting a family, by the user or through
 * comboBoxFontTypesSetSelectedItem, raises SelectedIndexChanged, which swaps the preview label's
 * font. In read-only mode both inputs are disabled, but OK and Cancel still close the dialog.
 */
using System;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;

using fmInterfaceBase.AppLogic;

namespace fmHyperDent.Settings.Dialogs
{
    /// <summary>
    /// Chooses the font of a tag text from the installed fonts, with a preview, and whether the
    /// outline of the letters is closed.
    /// </summary>
    public class FontViewDialog : Form
    {
        private readonly ComboBox mComboBoxFontTypes;
        private readonly CheckBox mCheckBoxOutlineClosed;
        private readonly Label mPreview;

        /// <param name="showOutlineClosed">The closed-outline option is shown.</param>
        /// <param name="readOnly">The font can be looked at but not changed.</param>
        public FontViewDialog(bool showOutlineClosed, bool readOnly)
        {
            // The preview label inherits this font until the first family is selected.
            Font = SystemFonts.MessageBoxFont;
            Text = MultiLanguageUtil.TranslateStringID("Form_Dialog_FontView", "Font");
            ShowInTaskbar = false;
            MinimizeBox = false;
            MaximizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(360, 220);

            mComboBoxFontTypes = new ComboBox();
            mComboBoxFontTypes.DropDownStyle = ComboBoxStyle.DropDownList;
            mComboBoxFontTypes.Dock = DockStyle.Top;
            mComboBoxFontTypes.Enabled = !readOnly;
            // The collection is disposed once its family names are copied into the list as plain
            // strings.
            using (InstalledFontCollection fonts = new InstalledFontCollection())
                foreach (FontFamily family in fonts.Families)
                    mComboBoxFontTypes.Items.Add(family.Name);
            mComboBoxFontTypes.SelectedIndexChanged += new EventHandler(mComboBoxFontTypes_SelectedIndexChanged);

            mCheckBoxOutlineClosed = new CheckBox();
            mCheckBoxOutlineClosed.Text = MultiLanguageUtil.TranslateStringID("Form_Dialog_FontView_OutlineClosed", "Closed outline");
            mCheckBoxOutlineClosed.Dock = DockStyle.Top;
            mCheckBoxOutlineClosed.Visible = showOutlineClosed;
            mCheckBoxOutlineClosed.Enabled = !readOnly;

            mPreview = new Label();
            mPreview.Dock = DockStyle.Fill;
            mPreview.TextAlign = ContentAlignment.MiddleCenter;
            mPreview.Text = "ABC abc 0123";

            // Right to left with Cancel added first puts Cancel at the far right and OK to its
            // left.
            FlowLayoutPanel buttons = new FlowLayoutPanel();
            buttons.Dock = DockStyle.Bottom;
            buttons.FlowDirection = FlowDirection.RightToLeft;
            buttons.AutoSize = true;
            Button cancel = new Button();
            cancel.Text = MultiLanguageUtil.TranslateStringID("General_Cancel", "Cancel");
            cancel.DialogResult = DialogResult.Cancel;
            Button ok = new Button();
            ok.Text = MultiLanguageUtil.TranslateStringID("General_OK", "OK");
            ok.DialogResult = DialogResult.OK;
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            AcceptButton = ok;
            CancelButton = cancel;

            // WinForms docks the last added control first, so the combo box takes the top, the
            // checkbox goes below it and the buttons go to the bottom. The preview, added first,
            // fills what is left.
            Controls.Add(mPreview);
            Controls.Add(mCheckBoxOutlineClosed);
            Controls.Add(mComboBoxFontTypes);
            Controls.Add(buttons);
        }

        /// <summary>
        /// The chosen font's name.
        /// </summary>
        public string FontType { get { return mComboBoxFontTypes.SelectedItem as string ?? string.Empty; } }

        public bool ClosedOutline { get { return mCheckBoxOutlineClosed.Checked; } }

        /// <summary>
        /// Selects the font of that name when it is installed.
        /// </summary>
        public void comboBoxFontTypesSetSelectedItem(string fontType)
        {
            // A null or uninstalled name leaves the current selection, and so the preview,
            // unchanged. The match is an exact string comparison against the family names.
            if (fontType != null && mComboBoxFontTypes.Items.Contains(fontType))
                mComboBoxFontTypes.SelectedItem = fontType;
        }

        public void checkBoxOutlineClosedChecked(bool isChecked)
        {
            mCheckBoxOutlineClosed.Checked = isChecked;
        }

        private void mComboBoxFontTypes_SelectedIndexChanged(object sender, EventArgs e)
        {
            Font old = mPreview.Font;
            // Each selection creates a new 20-point font. The previous one is disposed unless it
            // is the form's own font, which the label shares until the first selection.
            mPreview.Font = new Font(FontType, 20f);
            if (old != null && old != Font)
                old.Dispose();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                mComboBoxFontTypes.SelectedIndexChanged -= new EventHandler(mComboBoxFontTypes_SelectedIndexChanged);
            base.Dispose(disposing);
        }
    }
}
