/*
 * Keeps each top-level ComponentTreeItem whose subtree contains any node that is not installed, so
 * a mixed item can appear in both this list and the installed one. Unlike the installed filter, an
 * empty collection also yields UnsetValue instead of an empty sequence.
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
    public sealed class ItemsSourceNotInstalledConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is ObservableCollection<ComponentTreeItem> items &&
                items.Any())
            {
                return items.Where(i => i.DescendantsOrSelf.Any(t => !t.IsInstalled));
            }
            return DependencyProperty.UnsetValue;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }
    }
}
