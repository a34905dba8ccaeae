/*
 * One-way converter that sizes text by a headline flag: true gives 14 and false gives 12. A
 * non-bool value throws on the cast, and converting back throws.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace melreLor.Converter {
    [ValueConversion(typeof(Boolean), typeof(double))]
    public sealed class HeadlineToFontSizeConverter: IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return (bool)value ? 14.0 : 12.0;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }
}
