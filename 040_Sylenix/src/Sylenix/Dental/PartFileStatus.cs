namespace Sylenix.Dental
{
	// maps into enum PartFile::eFileStatus
	public enum PartFileStatus
	{
		/// <summary>
		/// The numbers follow declared order, 0 to 2, so reordering changes the eFileStatus values
		/// they match.
		/// </summary>
		NewFile,
		NestedFile,
		MachinedFile
	}
}
