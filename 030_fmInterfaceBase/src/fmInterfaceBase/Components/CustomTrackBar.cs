using System.Windows.Forms;

namespace fmInterfaceBase.Components
{
    /// <summary>
    /// Track bar of the interface (no tick marks).
    /// </summary>
    public class CustomTrackBar : TrackBar
    {
        public CustomTrackBar()
        {
            TickStyle = TickStyle.None;
        }
    }
}
