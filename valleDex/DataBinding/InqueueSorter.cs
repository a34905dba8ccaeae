/*
 * Sorts BatchItems by ascending SortIndex; nulls and other objects count as 0. For example,
 * indices 5 and 3 give 2, so x sorts after y.
 */
using System.Collections;

namespace valleDex.DataBinding
{
    public sealed class InqueueSorter : IComparer
    {
        #region interface IComparer

        public int Compare(object x, object y)
        {
            BatchItem xItem = x as BatchItem;
            BatchItem yItem = y as BatchItem;
            return (int)((xItem?.SortIndex ?? 0) - (yItem?.SortIndex ?? 0));
        }

        #endregion
    }
}
