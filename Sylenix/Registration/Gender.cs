namespace Sylenix
{
	namespace Registration
	{
		/// <summary>
		/// None: no salutation chosen; Unknown: a salutation the list does not know.
		/// </summary>
		public enum Gender
		{
			None,
			Unknown
		}
	}
}
