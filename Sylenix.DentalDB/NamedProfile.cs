/*
 * Declares a sealed profile class with no state and only an empty constructor.
 */
namespace Sylenix
{
	namespace DentalDB
	{
		public sealed class NamedProfile
		{
			public NamedProfile()
			{
			}
		};

	}
}
