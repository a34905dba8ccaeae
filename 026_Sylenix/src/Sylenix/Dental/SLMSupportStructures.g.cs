namespace Sylenix.Dental
{
	/// <summary>
	/// Creates all types of SLM Support Structures
	/// </summary>
	public sealed class SLMSupportStructures
	{
		public SLMSupportStructures()
		{
		}
	}
}
