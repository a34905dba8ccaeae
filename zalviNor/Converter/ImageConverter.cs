using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;
using zalviNor.Image;

namespace zalviNor.Converter
{
    /// <summary>
    /// Turns an image name into the image (see ImageHandler); in a binding the bound value is the
    /// name.
    /// </summary>
    public class ImageConverter : IValueConverter
    {
        public static ImageSource ConvertImage(string imageName)
        {
            return ImageHandler.GetImage(imageName);
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return ConvertImage(value as string);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
