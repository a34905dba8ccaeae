/*
 * BlankGeometry describes a blank's shape: its type, its dimensions and the tolerances for each
 * dimension, with every value read from or written to a native object through a matching accessor.
 * The dimensions are read-only one by one and change only in groups through the disc, cylinder and
 * box setters. Equality, hashing and ordering all depend on Name alone. BlankGeometrySet owns a
 * native pointer that Dispose releases once.
 */
using Sylenix.Dental;
using System;

namespace Sylenix.DentalDB
{
    public sealed partial class BlankGeometry : Properties, IComparable
    {
        public bool IsUserdefined
        {
            get { return IsUserdefinedNative(); }
        }

        public double DiameterTolerance
        {
            get { return GetDiameterTolerance(); }
            set { SetDiameterTolerance(value); }
        }

        public double HeightTolerance
        {
            get { return GetHeightTolerance(); }
            set { SetHeightTolerance(value); }
        }

        public double DepthTolerance
        {
            get { return GetDepthTolerance(); }
            set { SetDepthTolerance(value); }
        }

        public double WidthTolerance
        {
            get { return GetWidthTolerance(); }
            set { SetWidthTolerance(value); }
        }

        public double ShoulderHeightTolerance
        {
            get { return GetShoulderHeightTolerance(); }
            set { SetShoulderHeightTolerance(value); }
        }

        public double ShoulderWidthTolerance
        {
            get { return GetShoulderWidthTolerance(); }
            set { SetShoulderWidthTolerance(value); }
        }

        public Double Width
        {
            get { return GetWidth(); }
        }

        public Double Depth
        {
            get { return GetDepth(); }
        }

        public Double Height
        {
            get { return GetHeight(); }
        }

        public Double Diameter
        {
            get { return GetDiameter(); }
        }

        public Double ShoulderWidth
        {
            get { return GetShoulderWidth(); }
        }

        public Double ShoulderHeight
        {
            get { return GetShoulderHeight(); }
        }

        public BlankGeometryType Type
        {
            // The native integer is cast straight to BlankGeometryType, so a value with no
            // matching enum member comes through as an unnamed enum value rather than raising an
            // error.
            get { return (BlankGeometryType)GetTypeNative(); }
        }

        /// <summary>
        /// All four disc values go to the native object in one call, so callers cannot change one
        /// of them and leave the others unset.
        /// </summary>
        public void SetDiscParams(Double diameter, Double height,
                                         Double shoulderWidth, Double shoulderHeight)
        {
            SetDiscParamsNative(diameter, height, shoulderWidth, shoulderHeight);
        }

        public void SetCylinderParams(Double diameter, Double width)
        {
            SetCylinderParamsNative(diameter, width);
        }

        public void SetBoxParams(Double width, Double depth, Double height)
        {
            SetBoxParamsNative(width, depth, height);
        }

        public bool ImplantPositionDataValid
        {
            get { return ImplantPositionDataValidNative(); }
        }

        public bool HasDiscreteSlots
        {
            // Any non-zero native slot count counts as having discrete slots, and only zero gives
            // false.
            get { return (GetImplantLinkSlotCountNative() != 0); }
        }

        public double ScrewHoleOccDiameter
        {
            get { return GetScrewHoleOccDiameterNative(); }
        }

        // overrides base methods
        public override String ToString()
        {
            return Name;
        }

        public override bool Equals(object obj)
        {
            // A null or a non-BlankGeometry makes CompareTo return -1, so Equals gives false for
            // it; otherwise two geometries are equal exactly when their names compare equal.
            return (CompareTo(obj) == 0);
        }

        public override int GetHashCode()
        {
            // The hash uses Name because equality uses Name, so two geometries with the same name
            // land in the same bucket of a dictionary or hash set.
            return Name.GetHashCode();
        }

        /// <summary>
        /// Compares this with another blank geometry
        /// </summary>
        /// <param name="obj">the other blank geometry to compare against</param>
        /// <returns>less than zero if this precedes obj
        ///          equal to zero if this and obj are equal
        ///          greater than zero if this follows obj
        /// </returns>
        public int CompareTo(object obj)
        {
            BlankGeometry o = obj as BlankGeometry;
            if (o == null)
            {
                // A null or another type sorts after this object, because the result is below
                // zero.
                return -1;
            }

            // String.Compare is culture-sensitive and puts a null name before any non-null one;
            // for example "Disc 10" against "Disc 20" gives a negative result.
            return String.Compare(this.Name, o.Name);
        }
    }

    public sealed partial class BlankGeometrySet : IDisposable
    {
        private unsafe mellanor.blankGeometrySet* mpInstance;

        private unsafe void DeleteNative()
        {
            if (mpInstance != null)
            {
                // Clearing the pointer before the native delete makes a second call find null and
                // skip the delete, so the set is released at most once.
                mpInstance = null;

                DeleteBlankGeometrySetNative();
            }
        }

        protected unsafe void Dispose(bool disposing)
        {
            // When disposing is false nothing is released here.
            if (disposing)
            {
                if (mpInstance != null)
                {
                    mpInstance = null;

                    DeleteBlankGeometrySetNative();
                }
            }
        }

        public void Dispose()
        {
            Dispose(true);
            // The cleanup is already done, so the runtime is told not to run a finalizer for this
            // object.
            GC.SuppressFinalize(this);
        }
    }
}
