/*
 * Represents a built-in part type as an integer code. Each static factory asks Module1 for a code
 * and wraps it. FromPartTypeValue accepts an arbitrary code only if Module1.puc approves it;
 * otherwise it returns an instance holding -1, which IsValid reports as invalid. Two instances are
 * equal when their codes match, and the == and != operators deal with null before delegating to
 * Equals. The IPartType members map the identifier, base identifier and display text onto StringID
 * and LocString.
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
using System.Runtime;
using System.Runtime.InteropServices;

namespace Sylenix
{
    namespace DentalBase
    {
        // --------------------------------------------------------------------------------------------------------------------------------
        // class:
        // --------------------------------------------------------------------------------------------------------------------------------
        public sealed partial class PartType : IPartType, IDisposable
    {
		unsafe public PartType(galvarix.partType* ptype)
        {
            // Only the first 16 bits at ptype are read, as an unsigned value, so the code always
            // lies in 0..65535 and counts as valid. ptype must point at readable memory.
            mPartTypeVal = *((ushort*)ptype);
        }

        /// <summary>
        /// Used by the factories and FromPartTypeValue to wrap a code; no check on the value is
        /// made here.
        /// </summary>
        private PartType(int val)
        {
            mPartTypeVal = val;
        }

		// member variables
		private int mPartTypeVal = -1;

		/// <summary>
		/// Leaves mPartTypeVal at -1, which IsValid reports as invalid.
		/// </summary>
		private PartType()
		{
		}

		private void Unloader()
		{
		}

		public int TypeValue
		{
			get
			{
				return mPartTypeVal;
			}
		}

        public sealed override string ToString()
        {
            return this.LocString;
        }

        public static PartType Coping()
        {
            // Every factory call creates a new object, so two results of Coping() are equal by
            // Equals and == but are not the same reference.
            return new PartType(Module1.kzx());
        }

        public static PartType CopingFine()
        {
            return new PartType(Module1.kzy());
        }

        public static PartType CopingBridge()
        {
            return new PartType(Module1.kzz());
        }

        public static PartType Crown()
        {
            return new PartType(Module1.laa());
        }

        public static PartType CrownBridge()
        {
            return new PartType(Module1.lab());
        }

        public static PartType Telescope()
        {
            return new PartType(Module1.lac());
        }

        public static PartType Abutment()
        {
            return new PartType(Module1.lad());
        }

        public static PartType AbutmentCrown()
        {
            return new PartType(Module1.lae());
        }

        public static PartType AbutmentBridge()
        {
            return new PartType(Module1.laf());
        }

        public static PartType AbutmentCrownBridge()
        {
            return new PartType(Module1.lag());
        }

        public static PartType Overpress()
        {
            return new PartType(Module1.lah());
        }

        public static PartType Onlay()
        {
            return new PartType(Module1.lai());
        }

        public static PartType OnlayCrown()
        {
            return new PartType(Module1.laj());
        }

        public static PartType OnlayBridge()
        {
            return new PartType(Module1.lak());
        }

        public static PartType OnlayCrownBridge()
        {
            return new PartType(Module1.lal());
        }

        public static PartType Test()
        {
            return new PartType(Module1.lam());
        }

        public static PartType Bitesplint()
        {
            return new PartType(Module1.lan());
        }

        public static PartType Model()
        {
            return new PartType(Module1.lao());
        }

        public static PartType ModelStump()
        {
            return new PartType(Module1.lap());
        }

        public static PartType LowerDenture()
        {
            return new PartType(Module1.laq());
        }
        
        public static PartType UpperDenture()
        {
            return new PartType(Module1.lar());
        }

        public static PartType LowerPartial()
        {
            return new PartType(Module1.las());
        }

        public static PartType UpperPartial()
        {
            return new PartType(Module1.lat());
        }

        public static PartType Veneer()
        {
            return new PartType(Module1.lau());
        }

        public static PartType VeneerBridge()
        {
            return new PartType(Module1.lav());
        }

        public static PartType ThimbleBridge()
        {
            return new PartType(Module1.law());
        }

        public static PartType PostAndCore()
        {
            return new PartType(Module1.lax());
        }

        public static PartType ReducedSuprastructure()
        {
            return new PartType(Module1.lay());
        }

        public static PartType FromPartTypeValue(int val)
        {
            // A rejected value yields an invalid instance with TypeValue -1 rather than null, and
            // all such invalid instances compare equal to one another.
            if (Module1.puc(val))
                return new PartType(val);
            return new PartType(-1);
        }

		// Object members
        [return: MarshalAs(UnmanagedType.U1)]
        public sealed override bool Equals(object pOther)
        {
            PartType pOtherPartType = pOther as PartType;
			// The cast selects this class's == operator, which checks references first and never
			// calls Equals when a side is null, so no recursion occurs here.
			if (pOtherPartType == (PartType)null)
				return false;
            return this.mPartTypeVal == pOtherPartType.mPartTypeVal;
        }

		// Equatable
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator == (PartType pt1, PartType pt2)
        {
            // The same reference, including both sides null, is equal; exactly one null side is
            // unequal; otherwise the codes are compared.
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
        public static bool operator != (PartType pt1, PartType pt2)
        {
            // Mirrors ==, returning the opposite result in each case.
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
                // StringID and LocString are defined outside this file.
                return StringID;
            }
        }

        public string BaseIdentifierString
        {
            get
            {
                // The base identifier is the identifier itself, so a built-in type counts as its
                // own base.
                return this.IdentifierString;
            }
        }

        public string DisplayString
        {
            get
            {
                return LocString;
            }
        }

        public System.Drawing.Bitmap Icon
        {
            get
            {
            // Built-in part types supply no icon, so callers must handle null.
            return null;
            }
        }

        public bool IsValid
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
            // -1 marks an invalid type; any code of 0 or more counts as valid.
            return this.mPartTypeVal > -1 ? true : false;
            }
        }

        // IPartType members
        [return: MarshalAs(UnmanagedType.U1)]
        public bool EqualsPartType(object pOther)
        {
            return this.Equals(pOther);
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool IsFromBaseType(object pOther)
        {
            // Null and objects that are not IPartType never share a base type with this one.
            if (pOther == null)
                return false;
            IPartType pPartTypeOther = pOther as IPartType;
			if (pPartTypeOther == null)
				return false;
            // Compares this type's identifier with the other object's base identifier, so any
            // IPartType whose base identifier string matches returns true.
            return this.BaseIdentifierString == pPartTypeOther.BaseIdentifierString;
        }

        /// <summary>
        /// This type holds no resources, so neither dispose path has anything to release.
        /// </summary>
        protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
		}

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
	}
    }
}
