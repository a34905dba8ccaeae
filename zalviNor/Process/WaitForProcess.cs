using System;
using System.ComponentModel;
using System.Windows;
using Sylenix.Utils;

namespace zalviNor.Process
{
    /// <summary>
    /// Asks whether the user has cancelled the running work.
    /// </summary>
    public delegate bool IsCancelledFunc();

    /// <summary>
    /// Reports the progress of running work in percent, with an optional status text.
    /// </summary>
    public delegate void ReportProgressAction(int percent, LocString message);

    /// <summary>
    /// Outcome of a process that its work sets and its completion reads.
    /// </summary>
    public class ProcessMessage
    {
        public bool Success { get; private set; } = true;
        public string Message { get; private set; } = string.Empty;

        public void SetInfo(bool success, string message)
        {
            Success = success;
            Message = message ?? string.Empty;
        }
    }

    /// <summary>
    /// Runs DoWork on a background thread while the given element is blocked (ProcessPanel), then
    /// raises RunWorkerCompleted on the UI thread.
    /// </summary>
    public class WaitForProcess : IDisposable
    {
        private readonly BackgroundWorker mWorker = new BackgroundWorker();
        private readonly FrameworkElement mElement;
        private ProcessPanel mPanel;

        public event DoWorkEventHandler DoWork;
        public event RunWorkerCompletedEventHandler RunWorkerCompleted;

        public WaitForProcess() : this(null)
        {
        }

        public WaitForProcess(FrameworkElement element)
        {
            mElement = element;
            mWorker.DoWork += OnDoWork;
            mWorker.RunWorkerCompleted += OnRunWorkerCompleted;
        }

        /// <summary>
        /// Blocks the element; the model view is kept for the program in ModelView.
        /// </summary>
        public WaitForProcess(FrameworkElement element, object modelView) : this(element)
        {
            ModelView = modelView;
        }

        public object ModelView { get; }

        public ProcessMessage ProcessMessage { get; } = new ProcessMessage();

        public void StartWorker()
        {
            mPanel = new ProcessPanel(mElement);
            mWorker.RunWorkerAsync();
        }

        private void OnDoWork(object sender, DoWorkEventArgs e)
        {
            DoWork?.Invoke(this, e);
        }

        private void OnRunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            mPanel?.Dispose();
            mPanel = null;
            if (e.Error != null)
            {
                ProcessMessage.SetInfo(false, e.Error.Message);
            }
            RunWorkerCompleted?.Invoke(this, e);
        }

        public void Dispose()
        {
            mPanel?.Dispose();
            mPanel = null;
            mWorker.Dispose();
        }
    }
}
