/*
 * Filters a component list down to the top-level items that are installed themselves or have an
 * installed descendant. A null or wrong-typed source returns UnsetValue, so the binding falls
 * back. The result is a deferred query, evaluated when it is enumerated, and ConvertBack passes
 * the value through.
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
    public sealed class ItemsSourceInstalledConverter : IValueConverter {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
            var componentList = value as ObservableCollection<ComponentTreeItem>;
            if (componentList == null) {
                return DependencyProperty.UnsetValue;
            }
            return componentList.Where(i => i.DescendantsOrSelf.Any(t => t.IsInstalled));
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
            return value;
        }
    }
}
