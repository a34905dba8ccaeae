namespace Sylenix.Dental
{
	/// <summary>
	/// Where a nested part stands in production; the kernel's processStatus numbering.
	/// </summary>
	public enum PartProcessStatus
	{
		UnreferencedPart = 0,
		PRE_PRODUCTION = 1
	}
}
