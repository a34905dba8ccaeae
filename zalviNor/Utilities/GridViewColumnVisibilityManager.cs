using System.Windows;
using System.Windows.Controls;
using zalviNor.Controls.CustomControls;

namespace zalviNor.Utilities
{
    /// <summary>
    /// Hides and shows GridView columns by their name (ListViewUtil.Name): a hidden column gets
    /// width 0 and keeps its former width to get it back.
    /// </summary>
    public static class GridViewColumnVisibilityManager
    {
        private static readonly DependencyProperty IsVisibleProperty =
            DependencyProperty.RegisterAttached("IsVisible", typeof(bool), typeof(GridViewColumnVisibilityManager), new PropertyMetadata(true));

        private static readonly DependencyProperty VisibleWidthProperty =
            DependencyProperty.RegisterAttached("VisibleWidth", typeof(double), typeof(GridViewColumnVisibilityManager), new PropertyMetadata(double.NaN));

        public static void ShowColumn(GridView gridView, string columnName, bool show)
        {
            if (gridView == null)
                return;

            foreach (GridViewColumn column in gridView.Columns)
            {
                if (ListViewUtil.GetName(column) == columnName)
                {
                    column.SetValue(IsVisibleProperty, show);
                    Apply(column);
                }
            }
        }

        /// <summary>
        /// Applies the visibility of every column of the list view again, e.g. after the columns
        /// were resized.
        /// </summary>
        public static void UpdateListView(ListView listView)
        {
            if (listView?.View is GridView gridView)
            {
                foreach (GridViewColumn column in gridView.Columns)
                    Apply(column);
            }
        }

        private static void Apply(GridViewColumn column)
        {
            bool visible = (bool)column.GetValue(IsVisibleProperty);
            if (!visible && column.Width != 0)
            {
                column.SetValue(VisibleWidthProperty, column.Width);
                column.Width = 0;
            }
            else if (visible && column.Width == 0)
            {
                column.Width = (double)column.GetValue(VisibleWidthProperty);
            }
        }
    }
}
