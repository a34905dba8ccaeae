/*
 * Two concrete moves of the base command: one places parts against the blank's top side, the other
 * against its bottom, each given an offset.
 */
using fmInterfaceBase.Commands;
using Sylenix.Components;
using Sylenix.Dental;
using Sylenix.Geo;

namespace fmHyperDent.Commands
{


	public sealed class MovePartToBlankTop : MovePartToBlankEdge
	{
		protected override BlankSide Side => BlankSide.Top;

		public MovePartToBlankTop(double offset) : base(offset)
		{
		}
	}

	public sealed class MovePartToBlankBottom : MovePartToBlankEdge
	{
		protected override BlankSide Side => BlankSide.Bottom;

		public MovePartToBlankBottom(double offset) : base(offset)
		{
		}
	}



}
