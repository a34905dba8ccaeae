/*
 * One FileSystemWatcher covers the folder and all its subfolders. Creations, changes and renames
 * go through OnChanged and end in NcInfoFileChanged, while deletions end in NcInfoFileDeleted,
 * both only for paths IsProcessFile accepts. Without an existing folder no watcher is made, so no
 * event is ever raised and Dispose has nothing to do.
 */
using System;
using System.IO;
using Sylenix.Dental;

namespace talneZo.DataBinding
{
    /// <summary>
    /// Watches the calculation folder (setting "calculationpath") for NC info files and the
    /// ".progress" files a running calculation writes, and reports their changes and deletions
    /// with the file's path.
    /// </summary>
    public class ProcessFileWatcher : IDisposable
    {
        public delegate void NcInfoFileHandler(string filepath);

        public event NcInfoFileHandler NcInfoFileChanged;
        public event NcInfoFileHandler NcInfoFileDeleted;

        private FileSystemWatcher mWatcher;

        /// <summary>
        /// A missing AppGlobals instance or a setting that is not a string turns into null, and the
        /// other constructor's folder check handles that.
        /// </summary>
        public ProcessFileWatcher() : this(AppGlobals.Instance()?.GetValue("calculationpath") as string)
        {
        }

        public ProcessFileWatcher(string folder)
        {
            if (string.IsNullOrEmpty(folder) || !Directory.Exists(folder))
                return;
            mWatcher = new FileSystemWatcher(folder);
            mWatcher.IncludeSubdirectories = true;
            // LastWrite and Size make a file that keeps being written report as it grows, not only
            // when it is created.
            mWatcher.NotifyFilter = NotifyFilters.FileName | NotifyFilters.LastWrite | NotifyFilters.Size;
            mWatcher.Created += OnChanged;
            mWatcher.Changed += OnChanged;
            // For a rename, FullPath is the new name. A file renamed to *.calcxml therefore
            // reports as changed, while one renamed away from it raises nothing.
            mWatcher.Renamed += (s, e) => OnChanged(s, e);
            mWatcher.Deleted += OnDeleted;
            mWatcher.EnableRaisingEvents = true;
        }

        /// <summary>
        /// NC info files (*.calcxml) and progress files (*.progress).
        /// </summary>
        public static bool IsProcessFile(string filepath)
        {
            // The two extensions are compared differently: "a.CALCXML" matches, but "a.PROGRESS"
            // does not, because ".progress" must match in exact case.
            return filepath != null && (filepath.EndsWith(".calcxml", StringComparison.OrdinalIgnoreCase) ||
                                        filepath.EndsWith(".progress", StringComparison.Ordinal));
        }

        /// <summary>
        /// With no SynchronizingObject set, FileSystemWatcher raises its events on thread-pool
        /// threads, so subscribers are called off the UI thread.
        /// </summary>
        private void OnChanged(object sender, FileSystemEventArgs e)
        {
            if (IsProcessFile(e.FullPath))
                NcInfoFileChanged?.Invoke(e.FullPath);
        }

        private void OnDeleted(object sender, FileSystemEventArgs e)
        {
            if (IsProcessFile(e.FullPath))
                NcInfoFileDeleted?.Invoke(e.FullPath);
        }

        public void Dispose()
        {
            if (mWatcher != null)
            {
                // Events are turned off before disposing so that none arrive during teardown.
                // Nulling the field makes a second Dispose do nothing.
                mWatcher.EnableRaisingEvents = false;
                mWatcher.Dispose();
                mWatcher = null;
            }
        }
    }
}
