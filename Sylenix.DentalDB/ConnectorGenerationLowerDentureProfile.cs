/*
 * Wraps a native lower denture connector profile. Each property getter or setter passes the
 * pointer from connectorGenerationLowerDentureProfile() to its own Module1 accessor and then calls
 * GC.KeepAlive. Nothing is cached on the managed side, so every read shows the current native
 * value and every write takes effect at once. strParams builds list text by reading StrategyType
 * and then either GroupSize or PinDistance. strType and strParams hide the same-named non-virtual
 * members of ConnectorGenerationProfile. CompareTo gives no real ordering, because any two
 * instances compare equal.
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
        public sealed unsafe partial class ConnectorGenerationLowerDentureProfile : ConnectorGenerationProfile
        {
            // ----------------------------------------------------------------------------------------------------------------------------
            // properties:
            // ----------------------------------------------------------------------------------------------------------------------------

            public int ShapeType
            {
                // Each getter in this class follows the same order: call the native accessor, keep
                // the result in a local, call KeepAlive, then return the local.
                get
                {
                    // KeepAlive stops the wrapper from being finalized while the native getter
                    // still uses the profile.
                    int result = Module1.psc(this.connectorGenerationLowerDentureProfile());
                    // KeepAlive must come after the native call, because that is what keeps the
                    // wrapper reachable for the whole call; placed earlier, it would no longer
                    // protect the call.
                    GC.KeepAlive(this);
                    return result;
                }
                // The setter passes any int through unchecked, negative values included.
                set
                {
                    // The setter pairs with psc in the getter; psb writes the value that psc reads
                    // back.
                    Module1.psb(this.connectorGenerationLowerDentureProfile(), value);
                    GC.KeepAlive(this);
                }
            }

            /// <summary>
            /// Width, Size and DistToPrep are passed as raw doubles, with no unit conversion or
            /// clamping on this side.
            /// </summary>
            public double Width
            {
                get
                {
                    double result = Module1.pse(this.connectorGenerationLowerDentureProfile());
                    GC.KeepAlive(this);
                    return result;
                }
                set
                {
                    Module1.psd(this.connectorGenerationLowerDentureProfile(), value);
                    GC.KeepAlive(this);
                }
            }

            /// <summary>
            /// Size has its own native accessor pair, psi and psh, so writing Width leaves it
            /// unchanged.
            /// </summary>
            public double Size
            {
                get
                {
                    double result = Module1.psi(this.connectorGenerationLowerDentureProfile());
                    GC.KeepAlive(this);
                    return result;
                }
                set
                {
                    Module1.psh(this.connectorGenerationLowerDentureProfile(), value);
                    GC.KeepAlive(this);
                }
            }

            public double DistToPrep
            {
                get
                {
                    double result = Module1.psk(this.connectorGenerationLowerDentureProfile());
                    GC.KeepAlive(this);
                    return result;
                }
                set
                {
                    Module1.psj(this.connectorGenerationLowerDentureProfile(), value);
                    GC.KeepAlive(this);
                }
            }

            public bool PinBelowEmergenceProfile
            {
                // The U1 attributes on the getter's return and the setter's parameter give this
                // bool a one-byte native form.
                [return: MarshalAs(UnmanagedType.U1)]
                get
                {
                    bool result = Module1.psm(this.connectorGenerationLowerDentureProfile());
                    GC.KeepAlive(this);
                    return result;
                }
                [param: MarshalAs(UnmanagedType.U1)]
                set
                {
                    Module1.psl(this.connectorGenerationLowerDentureProfile(), value);
                    GC.KeepAlive(this);
                }
            }

            public bool IgnoreEquator
            {
                [return: MarshalAs(UnmanagedType.U1)]
                get
                {
                    bool result = Module1.pso(this.connectorGenerationLowerDentureProfile());
                    GC.KeepAlive(this);
                    return result;
                }
                [param: MarshalAs(UnmanagedType.U1)]
                set
                {
                    Module1.psn(this.connectorGenerationLowerDentureProfile(), value);
                    GC.KeepAlive(this);
                }
            }

            /// <summary>
            /// GroupSizeInner and PinDistanceInner are stored apart from GroupSize and PinDistance,
            /// and strParams never shows them.
            /// </summary>
            public uint GroupSizeInner
            {
                // Because the type is uint, a negative value cannot be stored, but values above
                // int.MaxValue can.
                get
                {
                    uint result = Module1.psq(this.connectorGenerationLowerDentureProfile());
                    GC.KeepAlive(this);
                    return result;
                }
                set
                {
                    Module1.psp(this.connectorGenerationLowerDentureProfile(), value);
                    GC.KeepAlive(this);
                }
            }

            /// <summary>
            /// GroupSize is the value strParams shows when StrategyType is 0.
            /// </summary>
            public uint GroupSize
            {
                get
                {
                    uint result = Module1.pss(this.connectorGenerationLowerDentureProfile());
                    GC.KeepAlive(this);
                    return result;
                }
                set
                {
                    Module1.psr(this.connectorGenerationLowerDentureProfile(), value);
                    GC.KeepAlive(this);
                }
            }

            /// <summary>
            /// PinDistanceInner uses psu and pst, a different pair from PinDistance, so each keeps
            /// its own value.
            /// </summary>
            public double PinDistanceInner
            {
                get
                {
                    double result = Module1.psu(this.connectorGenerationLowerDentureProfile());
                    GC.KeepAlive(this);
                    return result;
                }
                set
                {
                    Module1.pst(this.connectorGenerationLowerDentureProfile(), value);
                    GC.KeepAlive(this);
                }
            }

            /// <summary>
            /// PinDistance is the value strParams shows when StrategyType is 1.
            /// </summary>
            public double PinDistance
            {
                get
                {
                    double result = Module1.psw(this.connectorGenerationLowerDentureProfile());
                    GC.KeepAlive(this);
                    return result;
                }
                set
                {
                    Module1.psv(this.connectorGenerationLowerDentureProfile(), value);
                    GC.KeepAlive(this);
                }
            }

            /// <summary>
            /// StrategyType 0 and 1 are the only values strParams formats; every other value gives
            /// "".
            /// </summary>
            public int StrategyType
            {
                // Each read calls psy again, so strParams may call the native object up to twice
                // for this one value.
                get
                {
                    int result = Module1.psy(this.connectorGenerationLowerDentureProfile());
                    GC.KeepAlive(this);
                    return result;
                }
                set
                {
                    Module1.psx(this.connectorGenerationLowerDentureProfile(), value);
                    GC.KeepAlive(this);
                }
            }

            /// <summary>
            /// type as displayed in lists
            /// </summary>
            public string strType
            {
                // Because this hides the base member, a caller holding a
                // ConnectorGenerationProfile reference gets "connectorGenerationProfile" and not
                // this display text.
                get
                {
                    return this.Type.DisplayString;
                }
            }

            /// <summary>
            /// parameter as displayed in lists
            /// </summary>
            public string strParams
            {
                // Worked cases: StrategyType 0 with GroupSize 4 gives "4". StrategyType 1 with
                // PinDistance 2.5 gives "2.5" or "2,5", depending on the culture. StrategyType 2
                // gives "".
                get
                {
                    // Only the outer GroupSize and PinDistance are shown; the inner values never
                    // reach the list text.
                    if (this.StrategyType == 0)
                    {
                        // GroupSize is read only on this branch, so when StrategyType is 1 the
                        // native group size is never touched.
                        uint valP = this.GroupSize;
                        // uint.ToString with no format adds no sign or group separators, so 1200
                        // becomes "1200".
                        return valP.ToString();
                    }
                    else if (this.StrategyType == 1)
                    {
                        // PinDistance is read only when StrategyType is 1.
                        double pindist = this.PinDistance;
                        // Uses current-culture formatting, so the decimal separator follows the
                        // user's locale.
                        return pindist.ToString();
                    }
                    // This covers every StrategyType outside 0 and 1, including negative values.
                    return "";
                }
            }

            // IComparable members
            public int CompareTo(object obj)
            {
                // A non-matching type or null sorts first with -1.
                if (!(obj is ConnectorGenerationLowerDentureProfile))
                {
                    // A lower denture profile compared with a single-part or bridge profile also
                    // lands here. Two different profile types therefore each report the other as
                    // smaller, and a sort over a mixed list has no consistent order.
                    return -1;
                }
                // Compares two empty strings, so every pair of lower denture profiles is equal
                // (0).
                return string.Compare("", "");
            }
        }
    }
}
