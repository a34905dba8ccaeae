/*
 * Binding converter that gives a step with Success a gray background brush, and every other
 * status, named or not, a white one.
 */
using fensaNor.Wizard;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace fensaNor.Converter
{
    [ValueConversion(typeof(eStepStatus), typeof(System.Windows.Media.Brush))]
    public sealed class StepBackgroundConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            eStepStatus status;
            if (value is eStepStatus)
            {
                status = (eStepStatus)value;
            }
            else
            {
                // Non-status values give UnsetValue, so the binding uses its fallback.
                return DependencyProperty.UnsetValue;
            }

            string themePath;
            switch (status)
            {
                case eStepStatus.Success:
                    themePath = "hd-gray-5Brush";
                    break;

                case eStepStatus.None:
                case eStepStatus.Processing:
                case eStepStatus.Request:
                case eStepStatus.Skipped:
                case eStepStatus.Error:
                case eStepStatus.Warning:
                case eStepStatus.Cancelled:
                // The listed cases only record which statuses share the default white brush.
                default:
                    themePath = "hd-whiteBrush";
                    break;
            }

            // The key must exist in the application resources, or FindResource throws.
            return Application.Current.FindResource(themePath);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }
    }
}
