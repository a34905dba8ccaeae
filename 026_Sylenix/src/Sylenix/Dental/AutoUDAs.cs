/*
 * Holds the settings for automatic UDA detection as plain fields behind get/set properties. No
 * property checks or clamps its value, so negative or zero values are stored as given. The
 * constructor supplies defaults for the rotation axis, the maximum deviation, the two minimum
 * thresholds and the fuzzy distance.
 */
#pragma warning disable 1591
namespace Sylenix.Dental {
    using Sylenix.Geo;

    public sealed class AutoUDAs : Sylenix.Dental.DomainObject {
        AxisId mRotationAxis;
        double mMaxDeviation_deg;
        double mMinUdaSurfaceAreaThreshold_mm2;
        double mMinUdaDepthThreshold_mm;

        /// <summary>
        /// The depth threshold and the two category numbers are left out of the constructor, so
        /// they start at the C# defaults of 0 and 0.
        /// </summary>
        double mCategoryDepthThreshold;

        int mBelowDepthThresholdCategory;

        int mAboveDepthThresholdCategory;

        double mFuzzyDistance_mm;

        PrepLine[] mUdaPrepLines;

        /// <summary>
        /// Defaults: rotation about both axes, 40 degrees maximum deviation, at least 0.01 mm² of
        /// surface area, at least 0.005 mm of depth, and a fuzzy distance of 0.
        /// </summary>
        public AutoUDAs(  ) {
            mRotationAxis = AxisId.Both;
            mMaxDeviation_deg = 40;
            mMinUdaSurfaceAreaThreshold_mm2 = 0.01;
            mMinUdaDepthThreshold_mm = 0.005;
            mFuzzyDistance_mm = 0;
        }
        public AxisId RotationAxis {
            get {
                return mRotationAxis;
            }
            set {
                mRotationAxis = value;
            }
        }

        public double MaxDeviation_deg {
            get {
                return mMaxDeviation_deg;
            }
            set {
                mMaxDeviation_deg = value;
            }
        }

        public double MinUdaSurfaceAreaThreshold_mm2 {
            get {
                return mMinUdaSurfaceAreaThreshold_mm2;
            }
            set {
                mMinUdaSurfaceAreaThreshold_mm2 = value;
            }
        }

        public double MinUdaDepthThreshold_mm {
            get {
                return mMinUdaDepthThreshold_mm;
            }
            set {
                mMinUdaDepthThreshold_mm = value;
            }
        }

        public double CategoryDepthThreshold {
            get {
                return mCategoryDepthThreshold;
            }
            set {
                mCategoryDepthThreshold = value;
            }
        }

        public int BelowDepthThresholdCategory {
            get {
                return mBelowDepthThresholdCategory;
            }
            set {
                mBelowDepthThresholdCategory = value;
            }
        }

        public int AboveDepthThresholdCategory {
            get {
                return mAboveDepthThresholdCategory;
            }
            set {
                mAboveDepthThresholdCategory = value;
            }
        }

        public double FuzzyDistance_mm {
            get {
                return mFuzzyDistance_mm;
            }
            set {
                mFuzzyDistance_mm = value;
            }
        }
        /// <summary>
        /// Returns the stored array reference itself, so a caller that changes elements changes
        /// this object's array.
        /// </summary>
        public PrepLine[] GetUdaPrepLines() {
            return mUdaPrepLines;
        }
    }


}
