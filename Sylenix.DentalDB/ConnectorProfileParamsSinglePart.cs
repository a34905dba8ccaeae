/*
 * Plain managed holder of ten connector profile settings. Each sits behind a property that stores
 * and returns the value unchanged and never calls Module1. It has the same setting names as
 * ConnectorGenerationSinglePartProfile, with Angle and Diameter added and Size left out, but
 * nothing here copies values between the two.
 */
using System.Runtime.CompilerServices;

using Sylenix.Dental;
using NativeObjects;

namespace Sylenix.DentalDB {
    public sealed class ConnectorProfileParamsSinglePart
    {
        private int mShapeType;
        private double mAngle;
        private double mDiameter;
        private double mWidth;
        private double mDistToPrep;
        /// <summary>
        /// Stored as any int; unlike ConnectorGenerationSinglePartProfile.strParams, nothing here
        /// treats 0 or 1 specially.
        /// </summary>
        private int mStrategyType;
        /// <summary>
        /// Unsigned, so an explicit cast of an int such as -1 becomes 4294967295 in an unchecked
        /// context.
        /// </summary>
        private uint mGroupSize;
        private double mPinDistance;
        private bool mPinBelowEmergenceProfile;
        private bool mIgnoreEquator;

        /// <summary>
        /// Sets nothing: a fresh instance reports 0 for every number and false for both flags.
        /// </summary>
        public ConnectorProfileParamsSinglePart () {
            // Nothing
        }

        #region Gsd auto properties
        /// <summary>
        /// No setter checks its value; NaN, infinities and negatives are stored as given for the
        /// doubles.
        /// </summary>
        public int ShapeType
        {
            get
            {
                return this.mShapeType;
            }
            set
            {
                this.mShapeType = value;
            }
        }

        public double Angle
        {
            get
            {
                return this.mAngle;
            }
            set
            {
                this.mAngle = value;
            }
        }

        public double Diameter
        {
            get
            {
                return this.mDiameter;
            }
            set
            {
                this.mDiameter = value;
            }
        }

        public double Width
        {
            get
            {
                return this.mWidth;
            }
            set
            {
                this.mWidth = value;
            }
        }

        public double DistToPrep
        {
            get
            {
                return this.mDistToPrep;
            }
            set
            {
                this.mDistToPrep = value;
            }
        }

        public int StrategyType
        {
            get
            {
                return this.mStrategyType;
            }
            set
            {
                this.mStrategyType = value;
            }
        }

        public uint GroupSize
        {
            get
            {
                return this.mGroupSize;
            }
            set
            {
                this.mGroupSize = value;
            }
        }

        public double PinDistance
        {
            get
            {
                return this.mPinDistance;
            }
            set
            {
                this.mPinDistance = value;
            }
        }

        public bool PinBelowEmergenceProfile
        {
            get
            {
                return this.mPinBelowEmergenceProfile;
            }
            set
            {
                this.mPinBelowEmergenceProfile = value;
            }
        }

        public bool IgnoreEquator
        {
            get
            {
                return this.mIgnoreEquator;
            }
            set
            {
                this.mIgnoreEquator = value;
            }
        }
        #endregion
    }
}
