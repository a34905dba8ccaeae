namespace Sylenix.Dental
{
	/// <summary>
	/// DentalModelGenerator.
	/// Hier können verschiedene Auszeichnungsteile generiert werden.
	/// </summary>
	public sealed partial class LabeledTags
	{
		public LabeledTags()
		{
		}
	}
}
