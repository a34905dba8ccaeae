using System;
using Sylenix.Utils;
using Sylenix.NativePluginLoader;
using Sylenix.Dental;
using NPRuntime = Sylenix.Mesa.NativePluginLoader.AgmntDependendNPRuntime;

#pragma warning disable 109
namespace Sylenix.DentalDB
{
    /// <summary>
    /// Simple structure class for connector profile parameters
    /// </summary>
    public sealed class ConnectorProfileParams
    {
        /// <summary>
        /// connector shape type
        /// </summary>
        private int mShapeType;
        /// <summary>
        /// Occlusal connector angle
        /// </summary>
        private double mAngle;
        /// <summary>
        /// connector diameter
        /// </summary>
        private double mDiameter;
        /// <summary>
        /// connector width
        /// </summary>
        private double mWidth;
        /// <summary>
        /// Distance to preparation margin
        /// </summary>
        private double mDistToPrep;
        /// <summary>
        /// Groupsize
        /// </summary>
        private int mGroupSize;
        /// <summary>
        /// Special option to honour pontics
        /// </summary>
        private bool mHonourPontics;
        /// <summary>
        /// Special option to ignore equator
        /// </summary>
        private bool mIgnoreEquator;
        /// <summary>
        /// Cut in percent
        /// </summary>
        private int mCutDepthPercentage;
        /// <summary>
        /// Minimum distance to other object
        /// </summary>
        private double mCutSafetyDistToPart;

        /// <summary>
        /// C# ctor
        /// </summary>
        public ConnectorProfileParams()
        {
        }

        /// <summary>
        /// connector shape type
        /// </summary>
        public int ShapeType
        {
            get { return mShapeType; }
            set { mShapeType = value; }
        }
        /// <summary>
        /// Occlusal connector angle
        /// </summary>
        public double Angle
        {
            get { return mAngle; }
            set { mAngle = value; }
        }
        /// <summary>
        /// connector diameter
        /// </summary>
        public double Diameter
        {
            get { return mDiameter; }
            set { mDiameter = value; }
        }
        /// <summary>
        /// connector width
        /// </summary>
        public double Width
        {
            get { return mWidth; }
            set { mWidth = value; }
        }
        /// <summary>
        /// Distance to preparation margin
        /// </summary>
        public double DistToPrep
        {
            get { return mDistToPrep; }
            set { mDistToPrep = value; }
        }
        /// <summary>
        /// Groupsize
        /// </summary>
        public int GroupSize
        {
            get { return mGroupSize; }
            set { mGroupSize = value; }
        }
        /// <summary>
        /// Special option to honour pontics
        /// </summary>
        public bool HonourPontics
        {
            get { return mHonourPontics; }
            set { mHonourPontics = value; }
        }
        /// <summary>
        /// Special option to ignore equator
        /// </summary>
        public bool IgnoreEquator
        {
            get { return mIgnoreEquator; }
            set { mIgnoreEquator = value; }
        }
        /// <summary>
        /// Cut in percent
        /// </summary>
        public int CutDepthPercentage
        {
            get { return mCutDepthPercentage; }
            set { mCutDepthPercentage = value; }
        }
        /// <summary>
        /// Minimum distance to other object
        /// </summary>
        public double CutSafetyDistToPart
        {
            get { return mCutSafetyDistToPart; }
            set { mCutSafetyDistToPart = value; }
        }
    }

    /// <summary>
    /// Managed profile interface class for ConnectorProfiles
    /// </summary>
    public sealed partial class ConnectorProfile : Sylenix.Dental.Properties, IComparable
    {
        /// <summary>
        /// is userdefined
        /// </summary>
        public unsafe bool IsUserdefined
        {
            // Read-only; there is no way to change it from the managed side.
            get { return ConnectorProfileWrap.m_IsUserdefined(connectorProfile()); }
        }

        /// <summary>
        /// shape type
        /// </summary>
        public unsafe int ShapeType
        {
            get { return ConnectorProfileWrap.m_ShapeType_s(connectorProfile()); }
            set { ConnectorProfileWrap.m_ShapeType_s_set(connectorProfile(), value); }
        }

        /// <summary>
        /// the size
        /// </summary>
        public unsafe double Size
        {
            get { return ConnectorProfileWrap.m_Size_s(connectorProfile()); }
            set { ConnectorProfileWrap.m_Size_s_set(connectorProfile(), value); }
        }

        /// <summary>
        /// the width
        /// </summary>
        public unsafe double Width
        {
            get { return ConnectorProfileWrap.m_Width_s(connectorProfile()); }
            set { ConnectorProfileWrap.m_Width_s_set(connectorProfile(), value); }
        }

        /// <summary>
        /// distance to prep
        /// </summary>
        public unsafe double DistToPrep
        {
            get { return ConnectorProfileWrap.m_DistToPrep_s(connectorProfile()); }
            set { ConnectorProfileWrap.m_DistToPrep_s_set(connectorProfile(), value); }
        }

        /// <summary>
        /// ignore equator
        /// </summary>
        public unsafe bool IgnoreEquator
        {
            get { return ConnectorProfileWrap.m_IgnoreEquator_s(connectorProfile()); }
            set { ConnectorProfileWrap.m_IgnoreEquator_s_set(connectorProfile(), value); }
        }

        /// <summary>
        /// the groupsize
        /// </summary>
        public unsafe uint GroupSize
        {
            // The native side stores a signed int, so values above int.MaxValue wrap to negative
            // when set and read back.
            get { return (uint)ConnectorProfileWrap.m_GroupSize_s(connectorProfile()); }
            set { ConnectorProfileWrap.m_GroupSize_s_set(connectorProfile(), (int)value); }
        }

        /// <summary>
        /// if honourpontics is active
        /// </summary>
        public unsafe bool HonourPontics
        {
            get { return ConnectorProfileWrap.m_HonourPontics_s(connectorProfile()); }
            set { ConnectorProfileWrap.m_HonourPontics_s_set(connectorProfile(), value); }
        }

        /// <summary>
        /// Cut in percent
        /// </summary>
        public unsafe int CutDepthPercentage
        {
            get { return ConnectorProfileWrap.m_CutDepthPercentage_s(connectorProfile()); }
            set
            {
                // Clamped to 0..100, for example 150 is stored as 100 and -5 as 0.
                if (value > 100)
                    ConnectorProfileWrap.m_CutDepthPercentage_s_set(connectorProfile(), 100);
                else if (value < 0)
                    ConnectorProfileWrap.m_CutDepthPercentage_s_set(connectorProfile(), 0);
                else
                    ConnectorProfileWrap.m_CutDepthPercentage_s_set(connectorProfile(), value);
            }
        }

        /// <summary>
        /// Minimum distance to other object
        /// </summary>
        public unsafe double CutSafetyDistToPart
        {
            get { return ConnectorProfileWrap.m_CutSafetyDistToPart_s(connectorProfile()); }
            set { ConnectorProfileWrap.m_CutSafetyDistToPart_s_set(connectorProfile(), value); }
        }

        /// <summary>
        /// UseForScrewchannel
        /// </summary>
        public unsafe bool UseForScrewchannel
        {
            get { return ConnectorProfileWrap.m_UseForScrewchannel_s(connectorProfile()); }
            set { ConnectorProfileWrap.m_UseForScrewchannel_s_set(connectorProfile(), value); }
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
           // A null or non-ConnectorProfile sorts first.
           ConnectorProfile other = obj as ConnectorProfile;
           
           if(other == null)
              return -1;          
           // Name order uses culture-sensitive comparison, and a null Name sorts before any other.
           return string.Compare(this.Name, other.Name);
        }

        /// <summary>
        /// Remove all connector generation profiles from current connector profile object.
        /// </summary>
        public unsafe void RemoveAllConnectorGenerationProfiles()
        {
            // Acts on the native profile immediately.
            ConnectorProfileWrap.m_RemoveAllConnectorGenerationProfiles_s(connectorProfile());
        }
    }
}
#pragma warning restore 109
