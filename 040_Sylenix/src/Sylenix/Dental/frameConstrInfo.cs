namespace Sylenix.Dental
{
	public enum frameConstrInfo
	{
		/// <summary>
		/// Success is the zero value, so a default instance reads as Success.
		/// </summary>
		Success,
		DefaultError, // Caused by any unexpected error
		NoBlank,
		TooFewElements,
		MillOutlineError,
		ParameterError
	}
}
