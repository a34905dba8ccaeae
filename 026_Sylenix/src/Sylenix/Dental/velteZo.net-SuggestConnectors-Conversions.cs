/*
 * Owns one native connector-suggestion object of 8 bytes: the constructor allocates and builds it,
 * and Dispose destroys and frees it.
 */
namespace Sylenix.Dental
{

	using System;
	using System.CodeDom;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using System.Runtime.InteropServices.ComTypes;
	using System.Runtime.InteropServices.WindowsRuntime;

	public sealed class SuggestConnectors : IDisposable
	{
		private unsafe veltezo.suggestConnectors* mpSuggestConnectors;

		/// <summary>
		/// Allocates 8 bytes with Module1.@new and then runs alvu on that block. If alvu throws,
		/// constructed is still false, so the finally block frees the raw block before the
		/// exception leaves. If the allocation returns null, alvu never runs and the field stays
		/// null.
		/// </summary>
		public unsafe SuggestConnectors()
		{
			veltezo.suggestConnectors* ptr = (veltezo.suggestConnectors*)Module1.@new(8UL);
			bool constructed = false;
			veltezo.suggestConnectors* instance;
			try
			{
				if (ptr != null)
				{
					instance = Module1.alvu(ptr);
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
					Module1.delete((void*)ptr, 8UL);
				}
			}
			this.mpSuggestConnectors = instance;
			GC.KeepAlive(this);
		}

		private unsafe void DestroyInstance()
		{
			// The pointer is cleared before it is freed, so a second Dispose does nothing.
			veltezo.suggestConnectors* instance = this.mpSuggestConnectors;
			if (instance != null)
			{
				this.mpSuggestConnectors = null;
				Module1.alvy(instance);
				// Freed with the same 8-byte size used at allocation, after alvy has torn down the
				// object.
				Module1.delete((void*)instance, 8UL);
			}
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
