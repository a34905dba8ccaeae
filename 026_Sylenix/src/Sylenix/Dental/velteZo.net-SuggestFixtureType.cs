/*
 * Owns a native fixture-type suggestion object of 112 bytes. The constructor allocates and builds
 * it, EnableAllFixtureTypes forwards to it, and Dispose destroys and frees it.
 */
namespace Sylenix.Dental
{

	using System;
	using System.CodeDom;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using System.Runtime.InteropServices.ComTypes;
	using System.Runtime.InteropServices.WindowsRuntime;

	public sealed class SuggestFixtureType : IDisposable
	{
		private unsafe veltezo.suggestFixtureType* mpSuggestFixtureType;

		/// <summary>
		/// Uses the same allocate-then-construct steps as the other suggestion wrappers. If alwa
		/// throws, the finally block frees the 112-byte block; a null allocation leaves the field
		/// null.
		/// </summary>
		public unsafe SuggestFixtureType()
		{
			veltezo.suggestFixtureType* ptr = (veltezo.suggestFixtureType*)Module1.@new(112UL);
			bool constructed = false;
			veltezo.suggestFixtureType* instance;
			try
			{
				if (ptr != null)
				{
					instance = Module1.alwa(ptr);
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
					Module1.delete((void*)ptr, 112UL);
				}
			}
			this.mpSuggestFixtureType = instance;
			GC.KeepAlive(this);
		}

		private unsafe void DestroyInstance()
		{
			// mpSuggestFixtureType is set to null before it is freed, so later calls do nothing.
			veltezo.suggestFixtureType* instance = this.mpSuggestFixtureType;
			if (instance != null)
			{
				this.mpSuggestFixtureType = null;
				Module1.alwb(instance);
				// The size passed to delete matches the 112 bytes allocated in the constructor.
				Module1.delete((void*)instance, 112UL);
			}
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Forwards the field to Module1.alwd exactly as it stands, with no null check here.
		/// </summary>
		public unsafe void EnableAllFixtureTypes()
		{
			Module1.alwd(this.mpSuggestFixtureType);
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
