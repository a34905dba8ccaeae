/*
 * Builds a tooltip section and passes a non-null batch to its DataContext when that is a
 * ToolTipBottomViewModel. Otherwise the bound values stay unset.
 */
using valleDex.Model;
using System.Windows.Controls;

namespace valleDex.Controls
{
    public partial class ToolTipBottomContent : UserControl
    {
        #region Constructor/Destructor
        public ToolTipBottomContent(BatchInfo batchInfo)
        {
            InitializeComponent();

            if (batchInfo == null)
                return;

            (DataContext as ToolTipBottomViewModel)?.SetBatchInfo(batchInfo);
        }
        #endregion Constructor/Destructor
    }
}
