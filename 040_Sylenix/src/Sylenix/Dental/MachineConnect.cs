namespace Sylenix.Dental
{
	/// <summary>
	/// Values passed by the NotifyMachineStatusChanged event (currently undefined).
	/// </summary>
	public enum MachineConnect
	{
		Unknown,
		WaitingForData,
		/// <summary>
		/// Error is 2 and ErrorFatal is 3, despite the declared order, and Paused follows Started
		/// as 5.
		/// </summary>
		ErrorFatal = 3,
		Error = 2,
		Started = 4,
		Paused,
		Suspended,
		Resumed,
		Ended,
		Cancelled
	}
}
