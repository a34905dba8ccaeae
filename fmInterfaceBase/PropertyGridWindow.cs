using System.Windows.Forms;
using Sylenix.Dental;

namespace fmInterfaceBase
{
    /// <summary>
    /// Window showing a property set in a property grid; edits go straight to the set.
    /// </summary>
    public class PropertyGridWindow : Form
    {
        public PropertyGridPanelFMDentalProp PropertyGridPanel { get; }

        public PropertyGridWindow(IProperties properties, string title, bool readOnly)
        {
            Text = title;
            ShowInTaskbar = false;
            MinimizeBox = false;
            MaximizeBox = false;
            PropertyGridPanel = new PropertyGridPanelFMDentalProp(properties, readOnly, true) { Dock = DockStyle.Fill };
            Controls.Add(PropertyGridPanel);
        }
    }
}
