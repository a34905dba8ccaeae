/*
 * Binding converter that narrows a ComponentTreeItem collection to the top-level items whose own
 * subtree holds at least one installed node; for example, a parent with one installed and one
 * missing child is kept. Any other input yields UnsetValue, and ConvertBack returns its value
 * unchanged.
 */
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Data;
using melreLor.Controls;

namespace melreLor.Converter
{
    [ValueConversion(typeof(ObservableCollection<ComponentTreeItem>), typeof(ObservableCollection<ComponentTreeItem>))]
    public sealed class ItemsSourceInstalledConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is ObservableCollection<ComponentTreeItem> items)
            {
                return items.Where(i => i.DescendantsOrSelf.Any(t => t.IsInstalled));
            }
            return DependencyProperty.UnsetValue;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }
    }
}
