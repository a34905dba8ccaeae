/*
 * Runs ReloadData on a one-shot timer that fires almost at once after construction, then re-arms
 * itself with RefreshTimerInterval after each reload. Manual reloads detach and stop the current
 * timer and reload under the same lock, and Reload then starts a fresh timer. Subclasses report
 * changes through NotifyDataChanged.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Timers;

namespace landaRex
{
    /// <summary>
    /// The BaseDynamicData is inherited by all
    /// dynamic forms that require polling.
    /// </summary>
    public abstract class BaseDynamicData
    {
        //guards reloads in this multi threaded
        //environment
        private readonly object mLockObject = new object();
        private Timer mTimer;

        public abstract int RefreshTimerInterval { get; }

        protected abstract void ReloadData();

        protected BaseDynamicData()
        {
            // The smallest positive interval makes the first reload run almost immediately.
            mTimer = new Timer { AutoReset = false, Interval = double.Epsilon};
            mTimer.Elapsed += OnElapsed;
            mTimer.Start();

        }

        private void OnElapsed(Object sender, ElapsedEventArgs e)
        {
            //don't want two threads in here at once.
            lock(mLockObject)
            {
			    try
			    {
                    ReloadData();
			    }
                catch (Exception)
                {
                }
                
                // With AutoReset off, setting Interval on a timer that has run before raises
                // Elapsed once more, so this line schedules the next poll.
                mTimer.Interval = RefreshTimerInterval;
            }

        }

        public event DataChangedEventHandler DataChanged;

        public void Reload()
        {
            ReloadAndPauseUpdate();
            lock (mLockObject)
            {
                mTimer = new Timer { AutoReset = false};
                mTimer.Elapsed += OnElapsed;
                mTimer.Interval = RefreshTimerInterval;
                mTimer.Start();
            }
        }

        public void ReloadAndPauseUpdate()
        {
            lock (mLockObject)
            {
                // Once detached, the old timer triggers no more reloads even if it is re-armed.
                mTimer.Elapsed -= OnElapsed;
                mTimer.Stop();
                ReloadData();
            }
        }


        public Task ReloadAsync()
        {
            // Runs Reload on the thread pool, so callers are not blocked.
            var task = new Task(Reload);
            task.Start();
            return task;
        }

        protected void NotifyDataChanged(DataChangedEventType type, IEnumerable<Object> items)
        {
            // Listeners are told only when there are items.
            if (items.IsNullOrEmpty())
                return;
            DataChanged?.Invoke(this, new DataChangedEventArgs(type, items));
        }
    }
}
