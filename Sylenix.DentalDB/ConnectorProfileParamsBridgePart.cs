/*
 * Plain managed parameter holder with twelve private fields. Each is exposed through a property
 * that stores and returns the value with no check and no call into Module1. Compared with
 * ConnectorProfileParamsSinglePart, it has no StrategyType, GroupSize or PinDistance, but has four
 * separate pin distances and HonourPontics.
 */
using System.Runtime.CompilerServices;

using Sylenix.Dental;
using NativeObjects;

namespace Sylenix.DentalDB {
    public sealed class ConnectorProfileParamsBridgePart
    {
        /// <summary>
        /// ShapeType is a plain int; no enum or range limits what is stored.
        /// </summary>
        private int mShapeType;
        private double mAngle;
        private double mDiameter;
        private double mWidth;
        private double mDistToPrep;
        private bool mPinBelowEmergenceProfile;
        private bool mIgnoreEquator;
        /// <summary>
        /// HonourPontics appears only in this one of the four ConnectorProfileParams classes.
        /// </summary>
        private bool mHonourPontics;
        /// <summary>
        /// The four pin distances are independent fields: setting PinDistanceInner leaves
        /// PinDistanceInnerS and both outer values untouched.
        /// </summary>
        private double mPinDistanceInner;
        private double mPinDistanceOuter;
        private double mPinDistanceInnerS;
        private double mPinDistanceOuterS;

        /// <summary>
        /// Leaves every field at its default, so reading before writing gives 0 or false rather
        /// than failing.
        /// </summary>
        public ConnectorProfileParamsBridgePart () {
            // Nothing
        }

        #region Gsd auto properties
        /// <summary>
        /// No setter validates, so negatives, NaN and infinity are stored as given for the doubles.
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

        public bool HonourPontics
        {
            get
            {
                return this.mHonourPontics;
            }
            set
            {
                this.mHonourPontics = value;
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

        public double PinDistanceOuter
        {
            get
            {
                return this.mPinDistanceOuter;
            }
            set
            {
                this.mPinDistanceOuter = value;
            }
        }

        public double PinDistanceInnerS
        {
            get
            {
                return this.mPinDistanceInnerS;
            }
            set
            {
                this.mPinDistanceInnerS = value;
            }
        }

        public double PinDistanceOuterS
        {
            get
            {
                return this.mPinDistanceOuterS;
            }
            set
            {
                this.mPinDistanceOuterS = value;
            }
        }
        #endregion
    }
}
