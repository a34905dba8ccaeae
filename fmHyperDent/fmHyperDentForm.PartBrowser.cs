using System.Collections.Generic;
using System.Windows.Forms;

using fmInterfaceBase.Commands;
using fmHyperDent.ToolBars;
using Sylenix.Dental;
using WeifenLuo.WinFormsUI.Docking;

namespace fmHyperDent
{
    /// <summary>
    /// The part browser of the main form.
    /// </summary>
    public partial class fmHyperDentForm
    {
        private FormPartList mPartList;

        /// <summary>
        /// The part browser docked beside the model view.
        /// </summary>
        public FormPartList BlankPartBrowser => mPartList;

        partial void InitializePartBrowser()
        {
            mPartList = new FormPartList();
            mPartList.Model = Model;
            mPartList.Show(mDockPanel, DockState.DockLeft);
        }

        partial void UpdatePartBrowser()
        {
            mPartList?.UpdateSelectedObjectInfo();
        }
    }
}
