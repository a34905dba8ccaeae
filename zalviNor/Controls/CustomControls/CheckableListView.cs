using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using zalviNor.DataBinding;

namespace zalviNor.Controls.CustomControls
{
    /// <summary>
    /// CustomListView whose items (CheckableDataItem) each show a check box bound to Checked,
    /// followed by the item's text; groups of the items' view are shown with their name.
    /// </summary>
    public class CheckableListView : CustomListView
    {
        public CheckableListView()
        {
            var panel = new FrameworkElementFactory(typeof(StackPanel));
            panel.SetValue(StackPanel.OrientationProperty, Orientation.Horizontal);
            var checkBox = new FrameworkElementFactory(typeof(CheckBox));
            checkBox.SetBinding(CheckBox.IsCheckedProperty, new Binding(nameof(CheckableDataItem.Checked)) { Mode = BindingMode.TwoWay });
            checkBox.SetValue(MarginProperty, new Thickness(0, 0, 5, 0));
            checkBox.AddHandler(CheckBox.CheckedEvent, new RoutedEventHandler(OnItemChecked));
            var text = new FrameworkElementFactory(typeof(TextBlock));
            text.SetBinding(TextBlock.TextProperty, new Binding());
            panel.AppendChild(checkBox);
            panel.AppendChild(text);
            ItemTemplate = new DataTemplate { VisualTree = panel };
            GroupStyle.Add(System.Windows.Controls.GroupStyle.Default);
        }

        /// <summary>
        /// True: checking an item unchecks all others.
        /// </summary>
        public bool AllowSingleChildChecking { get; set; }

        private void OnItemChecked(object sender, RoutedEventArgs e)
        {
            if (!AllowSingleChildChecking)
            {
                return;
            }
            var checkedItem = (e.OriginalSource as FrameworkElement)?.DataContext;
            foreach (var item in Items)
            {
                if (item != checkedItem && item is CheckableDataItem checkable)
                {
                    checkable.Checked = false;
                }
            }
        }
    }
}
