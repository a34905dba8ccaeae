/*
 * Owns a native machine-tool suggestion object of 136 bytes. The constructor builds it,
 * EnableAllMachinetools forwards to it, and Dispose tears it down.
 */
namespace Sylenix.Dental
{

	using System;
	using System.CodeDom;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using System.Runtime.InteropServices.ComTypes;
	using System.Runtime.InteropServices.WindowsRuntime;

	public sealed class SuggestMachinetool : IDisposable
	{
		private unsafe veltezo.suggestMachinetool* mpSuggestMachinetool;

		/// <summary>
		/// If alwi throws, constructed stays false, so the 136-byte block is freed before the
		/// exception propagates. A null allocation leaves the field null.
		/// </summary>
		public unsafe SuggestMachinetool()
		{
			veltezo.suggestMachinetool* ptr = (veltezo.suggestMachinetool*)Module1.@new(136UL);
			bool constructed = false;
			veltezo.suggestMachinetool* instance;
			try
			{
				if (ptr != null)
				{
					instance = Module1.alwi(ptr);
				}
				else
				{
					instance = null;
				}
				constructed = true;
			}
			finally
			{
				if (!constructed)
				{
					Module1.delete((void*)ptr, 136UL);
				}
			}
			this.mpSuggestMachinetool = instance;
			GC.KeepAlive(this);
		}

		private unsafe void DestroyInstance()
		{
			// mpSuggestMachinetool is cleared after it is freed, so a repeated Dispose does not free
			// it twice.
			veltezo.suggestMachinetool* instance = this.mpSuggestMachinetool;
			if (instance != null)
			{
				Module1.alwj(instance);
				// This size must equal the 136 bytes passed to @new in the constructor.
				Module1.delete((void*)instance, 136UL);
				this.mpSuggestMachinetool = null;
			}
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Forwards the stored pointer to Module1.alwl, then calls GC.KeepAlive so the wrapper
		/// outlives the call.
		/// </summary>
		public unsafe void EnableAllMachinetools()
		{
			Module1.alwl(this.mpSuggestMachinetool);
			GC.KeepAlive(this);
		}

		protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				this.DestroyInstance();
			}
		}
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
