using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace zalviNor.Image
{
    /// <summary>
    /// Finds images by name in the image folders of the program (Globals.ImagesPath). An overlay
    /// folder of the same name inside an image folder takes precedence over the folder itself.
    /// </summary>
    public static class ImageHandler
    {
        private static readonly string[] sExtensions = { string.Empty, ".png", ".ico", ".jpg", ".bmp" };
        private static string sOverlayID = string.Empty;
        private static string sInternalOverlayID = string.Empty;

        public static void SetOverlayIDs(string overlayID, string internalOverlayID)
        {
            sOverlayID = overlayID ?? string.Empty;
            sInternalOverlayID = internalOverlayID ?? string.Empty;
        }

        /// <summary>
        /// Full file name of the image (name with or without extension) in the folders, overlay
        /// first, later folders before earlier ones; empty when there is no such file.
        /// </summary>
        public static string GetOverlayImageName(List<string> imagePaths, string imageName)
        {
            if (string.IsNullOrEmpty(imageName))
            {
                return string.Empty;
            }
            if (Path.IsPathRooted(imageName) && File.Exists(imageName))
            {
                return imageName;
            }
            var folders = new List<string>(imagePaths ?? new List<string>());
            folders.Reverse();
            var overlays = new List<string>();
            foreach (var overlay in new[] { sOverlayID, sInternalOverlayID })
            {
                if (overlay.Length > 0)
                {
                    overlays.Add(overlay);
                }
            }
            overlays.Add(string.Empty);
            foreach (var overlay in overlays)
            {
                foreach (var folder in folders)
                {
                    foreach (var ext in sExtensions)
                    {
                        string file = Path.Combine(ResolveFolder(folder), overlay, imageName + ext);
                        if (File.Exists(file))
                        {
                            return file;
                        }
                    }
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// The image of that name; "negative" prefers the "_neg" variant, a colour the
        /// "_&lt;color&gt;" variant. Null when no file is found.
        /// </summary>
        public static ImageSource GetImage(string imageName, bool negative = false, string color = "")
        {
            if (string.IsNullOrEmpty(imageName))
            {
                return null;
            }
            var paths = Globals.GetInstance()?.ImagesPath ?? new List<string> { @"..\..\config\Images\" };
            var candidates = new List<string>();
            if (!string.IsNullOrEmpty(color))
            {
                candidates.Add(AddSuffix(imageName, "_" + color));
            }
            if (negative)
            {
                candidates.Add(AddSuffix(imageName, "_neg"));
            }
            candidates.Add(imageName);
            foreach (var candidate in candidates)
            {
                string file = GetOverlayImageName(paths, candidate);
                if (!string.IsNullOrEmpty(file))
                {
                    return LoadImage(file);
                }
            }
            return null;
        }

        private static ImageSource LoadImage(string file)
        {
            if (ImageCache.Cache.TryGet(file, out ImageSource image))
            {
                return image;
            }
            var bitmap = new BitmapImage();
            bitmap.BeginInit();
            bitmap.CacheOption = BitmapCacheOption.OnLoad;
            bitmap.UriSource = new Uri(file, UriKind.Absolute);
            bitmap.EndInit();
            bitmap.Freeze();
            ImageCache.Cache.Add(file, bitmap);
            return bitmap;
        }

        /// <summary>
        /// "info_24" + "_neg" gives "info_24_neg"; an extension stays at the end.
        /// </summary>
        private static string AddSuffix(string imageName, string suffix)
        {
            string ext = Path.GetExtension(imageName);
            return Path.ChangeExtension(imageName, null) + suffix + ext;
        }

        /// <summary>
        /// A relative folder is taken from the assembly's own path ("..\..\config\Images\" from
        /// "bin\zalviNor.dll" is "config\Images\").
        /// </summary>
        private static string ResolveFolder(string folder)
        {
            folder = folder.Replace('\\', Path.DirectorySeparatorChar);
            if (Path.IsPathRooted(folder))
            {
                return folder;
            }
            return Path.GetFullPath(Path.Combine(typeof(ImageHandler).Assembly.Location, folder));
        }
    }
}
