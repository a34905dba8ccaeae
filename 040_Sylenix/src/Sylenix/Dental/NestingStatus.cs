namespace Sylenix.Dental
{
	/// <summary>
	/// The NestingStatus enumerator defines various object states,
	/// e.g. for information purposes while sheet nesting is running.
	/// </summary>
	public enum NestingStatus
	{
		/// <summary>
		/// Started is zero, so a default value reads as Started.
		/// </summary>
		Started,
		Failure,
		Ended
	}
}
