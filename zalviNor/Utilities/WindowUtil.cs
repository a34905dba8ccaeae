using System;
using System.Windows.Threading;

namespace zalviNor.Utilities
{
    public static class WindowUtil
    {
        /// <summary>
        /// Lets the dispatcher render everything queued so far before returning, so a change shows
        /// before a long operation on the UI thread starts.
        /// </summary>
        public static void WaitForRendering()
        {
            Dispatcher.CurrentDispatcher.Invoke(DispatcherPriority.ContextIdle, new Action(() => { }));
        }
    }
}
