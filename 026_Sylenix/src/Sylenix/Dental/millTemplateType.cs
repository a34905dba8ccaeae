/*
 * Identifies a mill template type by a number, a string, or both, where an unsigned value of all
 * ones (-1 cast to uint) means no number. Equality and IsValid look at whichever part is present,
 * and LocString borrows the display text of the matching part type. Dispose does no work beyond
 * suppressing finalization.
 */
using System;
using System.Runtime.InteropServices;
using Sylenix.Dental;

namespace Sylenix.Dental

{
    public sealed partial class MillTemplateType : IDisposable
    {
        private MillTemplateType(int val, string str)
        {
            mTypeVal = (uint)val;
            mTypeStr = str;
        }

        private MillTemplateType(int val)
        {
            mTypeVal = (uint)val;
            mTypeStr = String.Empty;
        }

        /// <summary>
        /// Field initializers run before any constructor body, so the parameterless constructor
        /// leaves both markers of emptiness: no number and an empty string.
        /// </summary>
        private uint mTypeVal = unchecked((uint)(-1));
        private string mTypeStr = string.Empty;

        private MillTemplateType()
        {
        }

        /// <summary>
        /// Example: value -1 with string T is valid through its string, while value -1 with an
        /// empty string is not.
        /// </summary>
        [return:MarshalAs(UnmanagedType.U1)]
        public bool IsValid() { return ((mTypeVal != unchecked((uint)(-1))) || ((mTypeStr != null) && (mTypeStr != String.Empty))) ? true : false; }

        private void amew()
        {
        }
    
        public int TypeValue
        {
            get
            {
                // Casting back to int turns the sentinel into -1 again.
                return (int) mTypeVal;
            }
        }

        public string TypeString
        {
            get
            {
                return mTypeStr;
            }
        }

        public string LocString
        {
            get
            {
                if (IsValid() && IsPartDependent())
                    return GetPartType().DisplayString;

                return null;
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public sealed override bool Equals(object pOther)
        {
            // Both sides must be valid; they then match on an equal number (when this one has a
            // number) or on an equal non-empty string. Example: 5 with an empty string equals 5
            // with string X, and -1 with A equals 7 with A.
            MillTemplateType pt = pOther as MillTemplateType;
            if ( (pt == null) || !IsValid() || !pt.IsValid()) 
                return false;
    
            return (((mTypeVal != unchecked((uint)(-1))) && (mTypeVal == pt.mTypeVal)) || (!String.IsNullOrEmpty(mTypeStr) && (mTypeStr == pt.mTypeStr))) ? true : false; 
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator ==(MillTemplateType pt1, MillTemplateType pt2)
        {
            if (object.ReferenceEquals(pt1, pt2))
                return true;

            if (object.ReferenceEquals(pt1, null))
                return false;

            if (object.ReferenceEquals(pt2, null))
                return false;

            return pt1.Equals(pt2);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator !=(MillTemplateType pt1, MillTemplateType pt2)
        {
            if (object.ReferenceEquals(pt1, pt2))
                return false;

            if (object.ReferenceEquals(pt1, null))
                return true;

            if (object.ReferenceEquals(pt2, null))
                return true;

            return !pt1.Equals(pt2);
        }

        protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
