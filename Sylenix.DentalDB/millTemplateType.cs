/*
 * A mill template type identified by a number, a string, or both, where uint.MaxValue and an empty
 * string mean unset. IsValid, Equals and the equality operators build on these markers. LocString
 * gives a display string only for valid, part-dependent types.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Sylenix.Dental;

namespace Sylenix.DentalDB
{
	public sealed partial class MillTemplateType : IDisposable
	{
		private MillTemplateType(int val, string str)
		{
			// A val of -1 casts to uint.MaxValue and so gives no numeric identity; TypeValue casts
			// it back to -1.
			this.mTypeVal = (uint)val;
			this.mTypeStr = str;
		}

		private MillTemplateType(int val)
		{
			this.mTypeVal = (uint)val;
			this.mTypeStr = string.Empty;
		}

		private MillTemplateType()
		{
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool IsValid()
		{
			// A type is valid if either identity is set: (5, "") and (-1, "x") are valid, while
			// the parameterless constructor's defaults are not.
			return this.mTypeVal != uint.MaxValue || (this.mTypeStr != null && !(this.mTypeStr == string.Empty));
		}

		public int TypeValue
		{
			get
			{
				return (int)this.mTypeVal;
			}
		}

		public string TypeString
		{
			get
			{
				return this.mTypeStr;
			}
		}

		public string LocString
		{
			get
			{
				if (this.IsValid() && this.IsPartDependent())
				{
					return this.GetPartType().DisplayString;
				}
				return null;
			}
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public sealed override bool Equals(object pOther)
		{
			MillTemplateType millTemplateType = pOther as MillTemplateType;
			// Two valid types are equal if they share a set number or a non-empty string, so
			// (3,"a") equals (3,"b") and (3,"a") equals (4,"a"). The == null test takes the
			// operator's reference checks and does not recurse into Equals.
			return !(millTemplateType == null) && this.IsValid() && millTemplateType.IsValid() && ((this.mTypeVal != uint.MaxValue && this.mTypeVal == millTemplateType.mTypeVal) || (!string.IsNullOrEmpty(this.mTypeStr) && this.mTypeStr == millTemplateType.mTypeStr));
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public static bool operator ==(MillTemplateType pt1, MillTemplateType pt2)
		{
			// Identical references, including two nulls, count as equal before any null check.
			if (object.ReferenceEquals(pt1, pt2))
			{
				return true;
			}
			if (object.ReferenceEquals(pt1, null))
			{
				return false;
			}
			if (object.ReferenceEquals(pt2, null))
			{
				return false;
			}
			return pt1.Equals(pt2);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public static bool operator !=(MillTemplateType pt1, MillTemplateType pt2)
		{
			if (object.ReferenceEquals(pt1, pt2))
			{
				return false;
			}
			if (object.ReferenceEquals(pt1, null))
			{
				return true;
			}
			if (object.ReferenceEquals(pt2, null))
			{
				return true;
			}
			return !pt1.Equals(pt2);
		}

		protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		private uint mTypeVal = uint.MaxValue;

		private string mTypeStr = string.Empty;
	}
}
