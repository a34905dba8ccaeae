/*
 * Keeps an 8-byte native observer attached to the unmanaged log object while a DoWrite handler
 * exists; releaseObserver detaches and then frees it, and both checkObserverRequired and
 * cleanupObserver go through it.
 */
namespace Sylenix.Utils
{
    /// <summary>
    /// The native observer calls DoWrite back when the log object writes its data file.
    /// </summary>
    public unsafe partial class LogObj
    {
        private void setupObserver()
        {
            this.mpObserver = (logObjObserver*)Module1.@new(8UL);
            Module1.AttachObserver(this.Unmanaged(), this.mpObserver, this);
        }

        private void checkObserverRequired()
        {
            if (this.mpLogObjDoWrite == null)
                this.releaseObserver();
        }

        private void releaseObserver()
        {
            if (this.mpObserver == null)
                return;
            Module1.DetachObserver(this.Unmanaged(), this.mpObserver);
            Module1.delete(this.mpObserver, 8UL);
            // Nulling the pointer makes any later release return early at the null check.
            this.mpObserver = null;
        }

        private void cleanupObserver() => this.releaseObserver();
    }
}
