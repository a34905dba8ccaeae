/*
 * A list view row that stores a validation state and derives its check box from it, so setting the
 * state also sets the row's checked mark.
 */
using System.Windows.Forms;
using fmInterfaceBase.Windows.Panels;

namespace fmInterfaceBase.Components
{
    /// <summary>
    /// Define to change the checked state details on the listviewItem
    /// </summary>
    public sealed class CustomListViewItem : ListViewItem
    {
        /// <summary>
        /// Starts as Invalid, but Checked is only synced from the state once the property setter
        /// runs.
        /// </summary>
        ValidState mValidationState = ValidState.Invalid;

        public CustomListViewItem()
        {
        }

        public CustomListViewItem(string text)
            : base(text)
        {
        }

        public ValidState ValidationState
        {
            get { return mValidationState; }
            set 
            { 
                mValidationState = value;
                // Any state whose numeric value is nonzero checks the row; zero unchecks it.
                Checked = (uint)mValidationState != 0;
            }
        }
    }
}
