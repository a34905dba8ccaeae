namespace Sylenix
{
	/// <summary>
	/// Indicates on which side of the workpiece the laser drawing should be applied
	/// </summary>
	public enum BlankDrawSide
	{
		/// <summary>
		/// Top side, parallel to the frame
		/// </summary>
		Top = 1,

		/// <summary>
		/// Bottom side, parallel to the frame
		/// </summary>
		Bottom = 2
	}
}
