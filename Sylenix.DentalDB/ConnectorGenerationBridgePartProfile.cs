/*
 * Exposes the settings of a connector generation profile for bridge parts as managed properties.
 * Every property reads or writes through a pair of Module1 functions, passing the pointer returned
 * by connectorGenerationBridgePartProfile(). The values therefore live on that underlying object,
 * and nothing is cached in the wrapper. Each accessor calls GC.KeepAlive(this) after its call, so
 * the wrapper stays reachable while the pointer is in use. strType and strParams build list text
 * from Type and HonourPontics, and CompareTo supplies the ordering used for sorting.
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
        // class:
        // --------------------------------------------------------------------------------------------------------------------------------
        public sealed unsafe partial class ConnectorGenerationBridgePartProfile : ConnectorGenerationProfile
        {
            // ----------------------------------------------------------------------------------------------------------------------------
            // properties:
            // ----------------------------------------------------------------------------------------------------------------------------

            public int ShapeType
            {
                get
                {
                    // Reads and writes use different Module1 functions and nothing is cached in
                    // between, so every get returns the current state of the underlying profile.
                    int result = Module1.pqe(this.connectorGenerationBridgePartProfile());
                    // Without this call the wrapper could become unreachable as soon as its
                    // pointer has been fetched, and could then be collected while the Module1 call
                    // is still using that pointer.
                    GC.KeepAlive(this);
                    return result;
                }
                set
                {
                    // No range check is made here; the value is handed on exactly as given.
                    Module1.pqd(this.connectorGenerationBridgePartProfile(), value);
                    GC.KeepAlive(this);
                }
            }

            public double Width
            {
                get
                {
                    double result = Module1.pqg(this.connectorGenerationBridgePartProfile());
                    GC.KeepAlive(this);
                    return result;
                }
                set
                {
                    Module1.pqf(this.connectorGenerationBridgePartProfile(), value);
                    GC.KeepAlive(this);
                }
            }

            public double Size
            {
                get
                {
                    double result = Module1.pqk(this.connectorGenerationBridgePartProfile());
                    GC.KeepAlive(this);
                    return result;
                }
                set
                {
                    Module1.pqj(this.connectorGenerationBridgePartProfile(), value);
                    GC.KeepAlive(this);
                }
            }

            public double DistToPrep
            {
                get
                {
                    double result = Module1.pqm(this.connectorGenerationBridgePartProfile());
                    GC.KeepAlive(this);
                    return result;
                }
                set
                {
                    Module1.pql(this.connectorGenerationBridgePartProfile(), value);
                    GC.KeepAlive(this);
                }
            }

            public bool PinBelowEmergenceProfile
            {
                // U1 makes the bool cross the interop boundary as a single byte instead of the
                // default four-byte form.
                [return: MarshalAs(UnmanagedType.U1)]
                get
                {
                    bool result = Module1.pqo(this.connectorGenerationBridgePartProfile());
                    GC.KeepAlive(this);
                    return result;
                }
                // The setter's bool parameter is likewise marshalled as a single byte.
                [param: MarshalAs(UnmanagedType.U1)]
                set
                {
                    Module1.pqn(this.connectorGenerationBridgePartProfile(), value);
                    GC.KeepAlive(this);
                }
            }

            public bool IgnoreEquator
            {
                [return: MarshalAs(UnmanagedType.U1)]
                get
                {
                    bool result = Module1.pqq(this.connectorGenerationBridgePartProfile());
                    GC.KeepAlive(this);
                    return result;
                }
                [param: MarshalAs(UnmanagedType.U1)]
                set
                {
                    Module1.pqp(this.connectorGenerationBridgePartProfile(), value);
                    GC.KeepAlive(this);
                }
            }

            public bool HonourPontics
            {
                [return: MarshalAs(UnmanagedType.U1)]
                get
                {
                    bool result = Module1.pqs(this.connectorGenerationBridgePartProfile());
                    GC.KeepAlive(this);
                    return result;
                }
                [param: MarshalAs(UnmanagedType.U1)]
                set
                {
                    Module1.pqr(this.connectorGenerationBridgePartProfile(), value);
                    GC.KeepAlive(this);
                }
            }

            /// <summary>
            /// PinDistanceInner, PinDistanceOuter and their S-suffixed variants are four
            /// independent values, each with its own getter and setter pair in Module1; setting one
            /// here does not touch the others.
            /// </summary>
            public double PinDistanceInner
            {
                get
                {
                    double result = Module1.pqu(this.connectorGenerationBridgePartProfile());
                    GC.KeepAlive(this);
                    return result;
                }
                set
                {
                    Module1.pqt(this.connectorGenerationBridgePartProfile(), value);
                    GC.KeepAlive(this);
                }
            }

            public double PinDistanceOuter
            {
                get
                {
                    double result = Module1.pqw(this.connectorGenerationBridgePartProfile());
                    GC.KeepAlive(this);
                    return result;
                }
                set
                {
                    Module1.pqv(this.connectorGenerationBridgePartProfile(), value);
                    GC.KeepAlive(this);
                }
            }

            public double PinDistanceInnerS
            {
                get
                {
                    double result = Module1.pqy(this.connectorGenerationBridgePartProfile());
                    GC.KeepAlive(this);
                    return result;
                }
                set
                {
                    Module1.pqx(this.connectorGenerationBridgePartProfile(), value);
                    GC.KeepAlive(this);
                }
            }

            public double PinDistanceOuterS
            {
                get
                {
                    double result = Module1.pra(this.connectorGenerationBridgePartProfile());
                    GC.KeepAlive(this);
                    return result;
                }
                set
                {
                    Module1.pqz(this.connectorGenerationBridgePartProfile(), value);
                    GC.KeepAlive(this);
                }
            }

            /// <summary>
            /// type as displayed in lists
            /// </summary>
            public string strType
            {
                get
                {
                    // Type is defined outside this file; its DisplayString is returned unchanged.
                    return this.Type.DisplayString;
                }
            }

            /// <summary>
            /// parameter as displayed in lists
            /// </summary>
            public string strParams
            {
                get
                {
                    // Only HonourPontics contributes to the list text, so the result is the bool's
                    // ToString, either "True" or "False".
                    bool bvConnectorTypeValue = this.HonourPontics;
                    return bvConnectorTypeValue.ToString();
                }
            }

            // IComparable members
            public int CompareTo(object obj)
            {
                // Null and any object that is not a bridge part profile make this instance compare
                // as smaller, returning -1.
                if (!(obj is ConnectorGenerationBridgePartProfile))
                {
                    return -1;
                }
                // For two bridge part profiles this compares two identical literals and so always
                // returns 0. All such profiles therefore rank equal and have no defined order
                // among themselves after a sort.
                return string.Compare("", "");
            }
        }
    }
}
