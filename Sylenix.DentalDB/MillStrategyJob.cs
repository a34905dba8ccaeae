/*
 * Makes a mill strategy job print as its Name.
 */
using Sylenix.Dental;

namespace Sylenix.DentalDB
{
	public sealed partial class MillStrategyJob : DomainObject
	{
		public sealed override string ToString()
		{
			return this.Name;
		}
	}
}
