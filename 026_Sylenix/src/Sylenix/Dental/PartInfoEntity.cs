/*
 * Satisfies IDomainChild by returning the NestedPart property as this entity's domain parent.
 */
using System.Diagnostics.CodeAnalysis;
using Sylenix.Common;
using Sylenix.Utils;

namespace Sylenix.Dental
{
	public sealed unsafe partial class PartInfoEntity : WrappedUnmanaged, IDomainChild
	{
		public object DomainParent
		{
			get
			{
				return this.NestedPart;
			}
		}
	}

}
