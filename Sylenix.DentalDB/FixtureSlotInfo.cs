/*
 * Read-only name and index of a fixture slot, exposed through getters over private fields.
 */
using System;

namespace Sylenix.DentalDB
{
	public sealed class FixtureSlotInfo
	{
		public string Name
		{
			get
			{
				return this.name;
			}
		}

		public uint Index
		{
			get
			{
				return this.index;
			}
		}

		private uint index;

		private string name;
	}
}
