using System.Windows.Forms;

namespace fmInterfaceBase.Toolbars
{
    /// <summary>
    /// Status bar at the bottom of a main window: a control holding the status strip with a
    /// progress bar, an empty spring, the running command's information line and the view
    /// direction. Derived strips choose which of these items the strip shows.
    /// </summary>
    public class InterfaceBaseStatusStrip : UserControl
    {
        protected StatusStrip mStatusStrip;
        protected ToolStripProgressBar mToolStripProgressBar;
        protected ToolStripStatusLabel mLabelEmptySpace;
        protected ToolStripStatusLabel mToolStripInformation;
        protected ToolStripStatusLabel mToolStripViewVector;
        protected bool mHasBeenDisposed = false;

        public InterfaceBaseStatusStrip()
        {
            mStatusStrip = new StatusStrip { Dock = DockStyle.Fill, SizingGrip = false };
            mToolStripProgressBar = new ToolStripProgressBar { Visible = false };
            mLabelEmptySpace = new ToolStripStatusLabel { Spring = true };
            mToolStripInformation = new ToolStripStatusLabel { TextAlign = System.Drawing.ContentAlignment.MiddleLeft };
            mToolStripViewVector = new ToolStripStatusLabel();
            mStatusStrip.Items.Add(mToolStripProgressBar);
            mStatusStrip.Items.Add(mLabelEmptySpace);
            mStatusStrip.Items.Add(mToolStripInformation);
            Controls.Add(mStatusStrip);
            Commands.CommandContext.CommandInfoText.UpdateText += OnUpdateText;
        }

        /// <summary>
        /// The control stays as tall as its strip, whose height follows its items and images.
        /// </summary>
        protected override void OnLayout(LayoutEventArgs e)
        {
            Height = mStatusStrip.GetPreferredSize(new System.Drawing.Size(Width, 0)).Height;
            base.OnLayout(e);
        }

        private void OnUpdateText(string infoText)
        {
            mToolStripInformation.Text = infoText;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                Commands.CommandContext.CommandInfoText.UpdateText -= OnUpdateText;
            base.Dispose(disposing);
        }
    }
}
