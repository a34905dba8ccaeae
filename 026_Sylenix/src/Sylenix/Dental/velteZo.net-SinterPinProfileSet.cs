/*
 * The same disposable pointer holder as the support-structure profile set, here used for a native
 * sinter pin profile set.
 */
namespace Sylenix.Dental
{

	using System;
	using System.CodeDom;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using System.Runtime.InteropServices.ComTypes;
	using System.Runtime.InteropServices.WindowsRuntime;

	public sealed class SinterPinProfileSet : IDisposable
	{
		private unsafe veltezo.sinterPinProfileSet* mpInstance;

		/// <summary>
		/// Clears the pointer before calling Module1.alrm, and only when it was non-null, so
		/// repeated disposal does nothing more.
		/// </summary>
		private unsafe void ReleaseInstance()
		{
			if (mpInstance != null)
			{
				mpInstance = null;
				Module1.alrm();
			}
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Only explicit disposal releases anything; disposing false leaves the pointer as it is.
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
