using System.Runtime.InteropServices;

namespace Sylenix.Dental
{
	/// <summary>Base class for all object classes which can be ownedby instances of other object classes.</summary>
	public interface IDeleteable
	{
		void SetDeleted();

		/// <summary>
		/// IsDeleted returns a one-byte bool across the native boundary.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		bool IsDeleted();
	}
}
