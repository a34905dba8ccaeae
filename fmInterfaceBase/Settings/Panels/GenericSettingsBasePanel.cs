using System.Drawing;
using System.Windows.Forms;

namespace fmInterfaceBase.Settings.Panels
{
    /// <summary>
    /// Base of the settings panels: a panel with a label that lists profiles (ProfileItem).
    /// </summary>
    public class GenericSettingsBasePanel : UserControl
    {
        /// <summary>
        /// State of a profile in the list: normal, or with errors (drawn in red).
        /// </summary>
        public enum ItemStatus
        {
            Normal,
            Errors,
        }

        /// <summary>
        /// A row of the profile list: the profile object, its name, the text shown, and how it is drawn.
        /// </summary>
        public class ProfileItem
        {
            public object ItemObject { get; }
            public string ItemName { get; set; }
            public string DisplayText { get; }
            public Color Color { get; }
            public FontStyle Style { get; }
            public Image Icon { get; }
            public ItemStatus Status { get; set; } = ItemStatus.Normal;

            public ProfileItem(object itemObject, string itemName, Color color, FontStyle style)
                : this(itemObject, itemName, itemName, color, style, null)
            {
            }

            public ProfileItem(object itemObject, string itemName, Color color, FontStyle style, Image icon)
                : this(itemObject, itemName, itemName, color, style, icon)
            {
            }

            public ProfileItem(object itemObject, string itemName, string displayText, Color color, FontStyle style, Image icon = null)
            {
                ItemObject = itemObject;
                ItemName = itemName;
                DisplayText = displayText ?? itemName;
                Color = color;
                Style = style;
                Icon = icon;
            }

            public override string ToString()
            {
                return DisplayText ?? string.Empty;
            }
        }

        public delegate void CloseDialogHandler();

        /// <summary>
        /// The panel asks its dialog to close.
        /// </summary>
        public event CloseDialogHandler CloseDialogEvent;

        /// <summary>
        /// Keys the dialog passes on: Escape asks the dialog to close. True when the key was handled.
        /// </summary>
        public virtual bool ProcessCmdKeyExtern(ref Message msg, Keys keyData)
        {
            if (keyData == Keys.Escape && CloseDialogEvent != null)
            {
                CloseDialogEvent();
                return true;
            }
            return false;
        }

        /// <summary>
        /// Title of the panel in its dialog.
        /// </summary>
        protected virtual string PanelLabel
        {
            get { return string.Empty; }
        }

        public string GetPanelLabel()
        {
            return PanelLabel;
        }

        /// <summary>
        /// Lets the user edit the control's inputs or not: text boxes become read-only, other
        /// inputs are disabled; labels stay, containers pass it on to their controls.
        /// </summary>
        public static void SetControlUserEditEnabled(Control control, bool enabled)
        {
            if (control == null || control is Label)
                return;
            if (control is TextBoxBase textBox)
                textBox.ReadOnly = !enabled;
            else if (!(control is UpDownBase) && (control is Panel || control is GroupBox || control is SplitContainer || control is ContainerControl))
            {
                foreach (Control child in control.Controls)
                    SetControlUserEditEnabled(child, enabled);
            }
            else
                control.Enabled = enabled;
        }
    }
}
