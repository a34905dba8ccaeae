using System.Collections.Generic;
using System.Windows.Forms;

using fmInterfaceBase.Commands;
using fmHyperDent.ToolBars;
using Sylenix.Dental;
using WeifenLuo.WinFormsUI.Docking;

namespace fmHyperDent
{
    /// <summary>
    /// The view tool strip of the main form.
    /// </summary>
    public partial class fmHyperDentForm
    {
        private HyperDentViewToolStrip mViewToolStrip;

        /// <summary>
        /// The view tool strip takes the items of the builder's "viewToolbar" and
        /// "viewHybridToolbar" strips.
        /// </summary>
        partial void InitializeViewToolStrip()
        {
            mViewToolStrip = new HyperDentViewToolStrip(uiToolBuilder, Model);
            mTopToolStripPanel.Join(mViewToolStrip);
        }
    }
}
