using System.Windows.Forms;

namespace fmInterfaceBase.Components
{
    /// <summary>
    /// The tool tips of the interface.
    /// </summary>
    public static class CustomToolTip
    {
        /// <summary>
        /// A tool tip with the interface's common timing, shown also when its form is inactive.
        /// </summary>
        public static ToolTip CreateCommonToolTip()
        {
            return new ToolTip
            {
                AutoPopDelay = 10000,
                InitialDelay = 500,
                ReshowDelay = 100,
                ShowAlways = true,
            };
        }
    }
}
