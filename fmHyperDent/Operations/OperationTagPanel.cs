/*
 * Builds a data panel of tag settings. On Create tag, it packs them into TagParams plus a content
 * type, a pattern, a maximum character count and typed text, and runs a CreateTag command through
 * CommandHandler. The panel keeps no state between clicks: every value is read from the controls
 * at click time. The combo box texts are compared with the translated strings held in the fields,
 * so a choice is recognised by its display text, not by its index.
 */
using System;
using System.Windows.Forms;

using fmInterfaceBase;
using fmInterfaceBase.AppLogic;
using fmInterfaceBase.Commands;
using fmInterfaceBase.Windows.Dialogs;
using Sylenix.Dental;
using Sylenix.Utils;

namespace fmHyperDent.Operations
{
    /// <summary>
    /// Operation panel: Set tags. The tag's text (typed, or the part's order number or name, cut
    /// to the maximum length at its end or start), its height, font and side; Create tag puts it
    /// on the selected parts, or on every part of the blank.
    /// </summary>
    public class OperationTagPanel : OperationBasePanel
    {
        /// <summary>
        /// These translated strings are both the combo box items and the values the click handler
        /// compares Text against, so item and comparison come from the same translation.
        /// </summary>
        private readonly string textContent_OrderNumber = new LocString("Form_Operation_LabeledTag_OrderNumber", "Order number").GetString();
        private readonly string textContent_PartName = new LocString("Form_Operation_LabeledTag_PartName", "Part name").GetString();
        private readonly string textPattern_Prefix = new LocString("Form_Operation_LabeledTag_Prefix", "Prefix").GetString();
        private readonly string textPattern_Suffix = new LocString("Form_Operation_LabeledTag_Suffix", "Suffix").GetString();

        private readonly ComboBox comboBoxTextContent;
        private readonly ComboBox comboBoxContentPattern;
        private readonly NumericUpDown numericMaxChars;
        private readonly NumericUpDown numericTextHeight;
        private readonly TextBox textBoxFontType;
        private readonly CheckBox checkBoxOcclusal;
        private readonly Button buttonCreateTag;

        public OperationTagPanel()
        {
            this.Name = "OperationTagPanel";
            this.Tag = "Form_Operation_SetTags";
            this.windowText = "Set tags";

            GenericDataPanel data = new GenericDataPanel(Globals.OperationPanelLabelColumnWidth, Globals.OperationPanelUnitColumnWidth) { Dock = DockStyle.Fill };
            float row = Globals.CustomTableLayoutPanelRowHeight;
            comboBoxTextContent = (ComboBox)data.CreateDataRow(MultiLanguageUtil.TranslateStringID("Form_Operation_LabeledTag_Text", "Text"), "", typeof(ComboBox), new[] { textContent_OrderNumber, textContent_PartName }, row);
            // A typed text is taken as it is; a chosen entry lets the part give the text.
            comboBoxTextContent.DropDownStyle = ComboBoxStyle.DropDown;
            comboBoxTextContent.Name = "comboBoxTextContent";
            comboBoxContentPattern = (ComboBox)data.CreateDataRow(MultiLanguageUtil.TranslateStringID("Form_Operation_LabeledTag_Pattern", "Pattern"), "", typeof(ComboBox), new[] { textPattern_Prefix, textPattern_Suffix }, row);
            // Starts at 8 characters; the value reaches CreateTag cast to int, which drops any
            // fraction.
            numericMaxChars = (NumericUpDown)data.CreateDataRow(MultiLanguageUtil.TranslateStringID("Form_Operation_LabeledTag_MaxChars", "Max. characters"), "", typeof(NumericUpDown), 8, row);
            // Created with no start value; the value is set only after the decimal places and
            // step, to 1 mm, and the arrows then move it by 0.1.
            numericTextHeight = (NumericUpDown)data.CreateDataRow(MultiLanguageUtil.TranslateStringID("Form_Operation_Tag_TextHeight", "Text height"), "mm", typeof(NumericUpDown), null, row);
            numericTextHeight.DecimalPlaces = Globals.NrDecimalDigits();
            numericTextHeight.Increment = 0.1m;
            numericTextHeight.Value = 1m;
            // The font defaults to Arial; the text goes into TagParams as typed.
            textBoxFontType = (TextBox)data.CreateDataRow(MultiLanguageUtil.TranslateStringID("Form_Operation_LabeledTag_Font", "Font"), "", typeof(TextBox), "Arial", row);
            checkBoxOcclusal = (CheckBox)data.CreateDataRow(MultiLanguageUtil.TranslateStringID("Form_Operation_Tag_Occlusal", "Occlusal side"), "", typeof(CheckBox), false, row);
            buttonCreateTag = (Button)data.CreateDataRow("", "", typeof(Button), null, row, false);
            buttonCreateTag.Text = MultiLanguageUtil.TranslateStringID("Form_Operation_CreateTag", "Create tag");
            buttonCreateTag.AutoSize = true;
            buttonCreateTag.Name = "buttonCreateTag";
            buttonCreateTag.Click += buttonCreateTag_Click;
            panelDerivedEditable.Controls.Add(data);
        }

        private void buttonCreateTag_Click(object sender, EventArgs e)
        {
            TagParams tagParameters = new TagParams();
            tagParameters.TextHeight = (double)numericTextHeight.Value;
            tagParameters.FontType = textBoxFontType.Text;
            tagParameters.Occlusal = checkBoxOcclusal.Checked;

            // Anything but the part-name string gives ORDER_NUMBER. Example: a typed "A12" yields
            // ORDER_NUMBER, typed = true, and "A12" as the text passed below.
            TagContentType contentType = comboBoxTextContent.Text == textContent_PartName ? TagContentType.PART_NAME : TagContentType.ORDER_NUMBER;
            // Any other text, including an empty one when no item was chosen, gives PREFIX.
            TagContentPattern contentPattern = comboBoxContentPattern.Text == textPattern_Suffix ? TagContentPattern.SUFFIX : TagContentPattern.PREFIX;
            // Text matching neither list string counts as typed; an empty text counts too, yet
            // passes string.Empty just as a chosen item does.
            bool typed = comboBoxTextContent.Text != textContent_OrderNumber && comboBoxTextContent.Text != textContent_PartName;

            CommandHandler.GetInstance().CommandExe(new Commands.CreateTag(tagParameters, contentType, contentPattern, (int)numericMaxChars.Value,
                typed ? comboBoxTextContent.Text : string.Empty));
        }
    }
}
