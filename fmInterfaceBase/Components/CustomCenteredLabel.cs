using System.Drawing;
using System.Windows.Forms;

namespace fmInterfaceBase.Components
{
    /// <summary>
    /// Label whose text is centred in it.
    /// </summary>
    public class CustomCenteredLabel : Label
    {
        public CustomCenteredLabel()
        {
            TextAlign = ContentAlignment.MiddleCenter;
        }
    }
}
