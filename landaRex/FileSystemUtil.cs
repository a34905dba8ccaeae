using System;
using System.IO;
using System.Linq;
using System.Threading;

namespace landaRex
{
    /// <summary>
    /// Folder operations of the update centre's backups, downloads and logs.
    /// </summary>
    public static class FileSystemUtil
    {
        /// <summary>
        /// Deletes the folder and waits until it is gone (at most timeoutMs); a missing folder is
        /// fine. False when it still exists.
        /// </summary>
        public static bool DeleteDirectorySync(string path, int timeoutMs)
        {
            if (string.IsNullOrEmpty(path) || !Directory.Exists(path))
                return true;
            Directory.Delete(path, true);
            for (int waited = 0; Directory.Exists(path) && waited < timeoutMs; waited += 50)
                Thread.Sleep(50);
            return !Directory.Exists(path);
        }

        /// <summary>
        /// Deletes what the folder holds, except the entries named in excluded.
        /// </summary>
        public static void DeleteDirectoryContent(string path, string[] excluded = null)
        {
            if (!Directory.Exists(path))
                return;
            foreach (string dir in Directory.GetDirectories(path).Where(d => !isExcluded(d, excluded)))
                Directory.Delete(dir, true);
            foreach (string file in Directory.GetFiles(path).Where(f => !isExcluded(f, excluded)))
                File.Delete(file);
        }

        /// <summary>
        /// Copies what the folder holds (sub-folders included) into dst, except the entries of the
        /// top level named in excluded; existing files are replaced.
        /// </summary>
        public static void CopyDirectoryContent(string src, string dst, string[] excluded = null)
        {
            Directory.CreateDirectory(dst);
            foreach (string dir in Directory.GetDirectories(src).Where(d => !isExcluded(d, excluded)))
                CopyDirectoryContent(dir, Path.Combine(dst, Path.GetFileName(dir)));
            foreach (string file in Directory.GetFiles(src).Where(f => !isExcluded(f, excluded)))
                File.Copy(file, Path.Combine(dst, Path.GetFileName(file)), true);
        }

        /// <summary>
        /// Moves the folder; false when it does not exist or cannot be moved.
        /// </summary>
        public static bool MoveDirectory(string src, string dst)
        {
            try
            {
                if (!Directory.Exists(src))
                    return false;
                string parent = Path.GetDirectoryName(dst);
                if (!string.IsNullOrEmpty(parent))
                    Directory.CreateDirectory(parent);
                Directory.Move(src, dst);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private static bool isExcluded(string path, string[] excluded)
        {
            return excluded != null && excluded.Any(e => string.Equals(Path.GetFileName(path), e, StringComparison.OrdinalIgnoreCase));
        }
    }
}
