/*
 * Exposes the connector-generation settings of a lower-denture profile as managed properties
 * backed by a native object. Every getter and setter passes the handle returned by
 * connectorGenerationLowerDentureProfile() to the matching static accessor on
 * ConnectorGenerationLowerDentureProfileWrap, so each read and write goes straight to the native
 * side and no value is kept in a managed field. strType and strParams build display text from
 * those properties, and strParams uses StrategyType to choose which value it shows.
 */
using System;
using System.Runtime.CompilerServices;
using Sylenix.Utils;
using Sylenix.Dental;
using NPRuntime = Sylenix.Mesa.NativePluginLoader.AgmntDependendNPRuntime;

#pragma warning disable 109
namespace Sylenix.DentalDB
{
    /// <summary>
    /// Managed profile interface class for Connector Generation Strategies
    /// Lower Denture Types
    /// </summary>
    public sealed partial class ConnectorGenerationLowerDentureProfile : ConnectorGenerationProfile
    {
        /// <summary>
        /// The shape selector is a plain int with no range check here, so any int set from managed
        /// code reaches the native setter unchanged.
        /// </summary>
        public unsafe int ShapeType
        {
            get
            {
                return ConnectorGenerationLowerDentureProfileWrap.m_ShapeType_s(connectorGenerationLowerDentureProfile());
            }
            set
            {
                ConnectorGenerationLowerDentureProfileWrap.m_ShapeType_s_set(connectorGenerationLowerDentureProfile(), value);
            }
        }

        public unsafe double Width
        {
            get
            {
                return ConnectorGenerationLowerDentureProfileWrap.m_Width_s(connectorGenerationLowerDentureProfile());
            }
            set
            {
                ConnectorGenerationLowerDentureProfileWrap.m_Width_s_set(connectorGenerationLowerDentureProfile(), value);
            }
        }

        /// <summary>
        /// Size, Width and DistToPrep are doubles passed through as given; this layer applies no
        /// clamping or unit conversion.
        /// </summary>
        public unsafe double Size
        {
            get
            {
                return ConnectorGenerationLowerDentureProfileWrap.m_Size_s(connectorGenerationLowerDentureProfile());
            }
            set
            {
                ConnectorGenerationLowerDentureProfileWrap.m_Size_s_set(connectorGenerationLowerDentureProfile(), value);
            }
        }

        public unsafe double DistToPrep
        {
            get
            {
                return ConnectorGenerationLowerDentureProfileWrap.m_DistToPrep_s(connectorGenerationLowerDentureProfile());
            }
            set
            {
                ConnectorGenerationLowerDentureProfileWrap.m_DistToPrep_s_set(connectorGenerationLowerDentureProfile(), value);
            }
        }

        /// <summary>
        /// The boolean options are stored natively as well, so two wrappers over the same native
        /// profile see each other's changes at once.
        /// </summary>
        public unsafe bool PinBelowEmergenceProfile
        {
            get
            {
                return ConnectorGenerationLowerDentureProfileWrap.m_PinBelowEmergenceProfile_s(connectorGenerationLowerDentureProfile());
            }
            set
            {
                ConnectorGenerationLowerDentureProfileWrap.m_PinBelowEmergenceProfile_s_set(connectorGenerationLowerDentureProfile(), value);
            }
        }

        public unsafe bool IgnoreEquator
        {
            get
            {
                return ConnectorGenerationLowerDentureProfileWrap.m_IgnoreEquator_s(connectorGenerationLowerDentureProfile());
            }
            set
            {
                ConnectorGenerationLowerDentureProfileWrap.m_IgnoreEquator_s_set(connectorGenerationLowerDentureProfile(), value);
            }
        }

        /// <summary>
        /// GroupSizeInner and PinDistanceInner sit beside GroupSize and PinDistance, but strParams
        /// reads only the two plain values, so changing an Inner value leaves its text the same.
        /// </summary>
        public unsafe uint GroupSizeInner
        {
            get
            {
                return ConnectorGenerationLowerDentureProfileWrap.m_GroupSizeInner_s(connectorGenerationLowerDentureProfile());
            }
            set
            {
                ConnectorGenerationLowerDentureProfileWrap.m_GroupSizeInner_s_set(connectorGenerationLowerDentureProfile(), value);
            }
        }

        public unsafe uint GroupSize
        {
            get
            {
                return ConnectorGenerationLowerDentureProfileWrap.m_GroupSize_s(connectorGenerationLowerDentureProfile());
            }
            set
            {
                ConnectorGenerationLowerDentureProfileWrap.m_GroupSize_s_set(connectorGenerationLowerDentureProfile(), value);
            }
        }

        public unsafe double PinDistanceInner
        {
            get
            {
                return ConnectorGenerationLowerDentureProfileWrap.m_PinDistanceInner_s(connectorGenerationLowerDentureProfile());
            }
            set
            {
                ConnectorGenerationLowerDentureProfileWrap.m_PinDistanceInner_s_set(connectorGenerationLowerDentureProfile(), value);
            }
        }

        public unsafe double PinDistance
        {
            get
            {
                return ConnectorGenerationLowerDentureProfileWrap.m_PinDistance_s(connectorGenerationLowerDentureProfile());
            }
            set
            {
                ConnectorGenerationLowerDentureProfileWrap.m_PinDistance_s_set(connectorGenerationLowerDentureProfile(), value);
            }
        }

        /// <summary>
        /// strParams compares this against mellanor.ConnectorGenerationStrategyType values cast to
        /// int; a value that matches neither GROUNDINGS nor BETWEEN_PINS is still stored as given.
        /// </summary>
        public unsafe int StrategyType
        {
            get
            {
                return ConnectorGenerationLowerDentureProfileWrap.m_StrategyType_s(connectorGenerationLowerDentureProfile());
            }
            set
            {
                ConnectorGenerationLowerDentureProfileWrap.m_StrategyType_s_set(connectorGenerationLowerDentureProfile(), value);
            }
        }

        public string strType
        {
            get
            {
                // The text comes from DisplayString of the Type property, so a null Type throws
                // NullReferenceException here.
                return this.Type.DisplayString;
            }
        }

        public string strParams
        {
            get
            {
                // Each comparison calls the StrategyType getter again, so the native value can be
                // read twice in one call. Example: with GROUNDINGS and a GroupSize of 4, the
                // result is "4".
                if (StrategyType == (int)mellanor.ConnectorGenerationStrategyType.GROUNDINGS)
                {
                    return GroupSize.ToString();
                }
                else if (StrategyType == (int)mellanor.ConnectorGenerationStrategyType.BETWEEN_PINS)
                {
                    // double.ToString follows the current culture, so a PinDistance of 2.5 shows
                    // as "2.5" or "2,5" depending on the thread's culture.
                    return PinDistance.ToString();
                }
                // Any other strategy yields an empty string, never null.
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
            // The as cast gives null both for a null obj and for an object of another type, and
            // both cases return -1.
            ConnectorGenerationLowerDentureProfile other = obj as ConnectorGenerationLowerDentureProfile;
            if (other == null)
                return -1;
            return string.Compare("", "");
        }
    }
}
#pragma warning restore 109
