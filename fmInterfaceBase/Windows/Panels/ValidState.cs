using System.Windows.Forms;

namespace fmInterfaceBase.Windows.Panels
{
	/// <summary>
	/// Defines if a collection contains valid, invalid or indeterminate items
	/// </summary>
	public enum ValidState
	{
		/// <summary>
		/// Explicit values are fixed; Indeterminate marks a collection with mixed items.
		/// </summary>
		Invalid = 0,
		Valid = 1,
		Indeterminate = 2
	}


}
