using System;
using Sylenix.Dental;

namespace Sylenix.DentalDB
{
	public sealed class ToolHolder : global::Sylenix.Dental.Properties, IComparable
	{
		/// <summary>
		/// Non-ToolHolder arguments sort before this one; otherwise by name.
		/// </summary>
		public int CompareTo(object obj)
		{
			ToolHolder toolHolder = obj as ToolHolder;
			if (toolHolder == null)
			{
				return -1;
			}
			return string.Compare(this.Name, toolHolder.Name);
		}
	}
}
