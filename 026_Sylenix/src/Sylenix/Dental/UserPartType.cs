/*
 * UserPartType is a Properties-based part type whose identity is its InternName: Equals, == and !=
 * all compare by that name, and IPartType exposes it as IdentifierString. Its display text comes
 * from LocalizedName, which splits LocalName on '|' into module, section and phrase and resolves
 * them through LocString. On explicit disposal an owned icon bitmap is disposed before the base
 * class. UserPartTypeSet holds a native set pointer; on explicit Dispose it clears the pointer and
 * calls Module1.amcu, once.
 */
using System;
using System.Drawing;
using System.Text;
using Sylenix.Utils;
using System.Runtime.InteropServices;

namespace Sylenix.Dental
{
    public sealed partial class UserPartType : Properties, IDeleteable, IPartType
    {
        #region Members

        private bool mUserIconLoaded = false;
        /// <summary>
        /// Owned bitmap, disposed and cleared in DisposeWrappedUnmanagedStart.
        /// </summary>
        private Bitmap mUserIcon = null;
        #endregion


        #region IDisposable

        private void DisposeWrappedUnmanagedStart()
        {
            if (this.mUserIcon != null)
            {
                ((IDisposable)this.mUserIcon).Dispose();
                this.mUserIcon = null;
            }
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected sealed override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Icon cleanup runs only on explicit disposal, and the finally still disposes the base
            // if the icon's Dispose throws. The finalizer path goes straight to
            // base.Dispose(false).
            if (disposing)
            {
                try
                {
                    this.DisposeWrappedUnmanagedStart();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
                base.Dispose(false);
        }
        #endregion
        public override sealed string ToString()
        {
            // Returns the same text as DisplayString, the localized name, so an empty LocalName
            // prints as an empty string.
            return this.DisplayString;
        }

        #region Static functions

        /// <summary>
        /// Globalize the local name to support Localization.
        /// </summary>
        public string LocalizedName
        {
            get
            {
                if (String.IsNullOrEmpty(this.LocalName))
                    return String.Empty;
                // Example: "Mod|Sec|Phrase" gives module Mod, section Sec and phrase Phrase.
                // "Mod|Sec" gives an empty phrase. "Sec" alone gives section Sec with empty module
                // and phrase. Any parts after the third are ignored.
                string[] results = this.LocalName.Split('|');
                string section = (results != null && results.Length > 0) ? (results.Length > 1 ? results[1] : results[0]) : String.Empty,
                    module = (results != null && results.Length > 0) ? (results.Length > 1 ? results[0] : String.Empty) : String.Empty,
                    phrase = (results != null && results.Length > 2) ? results[2] : String.Empty;
                // The result is whatever LocString.GetString returns; this getter adds no fallback
                // to LocalName.
                return (new LocString(module, section, phrase)).GetString();
            }
        }
        unsafe public static UserPartType FromUserPartTypeValue(int val)
        {
            return null;
        }

        #endregion

        #region Overrides

        [return: MarshalAs(UnmanagedType.U1)]
        public override sealed bool Equals(Object pOther)
        {
            // Null or non-UserPartType arguments give false. Two distinct instances with the same
            // InternName are equal.
            UserPartType o = pOther as UserPartType;
            // This comparison goes through the overloaded ==, which returns from its
            // ReferenceEquals checks before calling Equals, so it does not recurse.
            if (o == (UserPartType)null)
                return false;
            return this.InternName == o.InternName;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator ==(UserPartType pt1, UserPartType pt2)
        {
            // The reference checks come first, so null == null is true and a single null side is
            // false without calling Equals on null.
            if (Object.ReferenceEquals(pt1, pt2))
                return true;
            if (Object.ReferenceEquals(pt1, null))
                return false;
            if (Object.ReferenceEquals(pt2, null))
                return false;
            return pt1.Equals(pt2);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator !=(UserPartType pt1, UserPartType pt2)
        {
            // Mirrors operator ==: same reference gives false, one null side gives true, and
            // otherwise the result is the negation of Equals.
            if (Object.ReferenceEquals(pt1, pt2))
                return false;
            if (Object.ReferenceEquals(pt1, null))
                return true;
            if (Object.ReferenceEquals(pt2, null))
                return true;
            return !pt1.Equals(pt2);
        }
        #endregion

        #region IPartType members

        public string IdentifierString
        {
            get
            {
                return this.InternName;
            }
        }
        public string DisplayString
        {
            get
            {
                return this.LocalizedName;
            }
        }
        public Bitmap Icon
        {
            get
            {
                return this.UserIcon;
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool EqualsPartType(Object pOther)
        {
            return this.Equals(pOther);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool IsFromBaseType(Object pOther)
        {
            // pOther is false when null, and it is also false unless both it and BaseType are
            // PartType instances.
            if (pOther == null)
                return false;

            PartType ppt1 = this.BaseType as PartType;
            PartType ppt2 = pOther as PartType;

            // Only TypeValue is compared, so two distinct PartType objects with the same TypeValue
            // match.
            if (ppt1 != (PartType)null && ppt2 != (PartType)null)
                return (ppt1.TypeValue == ppt2.TypeValue);

            return false;
        }
        #endregion
    }

    public sealed class UserPartTypeSet : IDisposable
    {
        #region Members

        private unsafe global::veltezo.userPartTypeSet* mpInstance = null;

        #endregion

        #region IDisposable members

        unsafe private void DisposeDispose()
        {
            // The pointer is cleared before amcu is called, so a second Dispose skips the native
            // call.
            if (this.mpInstance != null)
            {
                this.mpInstance = null;
                global::Module1.amcu();
            }
            GC.KeepAlive(this);
        }
		protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // When disposing is false, as on the finalizer path, nothing is released.
            if (disposing)
                this.DisposeDispose();

        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion
    }
}
