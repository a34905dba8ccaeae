using System.Windows.Forms;
using BrightIdeasSoftware;

namespace fmInterfaceBase.Components
{
    /// <summary>
    /// The tree list of the interface: check marks follow user clicks only while UserCheck is
    /// set, and the list can be made read-only (no check changes, no editing) for a while.
    /// </summary>
    public class CustomTreeListView : TreeListView
    {
        public bool UserCheck { get; set; } = true;

        private bool mReadonly;
        private CellEditActivateMode mEditActivation;

        public void DisableReadonly()
        {
            if (mReadonly)
                return;
            mReadonly = true;
            mEditActivation = CellEditActivation;
            CellEditActivation = CellEditActivateMode.None;
        }

        public void ResetDisableReadonly()
        {
            if (!mReadonly)
                return;
            mReadonly = false;
            CellEditActivation = mEditActivation;
        }

        /// <summary>
        /// Gives the columns equal shares of the width.
        /// </summary>
        public void ResizeColumns()
        {
            if (Columns.Count == 0)
                return;
            foreach (ColumnHeader column in Columns)
                column.Width = ClientSize.Width / Columns.Count;
        }

        protected override void OnItemCheck(ItemCheckEventArgs ice)
        {
            if (mReadonly || (!UserCheck && (MouseButtons & MouseButtons.Left) != 0))
                ice.NewValue = ice.CurrentValue;
            base.OnItemCheck(ice);
        }
    }
}
