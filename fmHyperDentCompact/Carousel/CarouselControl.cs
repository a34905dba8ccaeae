using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace Carousel
{
    /// <summary>
    /// A row of tiles of which one is selected; the selected tile stands in the middle and the
    /// others beside it. Clicking a tile selects it.
    /// </summary>
    public class CarouselControl : Canvas
    {
        public delegate void ElementSelectedHandler(object sender);

        public event ElementSelectedHandler OnElementSelected;

        /// <summary>
        /// Height the tiles are laid out in.
        /// </summary>
        public double ControlHeight { get; set; } = 100;

        public FrameworkElement CurrentlySelected { get; private set; }

        public CarouselControl()
        {
            ClipToBounds = true;
            PreviewMouseLeftButtonUp += OnClick;
            SizeChanged += (s, e) => Arrange();
        }

        /// <summary>
        /// Lays the tiles out again with the first one selected.
        /// </summary>
        public void ReInitialize()
        {
            CurrentlySelected = Children.Count > 0 ? Children[0] as FrameworkElement : null;
            Height = ControlHeight;
            Arrange();
        }

        /// <summary>
        /// Lays the tiles out again, keeping the selected tile when it still belongs to the row.
        /// </summary>
        public void ReInitializeKeepSelected(FrameworkElement selected, bool raiseEvent)
        {
            ReInitialize();
            if (selected != null && Children.Contains(selected))
                SelectElement(selected, raiseEvent);
        }

        public void SelectElement(FrameworkElement element, bool raiseEvent)
        {
            CurrentlySelected = element;
            Arrange();
            if (raiseEvent)
                OnElementSelected?.Invoke(element);
        }

        private void OnClick(object sender, MouseButtonEventArgs e)
        {
            foreach (UIElement child in Children)
            {
                if (child is FrameworkElement tile && tile.IsMouseOver)
                {
                    SelectElement(tile, true);
                    return;
                }
            }
        }

        private void Arrange()
        {
            int selected = CurrentlySelected != null ? Children.IndexOf(CurrentlySelected) : 0;
            double tileWidth = ControlHeight;
            double centre = (ActualWidth > 0 ? ActualWidth : Width) / 2 - tileWidth / 2;
            for (int i = 0; i < Children.Count; i++)
            {
                if (Children[i] is FrameworkElement tile)
                {
                    tile.Width = tileWidth;
                    tile.Height = ControlHeight;
                    SetLeft(tile, centre + (i - selected) * tileWidth);
                    SetTop(tile, 0);
                }
            }
        }

        public void Destroy()
        {
            PreviewMouseLeftButtonUp -= OnClick;
            OnElementSelected = null;
            Children.Clear();
        }
    }
}
