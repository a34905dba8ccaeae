namespace Sylenix.Graphics
{
	/// <summary>
	/// Kinds of scene object a pick or hover is limited to.
	/// </summary>
	[System.Flags]
	public enum FilterFlags : uint
	{
		IS_PREPLINE = 1
	}
}
