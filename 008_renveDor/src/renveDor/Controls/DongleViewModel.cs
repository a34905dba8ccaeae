/*
 * A view model exposing a warning-day count that is stored through UserActionRecordings under one
 * key, and raises PropertyChanged on every write.
 */
using System.ComponentModel;
using System.Runtime.CompilerServices;
using zalviNor.Settings;

namespace renveDor.Controls
{
	public sealed class DongleViewModel : INotifyPropertyChanged
	{
		private const int ExpWarnDaysDefault = 14;
		private const string ExpWarnDaysId = "expWarnDays";

		public DongleViewModel()
		{}

		public void OnLoaded() {	}

		public void OnClosing() { }

		public decimal WarningDays
		{
			// Reads the stored value on each get and passes 14 as the fallback.
			get => UserActionRecordings.GetAsInt(ExpWarnDaysId, ExpWarnDaysDefault);
			set
			{
				// The cast drops any fraction, so 14.7 is stored as 14.
				UserActionRecordings.SetFromInt(ExpWarnDaysId, (int)value);
				NotifyPropertyChanged();
			}
		}

		private void NotifyPropertyChanged([CallerMemberName] string propertyName = null)
		{
			PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
		}

		public event PropertyChangedEventHandler PropertyChanged;
	}
}
