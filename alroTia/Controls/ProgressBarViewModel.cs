/*
 * Holds the state of a progress indicator (range, current value, message, indeterminate flag and
 * visibility) and reports each change through PropertyChanged so a bound view can follow it.
 * StartProgress, SetProgress and StopProgress each assign several properties in turn. Every
 * property setter raises its notification only when the new value differs from the stored one. A
 * typical sequence is one StartProgress, then SetProgress as work advances, then StopProgress.
 * StopProgress hides the indicator and clears the message but leaves the limits in place.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace alroTia.Controls
{
    public class ProgressBarViewModel : INotifyPropertyChanged
    {
        private string mMessage = string.Empty;
        private bool mIsShown;
        private double mLowerLimit;
        /// <summary>
        /// Until StartProgress supplies limits, the range is 0 to 100, which matches the default
        /// Value of 0.
        /// </summary>
        private double mUpperLimit = 100.0;
        private double mValue;
        private bool mIsIndeterminate;

        public ProgressBarViewModel()
        {
        }

        /// <summary>
        /// Value is reset to 0, not to lowerLimit. The order of the assignments fixes the order in
        /// which listeners get their notifications, and IsShown comes last.
        /// </summary>
        public void StartProgress(double lowerLimit, double upperLimit, string message, bool isIndeterminate = false)
        {
            LowerLimit = lowerLimit;
            UpperLimit = upperLimit;
            Value = 0;
            Message = message;
            IsIndeterminate = isIndeterminate;
            IsShown = true;
        }

        public void StopProgress()
        {
            Value = 0;
            Message = string.Empty;
            IsIndeterminate = false;
            IsShown = false;
        }

        /// <summary>
        /// The limits are left unchanged, so the value is read against whatever range the last
        /// StartProgress set. IsShown is forced to true, so calling this without StartProgress
        /// still shows the indicator.
        /// </summary>
        public void SetProgress(double value, string message, bool isIndeterminate = false)
        {
            Value = value;
            Message = message;
            IsIndeterminate = isIndeterminate;
            IsShown = true;
        }

        public bool IsShown
        {
            get
            {
                return mIsShown;
            }
            set
            {
                if (mIsShown != value)
                {
                    mIsShown = value;
                    NotifyPropertyChanged("IsShown");
                }
            }
        }

        public string Message
        {
            get
            {
                return mMessage;
            }
            set
            {
                if (mMessage != value)
                {
                    mMessage = value;
                    NotifyPropertyChanged("Message");
                }
            }
        }

        public double LowerLimit
        {
            get
            {
                return mLowerLimit;
            }
            set
            {
                if (mLowerLimit != value)
                {
                    mLowerLimit = value;
                    NotifyPropertyChanged("LowerLimit");
                }
            }
        }

        public double UpperLimit
        {
            get
            {
                return mUpperLimit;
            }
            set
            {
                if (mUpperLimit != value)
                {
                    mUpperLimit = value;
                    NotifyPropertyChanged("UpperLimit");
                }
            }
        }

        public double Value
        {
            get
            {
                return mValue;
            }
            set
            {
                // Doubles are compared with !=, so 0.0 and -0.0 count as equal and raise nothing.
                // NaN never equals itself, so setting it raises a notification every time.
                if (mValue != value)
                {
                    mValue = value;
                    NotifyPropertyChanged("Value");
                    // ValueText is computed from Value and has no setter of its own, so it must be
                    // announced here or a bound label would keep its old text.
                    NotifyPropertyChanged("ValueText");
                }
            }
        }

        public string ValueText
        {
            get
            {
                // The cast truncates toward zero and ignores the limits. Value 42.9 gives "42 %",
                // and with UpperLimit 200 a Value of 100 still reads "100 %".
                return string.Format("{0} %", (int)Value);
            }
        }

        public bool IsIndeterminate
        {
            get
            {
                return mIsIndeterminate;
            }
            set
            {
                if (mIsIndeterminate != value)
                {
                    mIsIndeterminate = value;
                    NotifyPropertyChanged("IsIndeterminate");
                }
            }
        }

        private void NotifyPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public event PropertyChangedEventHandler PropertyChanged;
    }
}
