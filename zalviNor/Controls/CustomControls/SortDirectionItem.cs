/*
 * Wraps a sort direction, set once at construction and read-only afterwards, so a list can display
 * it as a translated label.
 */
using System.ComponentModel;
using zalviNor.Utilities;

namespace zalviNor.Controls.CustomControls
{
    public class SortDirectionItem
    {
        public ListSortDirection SortDirection
        {
            get { return mSortDirection; }
        }

        public SortDirectionItem(ListSortDirection sortDirection)
        {
            mSortDirection = sortDirection;
        }

        public override string ToString()
        {
            // Any value other than Ascending, including Descending, yields the descending text.
            if (SortDirection == ListSortDirection.Ascending)
                return MultiLanguageUtil.TranslateStringID("List_SortAscending", "Sort ascending");
            return MultiLanguageUtil.TranslateStringID("List_SortDescending", "Sort descending");
        }

        private ListSortDirection mSortDirection;
    }
}
