using Sylenix.Dental;
using Sylenix.Geo;

namespace Sylenix.DentalDB
{
	/// <summary>
	/// Has no state and exposes no members of its own.
	/// </summary>
	public sealed partial class MachinetoolSet
	{
		public MachinetoolSet()
		{
		}
	}
}
