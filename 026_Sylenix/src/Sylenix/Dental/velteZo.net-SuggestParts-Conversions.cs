/*
 * Owns a native part-position suggestion object of 152 bytes, built in the constructor, handed out
 * internally through suggestPartPositions() and torn down on Dispose.
 */
namespace Sylenix.Dental
{

	using System;
	using System.CodeDom;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using System.Runtime.InteropServices.ComTypes;
	using System.Runtime.InteropServices.WindowsRuntime;

	public sealed class SuggestPartPositions : IDisposable
	{
		private unsafe veltezo.suggestPartPositions* mpSuggestPartPositions;

		/// <summary>
		/// Gives other code in the assembly the raw pointer without a KeepAlive, so the caller must
		/// keep this wrapper reachable while using it. It returns null after disposal.
		/// </summary>
		internal unsafe veltezo.suggestPartPositions* suggestPartPositions()
		{
			return this.mpSuggestPartPositions;
		}

		/// <summary>
		/// If alwr throws, constructed is false and the finally block frees the 152-byte block. A
		/// null allocation leaves the field null.
		/// </summary>
		public unsafe SuggestPartPositions()
		{
			veltezo.suggestPartPositions* ptr = (veltezo.suggestPartPositions*)Module1.@new(152UL);
			bool constructed = false;
			veltezo.suggestPartPositions* instance;
			try
			{
				if (ptr != null)
				{
					instance = Module1.alwr(ptr);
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
					Module1.delete((void*)ptr, 152UL);
				}
			}
			this.mpSuggestPartPositions = instance;
			GC.KeepAlive(this);
		}

		private unsafe void DestroyInstance()
		{
			// The pointer is cleared before it is freed, so a later dispose does nothing.
			veltezo.suggestPartPositions* instance = this.mpSuggestPartPositions;
			this.mpSuggestPartPositions = null;
			// The null check comes after the field is cleared, so a wrapper whose allocation
			// returned null ends up with nothing freed.
			if (instance != null)
			{
				Module1.alws(instance);
				Module1.delete((void*)instance, 152UL);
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
