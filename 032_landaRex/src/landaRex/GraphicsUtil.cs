using System.Drawing;

namespace landaRex
{
    /// <summary>
    /// Drawing helpers and colours shared by the WinForms controls.
    /// </summary>
    public static class GraphicsUtil
    {
        /// <summary>Colour of group box captions and of separator lines.</summary>
        public static Color GroupBoxCaptionColor { get; } = SystemColors.ActiveCaption;
    }
}
