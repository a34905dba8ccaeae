using System;

namespace Sylenix.Dental
{
	///<summary>Defines whether the object to be constructed is a single tooth (i. e. onlay or coping) or a bridge.</summary>
	public enum ConstructionType
	{
		/// <summary>
		/// The values are explicitly 0 and 1, so a default value reads as Single.
		/// </summary>
		Single	= 0,
		Bridge	= 1
	}
}
