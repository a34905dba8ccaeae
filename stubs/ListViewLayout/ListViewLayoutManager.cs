// Stand-in for the ListViewLayoutManager of Itenso's ListView layout library (not served by a
// package registry): the called member only. Enabled on a ListView with a GridView, it lets the
// last column take the width that the other columns leave free.
using System;
using System.Windows;
using System.Windows.Controls;

namespace Itenso.Windows.Controls.ListViewLayout
{
    public static class ListViewLayoutManager
    {
        public static readonly DependencyProperty EnabledProperty = DependencyProperty.RegisterAttached(
            "Enabled", typeof(bool), typeof(ListViewLayoutManager), new PropertyMetadata(false, OnEnabledChanged));

        public static void SetEnabled(DependencyObject dependencyObject, bool enabled)
        {
            dependencyObject.SetValue(EnabledProperty, enabled);
        }

        public static bool GetEnabled(DependencyObject dependencyObject)
        {
            return (bool)dependencyObject.GetValue(EnabledProperty);
        }

        private static void OnEnabledChanged(DependencyObject dependencyObject, DependencyPropertyChangedEventArgs e)
        {
            ListView listView = dependencyObject as ListView;
            if (listView == null)
                return;

            listView.SizeChanged -= ListViewSizeChanged;
            if ((bool)e.NewValue)
            {
                listView.SizeChanged += ListViewSizeChanged;
                FillLastColumn(listView);
            }
        }

        private static void ListViewSizeChanged(object sender, SizeChangedEventArgs e)
        {
            FillLastColumn((ListView)sender);
        }

        private static void FillLastColumn(ListView listView)
        {
            GridView gridView = listView.View as GridView;
            if (gridView == null || gridView.Columns.Count == 0 || listView.ActualWidth <= 0)
                return;

            double used = 0;
            for (int i = 0; i < gridView.Columns.Count - 1; i++)
                used += double.IsNaN(gridView.Columns[i].Width) ? gridView.Columns[i].ActualWidth : gridView.Columns[i].Width;

            // Leaves room for the border and the vertical scroll bar.
            double free = listView.ActualWidth - used - SystemParameters.VerticalScrollBarWidth - 4;
            gridView.Columns[gridView.Columns.Count - 1].Width = Math.Max(0, free);
        }
    }
}
