namespace Sylenix.Dental
{
	public enum SinterFrameSide
	{
		/// <summary>
		/// Zero, so a default value reads as NotSpecified.
		/// </summary>
		NotSpecified	= 0, //!< Standard: no left/right specified
		Left			= 1, //!< Left side of the sinter frame
		Right			= 2  //!< Right side of the sinter frame
	}
}
