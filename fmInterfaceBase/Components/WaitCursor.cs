/*
 * Show stores the current cursor and sets the wait cursor; Dispose puts the stored one back, so a
 * using block restores it even when an exception leaves the block.
 */
using System;
using System.Windows.Forms;

namespace fmInterfaceBase.Components
{
    /// <summary>
    /// Shows the wait cursor until disposed: using (WaitCursor.Show()) { ... }.
    /// </summary>
    public sealed class WaitCursor : IDisposable
    {
        private readonly Cursor mPrevious;

        private WaitCursor()
        {
            mPrevious = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
        }

        public static WaitCursor Show()
        {
            return new WaitCursor();
        }

        public void Dispose()
        {
            // If no cursor was current, the default cursor is set.
            Cursor.Current = mPrevious ?? Cursors.Default;
        }
    }
}
