using System;
using Sylenix.Utils;
using Sylenix.NativePluginLoader;
using Sylenix.Dental;
using NPRuntime = Sylenix.Mesa.NativePluginLoader.AgmntDependendNPRuntime;

#pragma warning disable 109
namespace Sylenix.DentalDB
{
    /// <summary>
    /// Managed profile interface class for SinterFrameProfiles
    /// </summary>
    public sealed partial class SinterFrameProfile : Sylenix.Dental.Properties, IComparable
    {
        /// <summary>
        /// is wall reduced height of sinterframe
        /// </summary>
        public unsafe bool WallReducedHeight
        {
            // Each property reads or writes the native profile directly, so a set takes effect
            // immediately.
            get { return SinterFrameProfileWrap.m_WallReducedHeight_s(sinterFrameProfile()); }
            set { SinterFrameProfileWrap.m_WallReducedHeight_s_set(sinterFrameProfile(), value); }
        }

        /// <summary>
        /// Wall height of sinterframe
        /// </summary>
        public unsafe double WallHeight
        {
            get { return SinterFrameProfileWrap.m_WallHeight_s(sinterFrameProfile()); }
            set { SinterFrameProfileWrap.m_WallHeight_s_set(sinterFrameProfile(), value); }
        }

        /// <summary>
        /// is wall top aligned to part
        /// </summary>
        public unsafe bool WallTopAlignPart
        {
            get { return SinterFrameProfileWrap.m_WallTopAlignPart_s(sinterFrameProfile()); }
            set { SinterFrameProfileWrap.m_WallTopAlignPart_s_set(sinterFrameProfile(), value); }
        }

        /// <summary>
        /// The wall top offset
        /// </summary>
        public unsafe double WallTopOffset
        {
            get { return SinterFrameProfileWrap.m_WallTopOffset_s(sinterFrameProfile()); }
            set { SinterFrameProfileWrap.m_WallTopOffset_s_set(sinterFrameProfile(), value); }
        }

        /// <summary>
        /// sinter frame wall center offset
        /// </summary>
        public unsafe double WallCenterOffset
        {
            get { return SinterFrameProfileWrap.m_WallCenterOffset_s(sinterFrameProfile()); }
            set { SinterFrameProfileWrap.m_WallCenterOffset_s_set(sinterFrameProfile(), value); }
        }

        /// <summary>
        /// thickness of the sinter frame
        /// </summary>
        public unsafe double WallThickness
        {
            get { return SinterFrameProfileWrap.m_WallThickness_s(sinterFrameProfile()); }
            set { SinterFrameProfileWrap.m_WallThickness_s_set(sinterFrameProfile(), value); }
        }

        /// <summary>
        /// Thickness of base
        /// </summary>
        public unsafe double BaseThickness
        {
            get { return SinterFrameProfileWrap.m_BaseThickness_s(sinterFrameProfile()); }
            set { SinterFrameProfileWrap.m_BaseThickness_s_set(sinterFrameProfile(), value); }
        }

        /// <summary>
        /// base to jaw extended width
        /// </summary>
        public unsafe double BaseExtendedWidth
        {
            get { return SinterFrameProfileWrap.m_BaseExtendedWidth_s(sinterFrameProfile()); }
            set { SinterFrameProfileWrap.m_BaseExtendedWidth_s_set(sinterFrameProfile(), value); }
        }

        /// <summary>
        /// Thickness of support plate
        /// </summary>
        public unsafe double SupportPlateThickness
        {
            get { return SinterFrameProfileWrap.m_SupportPlateThickness_s(sinterFrameProfile()); }
            set { SinterFrameProfileWrap.m_SupportPlateThickness_s_set(sinterFrameProfile(), value); }
        }

        /// <summary>
        /// is Connectors added to sinter frame during plan
        /// </summary>
        public unsafe bool AddBaseConnectors
        {
            get { return SinterFrameProfileWrap.m_AddBaseConnectors_s(sinterFrameProfile()); }
            set { SinterFrameProfileWrap.m_AddBaseConnectors_s_set(sinterFrameProfile(), value); }
        }

        /// <summary>
        /// is using base
        /// </summary>
        public unsafe bool UsesBase
        {
            // Read-only; derived on the native side from the other settings.
            get { return SinterFrameProfileWrap.m_UsesBase_s(sinterFrameProfile()); }
        }

        /// <summary>
        /// is using made of support plate
        /// </summary>
        public unsafe bool UsesSupportPlate
        {
            get { return SinterFrameProfileWrap.m_UsesSupportPlate_s(sinterFrameProfile()); }
        }

        /// <summary>
        /// is userdefines
        /// </summary>
        public unsafe bool IsUserdefined
        {
            get { return SinterFrameProfileWrap.m_IsUserdefined_s(sinterFrameProfile()); }
        }

        /// <summary>
        /// provides the name as the string representation
        /// </summary>
        /// <returns>the name</returns>
        public sealed override string ToString()
        {
            return this.Name;
        }

        /// <summary>
        /// sorting
        /// </summary>
        /// <param name="obj">the other object</param>
        /// <returns>is equal?</returns>
        public int CompareTo(object obj)
        {
            // A null or non-SinterFrameProfile sorts first.
            SinterFrameProfile other = obj as SinterFrameProfile;
            if (other == null)
                return -1;
            // Name order uses culture-sensitive comparison, and a null Name sorts before any
            // other.
            return string.Compare(this.Name, other.Name);
        }
    }
}
#pragma warning restore 109
