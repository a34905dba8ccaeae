/*
 * Exposes the connector-generation settings of an upper-denture profile as managed properties
 * backed by a native object. Each getter and setter hands the pointer from
 * connectorGenerationUpperDentureProfile() to the matching static accessor on
 * ConnectorGenerationUpperDentureProfileWrap, so values live only on the native side and are read
 * fresh on every access. strType and strParams turn the Type and the strategy-dependent parameter
 * into display text.
 */
using System;
using System.Runtime.CompilerServices;
using Sylenix.Utils;
using Sylenix.Dental;
using NPRuntime = Sylenix.NativePluginLoader.NonprelinkedRuntime;

#pragma warning disable 109
namespace Sylenix.DentalDB
{
    /// <summary>
    /// Managed profile interface class for Connector Generation Strategies
    /// Upper Denture Types
    /// </summary>
    public sealed partial class ConnectorGenerationUpperDentureProfile : ConnectorGenerationProfile
    {
        /// <summary>
        /// The shape selector is passed through as a plain int with no range check on the managed
        /// side.
        /// </summary>
        public unsafe int ShapeType
        {
            get
            {
                return ConnectorGenerationUpperDentureProfileWrap.m_ShapeType_s(connectorGenerationUpperDentureProfile());
            }
            set
            {
                ConnectorGenerationUpperDentureProfileWrap.m_ShapeType_s_set(connectorGenerationUpperDentureProfile(), value);
            }
        }

        public unsafe double Width
        {
            get
            {
                return ConnectorGenerationUpperDentureProfileWrap.m_Width_s(connectorGenerationUpperDentureProfile());
            }
            set
            {
                ConnectorGenerationUpperDentureProfileWrap.m_Width_s_set(connectorGenerationUpperDentureProfile(), value);
            }
        }

        /// <summary>
        /// Width, Size and DistToPrep are doubles handed to native code exactly as given, with no
        /// clamping here.
        /// </summary>
        public unsafe double Size
        {
            get
            {
                return ConnectorGenerationUpperDentureProfileWrap.m_Size_s(connectorGenerationUpperDentureProfile());
            }
            set
            {
                ConnectorGenerationUpperDentureProfileWrap.m_Size_s_set(connectorGenerationUpperDentureProfile(), value);
            }
        }

        public unsafe double DistToPrep
        {
            get
            {
                return ConnectorGenerationUpperDentureProfileWrap.m_DistToPrep_s(connectorGenerationUpperDentureProfile());
            }
            set
            {
                ConnectorGenerationUpperDentureProfileWrap.m_DistToPrep_s_set(connectorGenerationUpperDentureProfile(), value);
            }
        }

        /// <summary>
        /// The flags are stored natively, so every wrapper over the same native profile observes a
        /// change immediately.
        /// </summary>
        public unsafe bool PinBelowEmergenceProfile
        {
            get
            {
                return ConnectorGenerationUpperDentureProfileWrap.m_PinBelowEmergenceProfile_s(connectorGenerationUpperDentureProfile());
            }
            set
            {
                ConnectorGenerationUpperDentureProfileWrap.m_PinBelowEmergenceProfile_s_set(connectorGenerationUpperDentureProfile(), value);
            }
        }

        public unsafe bool IgnoreEquator
        {
            get
            {
                return ConnectorGenerationUpperDentureProfileWrap.m_IgnoreEquator_s(connectorGenerationUpperDentureProfile());
            }
            set
            {
                ConnectorGenerationUpperDentureProfileWrap.m_IgnoreEquator_s_set(connectorGenerationUpperDentureProfile(), value);
            }
        }

        /// <summary>
        /// Typed as uint, so a negative group size cannot be passed from managed code; the lowest
        /// value is 0.
        /// </summary>
        public unsafe uint GroupSize
        {
            get
            {
                return ConnectorGenerationUpperDentureProfileWrap.m_GroupSize_s(connectorGenerationUpperDentureProfile());
            }
            set
            {
                ConnectorGenerationUpperDentureProfileWrap.m_GroupSize_s_set(connectorGenerationUpperDentureProfile(), value);
            }
        }

        public unsafe double PinDistance
        {
            get
            {
                return ConnectorGenerationUpperDentureProfileWrap.m_PinDistance_s(connectorGenerationUpperDentureProfile());
            }
            set
            {
                ConnectorGenerationUpperDentureProfileWrap.m_PinDistance_s_set(connectorGenerationUpperDentureProfile(), value);
            }
        }

        /// <summary>
        /// Stored as a plain int and compared against mellanor.ConnectorGenerationStrategyType
        /// values cast to int.
        /// </summary>
        public unsafe int StrategyType
        {
            get
            {
                return ConnectorGenerationUpperDentureProfileWrap.m_StrategyType_s(connectorGenerationUpperDentureProfile());
            }
            // Any int is forwarded, including values that match no defined strategy; strParams
            // then returns an empty string for them.
            set
            {
                ConnectorGenerationUpperDentureProfileWrap.m_StrategyType_s_set(connectorGenerationUpperDentureProfile(), value);
            }
        }

        public string strType
        {
            get
            {
                // Uses DisplayString of the Type property; a null Type throws
                // NullReferenceException.
                return this.Type.DisplayString;
            }
        }

        public string strParams
        {
            get
            {
                // The StrategyType getter runs once per comparison, so the native value may be
                // read twice. Example: GROUNDINGS with GroupSize 3 yields "3".
                if (StrategyType == (int)mellanor.ConnectorGenerationStrategyType.GROUNDINGS)
                {
                    return GroupSize.ToString();
                }
                else if (StrategyType == (int)mellanor.ConnectorGenerationStrategyType.BETWEEN_PINS)
                {
                    // The number is formatted with the current culture, so 1.5 appears as "1.5" or
                    // "1,5".
                    return PinDistance.ToString();
                }

                // Strategies other than GROUNDINGS and BETWEEN_PINS give an empty string, never
                // null.
                return "";
            }
        }

        /// <summary>
        /// sorting
        /// </summary>
        /// <param name="obj">other object to compare to</param>
        /// <returns>0 if equal</returns>
        public int CompareTo(object obj)
        {
            ConnectorGenerationUpperDentureProfile other = obj as ConnectorGenerationUpperDentureProfile;
            // A null obj and an object of another type both fail the as cast and return -1.
            if (other == null)
                return -1;
            return string.Compare("", "");
        }
    }
}
#pragma warning restore 109
