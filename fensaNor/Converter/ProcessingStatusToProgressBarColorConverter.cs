/*
 * Binding converter that maps a step status to a progress bar brush, looked up by key in the
 * application resources.
 */
using fensaNor.Wizard;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace fensaNor.Converter
{
    [ValueConversion(typeof(eStepStatus), typeof(System.Windows.Media.Brush))]
    public sealed class ProcessingStatusToProgressBarColorConverter : IValueConverter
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
                // Any value that is not an eStepStatus yields UnsetValue, so the binding uses its
                // fallback or default value.
                return DependencyProperty.UnsetValue;
            }

            string themePath;
            switch (status)
            {
                case eStepStatus.None:
                case eStepStatus.Error:
                case eStepStatus.Cancelled:
                    themePath = "hd-redBrush";
                    break; 

                case eStepStatus.Warning:
                    themePath = "hd-yellowBrush";
                    break;

                case eStepStatus.Success:
                    themePath = "hd-greenBrush";
                    break;

                // Processing, Request, Skipped and any unnamed value reach here and get the gray
                // brush.
                default:
                    themePath = "hd-gray-1Brush";
                    break;
            }

            // FindResource throws if the key is not in the application's resources.
            return Application.Current.FindResource(themePath);
        }

        /// <summary>
        /// Returns the input unchanged, because the mapping only works one way.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }
    }
}
