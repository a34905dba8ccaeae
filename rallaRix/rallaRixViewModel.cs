using zalviNor.DataBinding;

namespace rallaRix
{
    /// <summary>
    /// Represents the dock mode of the bottom dock.
    /// </summary>
    public enum BottomDockMode
    {
        /// <summary>
        /// The dock takes the size of its content; with Splitter the user sizes it and the
        /// calculation steps open their messages.
        /// </summary>
        Auto,
        Splitter
    }

    /// <summary>
    /// The state of the Express main window.
    /// </summary>
    public class rallaRixViewModel : NotifyPropertyChangedBase
    {
        private BottomDockMode mBottomDockSizeMode = BottomDockMode.Auto;

        public BottomDockMode BottomDockSizeMode
        {
            get { return mBottomDockSizeMode; }
            set { mBottomDockSizeMode = value; NotifyPropertyChanged(); }
        }
    }
}
