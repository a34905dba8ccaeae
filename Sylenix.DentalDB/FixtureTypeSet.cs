/*
 * Creates FixtureAdjust objects for a fixture type. LoadUserAdjustments always returns true and
 * never yields a null adjust.
 */
using System.Runtime.InteropServices;

namespace Sylenix.DentalDB
{
	public sealed class FixtureTypeSet
	{
		public FixtureTypeSet()
		{
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public static bool LoadUserAdjustments(FixtureType fixtureType, out FixtureAdjust adjust)
		{
			adjust = new FixtureAdjust(fixtureType);
			return true;
		}
	}
}
