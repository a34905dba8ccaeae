/*
 * Maps a ProcessingStatus to the fill brush of a progress bar. Processing, the two failure states
 * and Success each pick a Color resource key. That key is looked up in the application resources
 * and wrapped in a new SolidColorBrush on every call. Any other status, or a value that is not a
 * ProcessingStatus, returns DependencyProperty.UnsetValue.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;
using valleDex.Model;

namespace valleDex.Converters
{
    [ValueConversion(typeof(ProcessingStatus), typeof(Brush))]
    public sealed class ProcessingStatusToProgressBarColorConverter : IValueConverter
    {
        #region interface IValueConverter

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            ProcessingStatus status;
            if (value is ProcessingStatus processingStatus)
            {
                status = processingStatus;
            }
            else
            {
                return DependencyProperty.UnsetValue;
            }

            string resourceID;
            switch (status)
            {
                case ProcessingStatus.Processing:
                    resourceID = "hd-gray-static-1";
                    break;

                // CannotProcess and Failed deliberately share one colour.
                case ProcessingStatus.CannotProcess:
                case ProcessingStatus.Failed:
                    resourceID = "hd-red";
                    break;

                case ProcessingStatus.Success:
                    resourceID = "green_pc-success";
                    break;

                // Pending, FileNotFound and the remaining statuses get no colour of their own.
                default:
                    return DependencyProperty.UnsetValue;
            }

            // The resource must hold a Color, or the cast throws.
            var color = (Color)App.Instance.FindResource(resourceID);
            return new SolidColorBrush(color);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
