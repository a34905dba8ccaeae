namespace Sylenix.Dental
{
	using fmUtils;

	public partial class WorkingSurface : DomainObject, IDeleteable
	{
		/// <summary>
		/// Uses the same rule as TagProfile: a nonzero word at offset 4, plus 8, goes to
		/// SetUnmanaged.
		/// </summary>
		private unsafe void setWorkingSurface(NativeCore.WorkingSurface* pSurface)
		{
			uint pMemory = *(uint*)((byte*)pSurface + 4);
			if (pMemory != 0) //is managed we need to check if unmanaged is needed
			{
				int nUnmanaged = (int)pMemory + 8;
				this.SetUnmanaged(nUnmanaged);
			}
		}
	}
}
