using System;
using System.Drawing;
using System.Windows.Forms;

using fmInterfaceBase.Components;

namespace fmHyperDent.Dialogs.Blank.NewBlankDialog
{
    /// <summary>
    /// Base of the panels that choose the blank type of a new blank: a table of four rows
    /// (label and input) the derived panels fill, and the scaling panel below it.
    /// </summary>
    public class BlankSelectionPanel : UserControl
    {
        public delegate void BlankTypeChangedEventHandler();

        public event BlankTypeChangedEventHandler BlankTypeChangedEvent;

        protected CustomTableLayoutPanel CustomTableLayoutPanelBlank;

        private BlankScalingPanel mBlankScalingPanel;

        public BlankSelectionPanel()
        {
            CustomTableLayoutPanelBlank = new CustomTableLayoutPanel();
            CustomTableLayoutPanelBlank.Dock = DockStyle.Top;
            CustomTableLayoutPanelBlank.ColumnCount = 2;
            CustomTableLayoutPanelBlank.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 40F));
            CustomTableLayoutPanelBlank.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 60F));
            CustomTableLayoutPanelBlank.RowCount = 4;
            for (int i = 0; i < 4; i++)
                CustomTableLayoutPanelBlank.RowStyles.Add(new RowStyle(SizeType.Absolute, fmInterfaceBase.Globals.CustomTableLayoutPanelRowHeight));
            CustomTableLayoutPanelBlank.Height = (int)landaRex.ControlUtil.GetTableAbsoluteHeight(CustomTableLayoutPanelBlank);

            mBlankScalingPanel = new BlankScalingPanel();
            mBlankScalingPanel.Dock = DockStyle.Top;
            mBlankScalingPanel.Visible = false;

            Controls.Add(mBlankScalingPanel);
            Controls.Add(CustomTableLayoutPanelBlank);
            Load += new EventHandler(BlankSelectionPanel_Load);
        }

        /// <summary>
        /// Scale factors of the blank; a caller may put another panel in its place.
        /// </summary>
        public BlankScalingPanel BlankScalingPanel
        {
            get { return mBlankScalingPanel; }
            set { mBlankScalingPanel = value; }
        }

        protected virtual void BlankSelectionPanel_Load(object sender, EventArgs e)
        {
            CustomTableLayoutPanelBlank.Height = (int)landaRex.ControlUtil.GetTableAbsoluteHeight(CustomTableLayoutPanelBlank);
        }

        /// <summary>
        /// Tells the listeners that another blank type is chosen.
        /// </summary>
        protected void BlankTypeChanged()
        {
            BlankTypeChangedEvent?.Invoke();
        }

        /// <summary>
        /// Height of the visible rows, with the scaling panel while it is shown here.
        /// </summary>
        public int GetPanelHeight()
        {
            int height = (int)landaRex.ControlUtil.GetTableAbsoluteHeight(CustomTableLayoutPanelBlank);
            if (mBlankScalingPanel != null && mBlankScalingPanel.Visible && mBlankScalingPanel.Parent == this)
                height += mBlankScalingPanel.GetPanelHeight();
            return height;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                Load -= new EventHandler(BlankSelectionPanel_Load);
            base.Dispose(disposing);
        }
    }
}
