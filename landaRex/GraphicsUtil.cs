using System.Drawing;

namespace landaRex
{
    /// <summary>
    /// Drawing helpers and colours shared by the WinForms controls.
    /// </summary>
    public static partial class GraphicsUtil
    {
        /// <summary>Colour of group box captions and of separator lines.</summary>
        public static Color GroupBoxCaptionColor { get; } = SystemColors.ActiveCaption;

        /// <summary>A copy of the image drawn at width x height; null gives null.</summary>
        public static Bitmap ResizeImage(Image image, int width, int height)
        {
            if (image == null)
                return null;
            var result = new Bitmap(width, height);
            using (Graphics g = Graphics.FromImage(result))
            {
                g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                g.DrawImage(image, 0, 0, width, height);
            }
            return result;
        }

        /// <summary>The largest width and the largest height among the images; Size.Empty when there are none.</summary>
        public static Size GetMaxImgSize(System.Collections.Generic.List<Bitmap> images)
        {
            var size = Size.Empty;
            foreach (Bitmap image in images)
            {
                if (image != null)
                    size = new Size(System.Math.Max(size.Width, image.Width), System.Math.Max(size.Height, image.Height));
            }
            return size;
        }

        /// <summary>Adds every image under its key; the list scales them to its ImageSize.</summary>
        public static void DictionaryToImageList(System.Collections.Generic.Dictionary<string, Bitmap> images, System.Windows.Forms.ImageList imageList)
        {
            foreach (var entry in images)
            {
                if (entry.Value != null)
                    imageList.Images.Add(entry.Key, entry.Value);
            }
        }

        /// <summary>The image format the file's extension names; PNG for any other extension.</summary>
        public static System.Drawing.Imaging.ImageFormat GetImageFormat(string fileName)
        {
            switch (System.IO.Path.GetExtension(fileName ?? string.Empty).ToLowerInvariant())
            {
                case ".jpg":
                case ".jpeg":
                    return System.Drawing.Imaging.ImageFormat.Jpeg;
                case ".bmp":
                    return System.Drawing.Imaging.ImageFormat.Bmp;
                case ".gif":
                    return System.Drawing.Imaging.ImageFormat.Gif;
                case ".tif":
                case ".tiff":
                    return System.Drawing.Imaging.ImageFormat.Tiff;
                default:
                    return System.Drawing.Imaging.ImageFormat.Png;
            }
        }

        /// <summary>An icon holding the image; the caller disposes it.</summary>
        public static Icon ImageToIcon(Image image)
        {
            using (var bmp = new Bitmap(image))
                return (Icon)Icon.FromHandle(bmp.GetHicon()).Clone();
        }
    }
}
