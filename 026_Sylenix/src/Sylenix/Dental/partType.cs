/*
 * Represents a dental part type as a plain integer value, with -1 meaning invalid. Each named
 * factory asks Module1 for the native value and wraps it in a new instance, and FromPartTypeValue
 * checks an arbitrary integer through Module1.aivf. Equality, the == and != operators and
 * IsFromBaseType all compare only the value, so separate instances of the same type count as
 * equal. Strings come from StringID and LocString; Icon is always null, and Dispose does no work
 * beyond suppressing finalization.
 */
using System;
using System.Runtime.InteropServices;
using System.Drawing;
using System.Drawing.Imaging;
using Sylenix.Dental;

namespace Sylenix.Dental
{
    public sealed partial class PartType : IPartType, IDisposable
    {
        /// <summary>
        /// Reads the first 16 bits at the native address as an unsigned value, so the result lies
        /// in 0 to 65535 and IsValid is always true for an instance built here; ptype must not be
        /// null.
        /// </summary>
        unsafe public PartType(veltezo.partType* ptype)
        {
            mPartTypeVal = *((ushort*)ptype);
        }

        private PartType(int val)
        {
            mPartTypeVal = val;
        }

        /// <summary>
        /// The default of -1 marks an invalid type, and the parameterless constructor keeps it.
        /// </summary>
        private int mPartTypeVal = -1;


        private PartType()
        {
        }

        private void amev()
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
            return LocString;
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public sealed override bool Equals(object pOther)
        {
            // Value equality, so two instances returned by separate calls to Crown() are equal
            // even though they are different objects.
            PartType pt = pOther as PartType;
            if (pt == null)
                return false;

            return ((mPartTypeVal == pt.mPartTypeVal) ? true : false);
        }

        /// <summary>
        /// Each factory returns a new instance on every call, so compare results with == or Equals,
        /// not by reference.
        /// </summary>
        public static PartType Coping()
        {
            return new PartType((int) Module1.wke());
        }

        public static PartType CopingFine()
        {
            return new PartType((int) Module1.wkf());
        }

        public static PartType CopingBridge()
        {
            return new PartType((int) Module1.wkg());
        }

        public static PartType Crown()
        {
            return new PartType((int) Module1.wkh());
        }
        
        public static PartType CrownBridge()
        {
            return new PartType((int) Module1.wki());
        }
        
        public static PartType Telescope()
        {
            return new PartType((int) Module1.wkj());
        }

        public static PartType TelescopeBridge()
        {
            return new PartType((int) Module1.wkk());
        }

        public static PartType SecondaryTelescope()
        {
            return new PartType((int) Module1.wkl());
        }

        public static PartType SecondaryTelescopeBridge()
        {
            return new PartType((int) Module1.wkm());
        }

        public static PartType Abutment()
        {
            return new PartType((int) Module1.wkn());
        }

        public static PartType AbutmentCrown()
        {
            return new PartType((int) Module1.wko());
        }

        public static PartType ReducedAbutmentCrown()
        {
            return new PartType((int) Module1.wkp());
        }

        public static PartType AbutmentBridge()
        {
            return new PartType((int) Module1.wkq());
        }

        public static PartType AbutmentCrownBridge()
        {
            return new PartType((int) Module1.wkr());
        }

        public static PartType ReducedAbutmentCrownBridge()
        {
            return new PartType((int) Module1.wks());
        }

        public static PartType Overpress()
        {
            return new PartType((int) Module1.wkt());
        }

        public static PartType Onlay()
        {
            return new PartType((int) Module1.wku());
        }

        public static PartType OnlayCrown()
        {
            return new PartType((int) Module1.wkv());
        }
        
        public static PartType OnlayBridge()
        {
            return new PartType((int) Module1.wkw());
        }

        public static PartType OnlayCrownBridge()
        {
            return new PartType((int) Module1.wkx());
        }

        public static PartType Test()
        {
            return new PartType((int) Module1.wky());
        }
        public static PartType Bitesplint()
        {
            return new PartType((int)Module1.wkz());
        }
        public static PartType BitesplintTooth()
        {
            return new PartType((int)Module1.wla());
        }

        public static PartType Model()
        {
            return new PartType((int) Module1.wlb());
        }

        public static PartType ModelStump()
        {
            return new PartType((int) Module1.wlc());
        }

        public static PartType LowerDenture()
        {
            return new PartType((int) Module1.wld());
        }
        
        public static PartType UpperDenture()
        {
            return new PartType((int) Module1.wle());
        }
        
        public static PartType LowerPartial()
        {
            return new PartType((int) Module1.wlf());
        }
        
        public static PartType UpperPartial()
        {
            return new PartType((int) Module1.wlg());
        }

        public static PartType Veneer()
        {
            return new PartType((int) Module1.wlh());
        }

        public static PartType VeneerBridge()
        {
            return new PartType((int) Module1.wli());
        }

        public static PartType ThimbleBridge()
        {
            return new PartType((int) Module1.wlj());
        }

        public static PartType PostAndCore()
        {
            return new PartType((int) Module1.wlk());
        }

        public static PartType ReducedSuprastructure()
        {
            return new PartType((int) Module1.wll());
        }
        
        /// <summary>
        /// Module1.aivf decides whether val is a known type; otherwise the result holds -1, so
        /// IsValid is false. A value that aivf rejects therefore yields an invalid PartType, never
        /// null.
        /// </summary>
        public static PartType FromPartTypeValue(int val)
        {
            if (Module1.aivf(val))
                return new PartType(val);
            else
                return new PartType(-1);
        }

        /// <summary>
        /// The same reference, including both null, is equal; exactly one null is unequal;
        /// otherwise Equals compares the values.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public static bool operator ==(PartType pt1, PartType pt2)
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
        public static bool operator !=(PartType pt1, PartType pt2)
        {
            if (object.ReferenceEquals(pt1, pt2))
                return false;

            if (object.ReferenceEquals(pt1, null))
                return true;

            if (object.ReferenceEquals(pt2, null))
                return true;

            return !pt1.Equals(pt2);
        }

        public string IdentifierString
        {
            get
            {
                return StringID;
            }
        }

        /// <summary>
        /// No separate base type is kept here, so the base identifier is the identifier itself.
        /// </summary>
        public string BaseIdentifierString
        {
            get
            {
                return IdentifierString;
            }
        }

        public string DisplayString
        {
            get
            {
                return LocString;
            }
        }

        /// <summary>
        /// No icon is provided for any part type.
        /// </summary>
        public Bitmap Icon
        {
            get
            {
                return null;
            }
        }

        public bool IsValid
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // Any non-negative value counts as valid, including 0.
                return ((mPartTypeVal >= 0) ? true : false);
            }
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public bool EqualsPartType(object pOther)
        {
            return Equals(pOther);
        }

        /// <summary>
        /// With no base-type hierarchy in this class, this reduces to value equality with another
        /// PartType; null or any other type gives false.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public bool IsFromBaseType(object pOther)
        {
            if (pOther == null)
                return false;

            PartType pt = pOther as PartType;
            if (pt != null)
                return ((mPartTypeVal == pt.mPartTypeVal) ? true : false);

            return false;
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
