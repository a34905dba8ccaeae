namespace Sylenix.Dental
{
	/// <summary>States returned by an import object, indicating how the import operation went respectively perform it. </summary>
	public enum ImportStatus
	{
		/// <summary>
		/// Zero is an existing object left unchanged, and NewObject is 3.
		/// </summary>
		ExistingUnchanged	= 0,
		ExistingUpdated		= 1,
		ExistingNotUpdated	= 2,
		NewObject			= 3
	}
}
