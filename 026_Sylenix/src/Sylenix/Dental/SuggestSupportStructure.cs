/*
 * Owns a native support-structure object and selects support parameters for each part.
 * EvaluatePartSpecParams finds the part's type identifier and looks through the profile list for
 * the first single-part profile whose type has the same identifier. On a match it builds a new
 * parameter set from that profile. In every other case it returns the base parameters unchanged.
 * Dispose frees the native object.
 */
#pragma warning disable 1591
namespace Sylenix.Dental {
    using System;
    using System.Collections.Generic;
    using Sylenix.Geo;

    public sealed class SuggestSupportStructure : IDisposable {
        /// <summary>
        /// Created in the public constructor and released only by DisposeNative, which sets it to
        /// null afterwards.
        /// </summary>
        unsafe veltezo.suggestSupportStructure* mpSuggestSupportStructure;

        public unsafe SuggestSupportStructure(  ) {
            mpSuggestSupportStructure = global::Module1._veltezo_suggestSupportStructure_suggestSupportStructure_();
        }
        unsafe void DisposeNative() {
            veltezo.suggestSupportStructure* pObj = mpSuggestSupportStructure;
            if(pObj != null) {
                veltezo.suggestSupportStructure* __pObj = pObj;
                global::Module1._veltezo_suggestSupportStructure_suggestSupportStructure_dtor_(__pObj);
                // Frees the native block with a size of 1 after its destructor runs. The pointer
                // is then set to null, so a repeated Dispose is a no-op.
                global::Module1.delete((void*) __pObj, 1ul);
                mpSuggestSupportStructure = null;
            }
            GC.KeepAlive(this);
        }
        /// <summary>
        /// Returns baseParams itself in three cases: nPart is null, genProfiles is null, or no
        /// profile matches. Only on a match does it return a new object, and the caller's base
        /// object is never modified.
        /// </summary>
        SLMSupportStructureParams EvaluatePartSpecParams ( NestedPart nPart , SLMSupportStructureParams baseParams , global::System.Collections.Generic.List<SLMSupportStructureGenerationProfile> genProfiles ) {

            if(nPart == null) {
                return baseParams;
            }

            SLMSupportStructureGenerationSinglePartProfile partProfile;
            SLMSupportStructureParams retParams;
            IPartType cPartType;
            SLMSupportStructureGenerationSinglePartProfile singlePartProfile;

            // Stays null when the part has no Part. string.Equals(null) returns false, so no
            // profile can match and baseParams is returned.
            string typeIdentifierString = null;

            // Both branches produce the same value as IdentifierString, because the else branch
            // runs only when the two strings are equal by value.
            if(nPart.Part != null) {
                cPartType = nPart.Part.Type;
                if(cPartType.IdentifierString != cPartType.BaseIdentifierString) {
                    typeIdentifierString = cPartType.IdentifierString;
                } else {
                    typeIdentifierString = cPartType.BaseIdentifierString;
                }
            }

            if(genProfiles != null) {
                partProfile = null;
                int mIdx;

                // Scans in list order and stops at the first match, so if several profiles match,
                // the earlier one wins. Null entries and profiles that are not single-part
                // profiles are skipped.
                for(mIdx = 0; mIdx < genProfiles.Count; mIdx++) {
                    SLMSupportStructureGenerationProfile sCProf;
                    sCProf = genProfiles[mIdx];

                    if(sCProf == null) {
                    } else {
                        singlePartProfile = sCProf as SLMSupportStructureGenerationSinglePartProfile;
                        if(singlePartProfile == null) {
                        } else {
                            // Applies the same choice of identifier to the profile's type. Because
                            // the two branches give the same value, the profile's IdentifierString
                            // is compared with the part's, case-sensitively.
                            cPartType = singlePartProfile.Type;
                            if(cPartType.IdentifierString != cPartType.BaseIdentifierString) {
                                if(cPartType.IdentifierString.Equals(typeIdentifierString)) {
                                    partProfile = singlePartProfile;
                                    break;
                                }
                            } else {
                                if(cPartType.BaseIdentifierString.Equals(typeIdentifierString)) {
                                    partProfile = singlePartProfile;
                                    break;
                                }
                            }
                        }
                    }
                }

                if(partProfile != null) {
                    // Copies each geometry setting from the matched profile. The profile's
                    // InnerDistance fills GridDistance, and the AlgoType enum is cast to uint.
                    retParams = new  SLMSupportStructureParams();

                    retParams.AlgoType = (uint) partProfile.AlgoType;
                    retParams.BarDiameter = partProfile.BarDiameter;
                    retParams.BarDistance = partProfile.BarDistance;
                    retParams.BarZOffset = partProfile.BarZOffset;
                    retParams.BorderLength = partProfile.BorderLength;
                    retParams.ConDiameter = partProfile.ConDiameter;
                    retParams.ConGoInside = partProfile.ConGoInside;
                    retParams.ConHighness = partProfile.ConHighness;
                    retParams.GridDistance = partProfile.InnerDistance;
                    retParams.MaximumAngle = partProfile.MaximumAngle;
                    retParams.MinimalDistance = partProfile.MinimalDistance;
                    retParams.PinDiameter = partProfile.PinDiameter;
                    retParams.SafetyOffset = partProfile.SafetyOffset;
                    retParams.DistToPrep = partProfile.DistToPrep;
                    retParams.PinSegmentAngle = partProfile.PinSegmentAngle;

                    // The profile has no resample resolution, so this one value is carried over
                    // from baseParams.
                    retParams.ResampleRes = baseParams.ResampleRes;

                    return retParams;
                }
            }

            return baseParams;
        }
        /// <summary>
        /// Only the disposing path releases the native object, and passing false does nothing.
        /// </summary>
        protected void Dispose ( bool disposing ) {
            if(disposing) {
                {
                    DisposeNative();
                }
            }
        }
        public void Dispose(  ) {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
