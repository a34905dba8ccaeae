using System;
using System.IO;

namespace landaRex
{
    public static partial class UriUtil
    {
        /// <summary>
        /// The absolute file URI of a path; null for no path.
        /// </summary>
        public static Uri UriFromFilePath(string path)
        {
            return string.IsNullOrEmpty(path) ? null : new Uri(Path.GetFullPath(path), UriKind.Absolute);
        }
    }
}
