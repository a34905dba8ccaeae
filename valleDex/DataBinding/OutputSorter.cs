using System;
using System.Collections;

namespace valleDex.DataBinding
{
    /// <summary>
    /// The output list shows the batch started last first; batches never started come last, by
    /// sort index.
    /// </summary>
    public sealed class OutputSorter : IComparer
    {
        public int Compare(object x, object y)
        {
            BatchItem xItem = x as BatchItem;
            BatchItem yItem = y as BatchItem;
            int byStart = (yItem?.StartedTimestamp ?? DateTime.MinValue).CompareTo(xItem?.StartedTimestamp ?? DateTime.MinValue);
            return byStart != 0 ? byStart : (xItem?.SortIndex ?? 0).CompareTo(yItem?.SortIndex ?? 0);
        }
    }
}
