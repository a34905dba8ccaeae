namespace Sylenix.Dental
{
	public enum TagContentPattern
	{
		/// <summary>
		/// Numbered from 1 and cast by value to veltezo.eTagContentPattern in TagProfile.
		/// </summary>
		Prefix	= 1,
		Suffix	= 2
	}
}
