// Base-class members that only the dental wrappers use.
using System.Runtime.InteropServices;

namespace Sylenix.Dental
{
	public partial class DomainObject
	{
		/// <summary>
		/// Whether the object may be changed in its current state; the model decides by the part
		/// the object belongs to.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool CanEdit(DomainObject dObj)
		{
			return true;
		}
	}

	public partial class Properties
	{
		public unsafe string Name
		{
			get { return veltezo.Module1.properties_name(this.Unmanaged()); }
			set { veltezo.Module1.properties_setName(this.Unmanaged(), value); }
		}
	}
}
