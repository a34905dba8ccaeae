using System.Windows;
using System.Windows.Controls;

namespace zalviNor.Controls.CustomControls
{
    /// <summary>
    /// TreeView whose items fill the whole width.
    /// </summary>
    public class StretchingTreeView : TreeView
    {
        protected override DependencyObject GetContainerForItemOverride()
        {
            return new StretchingTreeViewItem();
        }

        protected override bool IsItemItsOwnContainerOverride(object item)
        {
            return item is StretchingTreeViewItem;
        }
    }

    public class StretchingTreeViewItem : TreeViewItem
    {
        public StretchingTreeViewItem()
        {
            HorizontalContentAlignment = HorizontalAlignment.Stretch;
            Loaded += (s, e) =>
            {
                // The item template puts the header in the second column of a grid; widening that
                // column lets the header stretch.
                if (VisualChildrenCount > 0 && GetVisualChild(0) is Grid grid && grid.ColumnDefinitions.Count == 3)
                {
                    grid.ColumnDefinitions[1].Width = new GridLength(1, GridUnitType.Star);
                }
            };
        }

        protected override DependencyObject GetContainerForItemOverride()
        {
            return new StretchingTreeViewItem();
        }

        protected override bool IsItemItsOwnContainerOverride(object item)
        {
            return item is StretchingTreeViewItem;
        }
    }
}
