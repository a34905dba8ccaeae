namespace Sylenix.Dental
{
	/// <summary>The NestingLocation enumerator defines object states with
	///	respect to their location in the sheet nesting. </summary>
	public enum NestingLocation
	{
		/// <summary>
		/// Undefined is zero, so an unset value reads as Undefined.
		/// </summary>
		Undefined   = 0,
		Global      = 1,
		Local       = 2
	}
}
