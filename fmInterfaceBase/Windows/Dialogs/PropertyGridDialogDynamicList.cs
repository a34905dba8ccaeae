/*
 * Builds a modal editing dialog around a PropertyGridPanelDynamicList that fills the form, with an
 * optional description label above it and an OK/Cancel row below. Both buttons close the dialog
 * through their DialogResult. The panel stays reachable through PropertyGridPanel, so the caller
 * can read it after the dialog closes.
 */
using System.Windows.Forms;
using Sylenix.Dental;

namespace fmInterfaceBase.Windows.Dialogs
{
    /// <summary>
    /// Dialog editing a list of property objects (PropertyGridPanelDynamicList) with OK and Cancel;
    /// the description, when given, is shown above the list.
    /// </summary>
    public class PropertyGridDialogDynamicList : Form
    {
        public PropertyGridPanelDynamicList PropertyGridPanel { get; }

        public PropertyGridDialogDynamicList(UIObjectListEditor.PropertyList propList, string description, string title, DomainModel model, bool allowDragDrop, bool allowMultiSelect, bool readOnly)
        {
            Text = title;
            ShowInTaskbar = false;
            MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            Size = new System.Drawing.Size(600, 450);

            PropertyGridPanel = new PropertyGridPanelDynamicList(propList, model, allowDragDrop, allowMultiSelect, readOnly) { Dock = DockStyle.Fill };
            // With readOnly the OK button is disabled, which leaves Cancel as the only button that
            // closes the dialog.
            var ok = new Button { Text = "OK", Tag = "General_OK", DialogResult = DialogResult.OK, AutoSize = true, Enabled = !readOnly };
            var cancel = new Button { Text = "Cancel", Tag = "General_Cancel", DialogResult = DialogResult.Cancel, AutoSize = true };
            // The row flows right to left, so cancel, added first, sits at the right edge and OK
            // sits to its left.
            var buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, AutoSize = true };
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(ok);
            // Added before the label and buttons, the panel gets the lowest index, and WinForms
            // docks it last, so Fill takes only the space the top and bottom controls leave.
            Controls.Add(PropertyGridPanel);
            if (!string.IsNullOrEmpty(description))
                Controls.Add(new Label { Text = description, Dock = DockStyle.Top, AutoSize = true, Padding = new Padding(Globals.StandardControlMarginSize) });
            Controls.Add(buttons);
            AcceptButton = ok;
            CancelButton = cancel;
            // Called last, once every child control exists, so the buttons and label are all
            // within reach of the translation pass.
            AppLogic.MultiLanguageUtil.TranslateCtrl(this);
        }
    }
}
