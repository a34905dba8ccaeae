namespace Sylenix.Dental
{
	/// <summary>
	/// DentalModelGenerator.
	/// Hier können verschiedene Auszeichnungsteile generiert werden.
	/// </summary>
	public sealed class Tags
	{
		public Tags()
		{
		}
	}
}
