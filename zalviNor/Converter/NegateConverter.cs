using System;
using System.Globalization;
using System.Windows.Data;

namespace zalviNor.Converter
{
    /// <summary>
    /// Negates a bool in both directions; other values pass unchanged.
    /// </summary>
    public class NegateConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value is bool b ? !b : value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return Convert(value, targetType, parameter, culture);
        }
    }
}
