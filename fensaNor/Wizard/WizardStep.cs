/*
 * Base for wizard steps. It holds the bindable title, description, status and progress values,
 * each raising PropertyChanged only when its value actually changes, plus empty Start and Stop
 * hooks. Subclasses report completion through Ended, which sets progress to 100 and raises the
 * static StepFinished event with the finished step.
 */
using System.ComponentModel;
using zalviNor.DataBinding;

namespace fensaNor.Wizard
{
    public abstract class WizardStep : NotifyPropertyChangedBase 
    {
        private string mTitle = string.Empty;
        private string mDescription = string.Empty;
        private eStepStatus mStatus;
        private bool mProgressStarted;
        private string mDisplayStatus;
        private decimal mProgressPercentage;
        /// <summary>
        /// Protected so subclasses can store a failure message to show after their work ends; it
        /// starts empty.
        /// </summary>
        protected string mErrorMsg = string.Empty;

        public WizardStep(string title)
        {
            Title = title;
        }

        public eStepStatus Status 
        {
            get { return mStatus; }
            set
            {
                // The equality check keeps repeated assignments, such as setting Processing again,
                // from raising a second notification.
                if (mStatus != value)
                {
                    mStatus = value;
                    NotifyPropertyChanged("Status");
                }
            }
        }

        public string Title
        {
            get { return mTitle; }
            set
            {
                if (mTitle != value)
                {
                    mTitle = value;
                    NotifyPropertyChanged("Title");
                }
            }
        }

        public string Description
        {
            get { return mDescription; }
            set
            {
                if (mDescription != value)
                {
                    mDescription = value;
                    NotifyPropertyChanged("Description");
                }
            }
        }

        public bool ProgressStarted
        {
            get { return mProgressStarted; }
            set
            {
                if (mProgressStarted != value)
                {
                    mProgressStarted = value;
                    NotifyPropertyChanged("ProgressStarted");
                }
            }
        }
        
        public string DisplayStatus
        {
            get { return mDisplayStatus; }
            set
            {
                if (mDisplayStatus != value)
                {
                    mDisplayStatus = value;
                    NotifyPropertyChanged("DisplayStatus");
                }
            }
        }
        
        public decimal ProgressPercentage
        {
            get { return mProgressPercentage; }
            set
            {
                if (mProgressPercentage != value)
                {
                    mProgressPercentage = value;
                    NotifyPropertyChanged("ProgressPercentage");
                }
            }
        }


        public delegate void StepFinishedHandler(WizardStep step);
        /// <summary>
        /// Because the event is static, one subscription hears every step's completion, and
        /// handlers tell steps apart by the argument. The static event keeps each handler
        /// referenced until it unsubscribes.
        /// </summary>
        public static event StepFinishedHandler StepFinished;

        public virtual void Start()
        { 
        }
        
        public virtual void Stop()
        {
        }

        protected void Ended()
        {
            // Progress is set to 100 before the event, so handlers see a full bar whatever the
            // outcome.
            ProgressPercentage = 100;
            StepFinished?.Invoke(this);
        }
    }
}
