using System.ComponentModel;

namespace fmInterfaceBase.Commands
{
    public partial class Command
    {
        /// <summary>
        /// Creates the command's background worker: its work runs OnDoWork on a worker thread,
        /// its progress and end come back to OnProgressChanged and OnWorkerEnded.
        /// </summary>
        protected void InitBackgroundWorker()
        {
            Worker = new CommandWorker();
            Worker.DoWork += (s, e) => OnDoWork(e);
            Worker.ProgressChanged += (s, e) => OnProgressChanged(e);
            Worker.RunWorkerCompleted += (s, e) =>
            {
                OnWorkerEnded(e);
                Worker = null;
            };
        }

        protected virtual void OnDoWork(DoWorkEventArgs e)
        {
        }

        protected virtual void OnProgressChanged(ProgressChangedEventArgs e)
        {
        }

        protected virtual void OnWorkerEnded(RunWorkerCompletedEventArgs e)
        {
        }
    }

    public partial class CommandWorker
    {
        /// <summary>
        /// Starts the work; its argument is the progress value the work starts from.
        /// </summary>
        public void StartWorker(int startValue = 0)
        {
            Cancelled = false;
            RunWorkerAsync(startValue);
        }
    }
}
