/*
 * Wraps native support-generation profile memory in two classes, a base profile and a single-part
 * profile derived from it. Each class has a private setter that reads an int at byte offset 4 of a
 * native profile pointer and, if it is nonzero, passes that value plus 8 to SetUnmanaged inherited
 * from Properties. The single-part class exposes one int and a run of doubles that are read and
 * written in place at fixed byte offsets from the pointer that
 * slmSupportStructureGenerationSinglePartProfile() returns, so setting a property changes native
 * memory at once, with no copy or range check. strType and strParams are hidden with new rather
 * than overridden, so which text comes back depends on the static type of the reference.
 */
using System;
using Sylenix.fmGeo;
using Sylenix.fmUtils;
namespace Sylenix
{
    namespace Dental
    {
        public class SLMSupportStructureGenerationProfile : Sylenix.fmUtils.Properties, IComparable
        {
            /// <summary>
            /// Reads the 32-bit int at byte offset 4 and casts it to uint, so a negative value
            /// becomes a large one. For example, 120 gives SetUnmanaged(128), and 0 skips the call.
            /// In an unchecked context, 0xFFFFFFFF plus 8 wraps around to 7.
            /// </summary>
            unsafe private void setSLMSupportStructureGenerationProfile(NativeCore.SupportGenerationProfileNative * pProfile)
            {
                uint InSize = (uint)*(int*)((System.IntPtr)pProfile + 4);
                if (InSize != 0)
                {
                    int cmSize = (int)(InSize + 8);
                    SetUnmanaged(cmSize);
                }
            }
            public string strType
            {
                get
                {
                    return "slmSupportStructureGenerationProfile";
                }
            }
            public string strParams
            {
                get
                {
                    return "slmSupportStructureGenerationProfile";
                }
            }
            /// <summary>
            /// String.Compare("", "") is always 0, so any SLMSupportStructureGenerationProfile,
            /// subclasses included, compares equal. Anything else, null included since the is test
            /// fails on null, gives -1.
            /// </summary>
            public virtual int CompareTo(object obj)
            {
                if (!(obj is SLMSupportStructureGenerationProfile))
                    return -1;
                else
                    return String.Compare("", "");
            }
        }
        public partial class SLMSupportStructureGenerationSinglePartProfile : SLMSupportStructureGenerationProfile
        {
            /// <summary>
            /// Uses the same offset-4 read and +8 rule as the base setter, but on the single-part
            /// native profile type.
            /// </summary>
            unsafe private void setSlmSupportStructureGenerationSinglePartProfile(NativeCore.SinglePartProfileNative * pProfile)
            {
                uint InSize = (uint)*(int*)((System.IntPtr)pProfile + 4);
                if (InSize != 0)
                {
                    int cmSize = (int)(InSize + 8);
                    SetUnmanaged(cmSize);
                }
            }
            /// <summary>
            /// Each access calls slmSupportStructureGenerationSinglePartProfile() again, so it uses
            /// whatever pointer that call returns at that moment. This property is a 4-byte int at
            /// offset 336.
            /// </summary>
            unsafe public int AlgoType
            {
                get
                {
                    return *(int*)((System.IntPtr)slmSupportStructureGenerationSinglePartProfile() + 336);
                }
                set
                {
                    *(int*)((System.IntPtr)slmSupportStructureGenerationSinglePartProfile() + 336) = value;
                }
            }

            /// <summary>
            /// The doubles start at offset 344 and follow one another 8 bytes apart.
            /// </summary>
            unsafe public double PinDiameter
            {
                get
                {
                    return *(double*)((System.IntPtr)slmSupportStructureGenerationSinglePartProfile() + 344);
                }
                set
                {
                    *(double*)((System.IntPtr)slmSupportStructureGenerationSinglePartProfile() + 344) = value;
                }
            }

            unsafe public double ConDiameter
            {
                get
                {
                    return *(double*)((System.IntPtr)slmSupportStructureGenerationSinglePartProfile() + 352);
                }
                set
                {
                    *(double*)((System.IntPtr)slmSupportStructureGenerationSinglePartProfile() + 352) = value;
                }
            }

            unsafe public double ConHighness
            {
                get
                {
                    return *(double*)((System.IntPtr)slmSupportStructureGenerationSinglePartProfile() + 360);
                }
                set
                {
                    *(double*)((System.IntPtr)slmSupportStructureGenerationSinglePartProfile() + 360) = value;
                }
            }

            unsafe public double ConGoInside
            {
                get
                {
                    return *(double*)((System.IntPtr)slmSupportStructureGenerationSinglePartProfile() + 368);
                }
                set
                {
                    *(double*)((System.IntPtr)slmSupportStructureGenerationSinglePartProfile() + 368) = value;
                }
            }

            unsafe public double BarDiameter
            {
                get
                {
                    return *(double*)((System.IntPtr)slmSupportStructureGenerationSinglePartProfile() + 376);
                }
                set
                {
                    *(double*)((System.IntPtr)slmSupportStructureGenerationSinglePartProfile() + 376) = value;
                }
            }

            unsafe public double BarDistance
            {
                get
                {
                    return *(double*)((System.IntPtr)slmSupportStructureGenerationSinglePartProfile() + 384);
                }
                set
                {
                    *(double*)((System.IntPtr)slmSupportStructureGenerationSinglePartProfile() + 384) = value;
                }
            }

            unsafe public double BarZOffset
            {
                get
                {
                    return *(double*)((System.IntPtr)slmSupportStructureGenerationSinglePartProfile() + 392);
                }
                set
                {
                    *(double*)((System.IntPtr)slmSupportStructureGenerationSinglePartProfile() + 392) = value;
                }
            }

            unsafe public double BorderLength
            {
                get
                {
                    return *(double*)((System.IntPtr)slmSupportStructureGenerationSinglePartProfile() + 400);
                }
                set
                {
                    *(double*)((System.IntPtr)slmSupportStructureGenerationSinglePartProfile() + 400) = value;
                }
            }

            /// <summary>
            /// The offset jumps from 400 to 416, so no property here reads or writes bytes 408 to
            /// 415.
            /// </summary>
            unsafe public double SafetyOffset
            {
                get
                {
                    return *(double*)((System.IntPtr)slmSupportStructureGenerationSinglePartProfile() + 416);
                }
                set
                {
                    *(double*)((System.IntPtr)slmSupportStructureGenerationSinglePartProfile() + 416) = value;
                }
            }

            unsafe public double InnerDistance
            {
                get
                {
                    return *(double*)((System.IntPtr)slmSupportStructureGenerationSinglePartProfile() + 424);
                }
                set
                {
                    *(double*)((System.IntPtr)slmSupportStructureGenerationSinglePartProfile() + 424) = value;
                }
            }

            unsafe public double MinimalDistance
            {
                get
                {
                    return *(double*)((System.IntPtr)slmSupportStructureGenerationSinglePartProfile() + 432);
                }
                set
                {
                    *(double*)((System.IntPtr)slmSupportStructureGenerationSinglePartProfile() + 432) = value;
                }
            }

            unsafe public double DistToPrep
            {
                get
                {
                    return *(double*)((System.IntPtr)slmSupportStructureGenerationSinglePartProfile() + 440);
                }
                set
                {
                    *(double*)((System.IntPtr)slmSupportStructureGenerationSinglePartProfile() + 440) = value;
                }
            }

            unsafe public double PinSegmentAngle
            {
                get
                {
                    return *(double*)((System.IntPtr)slmSupportStructureGenerationSinglePartProfile() + 448);
                }
                set
                {
                    *(double*)((System.IntPtr)slmSupportStructureGenerationSinglePartProfile() + 448) = value;
                }
            }
            /// <summary>
            /// Through a base-typed reference, the base property is used instead and returns its
            /// fixed string.
            /// </summary>
            public new string strType
            {
                get
                {
                    return Type.DisplayString;
                }
            }
            /// <summary>
            /// Formats SafetyOffset with double.ToString(), which uses the current culture. For
            /// example, 0.5 may appear as "0.5" or "0,5".
            /// </summary>
            public new string strParams
            {
                get
                {
                    return this.SafetyOffset.ToString();
                }
            }
            /// <summary>
            /// The type test here is narrower than the base one. A single-part profile compared
            /// with a plain base profile gives -1, while the base profile compared with the
            /// single-part one gives 0.
            /// </summary>
            override public int CompareTo(object obj)
            {
                if (!(obj is SLMSupportStructureGenerationSinglePartProfile))
                    return -1;
                else
                    return String.Compare("", "");
            }
        }
    };
};
