/*
 * Keeps a static list of tasks so callers can start work in the background and later block until
 * every recorded task has finished.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace melreLor.AppLogic
{
    public sealed class BackgroundThreads
    {
        #region Private static fields
        private static readonly List<Task> mTasks = new List<Task>();
        #endregion

        #region Public static methods
        /// <summary>
        /// The task must not have been started yet, because Start throws on a running or finished
        /// task. A null task is ignored.
        /// </summary>
        public static void AddAndStart(Task task)
        {
            if (task == null)
            {
                return;
            }

            mTasks?.Add(task);
            task.Start();
        }

        public static void WaitAll()
        {
            // Copies the list to an array so the wait uses a fixed set. An empty set returns at
            // once, and faults from the tasks surface as an AggregateException from Task.WaitAll.
            Task[] tasks = mTasks?.ToArray();
            if (tasks.IsNullOrEmpty() == true)
            {
                return;
            }

            Task.WaitAll(tasks);
        }
        #endregion
    }
}
