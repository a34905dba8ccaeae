using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Input;

namespace alroTia.Interaction.WPF
{
    /// <summary>
    /// Static class for caching cursors so that only one cursor instance of the
    /// same curosr file type will be created
    /// </summary>
    public class CursorCache : IDisposable
    {
        /// <summary>
        /// Contains all the cached cursors
        /// </summary>
        public static CursorCache mCursorCache;

        /// <summary>
        /// Keys are the path strings exactly as passed, compared case-sensitively. Two spellings of
        /// the same file therefore get separate Cursor instances.
        /// </summary>
        private IDictionary<string, Cursor> mCursors;
        private bool disposed;

        /// <summary>
        /// Gets the static CursorCache object that holds all the cursors
        /// </summary>
        public static CursorCache Cache { get
        {
            if (mCursorCache == null)
            {
                mCursorCache = new CursorCache();
            }

            return mCursorCache;
        }}

        /// <summary>
        /// Gets a dctionary of cached cursors
        /// </summary>
        public IDictionary<string, Cursor> Cursors { get { return mCursors; } }

        /// <summary>
        /// Initializes a new instance of the CursorCache class
        /// </summary>
        private CursorCache()
        {
            mCursors = new Dictionary<string, Cursor>(); 
        }

        ~CursorCache()
        {
            // With false, ReleaseCache is skipped, so cursors are disposed only through an
            // explicit Dispose call.
            Dispose(false);
        }

        /// <summary>
        /// Disposes this object to free up its unmanages resources
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Releases the unmanaged resources used by this object
        /// </summary>
        /// <param name="disposing">flag that indicates whether the function should be called directly</param>
        protected virtual void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                    ReleaseCache();   
                }

                // Note disposing is done.
                disposed = true;
            }
        }

        /// <summary>
        /// Releases all the active cursors in the cache
        /// </summary>
        private void ReleaseCache()
        {
            if (Cursors != null)
            {
                foreach (Cursor cursor in Cursors.Values)
                {
                    if (cursor != null)
                    {
                        cursor.Dispose();
                    }
                }

                // Cleared so disposed cursors are never handed out again. The static field still
                // refers to this instance, so later GetCursor calls refill it.
                Cursors.Clear();
            }
        }

        /// <summary>
        /// Returns the cursor instance specified by the filename if it exists
        /// in the cache, otherwise return a new cursor instance
        /// </summary>
        /// <param name="filePath">absolute path to a cursor file</param>
        /// <returns>cursor instance specifed by the filename</returns>
        public static Cursor GetCursor(string filePath)
        {
            // A null path throws from TryGetValue before any file check. Null entries are treated
            // as misses.
            Cursor cursor = null;

            if (Cache != null && Cache.Cursors != null &&
                Cache.Cursors.TryGetValue(filePath, out cursor) && cursor != null)
            {
                return cursor;
            }

            // A missing file returns null and caches nothing, so the file is checked again on
            // every call. A file that is not a valid cursor throws here, before anything is
            // cached.
            cursor = File.Exists(filePath) ? new Cursor(filePath) : null;

            if (cursor != null  && Cache != null && Cache.Cursors != null)
            {
                Cache.Cursors.Add(filePath, cursor);
            }

            return cursor;
        }
    }
}
