namespace Sylenix.Dental
{
	public enum MessageSeverity
	{
		/// <summary>
		/// Numbered 0 to 2 in declared order, from Info to Error.
		/// </summary>
		Info,
		Warning,
		Error,
		kMessageOK = Info,
		kMessageWarning = Warning,
		kMessageError = Error
	}
}
