using System;
using System.Runtime.InteropServices;

using Sylenix.Utils;

namespace Sylenix.Dental
{
    /// <summary>
    /// Proxy enum for  corresponding  selector. "Selector" is the canonical name 
    /// in use  for  the generic terminologies  system's  elements.
    /// </summary>
    public class MillTemplateType : IDisposable
    {
        /// <summary>
        /// Constructor from a value and a string.
        /// </summary>
        /// <param name="val">The integer value of the selector.</param>
        /// <param name="str">The string of the selector.</param>
        private MillTemplateType(Int32 val, string str)
        {
            // A negative val wraps around, so -1 becomes uint.MaxValue, the invalid marker.
            this.mTypeVal = (uint)val;
            this.mTypeStr = str;
        }   // MillTemplateType

        /// <summary>
        /// Constructor, only to be used for retrieval from database.
        /// </summary>
        /// <param name="val">The integer value of the selector.</param>
        private MillTemplateType(Int32 val)
        {
            this.mTypeVal = (uint)val;
            this.mTypeStr = string.Empty;
        }   // MillTemplateType


        /// <summary>
        /// uint.MaxValue together with an empty string marks an invalid type.
        /// </summary>
        private uint mTypeVal = uint.MaxValue;
        private string mTypeStr = string.Empty;
        private MillTemplateType() { }

        [return: MarshalAs(UnmanagedType.U1)]
        public Boolean IsValid()
        {
            // The type is valid if either the value or the string has been set.
            return (mTypeVal != uint.MaxValue || (mTypeStr != null && mTypeStr != string.Empty));
        }

        /// <summary>
        /// Returns the internal int.
        /// </summary>
        public Int32 TypeValue
        {
            get
            {
                // uint.MaxValue reads back as -1.
                return (Int32)this.mTypeVal;
            }   // TypeValue
        }   // TypeValue

        /// <summary>
        /// Returns the internal string.
        /// </summary>
        public string TypeString
        {
            get
            {
                return this.mTypeStr;
            }
        }   // TypeString


        /// <summary>
        /// Value equality
        /// </summary>
        /// <param name="pOther"></param>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.U1)]
        override public Boolean Equals(Object pOther)
        {
            MillTemplateType pt = pOther as MillTemplateType;

            if (!ReferenceEquals(pt, null))
            {
                // An invalid type is never equal to anything, not even itself through Equals.
                if ((!IsValid()) || (!pt.IsValid()))
                    return false;
                // Unequal unless a set value or a non-empty string matches.
                if ((mTypeVal != pt.mTypeVal || mTypeVal == uint.MaxValue) && (mTypeStr != pt.mTypeStr || string.IsNullOrEmpty(mTypeStr)))
                    return false;
            }
            else
                return false;

            return true;
        }   // Equals

        /// <summary>
        /// == overide
        /// </summary>
        /// <param name="pt1"></param>
        /// <param name="pt2"></param>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.U1)]
        static public Boolean operator ==(MillTemplateType pt1, MillTemplateType pt2)
        {
            // Shortcut
            if (ReferenceEquals(pt1, pt2))
                return true;
            // Otherwise, use Equals()
            if (ReferenceEquals(pt1, null))
                return false;
            // With only one side null, the result is unequal; if both references are the same, ==
            // is true even for an invalid type.
            if (ReferenceEquals(pt2, null))
                return false;

            return pt1.Equals(pt2);
        }   // ==

        /// <summary>
        /// != overide
        /// </summary>
        /// <param name="pt1"></param>
        /// <param name="pt2"></param>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.U1)]
        static public Boolean operator !=(MillTemplateType pt1, MillTemplateType pt2)
        {
            // Shortcut
            if (ReferenceEquals(pt1, pt2))
                return false;
            // Otherwise, use Equals()
            if (ReferenceEquals(pt1, null))
                return true;
            if (ReferenceEquals(pt2, null))
                return true;

            // Negates Equals, with the same null handling as ==.
            return (pt1.Equals(pt2) == false) ? true : false;
        }   // !=


        #region IDisposable Members


        /// <summary>
        /// Dispose method; no unmanaged data is held.
        /// </summary>
        /// <param name="disposing">Indicates whether the object is undergoing a disposing
        /// pattern invokation or simply finalizing.</param>
        virtual protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
        }   // Dispose

        /// <summary>
        /// IDisposable implementation.
        /// </summary>
        public void Dispose()
        {
            // There is nothing native to free, so Dispose only suppresses finalization.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        #endregion


    }   // public class MillTemplateType : IDisposable




}   // namespace Sylenix.Dental
