namespace Sylenix.Dental
{
    /// <summary>
    /// Indicates if a working position is left (occlusal side) or right (cavity side) in machine dialogs
    /// </summary>
    public enum PartSide
    {
		/// <summary>
		/// Working position is treated as right side
		/// </summary>
		Cavity,
		/// <summary>
		/// Working position is treated as left side
		/// </summary>
		Occlusal
	}
}
