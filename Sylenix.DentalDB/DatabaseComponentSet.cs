/*
 * Declares a sealed partial set class; the only member given here is an empty parameterless
 * constructor.
 */
namespace Sylenix
{
	namespace DentalDB
	{
		// ------------------------------------------------------------------------
		// ------------------------------------------------------------------------
		public sealed partial class DatabaseComponentSet
		{
			public DatabaseComponentSet()
			{
			}
		}
	} // Namespace DentalDB

} // Namespace Sylenix
