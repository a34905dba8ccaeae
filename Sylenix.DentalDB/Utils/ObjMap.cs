/*
 * Owns a pointer to a native object map supplied by the caller and frees it on disposal. release
 * and releaseOnFinalize do the same steps: nir on the map, then deleting its 16 bytes. The
 * disposing and non-disposing paths therefore clean up alike, and map() returns the raw pointer,
 * which is valid only until disposal.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Sylenix.Utils
{
	public sealed class ObjMap : IDisposable
	{
		public unsafe ObjMap(global::NativeLayouts.NativeObjectMap* pObjMap)
		{
			// The pointer is stored as given, not copied, so this object takes over freeing it.
			this.mpObjMap = pObjMap;
		}

		private unsafe void release()
		{
			global::NativeLayouts.NativeObjectMap* map = this.mpObjMap;
			if (map != null)
			{
				global::Module1.nir((global::NativeLayouts.NativeMapBase*)map, (global::NativeLayouts.NativeMapNode*)map);
				global::Module1.delete((void*)map, 16UL);
				// Nulling the field lets a repeated Dispose skip the free.
				this.mpObjMap = null;
			}
			GC.KeepAlive(this);
		}

		private unsafe void releaseOnFinalize()
		{
			global::NativeLayouts.NativeObjectMap* map = this.mpObjMap;
			if (map != null)
			{
				global::Module1.nir((global::NativeLayouts.NativeMapBase*)map, (global::NativeLayouts.NativeMapNode*)map);
				global::Module1.delete((void*)map, 16UL);
				this.mpObjMap = null;
			}
			GC.KeepAlive(this);
		}

		public unsafe global::NativeLayouts.NativeObjectMap* map()
		{
			return this.mpObjMap;
		}

		[HandleProcessCorruptedStateExceptions]
		protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				this.release();
			}
			else
			{
				this.releaseOnFinalize();
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		private unsafe global::NativeLayouts.NativeObjectMap* mpObjMap;
	}
}
