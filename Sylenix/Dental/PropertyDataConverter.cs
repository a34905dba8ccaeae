namespace Sylenix.Dental
{
	/// <summary>
	/// Converts property values of a custom type for the property grids; registered with PropConv.
	/// </summary>
	public abstract class PropertyDataConverter
	{
	}
}
