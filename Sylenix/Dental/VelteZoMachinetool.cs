using System;
using System.Runtime.InteropServices;

namespace Sylenix.Dental
{
	/// <summary>
	///              managed wrapper class for std::shared_ptr<veltezo::Machinetool> 
	/// </summary>
	public partial class Machinetool : DomainObject, IComparable
	{

		virtual public int CompareTo(Object obj)
		{
			Machinetool mt = obj as Machinetool;
			if (mt == null) // cmp with null or alien type is invalid
				return -1;
			return String.Compare(this.Name, mt.Name, false);
		}
		/// <summary>
		/// Equality follows CompareTo, so two tools are equal exactly when their Names match,
		/// case-sensitive.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public override bool Equals(Object obj)
		{
			return this.CompareTo(obj) == 0;
		}
		///
		/// Override hashCode
		///
		public override int GetHashCode()
		{
			// Hashes the Name so that it agrees with Equals; a null Name throws here.
			return this.Name.GetHashCode();
		}

		public override string ToString()
		{
			return Name;
		}
	}

	///
	/// Wrapper type of a set
	///
	public partial class MachinetoolSet
	{
		public MachinetoolSet()
		{
		}
	}

	/// <summary>
	///              managed wrapper class for the C++ interface to class velteZoMachinetoolPropertiesSet
	/// </summary>
	public class MachinetoolPropertiesSet : IDisposable
	{
		unsafe private veltezo.machinetoolPropertiesSet* mpInstance;


		/// <summary>
		/// Pointer is nulled before akve, so repeated Dispose calls are harmless.
		/// </summary>
		unsafe private void InstanceFinalize()
		{
			if (mpInstance != null)
			{
				mpInstance = (veltezo.machinetoolPropertiesSet*)0L;
				Module1.akve();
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
