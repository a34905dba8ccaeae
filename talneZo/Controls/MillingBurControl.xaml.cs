/*
 * Every change of either position, whether a click, the mouse entering a button, the mouse leaving
 * the grid or a *FromExt call, goes through SetElement. It stores the value in one of two string
 * fields, restyles every button from both fields and raises PropertyChanged for the property it
 * was given. The two fields start at "0", which no button tag equals, so nothing is marked until a
 * position is chosen.
 */
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace talneZo.Controls
{
    /// <summary>
    /// The positions of a tool magazine (1 to Constants.ToolStockMAX). Clicking a position selects
    /// it, pointing at it highlights it; both are reported as the position's number ("0" for
    /// none) through PropertyChanged ("SelectedElement", "HighlightedElement"), also when the pages
    /// set them from their lists with the *FromExt methods.
    /// </summary>
    public partial class MillingBurControl : UserControl, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        private string mSelectedElement = "0";
        private string mHighlightedElement = "0";

        public MillingBurControl()
        {
            InitializeComponent();
            // Tags run from "1" to ToolStockMAX as strings, so they never equal the "0" that
            // SetElement stores for none. A ToolStockMAX below 1 creates no buttons.
            for (int pos = 1; pos <= Constants.ToolStockMAX; pos++)
            {
                Button button = new Button { Content = pos.ToString(), Tag = pos.ToString(), Margin = new Thickness(1) };
                // The handlers take the position from the sender's Tag rather than from pos,
                // because a for-loop variable is one variable shared by every lambda the loop
                // creates.
                button.Click += (s, e) => SetElement(ref mSelectedElement, (string)((Button)s).Tag, "SelectedElement");
                // Entering a button only sets the highlight. Leaving one button for another moves
                // it, and only OnPositionsMouseLeave clears it back to "0".
                button.MouseEnter += (s, e) => SetElement(ref mHighlightedElement, (string)((Button)s).Tag, "HighlightedElement");
                positionsGrid.Children.Add(button);
            }
        }

        public string SelectedElement => mSelectedElement;

        public string HighlightedElement => mHighlightedElement;

        public bool Enabled
        {
            get { return IsEnabled; }
            set { IsEnabled = value; }
        }

        /// <summary>
        /// The string is not checked against the tags. A value with no matching button is stored
        /// and reported while no button is marked.
        /// </summary>
        public void SetSelectedElementFromExt(string element)
        {
            SetElement(ref mSelectedElement, element, "SelectedElement");
        }

        public void SetHighlightedElementFromExt(string element)
        {
            SetElement(ref mHighlightedElement, element, "HighlightedElement");
        }

        private void OnPositionsMouseLeave(object sender, MouseEventArgs e)
        {
            SetElement(ref mHighlightedElement, "0", "HighlightedElement");
        }

        /// <summary>
        /// field is a reference to one of the two fields, but the loop compares against both fields
        /// after the assignment. For example, with selected "3" and highlighted "5", button 3 turns
        /// bold and button 5 gets the highlight brush.
        /// </summary>
        private void SetElement(ref string field, string element, string propertyName)
        {
            field = string.IsNullOrEmpty(element) ? "0" : element;
            // Each child is cast to Button, so positionsGrid must hold nothing but the position
            // buttons.
            foreach (Button button in positionsGrid.Children)
            {
                string pos = (string)button.Tag;
                button.FontWeight = pos == mSelectedElement ? FontWeights.Bold : FontWeights.Normal;
                button.Background = pos == mHighlightedElement ? SystemColors.HighlightBrush : SystemColors.ControlBrush;
            }
            // The event is raised even when the value did not change, for example when the mouse
            // re-enters the same button.
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
