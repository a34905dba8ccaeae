/*
 * Adds name-based property access to MillStrategy, type-derived values to PartType and base-type
 * delegation to UserPartType, each reaching native data through Module1 with the wrapper's own
 * native pointer or value. A user part type's construction and validity come from its BaseType,
 * and with no base it counts as a single, invalid type with no base identifier.
 */
using System.Runtime.InteropServices;
using Sylenix.DentalBase;

namespace Sylenix.DentalDB
{
	/// <summary>
	/// Raised when a named profile's object has been initialized.
	/// </summary>
	public delegate void NamedProfileObjectInitializedHandler(object sender);

	public sealed partial class MillStrategy
	{
		public unsafe string[] GetProperties()
		{
			return global::Module1.GetPropertyNames(this.millStrategy());
		}

		public unsafe Dental.PropertyInfo GetInfo(string n, [MarshalAs(UnmanagedType.U1)] bool overwrite, [MarshalAs(UnmanagedType.U1)] bool inherited)
		{
			return global::Module1.GetPropertyInfo(this.millStrategy(), n);
		}

		public unsafe object GetValue(string n, [MarshalAs(UnmanagedType.U1)] bool overwrite, [MarshalAs(UnmanagedType.U1)] bool inherited)
		{
			return global::Module1.GetPropertyValue(this.millStrategy(), n);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool SetValue(string n, object o, [MarshalAs(UnmanagedType.U1)] bool overwrite, [MarshalAs(UnmanagedType.U1)] bool inherited)
		{
			return global::Module1.SetPropertyValue(this.millStrategy(), n, o);
		}
	}
}

namespace Sylenix.DentalBase
{
	public sealed partial class PartType
	{
		public string StringID
		{
			get { return global::Module1.PartTypeStringID(this.mPartTypeVal); }
		}

		public string LocString
		{
			// The native call's result is wrapped in a LocString, so the text returned is the
			// localized one.
			get { return new Sylenix.Utils.LocString(global::Module1.PartTypeLocString(this.mPartTypeVal)).GetString(); }
		}

		public ConstructionType Construction
		{
			// A null StringID is treated as empty, so it and any ID not ending in "Bridge" give
			// Single; an ID "CrownBridge" gives Bridge, and the EndsWith check is case-sensitive.
			get { return (StringID ?? string.Empty).EndsWith("Bridge") ? ConstructionType.Bridge : ConstructionType.Single; }
		}
	}
}

namespace Sylenix.DentalDB
{
	public sealed partial class UserPartType
	{
		public string BaseIdentifierString
		{
			get { return BaseType == null ? null : BaseType.IdentifierString; }
		}

		public ConstructionType Construction
		{
			get { return BaseType == null ? ConstructionType.Single : BaseType.Construction; }
		}

		public bool IsValid
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get { return BaseType != null && BaseType.IsValid; }
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool IsDeleted()
		{
			return global::Module1.IsObjectDeleted(this.userPartType());
		}

		public unsafe void SetDeleted()
		{
			global::Module1.SetObjectDeleted(this.userPartType());
		}
	}
}
