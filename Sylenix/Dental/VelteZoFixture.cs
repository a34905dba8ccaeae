using System;
using System.Runtime.InteropServices;
using Sylenix.Geo;

namespace Sylenix.Dental
{
	/// <summary>
	/// VelteZoFixture defines the parameter holder that contains informations about the slot.
	/// </summary>
	public class FixtureSlotInfo
	{
		/// <summary>
		/// Nothing here assigns these fields, so they keep their defaults, 0 and null.
		/// </summary>
		private uint index;
		private string name;

		public string Name
		{
			get
			{
				return name;
			}
		}
		public uint Index
		{
			get
			{
				return index;
			}
		}

	}

	/// <summary>
	///              managed wrapper class for std::shared_ptr<veltezo::fixtureType>
	/// </summary>
	public partial class FixtureType : DomainObject, IComparable
	{
		/// <returns>the nr of slots of the fixture</returns>

		unsafe public UInt64 NrOfSlots
		{
			get
			{
				return Module1.ajgt(fixtureType());
			}
		}

		/// <summary>
		/// Ordering is by Name; null or a different type returns -1.
		/// </summary>
		virtual public int CompareTo(Object obj)
		{
			FixtureType fixturetype = obj as FixtureType;
			if (fixturetype == null) // cmp with null or alien type is invalid
				return -1;
			return String.Compare(this.Name, fixturetype.Name, false);
		}

		public override string ToString()
		{
			return Name;
		}
	}

	public class SlotAdjust
	{
		public Point3d Origin;
	}

	public class FixtureAdjust
	{
		public Vector3d Offset;
	}

	///
	/// Wrapper type of a set
	///
	public partial class FixtureTypeSet
	{
		public FixtureTypeSet()
		{
		}
	}


	/// <summary>
	///              managed wrapper class for the C++ interface to class velteZo::fixture
	/// </summary>
	public partial class Fixture : DomainObject
	{
		/// <returns>the nr of slots of the fixture</returns>
		unsafe public uint NrOfSlots
		{
			get
			{
				// The native count is narrowed to uint; values above uint.MaxValue would wrap.
				return (uint)Module1.ajiw(fixture());
			}
		}
	}

	/// <summary>
	///              managed wrapper class for the C++ interface to class velteZoFixturePropertiesSet
	/// </summary>
	public class FixtureTypePropertiesSet : IDisposable
	{
		unsafe private veltezo.fixtureTypePropertiesSet* mpInstance;


		/// <summary>
		/// Clears the pointer before akxb so that the release cannot run twice.
		/// </summary>
		unsafe private void InstanceFinalize()
		{
			if (mpInstance != null)
			{
				mpInstance = (veltezo.fixtureTypePropertiesSet*)0L;
				Module1.akxb();
			}
		}

		protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				InstanceFinalize();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
