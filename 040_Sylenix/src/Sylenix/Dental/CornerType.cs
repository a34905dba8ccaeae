namespace Sylenix.Dental
{
	public enum CornerType
	{
		/// <summary>
		/// Numbered from 1 and cast by value to veltezo.eCornerType, so zero matches no member.
		/// </summary>
		Curve			= 1,
		StraightLine	= 2,
		Freehand		= 3
	}
}
