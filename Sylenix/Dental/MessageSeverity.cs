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
		/// <summary>
		/// A message that holds the part back until it is resolved.
		/// </summary>
		Hook,
		kMessageOK = Info,
		kMessageWarning = Warning,
		kMessageError = Error
	}
}
