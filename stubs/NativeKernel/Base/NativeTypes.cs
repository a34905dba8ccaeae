/*
 * Stand-in for the native kernel's types that the Sylenix base wrappers point at (fm::, fmlog::,
 * fmdental::, fmAppBase:: and the observer classes). Each is an opaque block: its size is the
 * one the wrappers allocate; what the kernel keeps for it is in NativeKernel's side table.
 */
using System.Runtime.InteropServices;

namespace valmebex
{
	public struct locString { }
	public struct iRefObj { }
	public struct mutex { }
	public struct missingDirectoryData { }
	public struct rgbColor { }
	public struct qrCodeGenerator { }
}

namespace fmlog
{
	public struct logObj { }
	public struct logger { }
	public enum logLevel { none = 0, trace = 1, debug = 2, info = 3, ui = 4 }
}

namespace qrcodegen
{
	public struct QrCode
	{
		public enum Ecc { LOW = 0, MEDIUM = 1, QUARTILE = 2, HIGH = 3 }
	}
}

namespace fmdental
{
	public struct domainObject { }
	public struct propertyObject { }
	public struct objectMessages { }
	public struct const_objectMessagesIterator { }

	public unsafe struct propertyInfo
	{
		private bool flag(string name)
		{
			fixed (propertyInfo* p = &this)
				return NativeKernel.Get<bool>(p, name);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool isConstant() => flag("isConstant");
		[return: MarshalAs(UnmanagedType.U1)]
		public bool isDisabled() => flag("isDisabled");
		[return: MarshalAs(UnmanagedType.U1)]
		public bool isOverwriteAllowed() => flag("isOverwriteAllowed");
		[return: MarshalAs(UnmanagedType.U1)]
		public bool isOverwriteEnabled() => flag("isOverwriteEnabled");
	}

	public unsafe struct appGlobals
	{
		// Undefined values (settings no definition names) are kept as one string table.
		public void clearUndefinedValues()
		{
			fixed (appGlobals* p = &this)
				NativeKernel.Remove(p, "undefinedValues");
		}
	}
}

namespace fmAppBase
{
	/// <summary>
	/// A question the kernel asks the user during a calculation. No kernel calculation runs here,
	/// so every interview is over and does not continue a process.
	/// </summary>
	public unsafe struct interview
	{
		[return: MarshalAs(UnmanagedType.U1)]
		public bool ended() => true;

		[return: MarshalAs(UnmanagedType.U1)]
		public bool continueProcess() => false;
	}
}

public struct objectMapping { }
public struct objectCreator { }
public struct logObjObserver { }
public struct domainObjectObserver { }
public struct propertiesObserver { }
public struct objectMessagesObserver { }
