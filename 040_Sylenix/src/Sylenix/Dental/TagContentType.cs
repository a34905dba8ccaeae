namespace Sylenix.Dental
{
	public enum TagContentType
	{
		/// <summary>
		/// Numbered from 1 and cast by value to veltezo.eTagContentType in TagProfile.
		/// </summary>
		OrderNumber	= 1,
		PartName	= 2,
		Placeholder	= 3
	}
}
