/*
 * Lays images side by side in one strip. A first pass sums the widths and keeps the tallest
 * height, and a second pass draws each image at a running x offset. Both passes skip null entries,
 * so the drawing offsets match the widths that were summed.
 */
using System.Collections.Generic;
using System.Drawing;

namespace landaRex
{
    public static partial class GraphicsUtil
    {
        /// <summary>
        /// One image holding the given images side by side, left to right, on white; null when
        /// there are none.
        /// </summary>
        public static Image MergeImages(List<Image> images)
        {
            if (images == null)
                return null;
            int width = 0, height = 0;
            foreach (Image image in images)
            {
                if (image == null)
                    continue;
                width += image.Width;
                height = System.Math.Max(height, image.Height);
            }
            // An all-null list or images without area give null, because a Bitmap cannot be made
            // with a zero side. For example, 100x40 and 50x60 images give a 150x60 strip.
            if (width == 0 || height == 0)
                return null;
            Bitmap merged = new Bitmap(width, height);
            using (Graphics g = Graphics.FromImage(merged))
            {
                g.Clear(Color.White);
                int x = 0;
                foreach (Image image in images)
                {
                    if (image == null)
                        continue;
                    // Each image is drawn at its own size against the top edge, so images shorter
                    // than the tallest leave white below them.
                    g.DrawImage(image, x, 0, image.Width, image.Height);
                    x += image.Width;
                }
            }
            return merged;
        }
    }
}
