using System.Drawing;

namespace landaRex
{
    /// <summary>
    /// Drawing helpers and colours shared by the WinForms controls.
    /// </summary>
    public static class GraphicsUtil
    {
        /// <summary>Colour of group box captions and of separator lines.</summary>
        public static Color GroupBoxCaptionColor { get; } = SystemColors.ActiveCaption;

        /// <summary>An icon holding the image; the caller disposes it.</summary>
        public static Icon ImageToIcon(Image image)
        {
            using (var bmp = new Bitmap(image))
                return (Icon)Icon.FromHandle(bmp.GetHicon()).Clone();
        }
    }
}
