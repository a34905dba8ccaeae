using System;
using System.Collections.Generic;
using System.Windows.Media;

namespace zalviNor.Image
{
    /// <summary>
    /// Images loaded so far, by file name, so each file is read once.
    /// </summary>
    public sealed class ImageCache : IDisposable
    {
        private static ImageCache sCache;
        private readonly Dictionary<string, ImageSource> mImages = new Dictionary<string, ImageSource>(StringComparer.OrdinalIgnoreCase);

        public static ImageCache Cache
        {
            get
            {
                if (sCache == null)
                {
                    sCache = new ImageCache();
                }
                return sCache;
            }
        }

        public bool TryGet(string fileName, out ImageSource image)
        {
            lock (mImages)
            {
                return mImages.TryGetValue(fileName, out image);
            }
        }

        public void Add(string fileName, ImageSource image)
        {
            lock (mImages)
            {
                mImages[fileName] = image;
            }
        }

        /// <summary>
        /// Empties the cache; the next use of Cache starts a new one.
        /// </summary>
        public void Dispose()
        {
            lock (mImages)
            {
                mImages.Clear();
            }
            if (sCache == this)
            {
                sCache = null;
            }
        }
    }
}
