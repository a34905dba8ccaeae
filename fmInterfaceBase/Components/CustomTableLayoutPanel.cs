using System.Windows.Forms;

namespace fmInterfaceBase.Components
{
    /// <summary>
    /// Double-buffered table layout whose layout can be suspended together with its child tables.
    /// </summary>
    public class CustomTableLayoutPanel : TableLayoutPanel
    {
        public CustomTableLayoutPanel()
        {
            DoubleBuffered = true;
        }

        /// <summary>
        /// Suspends the layout of the table and of the tables inside it.
        /// </summary>
        public void SuspendLayoutMode()
        {
            SuspendLayout();
            foreach (Control child in Controls)
                (child as CustomTableLayoutPanel)?.SuspendLayoutMode();
        }

        /// <summary>
        /// Resumes the layout of the inner tables, then of the table, and lays it out.
        /// </summary>
        public void ResumeLayoutMode()
        {
            foreach (Control child in Controls)
                (child as CustomTableLayoutPanel)?.ResumeLayoutMode();
            ResumeLayout(true);
        }
    }
}
