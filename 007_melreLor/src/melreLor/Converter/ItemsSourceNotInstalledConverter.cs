/*
 * Keeps the top-level components where the item or any descendant is not installed, so a partly
 * installed parent also appears in the installed list. Unlike that filter, an empty list yields
 * UnsetValue here, as do null and wrong types. ConvertBack passes the value through.
 */
using System;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Linq;
using melreLor.Controls;

namespace melreLor.Converter {
    [ValueConversion(typeof(ObservableCollection<ComponentTreeItem>), typeof(ObservableCollection<ComponentTreeItem>))]
    public sealed class ItemsSourceNotInstalledConverter : IValueConverter {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
            var componentList = value as ObservableCollection<ComponentTreeItem>;
            if (componentList == null || componentList.Count == 0) {
                return DependencyProperty.UnsetValue;
            }
            return componentList.Where(i => i.DescendantsOrSelf.Any(t => !t.IsInstalled));
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
            return value;
        }
    }
}
