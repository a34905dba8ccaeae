using System.Windows.Forms;

namespace fmInterfaceBase.Toolbars
{
    /// <summary>
    /// Status strip at the bottom of a main window; it shows the running command's information line.
    /// </summary>
    public class InterfaceBaseStatusStrip : StatusStrip
    {
        private readonly ToolStripStatusLabel mInfoLabel = new ToolStripStatusLabel { Spring = true, TextAlign = System.Drawing.ContentAlignment.MiddleLeft };

        public InterfaceBaseStatusStrip()
        {
            Items.Add(mInfoLabel);
            Commands.CommandContext.CommandInfoText.UpdateText += OnUpdateText;
        }

        private void OnUpdateText(string infoText)
        {
            mInfoLabel.Text = infoText;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                Commands.CommandContext.CommandInfoText.UpdateText -= OnUpdateText;
            base.Dispose(disposing);
        }
    }
}
