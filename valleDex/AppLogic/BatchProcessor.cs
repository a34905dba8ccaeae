using System.Collections.Specialized;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using valleDex.DataBinding;
using valleDex.Model;

namespace valleDex.AppLogic
{
  public enum BatchProcessorState
  {
    Undefined,
    Playing,
    Paused
  }

  /// <summary>
  /// Works through the in-queue: while playing, the pending batch with the lowest sort index is
  /// processed as soon as no other batch is processing. Pausing lets a running batch finish.
  /// Status changes come from the processing thread; the events are raised on the UI thread.
  /// </summary>
  public static class BatchProcessor
  {
    public delegate void StateChangedEvent(BatchProcessorState state);
    public delegate void RunningProcessesCountChangedEvent(int runningProcessesCount);
    public delegate void BatchFinishedEvent(BatchItem batchItem);

    public static event StateChangedEvent StateChanged;
    public static event RunningProcessesCountChangedEvent RunningProcessesCountChanged;
    public static event BatchFinishedEvent BatchFinished;

    private static BatchProcessorState sState = BatchProcessorState.Paused;

    static BatchProcessor()
    {
      BatchItems.CollectionChanged += OnCollectionChanged;
    }

    public static ObservableCollection<BatchItem> BatchItems { get; } = new ObservableCollection<BatchItem>();

    public static BatchProcessorState State
    {
      get => sState;
      private set
      {
        if (sState == value)
          return;
        sState = value;
        StateChanged?.Invoke(value);
      }
    }

    public static int RunningProcessesCount => BatchItems.Count(b => b.Status == ProcessingStatus.Processing);

    public static void Play()
    {
      State = BatchProcessorState.Playing;
      ProcessNext();
    }

    public static void Pause()
    {
      State = BatchProcessorState.Paused;
    }

    /// <summary>
    /// True when a batch was started.
    /// </summary>
    private static bool ProcessNext()
    {
      if (State != BatchProcessorState.Playing || RunningProcessesCount > 0)
        return false;

      BatchItem next = BatchItems.Where(b => b.ProcessCommand.CanExecute(null)).OrderBy(b => b.SortIndex).FirstOrDefault();
      next?.ProcessCommand.Execute(null);
      return next != null;
    }

    private static void OnCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
    {
      e.OldItems?.OfType<BatchItem>().ToList().ForEach(b => b.PropertyChanged -= OnPropertyChanged);
      e.NewItems?.OfType<BatchItem>().ToList().ForEach(b => b.PropertyChanged += OnPropertyChanged);
      ProcessNext();
    }

    /// <summary>
    /// A batch entering or leaving Processing changes the running count; one leaving it has
    /// finished, and the next one starts.
    /// </summary>
    private static void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
    {
      BatchItem batchItem = sender as BatchItem;
      if (batchItem == null || e.PropertyName != nameof(BatchItem.Status))
        return;

      App.Instance.Dispatch(() =>
      {
        if (batchItem.Status == ProcessingStatus.Processing)
        {
          RunningProcessesCountChanged?.Invoke(RunningProcessesCount);
          return;
        }

        bool finished = batchItem.Status == ProcessingStatus.Success || batchItem.Status == ProcessingStatus.Failed || batchItem.Status == ProcessingStatus.CannotProcess;
        if (finished)
          BatchFinished?.Invoke(batchItem);
        // While the next batch starts, the count is not reported as 0 (all batches done).
        if (!ProcessNext() && finished)
          RunningProcessesCountChanged?.Invoke(RunningProcessesCount);
      });
    }
  }
}
