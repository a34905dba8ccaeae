/*
 * Wraps a user-defined part type held in the Properties base class so it can be used wherever an
 * IPartType is expected. Identity is the InternName: Equals and both operators compare it, and
 * IdentifierString returns it. The display name comes from LocalName, which is split on '|' into
 * parts that are handed to LocString. A user icon bitmap held in a field is disposed by Unloader
 * when the object is disposed.
 */
using Sylenix;
using Sylenix.DentalBase;
using Sylenix.Dental;
using Sylenix.DentalUtils;
using Sylenix.DentalCoreUtils;
using Sylenix.Utils;
using Sylenix.Mfc;
using Sylenix.Geo;

using System;
using System.Text;
using System.Runtime;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Sylenix
{
    namespace DentalDB
    {
        // --------------------------------------------------------------------------------------------------------------------------------
        // class:
        // --------------------------------------------------------------------------------------------------------------------------------
        public sealed partial class UserPartType : Sylenix.Dental.Properties, Dental.IDeleteable, DentalBase.IPartType
    {
		// member variables
		private bool mUserIconLoaded = false;
		/// <summary>
		/// Disposed and cleared by Unloader, so the bitmap is released together with this object.
		/// </summary>
		private System.Drawing.Bitmap mUserIcon = null;

		/// <summary>
		/// The new modifier hides the base class's Unloader; Dispose below calls this one first and
		/// then the base Dispose.
		/// </summary>
		private new void Unloader()
		{
			// userIcon:
			if (this.mUserIcon != null)
            {
				this.mUserIcon.Dispose();
				this.mUserIcon = null;
            }
		}

        public sealed override string ToString()
        {
            return this.DisplayString;
        }

        public string LocalizedName
        {
            get
            {
                // A null or empty LocalName gives an empty string without building a LocString.
                if (String.IsNullOrEmpty(LocalName))
                    return string.Empty;
                // --------------------------------
                string[] strarray = LocalName.Split('|');
                // Parts are assigned by count. "g|d|k" gives strGen g, strDg d and strKey k; "g|d"
                // gives g, d and an empty key; a single part "x" becomes strDg, with strGen and
                // strKey empty. Any parts after the third are ignored.
                string strGen, strDg, strKey;
                if (strarray != null && strarray.Length > 0)
                {
                    if (strarray.Length > 1)
                        strDg = strarray[1];
                    else
                        strDg = strarray[0];
                }
                else
                    strDg = string.Empty;
                if (strarray != null && strarray.Length > 0)
                {
                    if (strarray.Length > 1)
                        strGen = strarray[0];
                    else
                        strGen = string.Empty;
                }
                else
                    strGen = string.Empty;
                if (strarray != null && strarray.Length > 2)
                    strKey = strarray[2];
                else
                    strKey = string.Empty;
                // Passed in the order strGen, strDg, strKey.
                Utils.LocString ls = new Utils.LocString(strGen, strDg, strKey);
                return ls.GetString();
            }
        }

        public static UserPartType FromUserPartTypeValue(int val)
        {
            return null;
        }

		// Object members
        [return: MarshalAs(UnmanagedType.U1)]
        public sealed override bool Equals(object pOther)
        {
			UserPartType pOtherUserPartType = pOther as UserPartType;
			if (pOtherUserPartType == (UserPartType)null)
				return false;
			// String equality on InternName is ordinal and case-sensitive, so names that differ
			// only in case count as different types.
			return this.InternName == pOtherUserPartType.InternName;
        }

		// Equatable
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator == (UserPartType pt1, UserPartType pt2)
        {
            // Null handling matches PartType: the same reference is equal, and a single null side
            // is unequal.
            if (Object.ReferenceEquals(pt1, pt2))
                return true;
            if (Object.ReferenceEquals(pt1, null))
                return false;
            if (Object.ReferenceEquals(pt2, null))
                return false;
            return pt1.Equals(pt2);
		}

		// Equatable
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator != (UserPartType pt1, UserPartType pt2)
        {
            if (Object.ReferenceEquals(pt1, pt2))
                return false;
            if (Object.ReferenceEquals(pt1, null))
                return true;
            if (Object.ReferenceEquals(pt2, null))
                return true;
            return !pt1.Equals(pt2);
        }

		// IPartType members
        public string IdentifierString
        {
            get
            {
                return InternName;
            }
        }

        public string DisplayString
        {
            get
            {
                // DisplayString and ToString both resolve to this localised name.
                return LocalizedName;
            }
        }

        public System.Drawing.Bitmap Icon
        {
            get
            {
                return this.UserIcon;
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool EqualsPartType(object pOther)
        {
            return this.Equals(pOther);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool IsFromBaseType(object pOther)
        {
            if (pOther == null)
                return false;
            // Only a built-in PartType argument can match, by comparing it with the code of this
            // type's BaseType. Another UserPartType, or a null BaseType, always yields false.
            DentalBase.PartType pt1 = this.BaseType;
            DentalBase.PartType pt2 = pOther as DentalBase.PartType;
            if (pt1 != (DentalBase.PartType)null && pt2 != (DentalBase.PartType)null)
                return pt1.TypeValue == pt2.TypeValue;
            return false;
        }

        /// <summary>
        /// The finally block makes sure base.Dispose(true) runs even if releasing the icon in
        /// Unloader throws.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected sealed override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    this.Unloader();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                // On the finalizer path the bitmap, a managed object, is left alone, and only the
                // base class is asked to release its part.
                base.Dispose(false);
            }
        }
    }
    }
}
