/*
 * Wraps two native objects used to track part status. PartStatusManagerItem owns a pointer to a
 * native item and frees it once. PartStatusManager forwards transaction and flag calls to the
 * native manager returned by partStatusManager(). A new item starts empty, so IsValid is false and
 * PartHeight reads 0.0 until mpInfo holds a native item. Every release calls Module1.irz on the
 * item before Module1.delete and then nulls the field, so a second release finds null and does
 * nothing.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Sylenix.Utils;

namespace Sylenix.Dental
{
	public class PartStatusManagerItem : IDisposable
	{
		/// <summary>
		/// Owned native item, where null means empty. info() and PartHeight read it directly, and
		/// ReleaseInfo and Dispose free it.
		/// </summary>
		private unsafe veltezo.partStatusManagerItem* mpInfo;

		public unsafe PartStatusManagerItem()
		{
			this.mpInfo = default(veltezo.partStatusManagerItem*);
		}

		/// <summary>
		/// Calls irz while the pointer is still live and only then deletes the memory. Clearing
		/// mpInfo afterwards turns repeated calls into no-ops instead of deleting the same pointer
		/// twice.
		/// </summary>
		private unsafe void ReleaseInfo()
		{
			veltezo.partStatusManagerItem* ptr = default(veltezo.partStatusManagerItem*);
			veltezo.partStatusManagerItem* ptr2 = this.mpInfo;
			veltezo.partStatusManagerItem* ptr3 = ptr2;
			if (ptr3 != null)
			{
				veltezo.partStatusManagerItem* ptr4 = ptr3;
				ptr = ptr4;
				Module1.irz(ptr);
				Module1.delete((void*)ptr);
			}
			this.mpInfo = default(veltezo.partStatusManagerItem*);
		}

		/// <summary>
		/// Hands out the raw pointer without giving up ownership. Callers must not keep it past
		/// Dispose, which deletes the item.
		/// </summary>
		internal unsafe veltezo.partStatusManagerItem* info()
		{
			return this.mpInfo;
		}

		/// <summary>
		/// True exactly when an item is held; only the null test is made.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool IsValid()
		{
			int num;
			if ((IntPtr)this.mpInfo == default(IntPtr))
			{
				num = 0;
			}
			else
			{
				num = 1;
			}
			bool result = num != 0;
			return result;
		}

		public unsafe double PartHeight
		{
			get
			{
				double result;
				veltezo.partStatusManagerItem* ptr = this.mpInfo;
				veltezo.partStatusManagerItem* ptr2 = ptr;
				if (ptr2 != null)
				{
					// Reads the double stored 208 bytes into the native item, with no bounds or
					// type check.
					result = *(double*)((byte*)ptr2 + 208);
				}
				else
				{
					// An empty wrapper reports 0.0 rather than throwing.
					result = 0.0;
				}
				return result;
			}
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// Both branches reach the same end state: irz, then delete, then mpInfo set to null.
			// The false branch gets there through ReleaseInfo.
			if (disposing)
			{
				veltezo.partStatusManagerItem* ptr = default(veltezo.partStatusManagerItem*);
				veltezo.partStatusManagerItem* ptr2 = this.mpInfo;
				veltezo.partStatusManagerItem* ptr3 = ptr2;
				if (ptr3 != null)
				{
					veltezo.partStatusManagerItem* ptr4 = ptr3;
					ptr = ptr4;
					Module1.irz(ptr);
					Module1.delete((void*)ptr);
				}
				this.mpInfo = default(veltezo.partStatusManagerItem*);
			}
			else
			{
				this.ReleaseInfo();
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}

	public partial class PartStatusManager : WrappedUnmanaged
	{
		/// <summary>
		/// Start, commit and rollback each pass the manager pointer to a different Module1 call.
		/// This wrapper keeps no transaction state and does not check that the calls are paired.
		/// </summary>
		public unsafe void StartTransaction()
		{
			Module1.irp(this.partStatusManager());
		}

		public unsafe void CommitTransaction()
		{
			Module1.irq(this.partStatusManager());
		}

		public unsafe void RollbackTransaction()
		{
			Module1.irr(this.partStatusManager());
		}

		/// <summary>
		/// Both flags are read from the native manager on every access, with nothing cached.
		/// </summary>
		public unsafe bool PartInQueueEnabled
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return Module1.iro(this.partStatusManager());
			}
		}

		public unsafe bool PartTrackingEnabled
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return Module1.irn(this.partStatusManager());
			}
		}

		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// The finally block runs base.Dispose(true) as the method returns on the disposing
			// path. The other path calls base.Dispose(false) in its own finally.
			if (disposing)
			{
				try
				{
					return;
				}
				finally
				{
					base.Dispose(true);
				}
			}
			try
			{
			}
			finally
			{
				base.Dispose(false);
			}
		}
	}
}
