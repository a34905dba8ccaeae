/*
 * Defines two forms of connector profile settings. ConnectorProfileParams is a plain managed
 * holder whose fields start at zero or false and are stored exactly as assigned, with no link to
 * unmanaged data. ConnectorProfile is a wrapper whose properties read and write through Module1
 * functions on the pointer from connectorProfile(), calling GC.KeepAlive(this) after each use so
 * the wrapper outlives the call. Its setters pass values through unchanged, except
 * CutDepthPercentage, which is clamped to 0–100, and GroupSize, which is cast between uint and
 * int. ToString and CompareTo both use Name, so lists display and sort profiles by name.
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
    namespace DentalDB
    {
        // --------------------------------------------------------------------------------------------------------------------------------
        // struct:
        // --------------------------------------------------------------------------------------------------------------------------------
        public sealed class ConnectorProfileParams
        {
            // ----------------------------------------------------------------------------------------------------------------------------
            // member variables:
            // ----------------------------------------------------------------------------------------------------------------------------

            private int mShapeType = 0;
            /// <summary>
            /// All fields start at zero or false, so a newly constructed instance holds an all-zero
            /// parameter set until each property is assigned.
            /// </summary>
            private double mAngle = 0.0;
            private double mDiameter = 0.0;
            private double mWidth = 0.0;
            private double mDistToPrep = 0.0;
            private int mGroupSize = 0;
            private bool mHonourPontics = false;
            private bool mIgnoreEquator = false;
            private int mCutDepthPercentage = 0;
            private double mCutSafetyDistToPart = 0.0;

            /// <summary>
            /// No initialisation is done beyond the field defaults.
            /// </summary>
            public ConnectorProfileParams()
            {
            }

            // ----------------------------------------------------------------------------------------------------------------------------
            // properties:
            // ----------------------------------------------------------------------------------------------------------------------------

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

            /// <summary>
            /// Kept as int here, while ConnectorProfile exposes GroupSize as uint.
            /// </summary>
            public int GroupSize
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

            /// <summary>
            /// The U1 marshalling attributes only take effect when these accessors are used across
            /// interop; plain managed callers see an ordinary bool.
            /// </summary>
            public bool HonourPontics
            {
                [return: MarshalAs(UnmanagedType.U1)]
                get
                {
                    return this.mHonourPontics;
                }
                [param: MarshalAs(UnmanagedType.U1)]
                set
                {
                    this.mHonourPontics = value;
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

            /// <summary>
            /// Unlike ConnectorProfile.CutDepthPercentage, this setter stores any int, including
            /// values outside 0–100.
            /// </summary>
            public int CutDepthPercentage
            {
                get
                {
                    return this.mCutDepthPercentage;
                }
                set
                {
                    this.mCutDepthPercentage = value;
                }
            }

            public double CutSafetyDistToPart
            {
                get
                {
                    return this.mCutSafetyDistToPart;
                }
                set
                {
                    this.mCutSafetyDistToPart = value;
                }
            }
        };

//-----------------------------------------------------------------------------
// class:
//-----------------------------------------------------------------------------
        public sealed unsafe partial class ConnectorProfile : Sylenix.Dental.Properties, System.IComparable
    {
		// properties
        public bool IsUserdefined
        {
				// This property has no setter, so this wrapper offers no way to change the flag.
				[return: MarshalAs(UnmanagedType.U1)]
				get
				{
					var result = Module1.pvh(this.connectorProfile());
					GC.KeepAlive(this);
					return result;
				}
        }

		public int ShapeType
		{
				get
				{
					// Every property below follows the same pattern: fetch the pointer, call the
					// Module1 getter or setter, keep this alive, then return.
					var result = Module1.puk(this.connectorProfile());
					GC.KeepAlive(this);
					return result;
				}
				set
				{
					Module1.puj(this.connectorProfile(), value);
					GC.KeepAlive(this);
				}
		}

		public double Size
		{
				get
				{
					var result = Module1.puo(this.connectorProfile());
					GC.KeepAlive(this);
					return result;
				}
				set
				{
					Module1.pun(this.connectorProfile(), value);
					GC.KeepAlive(this);
				}
		}

		public double Width
		{
				get
				{
					var result = Module1.puq(this.connectorProfile());
					GC.KeepAlive(this);
					return result;
				}
				set
				{
					Module1.pup(this.connectorProfile(), value);
					GC.KeepAlive(this);
				}
		}

		public double DistToPrep
		{
				get
				{
					var result = Module1.pus(this.connectorProfile());
					GC.KeepAlive(this);
					return result;
				}
				set
				{
					Module1.pur(this.connectorProfile(), value);
					GC.KeepAlive(this);
				}
		}

        public bool IgnoreEquator
        {
				[return: MarshalAs(UnmanagedType.U1)]
				get
				{
					var result = Module1.puu(this.connectorProfile());
					GC.KeepAlive(this);
					return result;
				}
			[param: MarshalAs(UnmanagedType.U1)]
				set
				{
					Module1.put(this.connectorProfile(), value);
					GC.KeepAlive(this);
				}
        }

		/// <summary>
		/// Module1 holds the group size as an int, and the casts in both directions are unchecked
		/// by default. A stored -1 therefore reads back as 4294967295, and writing 3000000000
		/// stores -1294967296.
		/// </summary>
		public uint GroupSize
		{
				get
				{
					var result = Module1.puw(this.connectorProfile());
					GC.KeepAlive(this);
					return (uint)result;
				}
				set
				{
					Module1.puv(this.connectorProfile(), (int)value);
					GC.KeepAlive(this);
				}
		}

        public bool HonourPontics
        {
				[return: MarshalAs(UnmanagedType.U1)]
				get
				{
					var result = Module1.puy(this.connectorProfile());
					GC.KeepAlive(this);
					return result;
				}
			[param: MarshalAs(UnmanagedType.U1)]
				set
				{
					Module1.pux(this.connectorProfile(), value);
					GC.KeepAlive(this);
				}
        }

		public int CutDepthPercentage
		{
				get
				{
					var result = Module1.pvc(this.connectorProfile());
					GC.KeepAlive(this);
					return result;
				}
			set
			{
				// Out-of-range values are clamped rather than rejected: 150 is stored as 100, -5
				// as 0, and 40 as given. The getter returns the stored value, so after setting 150
				// it reads 100.
				if (value > 100)
					Module1.pvb(this.connectorProfile(), 100);
				else if (value < 0)
					Module1.pvb(this.connectorProfile(), 0);
				else
					Module1.pvb(this.connectorProfile(), value);
				GC.KeepAlive(this);
			}
		}

		public double CutSafetyDistToPart
		{
				get
				{
					var result = Module1.pve(this.connectorProfile());
					GC.KeepAlive(this);
					return result;
				}
				set
				{
					Module1.pvd(this.connectorProfile(), value);
					GC.KeepAlive(this);
				}
		}

        public bool UseForScrewchannel
        {
				[return: MarshalAs(UnmanagedType.U1)]
				get
				{
					var result = Module1.pvg(this.connectorProfile());
					GC.KeepAlive(this);
					return result;
				}
			[param: MarshalAs(UnmanagedType.U1)]
				set
				{
					Module1.pvf(this.connectorProfile(), value);
					GC.KeepAlive(this);
				}
        }

		// Object member functions
        public sealed override string ToString()
        {
            // Name comes from the Properties base class, so any list that displays items through
            // ToString shows the profile's name.
            return this.Name;
        }

        /// <summary>
        /// Remove all connector generation profiles from current connector profile object.
        /// </summary>
        public unsafe void RemoveAllConnectorGenerationProfiles()
        {
            // Clears the generation profiles held by the underlying object through its pointer;
            // KeepAlive holds the wrapper until that call has finished.
            Module1.RemoveAllConnectorGenerationProfiles(connectorProfile());
            GC.KeepAlive(this);
        }

		// IComparable members
        public int CompareTo(object obj)
        {
            // Null and objects of any other type make this instance compare as smaller, returning
            // -1.
            ConnectorProfile pcp = obj as ConnectorProfile;
            if (pcp == null)
                return -1;
            // string.Compare uses the current culture, so names sort by culture rules rather than
            // raw character codes. A null Name sorts before any non-null name.
            return string.Compare(this.Name, pcp.Name);
        }
	}
    }
}
