/*
 * Shows the caption passed to the constructor in the control's text block.
 */
using System.Windows;
using System.Windows.Controls;

namespace zalviNor.Controls.UserControls
{
    /// <summary>
    /// Interaction logic for LabelTooltipControl.xaml
    /// </summary>
    public partial class LabelTooltipControl : UserControl
    {
        public LabelTooltipControl(string label)
        {
            this.InitializeComponent();
            // Must follow InitializeComponent, which creates the text block.
            this.labelTextBlock.Text = label;
        }
    }
}
