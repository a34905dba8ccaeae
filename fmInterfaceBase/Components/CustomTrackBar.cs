using System.Windows.Forms;

namespace fmInterfaceBase.Components
{
    /// <summary>
    /// Track bar of the interface (no tick marks), in a control as high as the bar needs.
    /// </summary>
    public class CustomTrackBar : UserControl
    {
        public TrackBar TrackBar { get; } = new TrackBar { TickStyle = TickStyle.None, Dock = DockStyle.Fill };

        public CustomTrackBar()
        {
            Controls.Add(TrackBar);
            Height = ControlHeight;
        }

        public int Minimum
        {
            get { return TrackBar.Minimum; }
            set { TrackBar.Minimum = value; }
        }

        public int Value
        {
            get { return TrackBar.Value; }
            set { TrackBar.Value = value; }
        }

        public event System.EventHandler ValueChanged
        {
            add { TrackBar.ValueChanged += value; }
            remove { TrackBar.ValueChanged -= value; }
        }

        /// <summary>
        /// Height the track bar needs.
        /// </summary>
        public int ControlHeight => TrackBar.PreferredSize.Height + Padding.Vertical;
    }
}
