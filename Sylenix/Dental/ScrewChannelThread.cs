using System;
using System.Text;
using Sylenix.Geo;

namespace Sylenix.Dental
{
	public partial class ScrewChannelThread : DomainObject, IDeleteable
	{

		/// <summary>
		/// Determines the nominal diameter of this thread (equals shaft diameter).
		/// </summary>
		unsafe public double NominalDiameter
		{
			get { return Module1.alpp(screwChannelThread()); }
			set { Module1.alpq(screwChannelThread(), value); }
		}

		/// <summary>
		/// Determines the core diameter of this thread.
		/// This means how deep will the thread reach, e.g. into an abutment.
		/// </summary>
		unsafe public double CoreDiameter
		{
			get { return Module1.alpr(screwChannelThread()); }
			set { Module1.alps(screwChannelThread(), value); }
		}


		/// <summary>
		/// Determines the pitch of this thread.
		/// A full rotation after the defined value gets reached
		/// the thread gets higher as of the Pitch.
		/// </summary>
		unsafe public double Pitch
		{
			get { return Module1.alpt(screwChannelThread()); }
			set { Module1.alpu(screwChannelThread(), value); }
		}

		/// <summary>
		/// Determines the number of starts of this thread.
		/// Examples:
		/// Starts = 1: This thread points in one direction only
		/// Starts = 2: Another thread gets beneath the first one
		/// Starts = 3: Another thread gets again beneath the other ones.
		/// </summary>
		unsafe public uint Starts
		{
			get { return Module1.alpv(screwChannelThread()); }
			set { Module1.alpw(screwChannelThread(), value); }
		}

		/// <summary>
		/// Determines the direction of this thread (left or right handed).
		/// Left side thread means counter clockwise, right side thread means clockwise.
		/// </summary>
		unsafe public ThreadDirection Direction
		{
			get
			{
				// The native flag is true for clockwise; false is reported as counter-clockwise.
				bool clockwise = Module1.alpx(screwChannelThread());

				if (!clockwise)
					return ThreadDirection.counterClockwise;
				return ThreadDirection.clockwise;
			}
			set
			{
				// Any value other than clockwise is stored as counter-clockwise.
				bool clockwise = value == ThreadDirection.clockwise;

				Module1.alpy(screwChannelThread(), clockwise);
			}
		}

		/// <summary>
		/// Produces "Name - CoreDiameter", for example "M2 - 1.6"; the number is formatted with the
		/// current culture.
		/// </summary>
		public override string ToString()
		{
			// String = Name - CoreDiameter
			StringBuilder sb = new StringBuilder();
			sb.Append(Name);
			sb.Append(" - ");
			Double d = CoreDiameter;
			sb.Append(d.ToString());
			return sb.ToString();
		}
	}
}
