using System.Collections.Generic;

using fmInterfaceBase.Windows.Panels;

namespace fmHyperDent.Components
{
    /// <summary>
    /// One batch of check changes in a relation list: the rows to change, started by the row the
    /// user clicked. Every row's check event is recorded; when all rows of the batch are
    /// recorded, the batch has ended.
    /// </summary>
    public sealed class CheckInfo
    {
        private readonly List<object> mPending = new List<object>();

        /// <summary>
        /// The rows of the last batch (a List&lt;object&gt;).
        /// </summary>
        public IList<object> CheckCollection { get; private set; } = new List<object>();

        /// <summary>
        /// The row whose check started the batch.
        /// </summary>
        public RelationItem Source { get; private set; }

        /// <summary>
        /// True when the batch checks its rows, false when it unchecks them.
        /// </summary>
        public bool CheckValid { get; private set; }

        public bool CheckHasEnded => mPending.Count == 0;

        /// <summary>
        /// Starts a batch over the rows; the source row's own check is recorded at once.
        /// </summary>
        public void StartCheck(List<object> rows, RelationItem source, bool valid)
        {
            CheckCollection = new List<object>(rows);
            mPending.Clear();
            mPending.AddRange(rows);
            Source = source;
            CheckValid = valid;
            CheckItem(source);
        }

        public void CheckItem(RelationItem row)
        {
            mPending.Remove(row);
        }
    }
}
