/*
 * Binding converter for a step's text brush. It returns black once the step has any named status
 * other than None, and a lighter gray while it is still None.
 */
using fensaNor.Wizard;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace fensaNor.Converter
{
    [ValueConversion(typeof(eStepStatus), typeof(System.Windows.Media.Brush))]
    public sealed class StepTextColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
            {
                // Null returns null without any resource lookup.
                return null;
            }

            string themePath;
            // The value is unboxed directly, so any non-null input must be an eStepStatus.
            switch ((eStepStatus)value)
            {
                case eStepStatus.Processing:
                case eStepStatus.Request:
                case eStepStatus.Skipped:
                case eStepStatus.Error:
                case eStepStatus.Warning:
                case eStepStatus.Cancelled:
                case eStepStatus.Success:
                    themePath = "hd-blackBrush";
                    break;

                // Unknown values share None's gray brush.
                case eStepStatus.None:
                default:
                    themePath = "hd-gray-1-2Brush";
                    break;
            }

            return Application.Current.FindResource(themePath);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }

    }
}
