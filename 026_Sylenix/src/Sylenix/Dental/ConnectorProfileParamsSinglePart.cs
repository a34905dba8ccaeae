/*
 * Plain managed holder for the parameters of a single-part connector profile: shape and strategy
 * kinds as ints, angle, diameter, width, distance to preparation, group size, pin distance and two
 * flags. Nothing here talks to native code or checks input. Each property reads or writes its
 * backing field, so a new instance holds zeros and false until the values are set.
 */
namespace Sylenix.Dental
{
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using System.Runtime.ExceptionServices;
    
    
    #line 1 "Sylenix.Dental"
    public sealed class ConnectorProfileParamsSinglePart
    {
            /// <summary>
            /// Kept as a raw int rather than an enum, so any integer is accepted and stored without
            /// a range check.
            /// </summary>
            private int mShapeType;
    
            private double mAngle;
    
            private double mDiameter;
    
            private double mWidth;
    
            private double mDistToPrep;
    
            private int mStrategyType;
    
            /// <summary>
            /// Unsigned, so a negative group size cannot be stored; 0 is both the default and an
            /// accepted value.
            /// </summary>
            private uint mGroupSize;
    
            private double mPinDistance;
    
            private bool mPinBelowEmergenceProfile;
    
            private bool mIgnoreEquator;
    
            public int ShapeType
            {
                get
                {
                    return this.mShapeType;
                }
                set
                {
                    mShapeType = value;
                }
            }
    
            /// <summary>
            /// Stored exactly as given, with no unit conversion and no wrapping into a range, so
            /// 370 stays 370.
            /// </summary>
            public double Angle
            {
                get
                {
                    return this.mAngle;
                }
                set
                {
                    mAngle = value;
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
                    mDiameter = value;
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
                    mWidth = value;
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
                    mDistToPrep = value;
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
                    mStrategyType = value;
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
                    mGroupSize = value;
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
                    mPinDistance = value;
                }
            }
    
            /// <summary>
            /// The U1 attributes make this bool cross to native callers as one byte, in both
            /// directions.
            /// </summary>
            public bool PinBelowEmergenceProfile
            {
                [return: MarshalAs(UnmanagedType.U1)]
                get
                {
                    return this.mPinBelowEmergenceProfile;
                }
                [param: MarshalAs(UnmanagedType.U1)]
                set
                {
                    mPinBelowEmergenceProfile = value;
                }
            }
    
            public bool IgnoreEquator
            {
                [return: MarshalAs(UnmanagedType.U1)]
                get
                {
                    return this.mIgnoreEquator;
                }
                [param: MarshalAs(UnmanagedType.U1)]
                set
                {
                    mIgnoreEquator = value;
                }
            }
    }
    
    #line default
}
