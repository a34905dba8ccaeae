/*
 * Turns a bound ProcessingStatus into a small status icon. Each known status picks an image
 * resource key, and ImageConverter.ConvertImage loads the image for that key. A value that is not
 * a ProcessingStatus, or a status with no key such as Undefined, yields
 * DependencyProperty.UnsetValue, so the binding falls back to its fallback or default value. The
 * conversion is one-way only.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using valleDex.Model;
using zalviNor.Converter;

namespace valleDex.Converters
{
    [ValueConversion(typeof(ProcessingStatus), typeof(System.Windows.Media.ImageSource))]
    public sealed class ProcessingStatusToImageSourceConverter : IValueConverter
    {
        #region interface IValueConverter

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            ProcessingStatus status;
            // The pattern match fails for null and for any other type, which leads to the
            // UnsetValue return below.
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
                case ProcessingStatus.Pending:
                    resourceID = "Time_24";
                    break;

                case ProcessingStatus.Processing:
                    resourceID = "Automatic_24";
                    break;

                case ProcessingStatus.CannotProcess:
                    resourceID = "error_24";
                    break;

                case ProcessingStatus.Failed:
                    resourceID = "acceptNo_24";
                    break;

                case ProcessingStatus.Success:
                    resourceID = "msgBox_success_24";
                    break;

                case ProcessingStatus.FileNotFound:
                    resourceID = "fileNotFound_24";
                    break;

                case ProcessingStatus.InvalidProductContext:
                    resourceID = "invalidProductContext_24";
                    break;

                case ProcessingStatus.InvalidHyperDentVersion:
                    resourceID = "consistency_24";
                    break;

                // Statuses not listed above have no icon, so the binding shows its fallback rather
                // than an image.
                default:
                    return DependencyProperty.UnsetValue;
            }

            // Only a status that set resourceID reaches this line, so the key is never left
            // unassigned.
            return ImageConverter.ConvertImage(resourceID);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Status icons are display-only, so nothing can be converted back.
            throw new NotSupportedException();
        }

        #endregion
    }
}
