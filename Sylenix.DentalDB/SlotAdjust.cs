/*
 * A mutable pair of a slot index and an origin point, used as one slot's adjustment.
 */
using Sylenix.Geo;

namespace Sylenix.DentalDB
{
	public class SlotAdjust
	{
		public SlotAdjust()
		{
		}

		public int SlotIdx;

		public Point3d Origin;
	}
}
