using System;
using System.Collections;
using System.Windows.Forms;
using fmInterfaceBase.Windows.Panels;

namespace fmInterfaceBase.Components
{
    /// <summary>
    /// this class is an Implementation of the 'IComparer' interface
    /// </summary>
    public sealed class ColumnSorter : IComparer
    {
        public int mColumnIndex = 0;
        private SortOrder mSortOrder = SortOrder.Ascending;

        /// <summary>
        /// Get or set the number of the column to which to apply the sorting.
        /// </summary>
        public int ColumnIndex
        {
            get { return mColumnIndex; }
            set { mColumnIndex = value; }
        }

        /// <summary>
        /// Get or set the order of sorting.
        /// </summary>
        public SortOrder SortOrder
        {
            get { return mSortOrder; }
            set { mSortOrder = value; }
        }

        /// <summary>
        /// Flip order of sort
        /// </summary>
        public void FlipOrder()
        {
            mSortOrder = mSortOrder == SortOrder.Descending ? SortOrder.Ascending : SortOrder.Descending;
        }

        /// <summary>
        /// Private method, compares two strings.
        /// </summary>
        private int CompareString(string a, string b)
        {
            // Descending swaps the arguments instead of negating the result, so equal strings
            // still give 0.
            return mSortOrder == SortOrder.Ascending ? String.Compare(a, b) : String.Compare(b, a);
        }

        /// <summary>
        /// Provides comparison function for ListViewItems by values of the colun.
        /// </summary>
        /// <param name="x">ListViewItem object to be compared.</param>
        /// <param name="y">ListViewItem object to be compared to.</param>
        /// <returns>Return a positive value if a sorts after b, a negative value if a sorts before b, and 0 if a is equal to b.</returns>
        public Int32 Compare(Object x, Object y)
        {
            ListViewItem a, b;

            a = (ListViewItem)x;
            b = (ListViewItem)y;

            // A row that is not a ListViewItem throws on the cast; a null row compares equal to
            // anything.
            if (a == null || b == null)
                return 0;

            // Rows for an unset relation are always placed first regardless of sort order; two
            // such rows compare as -1 both ways, so their mutual order is not fixed.
            if (IsSpecialItem(a))
                return -1;

            if (IsSpecialItem(b))
                return 1;

            int compareResult;
            // Ties on the chosen column fall through to the other columns in index order, skipping
            // the chosen one, until one differs or the subitems run out.
            compareResult = CompareString(a.SubItems[mColumnIndex].Text, b.SubItems[mColumnIndex].Text);

            if (compareResult == 0)
            {
                //try next subitem if equal
                int i = (mColumnIndex == 0) ? 1 : 0;

                // The loop bound uses only the count of a, so b must have at least as many
                // subitems or indexing throws.
                while ((compareResult == 0) && (i < a.SubItems.Count))
                {
                    compareResult = CompareString(a.SubItems[i].Text, b.SubItems[i].Text);

                    i++;
                    // Skips the sorted column, already compared above; with column 0 the scan
                    // starts at 1.
                    if (i == mColumnIndex)
                        i++;
                }
            }
            return compareResult;
        }

        /// <summary>
        /// Keeps rows without a relation object out of the sorting by placing them first.
        /// </summary>
        /// <param name="lvItem"></param>
        /// <returns>Return true, if the given item should not be sorted. Otherwise false.</returns>
        public static bool IsSpecialItem(ListViewItem lvItem)
        {
            if (lvItem == null)
                return false;

            if (lvItem.Tag == null)
                return false;

            // Only a RelationItem tag whose RelationObject is null marks a special row; any other
            // tag is sorted normally.
            if (lvItem.Tag is RelationItem)
            {
                RelationItem relItem = lvItem.Tag as RelationItem;
                if (relItem != null)
                {
                    if (relItem.RelationObject == null)
                        return true;
                }
            }

            return false;
        }
    }
}
