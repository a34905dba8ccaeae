/*
 * WPF value converter that hands a binding the items of an ObservableCollection of
 * ComponentTreeItem passed through WhereNotNull. Any other input, null, or an empty collection
 * gives an empty sequence. ConvertBack returns its value unchanged.
 */
using melreLor.Controls;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Windows.Data;

namespace melreLor.Converter
{
  [ValueConversion(typeof(ObservableCollection<ComponentTreeItem>), typeof(IEnumerable<ComponentTreeItem>))]
  public sealed class NeutralConverter : IValueConverter
  {
    public object Convert( object value, Type targetType, object parameter, CultureInfo culture )
    {
      ObservableCollection<ComponentTreeItem> items = value as ObservableCollection<ComponentTreeItem>;
      return items != null && items.Count != 0
        ? items.WhereNotNull()
        : Enumerable.Empty<ComponentTreeItem>();
    }

    public object ConvertBack( object value, Type targetType, object parameter, CultureInfo culture )
    {
      return value;
    }
  }
}
