using System;
using System.Runtime.InteropServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Security.Permissions;
using System.Runtime.Versioning;
using Sylenix.Dental;

/// <summary>
///      Namespace for custom Sylenix utility functions and classes.
///      
/// </summary>
namespace Sylenix.Utils
{
	/// <summary>
	/// Not flexible but easy solution for wrapping ObjMap as C# object instead
	/// of a native struct pointer
	/// </summary>
	public sealed partial class ObjMap : IDisposable
	{
		private unsafe NativeLayouts.NativeObjMap* mpObjMap;

		/// <summary>
		/// Wraps the pointer as given without copying it; the caller keeps responsibility for how
		/// long it lives.
		/// </summary>
		public unsafe ObjMap(NativeLayouts.NativeObjMap *pObjMap)
		{
			mpObjMap = pObjMap;
		}
		
		/// <returns>the C++ object of this managed wrapper class</returns>
		public unsafe NativeLayouts.NativeObjMap *GetNativeMap()
		{
			return mpObjMap;
		}

		/// Premature release, do some save cleaning of unsed stuff.
		/// <param name="disposing"></param>
		[HandleProcessCorruptedStateExceptions]
		protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// True means an explicit Dispose call; false selects the unmanaged-only cleanup path.
			if (disposing)
			{
				InstanceFinalize();
			}
			else
			{
				InstanceFinalizeUnmanaged();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	};
}
