using zalviNor.DataBinding;

namespace alroTia.Controls
{
    /// <summary>
    /// One step of a wizard as a WizardStepButton shows it: label, image and whether it can be
    /// chosen (also while a command runs).
    /// </summary>
    public class ProgressItem : NotifyPropertyChangedBase
    {
        private string mLabel = string.Empty;
        private string mImageSrc = string.Empty;
        private bool mIsEnabled = true;

        public string Label
        {
            get { return mLabel; }
            set { if (mLabel != value) { mLabel = value; NotifyPropertyChanged(); } }
        }

        public string ImageSrc
        {
            get { return mImageSrc; }
            set { if (mImageSrc != value) { mImageSrc = value; NotifyPropertyChanged(); } }
        }

        public bool IsEnabled
        {
            get { return mIsEnabled; }
            set { if (mIsEnabled != value) { mIsEnabled = value; NotifyPropertyChanged(); } }
        }

        /// <summary>
        /// The step may be chosen while a command runs.
        /// </summary>
        public bool EnabledDuringCommands { get; set; }

        public virtual void Destroy()
        {
        }
    }
}
