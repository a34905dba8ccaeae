using System.ComponentModel;

namespace fmInterfaceBase.Commands
{
    /// <summary>
    /// Background worker of a command. CancelWorker only sets the flag that the work loop checks.
    /// </summary>
    public partial class CommandWorker : BackgroundWorker
    {
        public CommandWorker()
        {
            WorkerReportsProgress = true;
            WorkerSupportsCancellation = true;
        }

        public bool Cancelled { get; private set; }

        public void CancelWorker()
        {
            Cancelled = true;
            CancelAsync();
        }
    }
}
