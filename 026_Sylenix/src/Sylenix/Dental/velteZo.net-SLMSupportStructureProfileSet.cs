/*
 * A disposable holder for a pointer to a native support-structure profile set.
 */
namespace Sylenix.Dental
{

	using System;
	using System.CodeDom;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using System.Runtime.InteropServices.ComTypes;
	using System.Runtime.InteropServices.WindowsRuntime;

	public sealed class SLMSupportStructureProfileSet : IDisposable
	{
		private unsafe veltezo.slmSupportStructureProfileSet* mpInstance;

		/// <summary>
		/// Only when the pointer was set does this clear mpInstance and then call Module1.aluo with
		/// no argument. A second call finds null and does nothing.
		/// </summary>
		private unsafe void ReleaseInstance()
		{
			if (mpInstance != null)
			{
				mpInstance = null;
				Module1.aluo();
			}
			GC.KeepAlive(this);
		}

		/// <summary>
		/// With disposing false, nothing is released.
		/// </summary>
		protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				this.ReleaseInstance();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

	}

}
