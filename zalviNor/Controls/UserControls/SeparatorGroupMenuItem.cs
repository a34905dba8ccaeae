using System.Windows;
using System.Windows.Controls;

namespace zalviNor.Controls.UserControls
{
    /// <summary>
    /// A menu entry that only separates groups: it shows the group's name and cannot be chosen.
    /// </summary>
    public class SeparatorGroupMenuItem : MenuItem
    {
        public SeparatorGroupMenuItem()
        {
            IsHitTestVisible = false;
            Focusable = false;
            FontWeight = FontWeights.Bold;
        }

        public string GroupName
        {
            get { return Header as string; }
            set { Header = value; }
        }
    }
}
