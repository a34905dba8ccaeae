using System.Drawing;
using System.Windows.Forms;

namespace fmInterfaceBase.Components
{
    /// <summary>
    /// Base of the information views (a property grid of the selected object's data): keeps
    /// the scale factor and the text column's width measure, adjusts the column when the view
    /// is resized once its grid is initialized, and saves the shown properties when the view is
    /// left.
    /// </summary>
    public class InfoPropertyGridView : UserControl
    {
        /// <summary>
        /// True until the view's handle exists; the column is not adjusted meanwhile.
        /// </summary>
        protected bool initializeGrid = true;

        /// <summary>
        /// True while the subclass rebuilds its rows.
        /// </summary>
        protected bool isInBuildMode = false;

        protected bool mHasBeenDisposed = false;

        /// <summary>
        /// Margin of the rows.
        /// </summary>
        protected int mSmallFactor = Globals.StandardControlMarginSize;

        /// <summary>
        /// Widest text of the rows shown; 0 after ClearRows.
        /// </summary>
        protected int mMaxTextWidth = 0;

        /// <summary>
        /// Limit of the text column's width and the width added to a text.
        /// </summary>
        protected int maxWidthContent = 200;
        protected int addWidthContent = 6;

        /// <summary>
        /// Factor the view has been scaled by (DPI, font).
        /// </summary>
        protected SizeF mCurrentScaleFactor = new SizeF(1f, 1f);

        /// <summary>
        /// Height all rows need; none in the base.
        /// </summary>
        public virtual int GetRowsTotalHeight()
        {
            return 0;
        }

        protected virtual void AdjustTextColumnWidth()
        {
        }

        /// <summary>
        /// Writes the shown properties back to their object; the base has none.
        /// </summary>
        protected virtual void SaveInfoProperties()
        {
        }

        /// <summary>
        /// Empties the rows: the base restarts its text width measure.
        /// </summary>
        protected virtual void ClearRows()
        {
            mMaxTextWidth = 0;
        }

        protected override void ScaleControl(SizeF factor, BoundsSpecified specified)
        {
            mCurrentScaleFactor = new SizeF(mCurrentScaleFactor.Width * factor.Width, mCurrentScaleFactor.Height * factor.Height);
            base.ScaleControl(factor, specified);
        }

        protected override void OnHandleCreated(System.EventArgs e)
        {
            base.OnHandleCreated(e);
            initializeGrid = false;
            AdjustTextColumnWidth();
        }

        protected override void OnSizeChanged(System.EventArgs e)
        {
            base.OnSizeChanged(e);
            if (!initializeGrid)
                AdjustTextColumnWidth();
        }

        protected override void OnLeave(System.EventArgs e)
        {
            SaveInfoProperties();
            base.OnLeave(e);
        }
    }
}
