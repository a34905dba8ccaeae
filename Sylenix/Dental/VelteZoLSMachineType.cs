using System;
using System.Runtime.InteropServices;

namespace Sylenix.Dental
{
	/// <summary>
	///              managed wrapper class for std::shared_ptr<veltezo::LSMachineType>
	/// </summary>
	public partial class LSMachineType : DomainObject, IComparable
	{
		/// <summary>
		/// Property ModelExtDepth
		/// <value>
		/// Returns the depth of the model extension cylinder for laser sintering process
		/// (default is 10.0mm)
		/// </value>
		/// <returns>depth of the model extension cylinder</returns>
		/// </summary>
		unsafe public double ModelExtDepth
		{
			get
			{
				// With no native object, the fixed default of 10.0 is returned instead of calling
				// native code.
				if (lsMachineType() != null)
					return Module1.ajde(lsMachineType());
				else
					return 10.0;
			}
		}

		/// <summary>
		/// Exclude areas of the machine type
		/// <value>
		/// Return number of exclude areas allowed by the LSM machine setup
		/// </value>
		/// <returns>number of exclude areas</returns>
		/// </summary>
		unsafe public int CountExcludeAreas()
		{
			// Returns 0 when there is no native object; the native count is narrowed to int.
			if (lsMachineType() != null)
				return (int)Module1.ajdj(lsMachineType());
			else
				return 0;
		}


		/// <summary>
		/// Property Transparency
		/// <value>
		/// Returns color transparency according to the machine type (default is 0.75)
		/// </value>
		/// <returns>value of color transparency</returns>
		/// </summary>
		unsafe public double Transparency
		{
			get
			{
				// Falls back to 0.75 when there is no native object.
				if (lsMachineType() != null)
					return Module1.ajdh(lsMachineType());
				else

					return 0.75;
			}

		}

		virtual public int CompareTo(Object obj)
		{
			LSMachineType lsmt = obj as LSMachineType;
			if (lsmt == null) // cmp with null or alien type is invalid
				return -1;
			return String.Compare(this.Name, lsmt.Name, false);
		}

		public override string ToString()
		{
			return Name;
		}
	}

	///
	/// Wrapper type of a set
	///
	public partial class LSMachineTypeSet
	{
		public LSMachineTypeSet()
		{
		}
	}
	/// <summary>
	///              managed wrapper class for the C++ interface to class VelteZoLSMachineTypePropertiesSet
	/// </summary>
	public class LSMachineTypePropertiesSet : IDisposable
	{
		unsafe private veltezo.lsMachineTypePropertiesSet* mpInstance;


		/// <summary>
		/// Pointer is nulled first; akvy then runs at most once.
		/// </summary>
		unsafe private void InstanceFinalize()
		{
			if (mpInstance != null)
			{
				mpInstance = (veltezo.lsMachineTypePropertiesSet*)0L;
				Module1.akvy();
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
