/*
 * Binding converter that picks a 48-pixel step icon for a status by building an image key and
 * fetching the image from ImageHandler.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using fensaNor.Wizard;
using zalviNor.Image;

namespace fensaNor.Converter
{
    [ValueConversion(typeof(eStepStatus), typeof(System.Windows.Media.ImageSource))]
    public sealed class StepImageConverter : IValueConverter
    {
        /// <summary>
        /// Appended to every key after an underscore, so Error gives "error_48".
        /// </summary>
        private const int sImgSize = 48;

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
            {
                // A null value yields no image and no key lookup.
                return null;
            }

            string key;
            // The value is unboxed directly, so any non-null input must be an eStepStatus.
            switch ((eStepStatus)value)
            {
                case eStepStatus.Skipped:
                    key = $"minus_{sImgSize}";
                    break;

                case eStepStatus.Processing:
                    key = $"Update_{sImgSize}";
                    break;

                case eStepStatus.Request:
                    key = $"msgBox_question_{sImgSize}";
                    break;

                case eStepStatus.Error:
                    key = $"error_{sImgSize}";
                    break;

                case eStepStatus.Warning:
                    key = $"warning_{sImgSize}";
                    break;

                case eStepStatus.Cancelled:
                    key = $"acceptNo_{sImgSize}";
                    break;

                case eStepStatus.Success:
                    key = $"accept_{sImgSize}";
                    break;

                // None and any unlisted value get "more_48".
                case eStepStatus.None:
                default:
                    key = $"more_{sImgSize}";
                    break;
            }

            return zalviNor.Image.ImageHandler.GetImage(key);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value;
        }
    }
}
