using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using fmInterfaceBase;
using fmInterfaceBase.AppLogic;
using Sylenix.Dental;

namespace fmHyperDent
{
    /// <summary>
    /// A dialog that shows a property set in a property grid panel, with its categories listed
    /// beside the grid, and OK and Cancel buttons. The caller opens and closes the transaction
    /// around it.
    /// </summary>
    public class PropertyGridDialog : Form
    {
        private readonly PropertyGridPanelFMDentalProp mPropertyGridPanel;

        /// <param name="properties">The properties shown.</param>
        /// <param name="titleStringId">String id of the title.</param>
        /// <param name="titleText">Title used when the id has no translation.</param>
        /// <param name="okCancel">OK and Cancel buttons; otherwise one Close button.</param>
        /// <param name="readOnly">The values can only be looked at.</param>
        /// <param name="helpRow">The help row under the grid is shown.</param>
        /// <param name="topMost">The dialog stays above other windows.</param>
        /// <param name="fixedSize">The dialog cannot be resized.</param>
        /// <param name="categories">Extra categories, each "stringId|text".</param>
        /// <param name="categoryFilter">How the categories are listed.</param>
        /// <param name="categoryMap">Property name to category ("stringId|text") for properties
        /// shown in another category than their own.</param>
        public PropertyGridDialog(IProperties properties, string titleStringId, string titleText,
            bool okCancel, bool readOnly, bool helpRow, bool topMost, bool fixedSize,
            List<string> categories, PropertyGridBasePanel.CategoryFilter categoryFilter,
            Dictionary<string, string> categoryMap)
        {
            Font = SystemFonts.MessageBoxFont;
            Text = MultiLanguageUtil.TranslateStringID(titleStringId, titleText);
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            MinimizeBox = false;
            TopMost = topMost;
            FormBorderStyle = fixedSize ? FormBorderStyle.FixedDialog : FormBorderStyle.Sizable;
            Size = new Size(Globals.StandardBigDialogWidth, Globals.StandardBigDialogHeight);

            mPropertyGridPanel = new PropertyGridPanelFMDentalProp(properties, readOnly, true);
            mPropertyGridPanel.Dock = DockStyle.Fill;
            mPropertyGridPanel.EnableHelpRow(helpRow);
            mPropertyGridPanel.SetCategories(categories, categoryFilter, categoryMap);

            FlowLayoutPanel buttons = new FlowLayoutPanel();
            buttons.Dock = DockStyle.Bottom;
            buttons.FlowDirection = FlowDirection.RightToLeft;
            buttons.AutoSize = true;
            if (okCancel)
            {
                Button cancel = CreateButton(MultiLanguageUtil.TranslateStringID("General_Cancel", "Cancel"), DialogResult.Cancel);
                Button ok = CreateButton(MultiLanguageUtil.TranslateStringID("General_OK", "OK"), DialogResult.OK);
                buttons.Controls.Add(cancel);
                buttons.Controls.Add(ok);
                AcceptButton = ok;
                CancelButton = cancel;
            }
            else
            {
                Button close = CreateButton(MultiLanguageUtil.TranslateStringID("General_Close", "Close"), DialogResult.Cancel);
                buttons.Controls.Add(close);
                CancelButton = close;
            }

            Controls.Add(mPropertyGridPanel);
            Controls.Add(buttons);
        }

        /// <summary>
        /// The panel that shows the properties.
        /// </summary>
        public PropertyGridPanelFMDentalProp PropertyGridPanel => mPropertyGridPanel;

        private static Button CreateButton(string text, DialogResult result)
        {
            Button button = new Button();
            button.Text = text;
            button.DialogResult = result;
            button.AutoSize = true;
            return button;
        }
    }
}
