/*
 * Wraps a wizard step for binding and turns its Status changes into a ProgressBarShown flag. The
 * flag is true only while the step is Processing.
 */
using fensaNor.Wizard;
using zalviNor.DataBinding;
using System.ComponentModel;

namespace fensaNor.Controls
{
    public class WizardStepViewModel : NotifyPropertyChangedBase
    {
        private bool mProgressBarShown;

        public WizardStepViewModel(WizardStep step)
        {
            Step = step;

            if (Step != null)
            {
                Step.PropertyChanged += OnPropertyChanged;
            }
        }

        /// <summary>
        /// Unsubscribes from the step's PropertyChanged, so the step no longer holds this object
        /// through the handler.
        /// </summary>
        public void Release()
        {
            if (Step != null)
            {
                Step.PropertyChanged -= OnPropertyChanged;
            }
        }

        public WizardStep Step { get; }

        public bool ProgressBarShown
        {
            get { return mProgressBarShown; }
            set
            {
                if (mProgressBarShown != value)
                {
                    mProgressBarShown = value;
                    NotifyPropertyChanged("ProgressBarShown");
                }
            }
        }

        private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "Status")
            {  
                // Other property names are ignored. The flag raises its own notification only when
                // its value actually changes.
                ProgressBarShown = Step?.Status == eStepStatus.Processing;
            }
        }
    }
}
