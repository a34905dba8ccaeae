using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Sylenix.Dental;

namespace Sylenix.DentalDB
{
	public sealed partial class PartInformation : global::Sylenix.Dental.Properties, IComparable
	{
		/// <summary>
		/// Every read and write goes straight to the native part information.
		/// </summary>
		public unsafe bool Hidden
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				bool result = global::Module1.qjo(this.partInformation());
				GC.KeepAlive(this);
				return result;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				global::Module1.qjp(this.partInformation(), value);
				GC.KeepAlive(this);
			}
		}

		public unsafe bool Mandatory
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				bool result = global::Module1.qjq(this.partInformation());
				GC.KeepAlive(this);
				return result;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				global::Module1.qjr(this.partInformation(), value);
				GC.KeepAlive(this);
			}
		}

		/// <summary>
		/// Non-PartInformation arguments sort before this one.
		/// </summary>
		public int CompareTo(object obj)
		{
			PartInformation partInformation = obj as PartInformation;
			if (partInformation == null)
			{
				return -1;
			}
			return string.Compare(this.Name, partInformation.Name);
		}
	}

	public sealed class PartInformationSet : IDisposable
	{
		private unsafe void release()
		{
			// The pointer is cleared first, which makes a repeat release a no-op.
			if (this.mpInstance != null)
			{
				this.mpInstance = null;
				global::Module1.qoc();
			}
			GC.KeepAlive(this);
		}

		protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				this.release();
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		private unsafe mellanor.partInformationSet* mpInstance;
	}
}
