using System.Collections.Generic;
using System.Windows.Forms;

using fmInterfaceBase.Commands;
using fmHyperDent.ToolBars;
using Sylenix.Dental;
using WeifenLuo.WinFormsUI.Docking;

namespace fmHyperDent
{
    /// <summary>
    /// The operation tool strip and the logo of the main form.
    /// </summary>
    public partial class fmHyperDentForm
    {
        private HyperDentOperationToolStrip mOperationToolStrip;
        private HyperDentRightAlignLogoToolStrip mLogoToolStrip;

        /// <summary>
        /// The operation tool strip takes the items of the builder's "operationToolbar" and
        /// related strips.
        /// </summary>
        partial void InitializeToolStrips()
        {
            mOperationToolStrip = new HyperDentOperationToolStrip(uiToolBuilder, Model);
            mLogoToolStrip = new HyperDentRightAlignLogoToolStrip();
            mTopToolStripPanel.Join(mLogoToolStrip);
            mTopToolStripPanel.Join(mOperationToolStrip);
        }
    }
}
