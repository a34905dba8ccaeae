/*
 * Exposes the settings of an upper-denture connector generation profile that is held in a native
 * object. Each property getter and setter forwards to one Module1 function, passing the object
 * returned by connectorGenerationUpperDentureProfile(). No value is cached on the managed side, so
 * every read goes to the native object again. strType and strParams build list texts from the base
 * class's Type and from StrategyType, GroupSize and PinDistance. CompareTo only tells upper
 * denture profiles apart from everything else.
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
        public sealed unsafe partial class ConnectorGenerationUpperDentureProfile : ConnectorGenerationProfile
        {
            // ----------------------------------------------------------------------------------------------------------------------------
            // properties:
            // ----------------------------------------------------------------------------------------------------------------------------

            public int ShapeType
            {
                // Each read asks the native profile afresh, so a change made through another
                // reference to the same native object shows up here.
                get
                {
                    // KeepAlive after each native call holds this wrapper alive until the call has
                    // finished with the native profile.
                    int result = Module1.ptb(this.connectorGenerationUpperDentureProfile());
                    GC.KeepAlive(this);
                    return result;
                }
                set
                {
                    // No range check is made, so any int, including negative or unknown shape
                    // codes, reaches the native profile as given.
                    Module1.pta(this.connectorGenerationUpperDentureProfile(), value);
                    GC.KeepAlive(this);
                }
            }

            public double Width
            {
                get
                {
                    double result = Module1.ptd(this.connectorGenerationUpperDentureProfile());
                    GC.KeepAlive(this);
                    return result;
                }
                set
                {
                    // Like every setter in this class, zero or negative widths are not rejected
                    // here; the value is forwarded unchanged.
                    Module1.ptc(this.connectorGenerationUpperDentureProfile(), value);
                    GC.KeepAlive(this);
                }
            }

            public double Size
            {
                get
                {
                    // The result is read on every access and not cached, so repeated reads cost
                    // one native call each.
                    double result = Module1.pth(this.connectorGenerationUpperDentureProfile());
                    GC.KeepAlive(this);
                    return result;
                }
                set
                {
                    Module1.ptg(this.connectorGenerationUpperDentureProfile(), value);
                    GC.KeepAlive(this);
                }
            }

            public double DistToPrep
            {
                get
                {
                    double result = Module1.ptj(this.connectorGenerationUpperDentureProfile());
                    GC.KeepAlive(this);
                    return result;
                }
                set
                {
                    // The distance is passed through without unit conversion or validation.
                    Module1.pti(this.connectorGenerationUpperDentureProfile(), value);
                    GC.KeepAlive(this);
                }
            }

            public bool PinBelowEmergenceProfile
            {
                // U1 marshals the bool as a single byte instead of the default four-byte Win32
                // BOOL.
                [return: MarshalAs(UnmanagedType.U1)]
                get
                {
                    bool result = Module1.ptl(this.connectorGenerationUpperDentureProfile());
                    GC.KeepAlive(this);
                    return result;
                }
                // The incoming value uses the same one-byte bool form as the getter's result.
                [param: MarshalAs(UnmanagedType.U1)]
                set
                {
                    Module1.ptk(this.connectorGenerationUpperDentureProfile(), value);
                    GC.KeepAlive(this);
                }
            }

            public bool IgnoreEquator
            {
                [return: MarshalAs(UnmanagedType.U1)]
                get
                {
                    bool result = Module1.ptn(this.connectorGenerationUpperDentureProfile());
                    GC.KeepAlive(this);
                    return result;
                }
                [param: MarshalAs(UnmanagedType.U1)]
                set
                {
                    // Nothing here links IgnoreEquator to the other properties; it is set on its
                    // own.
                    Module1.ptm(this.connectorGenerationUpperDentureProfile(), value);
                    GC.KeepAlive(this);
                }
            }

            /// <summary>
            /// GroupSize is unsigned, so the managed side can never pass a negative count.
            /// </summary>
            public uint GroupSize
            {
                get
                {
                    // strParams shows this value only while StrategyType is 0, but it can be read
                    // and set under either strategy.
                    uint result = Module1.ptp(this.connectorGenerationUpperDentureProfile());
                    GC.KeepAlive(this);
                    return result;
                }
                set
                {
                    // Any uint, including 0, is forwarded without a check.
                    Module1.pto(this.connectorGenerationUpperDentureProfile(), value);
                    GC.KeepAlive(this);
                }
            }

            public double PinDistance
            {
                get
                {
                    // strParams shows this value only while StrategyType is 1; under other
                    // strategies it stays readable and settable.
                    double result = Module1.pts(this.connectorGenerationUpperDentureProfile());
                    GC.KeepAlive(this);
                    return result;
                }
                set
                {
                    Module1.ptq(this.connectorGenerationUpperDentureProfile(), value);
                    GC.KeepAlive(this);
                }
            }

            /// <summary>
            /// StrategyType picks what strParams shows: 0 shows GroupSize, 1 shows PinDistance.
            /// </summary>
            public int StrategyType
            {
                get
                {
                    int result = Module1.ptu(this.connectorGenerationUpperDentureProfile());
                    GC.KeepAlive(this);
                    return result;
                }
                set
                {
                    // strParams reads StrategyType again on each call, so the next list text
                    // reflects the change. Values other than 0 or 1 are accepted and make
                    // strParams empty.
                    Module1.ptt(this.connectorGenerationUpperDentureProfile(), value);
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
                    // Type comes from the base class, and its DisplayString is returned unchanged.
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
                    // StrategyType is read twice; a value other than 0 or 1 yields an empty
                    // string.
                    if (this.StrategyType == 0)
                    {
                        uint valP = this.GroupSize;
                        // A group size of 4 gives "4"; a uint has no sign or fraction to format.
                        return valP.ToString();
                    }
                    else if (this.StrategyType == 1)
                    {
                        double pindist = this.PinDistance;
                        // Formatted with the current culture, so 2.5 may show as "2,5".
                        return pindist.ToString();
                    }
                    return "";
                }
            }

            // IComparable members
            public int CompareTo(object obj)
            {
                // Anything that is not an upper denture profile, null included, returns -1.
                if (!(obj is ConnectorGenerationUpperDentureProfile))
                {
                    // With this early return, only another upper denture profile reaches the final
                    // comparison.
                    return -1;
                }
                // Empty strings compare equal, so any two upper denture profiles give 0 and keep
                // no defined order.
                return string.Compare("", "");
            }
        }
    }
}
