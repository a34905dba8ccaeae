/*
 * Owns one native partStatusManagerItem through mpInfo and exposes its part height and two status
 * flags. The pointer starts null, and while it is null the getters return 0.0 or false. Dispose
 * destroys and frees the native object and then nulls the pointer, so any read after that returns
 * those defaults.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using veltezo;
using static NativeModule;

namespace Sylenix.Dental
{
	public sealed class PartStatusManagerItem : IDisposable
	{
		private unsafe partStatusManagerItem* mpInfo;

		public unsafe PartStatusManagerItem()
		{
			mpInfo = null;
		}

		private unsafe void Dispose_DispM()
		{
			// Both dispose paths run the destructor, free the memory and null mpInfo, so a second
			// Dispose finds null and does nothing.
			partStatusManagerItem* num = mpInfo;
			if (num != null)
			{
				partStatusManagerItem* ptr = num;
				partStatusManagerItem__dtor_SC_(ptr);
				delete((void*)ptr, 448uL);
			}
			mpInfo = null;
			GC.KeepAlive(this);
		}

		private unsafe void Dispose_Fin()
		{
			partStatusManagerItem* num = mpInfo;
			if (num != null)
			{
				partStatusManagerItem* ptr = num;
				partStatusManagerItem__dtor_SC_(ptr);
				delete((void*)ptr, 448uL);
			}
			mpInfo = null;
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Hands out the owned pointer without giving up ownership. The pointer refers to freed
		/// memory once Dispose has run.
		/// </summary>
		internal unsafe partStatusManagerItem* info()
		{
			return mpInfo;
		}

		public unsafe double PartHeight
		{
			get
			{
				// KeepAlive stops this wrapper from being collected or finalized, which would free
				// mpInfo, while the native getter still runs.
				double result = ((mpInfo != null) ? partStatusManagerItem_getPartHeight_(mpInfo) : 0.0);
				GC.KeepAlive(this);
				return result;
			}
		}

		public unsafe bool IsPrepared
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				bool result;
				if (mpInfo == null)
				{
					result = false;
				}
				else
				{
					result = partStatusManagerItem_getIsPrepared_(mpInfo);
				}
				GC.KeepAlive(this);
				return result;
			}
		}

		public unsafe bool IsAutoFeatureDetected
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				bool result;
				if (mpInfo == null)
				{
					result = false;
				}
				else
				{
					result = partStatusManagerItem_getIsAutoFeatureDetected_(mpInfo);
				}
				GC.KeepAlive(this);
				return result;
			}
		}

		[HandleProcessCorruptedStateExceptions]
		protected void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
		{
			if (A_0)
			{
				Dispose_DispM();
				return;
			}
			Dispose_Fin();
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
