/*
 * One-way converter that indents items that are not headlines: true gives no margin, false gives
 * an 8-unit left margin with the other sides zero. The value must be a bool, and converting back
 * throws.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace melreLor.Converter {
    [ValueConversion(typeof(Boolean), typeof(Thickness))]
    public sealed class HeadlineToMarginConverter : IValueConverter {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) {
            var isHeadline = (bool)value;
            if (isHeadline) {
                return new Thickness(0);
            } else {
                return new Thickness(8, 0, 0, 0);
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) {
            throw new NotImplementedException();
        }
    }
}
