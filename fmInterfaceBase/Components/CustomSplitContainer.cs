/*
 * Split container that turns on double buffering when constructed, reducing flicker while its
 * panels repaint.
 */
using System.Windows.Forms;

namespace fmInterfaceBase.Components
{
    /// <summary>
    /// Double-buffered split container.
    /// </summary>
    public class CustomSplitContainer : SplitContainer
    {
        public CustomSplitContainer()
        {
            DoubleBuffered = true;
        }
    }
}
