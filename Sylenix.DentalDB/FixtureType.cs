using System;
using System.Runtime.InteropServices;
using Sylenix.Dental;

namespace Sylenix.DentalDB
{
	public sealed partial class FixtureType : DomainObject, IComparable
	{
		/// <summary>
		/// Read from the native fixture type on every access, so the value is never cached here.
		/// </summary>
		public unsafe ulong NrOfSlots
		{
			get
			{
				ulong result = global::Module1.qhe(this.fixtureType());
				GC.KeepAlive(this);
				return result;
			}
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool IsCodeProtected()
		{
			bool result = global::Module1.qhp(this.fixtureType());
			GC.KeepAlive(this);
			return result;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool IsLicensed()
		{
			bool result = global::Module1.qhq(this.fixtureType());
			GC.KeepAlive(this);
			return result;
		}

		/// <summary>
		/// Anything that is not a FixtureType, null included, sorts before this one; otherwise the
		/// order is by Name.
		/// </summary>
		public int CompareTo(object obj)
		{
			FixtureType fixtureType = obj as FixtureType;
			if (fixtureType == null)
			{
				return -1;
			}
			return string.Compare(this.Name, fixtureType.Name);
		}

		public sealed override string ToString()
		{
			return this.Name;
		}
	}
}
