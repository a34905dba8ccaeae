/*
 * A disposable owner of a native part-tilt suggestion object; disposal tears it down with alxm and
 * frees its 96 bytes.
 */
namespace Sylenix.Dental
{

	using System;
	using System.CodeDom;
	using System.Runtime.CompilerServices;
	using System.Runtime.InteropServices;
	using System.Runtime.InteropServices.ComTypes;
	using System.Runtime.InteropServices.WindowsRuntime;

	public sealed class SuggestPartTilt : IDisposable
	{
		private unsafe veltezo.suggestPartTilt* mpSuggestPartTilt;

		/// <summary>
		/// Returns the raw pointer for use elsewhere in the assembly. It is null once the object
		/// has been disposed.
		/// </summary>
		internal unsafe veltezo.suggestPartTilt* suggestPartTilt()
		{
			return this.mpSuggestPartTilt;
		}

		private unsafe void DestroyInstance()
		{
			// The pointer is cleared before it is freed, so disposing again does nothing.
			veltezo.suggestPartTilt* instance = this.mpSuggestPartTilt;
			if (instance != null)
			{
				this.mpSuggestPartTilt = null;
				Module1.alxm(instance);
				Module1.delete((void*)instance, 96UL);
			}
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Only disposing true releases the object.
		/// </summary>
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
