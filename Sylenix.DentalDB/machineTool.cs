using System;
using System.Runtime.InteropServices;
using Sylenix.Dental;

namespace Sylenix.DentalDB
{
	public sealed partial class Machinetool : DomainObject, IComparable
	{
		/// <summary>
		/// Non-Machinetool arguments sort first; otherwise the order is by name.
		/// </summary>
		public int CompareTo(object obj)
		{
			Machinetool machinetool = obj as Machinetool;
			if (machinetool == null)
			{
				return -1;
			}
			return string.Compare(this.Name, machinetool.Name);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public sealed override bool Equals(object obj)
		{
			// Equality and hashing both use Name, so two tools with the same name are equal.
			return this.CompareTo(obj) == 0;
		}

		public sealed override int GetHashCode()
		{
			return this.Name.GetHashCode();
		}

		public sealed override string ToString()
		{
			return this.Name;
		}
	}
}
