using System.Diagnostics;
using System.IO;
using System.Threading;

namespace landaRex
{
    public static partial class FileSystemUtil
    {
        /// <summary>
        /// Deletes the directory with its content and waits until it is gone, at most timeoutMs
        /// milliseconds (the file system may remove it only after open handles close). True when it
        /// is gone.
        /// </summary>
        public static bool DeleteDirectorySync(string path, int timeoutMs)
        {
            if (Directory.Exists(path))
                Directory.Delete(path, true);

            Stopwatch watch = Stopwatch.StartNew();
            while (Directory.Exists(path))
            {
                if (watch.ElapsedMilliseconds >= timeoutMs)
                    return false;
                Thread.Sleep(50);
            }
            return true;
        }
    }
}
