/*
 * Builds a selectable tile for a prepare-mode item: a 48-pixel image above a centered, wrapping
 * label, inside a border whose brush shows whether the tile is checked.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using fmHyperDentWPF.DataBinding;
using zalviNor.Image;

namespace fmHyperDentCompact.Prepare
{
    /// <summary>
    /// The carousel tile of a prepare mode: its image and label, highlighted while checked.
    /// </summary>
    public class PrepareModeTile : Border
    {
        private bool mIsChecked;

        public PrepareModeTile(PrepareModeItem item)
        {
            ViewModel = item;
            BorderThickness = new Thickness(2);
            var panel = new StackPanel();
            panel.Children.Add(new Image { Source = ImageHandler.GetImage(item?.ImageSrc), Height = 48 });
            panel.Children.Add(new TextBlock { Text = item?.Label ?? string.Empty, TextAlignment = TextAlignment.Center, TextWrapping = TextWrapping.Wrap });
            Child = panel;
            // Starts unchecked with a transparent brush; the thickness stays 2 in both states, so
            // checking a tile never changes its size.
            IsChecked = false;
        }

        public PrepareModeItem ViewModel { get; }

        public bool IsChecked
        {
            get { return mIsChecked; }
            set
            {
                mIsChecked = value;
                // Uses SteelBlue when no globals instance exists or the theme resource is not a
                // Brush.
                BorderBrush = value ? (zalviNor.Globals.GetInstance()?.GetResource("ThemePrimaryBrush") as Brush ?? Brushes.SteelBlue) : Brushes.Transparent;
            }
        }
    }
}
