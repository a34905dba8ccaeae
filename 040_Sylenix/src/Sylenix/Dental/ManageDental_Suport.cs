using System;
using System.Runtime.InteropServices;

using Sylenix.Utils;


namespace Sylenix.Dental
{









    /// <summary>
    /// Proxy enum for  corresponding  selector. "Selector" is the canonical name 
    /// in use  for  the generic terminologies  system's  elements.
    /// </summary>
    public partial class PartType : IPartType, IDisposable
    {
        /// <summary>
        /// Constructor internal to the PartType_* partition, used to convert
        /// the unmanaged pointer into a managed instance.
        /// </summary>
        /// <param name="ptype">The unmanaged part type.</param>
        unsafe public PartType(veltezo.partType* ptype)
        {
            // Reads the first 16 bits of the native part type as the value, so it is always in the
            // range 0 to 65535 and therefore valid.
            this.mPartTypeVal = *((ushort*)ptype);
        }   // PartType

        /// <summary>
        /// Constructor, internal, used by factory method
        /// </summary>
        /// <param name="val">The integer value of the selector.</param>
        private PartType(Int32 val)
        {
            // The value is stored unchecked; the factories pass it from the native identify calls.
            this.mPartTypeVal = val;
        }   // PartType

        /// <summary>
        /// -1 marks an invalid type; IsValid tests for a value greater than -1.
        /// </summary>
        private Int32       mPartTypeVal = -1;
        private PartType() {}

        /// <summary>
        /// Returns the internal int.
        /// </summary>
        public Int32 TypeValue
        {
            get
            {
                return this.mPartTypeVal;
            }   // TypeValue
        }   // TypeValue

        /// <summary>
        /// Uses LocString.
        /// </summary>
        override public string ToString()
        {
            // ToString returns the localized string, not the numeric value.
            return this.LocString;
        }   // ToString

        #region Factory Productions

        /// <summary>
        /// Static creation method for coping
        /// </summary>
        /// <returns></returns>
        static public PartType Coping()
        {
            // Each factory asks the native core for the value of its type, so managed code never
            // hard-codes the numbers.
            return new PartType(Module1.coldim_identify_partTypeValue());
        }   // Coping

        static public PartType CopingFine()
        {
            return new PartType(Module1.coldim_identify_partTypeValueFine());
        }   // CopingFine

        /// <summary>
        /// Static creation method for CopingBridge
        /// </summary>
        /// <returns></returns>
        static public PartType CopingBridge()
        {
            return new PartType(Module1.coldim_identify_partTypeValueBridge());
        }   // CopingBridge




        /// <summary>
        /// Static creation method for Crown
        /// </summary>
        /// <returns></returns>
        static public PartType Crown()
        {
            return new PartType(Module1.coldim_identify_partTypeValueCrown());
        }   // Crown

        /// <summary>
        /// Static creation method for Crown Bridge
        /// </summary>
        /// <returns></returns>
        static public PartType CrownBridge()
        {
            return new PartType(Module1.coldim_identify_partTypeValueCrownBridge());
        }   // CrownBridge

        /// <summary>
        /// Telescope Crown
        /// </summary>
        /// <returns></returns>
        static public PartType Telescope()
        {
            return new PartType(Module1.coldim_identify_PartTypeValueTelescope());
        }   // Telescope




        /// <summary>
        /// Static creation method for Abutment
        /// </summary>
        /// <returns></returns>
        static public PartType Abutment()
        {
            return new PartType(Module1.coldim_identify_partTypeValueAbutment());
        }   // Abutment

        /// <summary>
        /// Static creation method for AbutmentCrown
        /// </summary>
        /// <returns></returns>
        static public PartType AbutmentCrown()
        {
            return new PartType(Module1.coldim_identify_partTypeValueAbutmentCrown());
        }   // AbutmentCrown

        /// <summary>
        /// Static creation method for AbutmentBridge
        /// </summary>
        /// <returns></returns>
        static public PartType AbutmentBridge()
        {
            return new PartType(Module1.coldim_identify_partTypeValueAbutmentBridge());
        }   // AbutmentBridge

        /// <summary>
        /// Static creation method for AbutmentCrownBridge
        /// </summary>
        /// <returns></returns>
        static public PartType AbutmentCrownBridge()
        {
            return new PartType(Module1.coldim_identify_partTypeValueAbutmentCrownBridge());
        }   // AbutmentCrownBridge




        /// <summary>
        /// Overpress
        /// </summary>
        /// <returns></returns>
        static public PartType Overpress()
        {
            return new PartType(Module1.coldim_identify_partTypeValueOverpress());
        }   // Overpress



        /// <summary>
        /// Static creation method for Onlay
        /// </summary>
        /// <returns></returns>
        static public PartType Onlay()
        {
            return new PartType(Module1.coldim_identify_partTypeValueOnlay());
        }   // Onlay

        /// <summary>
        /// Static creation method for OnlayCrown
        /// </summary>
        /// <returns></returns>
        static public PartType OnlayCrown()
        {
            return new PartType(Module1.coldim_identify_partTypeValueOnlayCrown());
        }   // OnlayCrown

        /// <summary>
        /// Static creation method for OnlayBridge
        /// </summary>
        /// <returns></returns>
        static public PartType OnlayBridge()
        {
            return new PartType(Module1.coldim_identify_partTypeValueOnlayBridge());
        }   // OnlayBridge

        /// <summary>
        /// Static creation method for OnlayCrownBridge
        /// </summary>
        /// <returns></returns>
        static public PartType OnlayCrownBridge()
        {
            return new PartType(Module1.coldim_identify_partTypeValueOnlayCrownBridge());
        }   // OnlayCrownBridge

        /// <summary>
        /// Static creation method for Test
        /// </summary>
        /// <returns></returns>
        static public PartType Test()
        {
            return new PartType(Module1.coldim_identify_partTypeValueTest());
        }   // Test

        /// <summary>
        /// Static creation method for Bitesplint
        /// </summary>
        /// <returns></returns>
        static public PartType Bitesplint()
        {
            return new PartType(Module1.coldim_identify_partTypeValueBitesplint());
        }   // Bitesplint





        /// <summary>
        /// Static creation method for Model
        /// </summary>
        /// <returns></returns>
        static public PartType Model()
        {
            return new PartType(Module1.coldim_identify_partTypeValueModel());
        }   // Model
        /// <summary>
        /// Static creation method for Model Stump
        /// </summary>
        /// <returns></returns>
        static public PartType ModelStump()
        {
            return new PartType(Module1.coldim_identify_partTypeValueModelStump());
        }   // ModelStump

        /// <summary>
        /// Static creation method for lower denture
        /// </summary>
        /// <returns></returns>
        static public PartType LowerDenture()
        {
            return new PartType(Module1.coldim_identify_partTypeValueLowerDenture());
        }   // LowerDenture
        /// <summary>
        /// Static creation method for upper denture
        /// </summary>
        /// <returns></returns>
        static public PartType UpperDenture()
        {
            return new PartType(Module1.coldim_identify_partTypeValueUpperDenture());
        }   // UpperDenture


        /// <summary>
        /// Static creation method for creating a PartType from a value.
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        static public PartType FromPartTypeValue(Int32 val)
        {
            // Values the native core rejects become -1, so callers get an invalid type rather than
            // an exception.
            if (Module1.coldim_is_valid_partTypeValue(val))
                return new PartType(val);
            return new PartType(-1);
        }   // FromPartTypeValue

        #endregion



        /// <summary>
        /// Value equality
        /// </summary>
        /// <param name="pOther"></param>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.U1)]
        override public Boolean Equals(Object pOther)
        {
            PartType pt = pOther as PartType;

            // Non-PartType objects and null always compare unequal.
            if (ReferenceEquals(pt, null))
                return false;

            // Equality depends only on the numeric value.
            if (mPartTypeVal == pt.mPartTypeVal)
                return true;
            else
                return false;
        }   // Equals

        /// <summary>
        /// == overide
        /// </summary>
        /// <param name="pt1"></param>
        /// <param name="pt2"></param>
        /// <returns></returns>
        static public Boolean operator ==(PartType pt1, PartType pt2)
        {
            // Shortcut
            if (ReferenceEquals(pt1, pt2))
                return true;
            // Otherwise, use Equals()
            if (ReferenceEquals(pt1, null))
                return false;
            // With only one side null, the result is false, and Equals is never called on null.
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
        static public Boolean operator !=(PartType pt1, PartType pt2)
        {
            // Shortcut
            if (ReferenceEquals(pt1, pt2))
                return false;
            // Otherwise, use Equals()
            if (ReferenceEquals(pt1, null))
                return true;
            // Mirrors the == rules, so != always equals the negation of ==.
            if (ReferenceEquals(pt2, null))
                return true;

            return pt1.Equals(pt2) == false;
        }   // !=

        #region IPartType definitions

        /// <summary>
        /// Implementation interface provider for IPartType defined in Sylenix.Utils.
        /// </summary>
        virtual public string IdentifierString
        {
            get
            {
                return this.StringID;
            }
        }   // IdentifierString

        /// <summary>
        /// Implementation interface provider for IPartType defined in Sylenix.Utils.
        /// </summary>
        virtual public string BaseIdentifierString
        {
            get
            {
                // The base identifier is the same as the identifier, so IsFromBaseType comes down
                // to identifier equality.
                return IdentifierString;
            }
        }   // BaseIdentifierString

        /// <summary>
        /// Implementation interface provider for IPartType defined in Sylenix.Utils.
        /// </summary>
        virtual public string DisplayString
        {
            get
            {
                return this.LocString;
            }
        }   // DisplayString

        /// <summary>
        /// Implementation interface provider for IPartType defined in Sylenix.Utils.
        /// </summary>
        virtual public System.Drawing.Bitmap Icon
        {
            get
            {
                // No icon is supplied; callers must handle null.
                return null;
            }
        }   // Icon

        /// <summary>
        /// Implementation interface provider for IPartType defined in Sylenix.Utils.
        /// </summary>
        virtual public Boolean IsValid
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // Any value of 0 or more is valid.
                return this.mPartTypeVal > -1;
            }
        }   // IsValid


        /// <summary>
        /// Implementation interface provider for IPartType defined in Sylenix.Utils.
        /// </summary>
        /// <param name="pOther"></param>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.U1)]
        virtual public Boolean EqualsPartType(Object pOther)
        {
            return Equals(pOther);
        }   // EqualsPartType

        /// <summary>
        /// Implementation interface provider for IPartType defined in Sylenix.Utils.
        /// </summary>
        /// <param name="pOther"></param>
        /// <returns></returns>
        [return: MarshalAs(UnmanagedType.U1)]
        virtual public Boolean IsFromBaseType(Object pOther)
        {
            // Null and objects that are not IPartType are never from the same base type.
            if (pOther == null)
                return false;
            IPartType pt = pOther as IPartType;
            if (pt == null)
                return false;
            // The comparison is an ordinal string compare of the base identifiers.
            return (BaseIdentifierString == pt.BaseIdentifierString);
        }   // IPartType.IsFromBaseType

        #endregion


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
    }   // public class PartType : IPartType, IDisposable


    /// <summary>
    /// Top level container for part type sets - elements.
    /// </summary>
    public class PartTypeSet
    {
        /// <summary>
        /// Empty container; it holds no state.
        /// </summary>
        public PartTypeSet()
        {
        }   // PartTypeSet

    }   // public class PartTypeSet
}   // namespace Sylenix.Dental
