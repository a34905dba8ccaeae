/*
 * Plain managed holder of twelve connector profile settings. Each sits behind a property that
 * stores and returns the value unchecked, with no Module1 call. Compared with
 * ConnectorProfileParamsSinglePart, it adds GroupSizeInner and PinDistanceInner alongside
 * GroupSize and PinDistance.
 */
using System.Runtime.CompilerServices;

using Sylenix.Dental;
using NativeObjects;

namespace Sylenix.DentalDB {
    public sealed class ConnectorProfileParamsLowerDenture
    {
        private int mShapeType;
        private double mAngle;
        private double mDiameter;
        private double mWidth;
        private double mDistToPrep;
        /// <summary>
        /// StrategyType is a plain int. ConnectorGenerationSinglePartProfile.strParams reads its
        /// own StrategyType as 0 for GroupSize and 1 for PinDistance, but this class gives the
        /// number no meaning.
        /// </summary>
        private int mStrategyType;
        /// <summary>
        /// Both group sizes are uint, so negative values cannot be stored. Assigning an int needs
        /// an explicit cast, which turns -1 into 4294967295 in an unchecked context.
        /// </summary>
        private uint mGroupSize;
        private uint mGroupSizeInner;
        /// <summary>
        /// PinDistance and PinDistanceInner are separate fields; setting one leaves the other
        /// unchanged.
        /// </summary>
        private double mPinDistance;
        private double mPinDistanceInner;
        private bool mPinBelowEmergenceProfile;
        private bool mIgnoreEquator;

        /// <summary>
        /// Assigns nothing, so until set, every number is 0 and both flags are false.
        /// </summary>
        public ConnectorProfileParamsLowerDenture () {
            // Nothing
        }

        #region Gsd auto properties
        /// <summary>
        /// No setter validates; negatives, NaN and infinity in the double properties are kept as
        /// given.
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

        public uint GroupSizeInner
        {
            get
            {
                return this.mGroupSizeInner;
            }
            set
            {
                this.mGroupSizeInner = value;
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

        public double PinDistanceInner
        {
            get
            {
                return this.mPinDistanceInner;
            }
            set
            {
                this.mPinDistanceInner = value;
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
