using Sylenix.NativePluginLoader;
using NPRuntime = Sylenix.Mesa.NativePluginLoader.AgmntDependendNPRuntime;
using Sylenix.Utils;
using System;
using System.Drawing;
using System.Runtime.CompilerServices;

#pragma warning disable 109
namespace Sylenix.DentalBase
{
    /// <summary>
    /// Application agnostic and managed version of HandleDent::partType
    /// </summary>
    public partial class PartType : IPartType, IDisposable
    {
        /// <summary>
        /// ctor
        /// </summary>
        /// <param name="ptype">the native part type</param>
        public unsafe PartType(fmdentalbase.partType* ptype)
        {
            // pointer is only used for construction, we have to copy the value because of the
            // garbage collection
            mPartTypeVal = *(ushort*)ptype;
        }

        /// <summary>
        /// ctor
        /// </summary>
        /// <param name="val">the native number used to identify the parttype</param>
        private PartType(int val)
        {
            // The value is taken as given; FromPartTypeValue is the path that checks it first.
            mPartTypeVal = val;
        }

        // Fields
        private int mPartTypeVal = -1;

        /// <summary>
        /// ctor
        /// </summary>
        private PartType()
        {
        }

        /// <summary>
        /// internal helper function
        /// </summary>
        private void CreateLazyMembers()
        {
        }

        /// <summary>
        /// Get the partType number
        /// </summary>
        /// <returns>the number</returns>
        public int TypeValue
        {
            // -1 marks an unset or rejected type, as IsValid reports.
            get { return mPartTypeVal; }
        }

        /// <summary>
        /// Helper function to give delegates for console logging
        /// </summary>
        /// <returns>the console representation</returns>
        public override string ToString()
        {
            // Console and debug output use the localized text, not the identifier.
            return LocString;
        }

        /// <summary>
        /// Get the PartType representation for the coping type
        /// </summary>
        public static PartType Coping()
        {
            // Each factory asks the native runtime for the number of its type, so values are never
            // hard-coded here and every call returns a new instance.
            return new PartType(NPRuntime.Function<Header.AppBase.CopingDelegate>().Invoke());
        }

        /// <summary>
        /// Get the PartType representation for the copingFine type
        /// </summary>
        public static PartType CopingFine()
        {
            return new PartType(NPRuntime.Function<Header.AppBase.CopingFineDelegate>().Invoke());
        }

        /// <summary>
        /// Get the PartType representation for the copingBridge type
        /// </summary>
        public static PartType CopingBridge()
        {
            return new PartType(NPRuntime.Function<Header.AppBase.CopingBridgeDelegate>().Invoke());
        }

        /// <summary>
        /// Get the PartType representation for the crown type
        /// </summary>
        public static PartType Crown()
        {
            return new PartType(NPRuntime.Function<Header.AppBase.CrownDelegate>().Invoke());
        }

        /// <summary>
        /// Get the PartType representation for the crownBridge type
        /// </summary>
        public static PartType CrownBridge()
        {
            return new PartType(NPRuntime.Function<Header.AppBase.CrownBridgeDelegate>().Invoke());
        }

        /// <summary>
        /// Get the PartType representation for the telescope type
        /// </summary>
        public static PartType Telescope()
        {
            return new PartType(NPRuntime.Function<Header.AppBase.TelescopeDelegate>().Invoke());
        }

        /// <summary>
        /// Get the PartType representation for the abutment type
        /// </summary>
        public static PartType Abutment()
        {
            return new PartType(NPRuntime.Function<Header.AppBase.AbutmentDelegate>().Invoke());
        }

        /// <summary>
        /// Get the PartType representation for the abutmentCrown type
        /// </summary>
        public static PartType AbutmentCrown()
        {
            return new PartType(NPRuntime.Function<Header.AppBase.AbutmentCrownDelegate>().Invoke());
        }

        /// <summary>
        /// Get the PartType representation for the abutmentBridge type
        /// </summary>
        public static PartType AbutmentBridge()
        {
            return new PartType(NPRuntime.Function<Header.AppBase.AbutmentBridgeDelegate>().Invoke());
        }

        /// <summary>
        /// Get the PartType representation for the abutmentCrownBridge type
        /// </summary>
        public static PartType AbutmentCrownBridge()
        {
            return new PartType(NPRuntime.Function<Header.AppBase.AbutmentCrownBridgeDelegate>().Invoke());
        }

        /// <summary>
        /// Get the PartType representation for the Overpress type
        /// </summary>
        public static PartType Overpress()
        {
            return new PartType(NPRuntime.Function<Header.AppBase.OverpressDelegate>().Invoke());
        }

        /// <summary>
        /// Get the PartType representation for the onlay type
        /// </summary>
        public static PartType Onlay()
        {
            return new PartType(NPRuntime.Function<Header.AppBase.OnlayDelegate>().Invoke());
        }

        /// <summary>
        /// Get the PartType representation for the onlayCrown type
        /// </summary>
        public static PartType OnlayCrown()
        {
            return new PartType(NPRuntime.Function<Header.AppBase.OnlayCrownDelegate>().Invoke());
        }

        /// <summary>
        /// Get the PartType representation for the onlayBridge type
        /// </summary>
        public static PartType OnlayBridge()
        {
            return new PartType(NPRuntime.Function<Header.AppBase.OnlayBridgeDelegate>().Invoke());
        }

        /// <summary>
        /// Get the PartType representation for the onlayCrownBridge type
        /// </summary>
        public static PartType OnlayCrownBridge()
        {
            return new PartType(NPRuntime.Function<Header.AppBase.OnlayCrownBridgeDelegate>().Invoke());
        }

        /// <summary>
        /// Get the PartType representation for the test type
        /// </summary>
        public static PartType Test()
        {
            return new PartType(NPRuntime.Function<Header.AppBase.TestDelegate>().Invoke());
        }

        /// <summary>
        /// Get the PartType representation for the Bitesplint type
        /// </summary>
        public static PartType Bitesplint()
        {
            return new PartType(NPRuntime.Function<Header.AppBase.BitesplintDelegate>().Invoke());
        }

        /// <summary>
        /// Get the PartType representation for the Model type
        /// </summary>
        public static PartType Model()
        {
            return new PartType(NPRuntime.Function<Header.AppBase.ModelDelegate>().Invoke());
        }

        /// <summary>
        /// Get the PartType representation for the ModelStump type
        /// </summary>
        public static PartType ModelStump()
        {
            return new PartType(NPRuntime.Function<Header.AppBase.ModelStumpDelegate>().Invoke());
        }

        /// <summary>
        /// Get the PartType representation for the lowerDenture type
        /// </summary>
        public static PartType LowerDenture()
        {
            return new PartType(NPRuntime.Function<Header.AppBase.LowerDentureDelegate>().Invoke());
        }

        /// <summary>
        /// Get the PartType representation for the upperDenture type
        /// </summary>
        public static PartType UpperDenture()
        {
            return new PartType(NPRuntime.Function<Header.AppBase.UpperDentureDelegate>().Invoke());
        }

        /// <summary>
        /// Get the PartType representation for the lowerPartial type
        /// </summary>
        public static PartType LowerPartial()
        {
            return new PartType(NPRuntime.Function<Header.AppBase.LowerPartialDelegate>().Invoke());
        }

        /// <summary>
        /// Get the PartType representation for the upperPartial type
        /// </summary>
        public static PartType UpperPartial()
        {
            return new PartType(NPRuntime.Function<Header.AppBase.UpperPartialDelegate>().Invoke());
        }

        /// <summary>
        /// Get the PartType representation for the Veneer type
        /// </summary>
        public static PartType Veneer()
        {
            return new PartType(NPRuntime.Function<Header.AppBase.VeneerDelegate>().Invoke());
        }

        /// <summary>
        /// Get the PartType representation for the VeneerBridge type
        /// </summary>
        public static PartType VeneerBridge()
        {
            return new PartType(NPRuntime.Function<Header.AppBase.VeneerBridgeDelegate>().Invoke());
        }

        /// <summary>
        /// Get the PartType representation for the ThimbleBridge type
        /// </summary>
        public static PartType ThimbleBridge()
        {
            return new PartType(NPRuntime.Function<Header.AppBase.ThimbleBridgeDelegate>().Invoke());
        }

        /// <summary>
        /// Get the PartType representation for the passed value
        /// </summary>
        /// <param name="val">the native number used to identify the parttype</param>
        /// <returns>the managed part type</returns>
        /// <remarks>The passed value has to be retrieved by HandleDent::partType::getTypeVal}</remarks>
        public static PartType FromPartTypeValue(int val)
        {
            // The native side decides whether the number names a known part type.
            if (NPRuntime.Function<Header.AppBase.PartTypeTypeValueDelegate>().Invoke(val))
            {
                return new PartType(val);
            }

            // An unknown number still yields an object rather than null, but its IsValid is false.
            return new PartType(-1);
        }

        /// <summary>
        /// Checks if two partTypes are equal
        /// </summary>
        /// <param name="pOther">the other partType to test</param>
        /// <returns>equal?</returns>
        public override bool Equals(object pOther)
        {
            // Only PartType instances compare; a UserPartType with the same meaning is never equal
            // here.
            PartType otherPartType = pOther as PartType;
            if (otherPartType == null)
                return false;

            // Equality depends only on the type number, so two invalid types (both -1) are equal.
            return (mPartTypeVal == otherPartType.mPartTypeVal);
        }

        /// <summary>
        /// partType's equality operator
        /// </summary>
        /// <param name="pt1">the left one</param>
        /// <param name="pt2">the right one</param>
        /// <returns>pt1 == pt2</returns>
        public static bool operator ==(PartType pt1, PartType pt2)
        {
            // Reference checks first so a comparison with null never calls Equals on a null
            // reference.
            if (object.ReferenceEquals(pt1, pt2))
                return true;
            if (object.ReferenceEquals(pt1, null))
                return false;
            if (object.ReferenceEquals(pt2, null))
                return false;
            return pt1.Equals(pt2);
        }

        /// <summary>
        /// partType's inequality operator
        /// </summary>
        /// <param name="pt1">the left one</param>
        /// <param name="pt2">the right one</param>
        /// <returns>pt1 != pt2</returns>
        public static bool operator !=(PartType pt1, PartType pt2)
        {
            // Mirrors operator ==, giving the exact opposite result for every input.
            if (object.ReferenceEquals(pt1, pt2))
                return false;
            if (object.ReferenceEquals(pt1, null))
                return true;
            if (object.ReferenceEquals(pt2, null))
                return true;
            return !pt1.Equals(pt2);
        }

        /// <summary>
        /// Computes the identifier string to this type object.
        /// Example- For coping type return "Coping".
        /// </summary>
        public virtual string IdentifierString
        {
            get { return StringID; }
        }

        /// <summary>
        /// Computes the base type's identifier string.
        /// Example- For coping return "Extern Part" as StringID. But coping is a child type and its base type is crown (coping derived from crown).
        /// </summary>
        public virtual string BaseIdentifierString
        {
            // A plain PartType is its own base, so its base identifier equals its own identifier.
            get { return IdentifierString; }
        }

        /// <summary>
        /// Computes the display string of part type object.
        /// </summary>
        public virtual string DisplayString
        {
            get { return LocString; }
        }

        /// <summary>
        /// Computes the icon of part type object.
        /// </summary>
        public virtual Bitmap Icon
        {
            // Plain part types have no icon, so callers must handle null.
            get { return null; }
        }

        /// <summary>
        /// Checks if the partType object is valid.
        /// </summary>
        public virtual bool IsValid
        {
            get
            {
                // Any negative number, including -1 from FromPartTypeValue, counts as invalid.
                if (mPartTypeVal < 0)
                    return false;
                return true;
            }
        }

        /// <summary>
        /// Compares other the current part type. Note: This method does not equally compare the derived classes, i.e n.ph
        /// </summary>
        /// <param name="pOther">The other partType which needs to be compared with current.</param>
        /// <returns>Returns value depending whether both are equal or not. Returns true if both are equal else false.</returns>
        public virtual bool EqualsPartType(object pOther)
        {
            return Equals(pOther);
        }

        /// <summary>
        /// Compares the Base part type from the pOther. Should be a static function.
        /// pOther->BaseType() == this.
        /// </summary>
        /// <param name="pOther">The part type which needs to be checked whether it is derived from current base type.</param>
        public virtual bool IsFromBaseType(object pOther)
        {
            if (pOther == null)
                return false;

            // Accepts any IPartType, so a UserPartType compares by its base identifier string.
            IPartType otherPartType = pOther as IPartType;
            if (otherPartType == null)
                return false;

            return this.BaseIdentifierString == otherPartType.BaseIdentifierString;
        }

        /// <summary>
        /// Dispose has to be implemented to be used by the C# garbage collector
        /// </summary>
        /// <param name="disposing">If true, called from Dispose(), else called from finalizer</param>
        protected virtual void Dispose(bool disposing)
        {
            // Nothing is owned here, since the constructor copies the native value instead of
            // keeping the pointer.
            return;
        }

        /// <summary>
        /// Dispose presents the C# way of freeing acquired unmanaged resources
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
            return;
        }
    }
}
#pragma warning restore 109
