using fmHyperDentWPF.AppLogic;

namespace fmHyperDentCompact
{
    public partial class FmHyperDentCompactViewModel
    {
        private BottomDockMode mBottomDockSizeMode = BottomDockMode.Auto;

        /// <summary>
        /// How the bottom dock is sized: to its content, or by the user's splitter.
        /// </summary>
        public BottomDockMode BottomDockSizeMode
        {
            get { return mBottomDockSizeMode; }
            set
            {
                if (mBottomDockSizeMode != value)
                {
                    mBottomDockSizeMode = value;
                    NotifyPropertyChanged(nameof(BottomDockSizeMode));
                }
            }
        }

        /// <summary>
        /// Another view is shown: the scene offsets of the control bar apply to it.
        /// </summary>
        private void OnModelViewChanged(SceneView sceneView)
        {
            OnControlBarFocusChanged();
        }
    }
}
