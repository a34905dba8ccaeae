/*
 * Registers tasks in one shared static list and starts them, so WaitAll can later block until
 * every task registered so far has finished.
 */
using System.Threading.Tasks;
using System.Collections.Generic;

namespace melreLor.AppLogic
{
  public sealed class BackgroundThreads
  {
    private static readonly List<Task> mTasks = new List<Task>();

    public static
      void AddAndStart(Task task)
    {
      if( task == null )
      {
        return;
      }
      mTasks?.Add( task );
      task.Start();
    }

    public
      static void WaitAll()
    {
      Task[] taskArr = mTasks?.ToArray();
      if( taskArr.IsNullOrEmpty() == true )
      {
        return;
      }
      Task.WaitAll( taskArr );
    }
  }
}
