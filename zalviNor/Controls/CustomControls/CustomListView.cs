using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using zalviNor.Utilities;

namespace zalviNor.Controls.CustomControls
{
    /// <summary>
    /// ListView with a GridView whose columns carry a name (ListViewUtil.Name): a click on a
    /// column header sorts by that column, a double click on a cell reports the cell (CellEdit), and
    /// a context menu copies the cell text.
    /// </summary>
    public class CustomListView : ListView
    {
        public delegate void CellEditHandler(object modelObj, string propName);
        public event CellEditHandler CellEdit;

        private object mContextItem;
        private string mContextProperty;

        public CustomListView()
        {
            AddHandler(GridViewColumnHeader.ClickEvent, new RoutedEventHandler(OnColumnHeaderClick));
            MouseDoubleClick += OnMouseDoubleClick;
        }

        /// <summary>
        /// Name of the column sorted by; null while unsorted.
        /// </summary>
        public string SortColumn { get; private set; }

        public ListSortDirection SortDirection { get; private set; }

        /// <summary>
        /// Sorts by the column of that name, by the property its cells show; false when there is
        /// no property to sort by.
        /// </summary>
        public bool SetSorting(string columnName, ListSortDirection direction)
        {
            var column = FindColumn(columnName);
            string property = column != null ? GetPropertyName(column) : columnName;
            if (string.IsNullOrEmpty(property))
            {
                return false;
            }
            SortColumn = columnName;
            SortDirection = direction;
            Items.SortDescriptions.Clear();
            Items.SortDescriptions.Add(new SortDescription(property, direction));
            return true;
        }

        /// <summary>
        /// Fits the auto-sized columns to their content again.
        /// </summary>
        public void UpdateColumns()
        {
            if (View is GridView gridView)
            {
                foreach (var column in gridView.Columns)
                {
                    if (double.IsNaN(column.Width))
                    {
                        column.Width = column.ActualWidth;
                        column.Width = double.NaN;
                    }
                }
            }
        }

        /// <summary>
        /// Adds the context menu entry "Copy to clipboard" for the cell right-clicked.
        /// </summary>
        public void UseCopyContextMenu()
        {
            CommandBindings.Add(new CommandBinding(ListViewCommands.CopyCell, OnCopyCell, (s, e) => e.CanExecute = mContextItem != null));
            PreviewMouseRightButtonDown += (s, e) => FindCell(e, out mContextItem, out mContextProperty);
            ContextMenu = new ContextMenu();
            ContextMenu.Items.Add(new MenuItem { Command = ListViewCommands.CopyCell, CommandTarget = this });
        }

        private void OnCopyCell(object sender, ExecutedRoutedEventArgs e)
        {
            object value = mContextItem;
            if (!string.IsNullOrEmpty(mContextProperty))
            {
                value = TypeDescriptor.GetProperties(mContextItem)[mContextProperty]?.GetValue(mContextItem) ?? value;
            }
            Clipboard.SetText(value?.ToString() ?? string.Empty);
        }

        private void OnColumnHeaderClick(object sender, RoutedEventArgs e)
        {
            var header = e.OriginalSource as GridViewColumnHeader;
            if (header?.Column == null)
            {
                return;
            }
            string name = ListViewUtil.GetName(header.Column);
            if (string.IsNullOrEmpty(name))
            {
                return;
            }
            var direction = name == SortColumn && SortDirection == ListSortDirection.Ascending ? ListSortDirection.Descending : ListSortDirection.Ascending;
            SetSorting(name, direction);
        }

        private void OnMouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            if (FindCell(e, out object item, out string property) && !string.IsNullOrEmpty(property))
            {
                CellEdit?.Invoke(item, property);
            }
        }

        /// <summary>
        /// The item and the property of the column under the mouse.
        /// </summary>
        private bool FindCell(MouseEventArgs e, out object item, out string property)
        {
            item = null;
            property = null;
            var container = (e.OriginalSource as DependencyObject).TryFindParent<ListViewItem>();
            if (container == null)
            {
                return false;
            }
            item = ItemContainerGenerator.ItemFromContainer(container);
            if (View is GridView gridView)
            {
                double x = e.GetPosition(container).X;
                double left = 0;
                foreach (var column in gridView.Columns)
                {
                    if (x >= left && x < left + column.ActualWidth)
                    {
                        property = GetPropertyName(column);
                        break;
                    }
                    left += column.ActualWidth;
                }
            }
            return true;
        }

        private GridViewColumn FindColumn(string columnName)
        {
            if (View is GridView gridView)
            {
                foreach (var column in gridView.Columns)
                {
                    if (ListViewUtil.GetName(column) == columnName)
                    {
                        return column;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// The bound property of the column, else its name.
        /// </summary>
        private static string GetPropertyName(GridViewColumn column)
        {
            return (column.DisplayMemberBinding as Binding)?.Path?.Path ?? ListViewUtil.GetName(column);
        }
    }
}
