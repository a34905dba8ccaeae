using System;

namespace Sylenix.Dental
{
	/// <summary>
	///              managed wrapper class for std::shared_ptr<veltezo::LSMillHybridProcessType>
	/// </summary>
	public partial class LSMillHybridProcessType : DomainObject, IComparable
	{
		/// <summary>
		/// Ordering is by Name, case-sensitive; null or another type gives -1.
		/// </summary>
		virtual public int CompareTo(Object obj)
		{
			LSMillHybridProcessType lsmht = obj as LSMillHybridProcessType;
			if (lsmht == null) // cmp with null or alien type is invalid
				return -1;
			return String.Compare(this.Name, lsmht.Name, false);
		}
		public override string ToString()
		{
			return Name;
		}
	}


	///
	/// Wrapper type of a set
	///

	public class LSMillHybridProcessTypeSet
	{
		/// <summary>
		/// Nothing here initialises this set.
		/// </summary>
		public LSMillHybridProcessTypeSet()
		{
		}
	}
}
