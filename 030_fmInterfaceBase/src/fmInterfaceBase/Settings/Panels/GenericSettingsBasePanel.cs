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

            public ProfileItem(object itemObject, string itemName, Color color, FontStyle style, Image icon)
                : this(itemObject, itemName, itemName, color, style, icon)
            {
            }

            public ProfileItem(object itemObject, string itemName, string displayText, Color color, FontStyle style, Image icon)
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
    }
}
