/*
 * Exposes the expiration warning period in days, stored in UserActionRecordings under
 * "expWarnDays" with a default of 14, and raises PropertyChanged when it is set.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using zalviNor.Settings;

namespace renveDor.Controls
{
    public class DongleViewModel : INotifyPropertyChanged
    {
        #region Variables

        #region Constants

        const int ExpWarnDaysDefault = 14;
        const string ExpWarnDaysId = @"expWarnDays";
        #endregion

        #endregion

        public DongleViewModel()
        {
        }

        public void OnLoaded()
        {
        }

        public void OnClosing()
        {
        }

        #region Expiration Warning

        public decimal WarningDays
        {
            get
            {
                // Read from UserActionRecordings on every get; no field caches the value.
                return UserActionRecordings.GetAsInt(ExpWarnDaysId, ExpWarnDaysDefault);
            }
            set
            {
                // The decimal is truncated to an int, so 7.9 is stored as 7. Values outside the
                // int range throw OverflowException.
                UserActionRecordings.SetFromInt(ExpWarnDaysId, (int)value);
                NotifyPropertyChanged();
            }
        }

        #endregion

        private void NotifyPropertyChanged([CallerMemberName] string propertyName = null)
        {
            this.PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        public event PropertyChangedEventHandler PropertyChanged;
    }
}
