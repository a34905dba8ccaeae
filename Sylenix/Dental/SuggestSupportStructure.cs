/*
 * Wraps a native suggestSupportStructure object that is created on construction and freed by
 * Dispose, and picks the SLM support parameters for one nested part. Construction takes a 1-byte
 * block from Module1.@new, runs alyn on it and stores the result. DestroyStructure runs alyo,
 * returns the block with the same size and nulls the pointer. EvaluatePartSpecParams searches the
 * generation profiles for a single-part profile whose type name matches the part's. On a match it
 * builds fresh parameters from that profile; otherwise it keeps the base parameters.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Sylenix.Dental
{
    public sealed partial class SuggestSupportStructure : IDisposable
    {
        /// <summary>
        /// Null after DestroyStructure, so repeated Dispose calls do nothing.
        /// </summary>
        unsafe private veltezo.suggestSupportStructure* mpSuggestSupportStructure = null;
        public unsafe SuggestSupportStructure() {
            veltezo.suggestSupportStructure* memory = (veltezo.suggestSupportStructure*)global::Module1.@new(1ul);
            veltezo.suggestSupportStructure* instance;
            try {
                if (memory != null) {
                    instance = global::Module1.alyn(memory);
                }
                else {
                    instance = null;
                }
            }
            catch {
                // Without this step, a throw from alyn would leave the allocated block unreturned.
                global::Module1.delete((void*)memory, 1ul);
                throw;
            }
            this.mpSuggestSupportStructure = instance;
        }

        private unsafe void DestroyStructure() {
            veltezo.suggestSupportStructure* val = this.mpSuggestSupportStructure;
            if (val != null) {
                global::Module1.alyo(val);
                global::Module1.delete((void*)val, 1ul);
                this.mpSuggestSupportStructure = null;
            }
        }

        /// <summary>
        /// Returns baseParams unchanged when the part is null, the list is null, or no single-part
        /// profile type matches; otherwise it returns a new object built from the first matching
        /// profile. Example: with profiles [general, single-part type A, single-part type A] and a
        /// part of type A, the second entry is used and the third is never read.
        /// </summary>
        private SLMSupportStructureParams EvaluatePartSpecParams(NestedPart nPart, SLMSupportStructureParams baseParams, List<SLMSupportStructureGenerationProfile> genProfiles) {
            if (nPart == null) {
                return baseParams;
            }

            // Stays null when the part has no Part, and Equals(null) is false, so such a part
            // always falls back to baseParams.
            string partTypeName = null;
            if (nPart.Part != null) {
                IPartType type = nPart.Part.Type;
                // The name is IdentifierString when it differs from BaseIdentifierString, else
                // BaseIdentifierString; the profile side below uses the same rule, so both names
                // are built alike.
                partTypeName = (type.IdentifierString != type.BaseIdentifierString) ? type.IdentifierString : type.BaseIdentifierString;
            }

            if (genProfiles != null) {
                SLMSupportStructureGenerationSinglePartProfile matchingProfile = null;
                foreach (SLMSupportStructureGenerationProfile generationProfile in genProfiles) {
                    if (generationProfile != null) {
                        // Profiles of other generation-profile types are skipped.
                        SLMSupportStructureGenerationSinglePartProfile profile = generationProfile as SLMSupportStructureGenerationSinglePartProfile;
                        if (profile != null) {
                            IPartType profileType = profile.Type;
                            string profileTypeName = (profileType.IdentifierString != profileType.BaseIdentifierString) ? profileType.IdentifierString : profileType.BaseIdentifierString;
                            // string.Equals here is an ordinal, case-sensitive comparison.
                            if (profileTypeName.Equals(partTypeName)) {
                                matchingProfile = profile;
                                break;
                            }
                        }
                    }
                }

                if (matchingProfile != null) {
                    // Only the fields below are set; any other field keeps the constructor's value
                    // instead of the one in baseParams.
                    SLMSupportStructureParams partParams = new SLMSupportStructureParams();
                    partParams.AlgoType = (uint)matchingProfile.AlgoType;
                    partParams.BarDiameter = matchingProfile.BarDiameter;
                    partParams.BarDistance = matchingProfile.BarDistance;
                    partParams.BarZOffset = matchingProfile.BarZOffset;
                    partParams.BorderLength = matchingProfile.BorderLength;
                    partParams.ConDiameter = matchingProfile.ConDiameter;
                    partParams.ConGoInside = matchingProfile.ConGoInside;
                    partParams.ConHighness = matchingProfile.ConHighness;
                    // The profile's InnerDistance feeds the grid distance.
                    partParams.GridDistance = matchingProfile.InnerDistance;
                    partParams.MaximumAngle = matchingProfile.MaximumAngle;
                    partParams.MinimalDistance = matchingProfile.MinimalDistance;
                    partParams.PinDiameter = matchingProfile.PinDiameter;
                    partParams.SafetyOffset = matchingProfile.SafetyOffset;
                    partParams.DistToPrep = matchingProfile.DistToPrep;
                    partParams.PinSegmentAngle = matchingProfile.PinSegmentAngle;
                    // Resample resolution always comes from baseParams, even when a profile
                    // matches.
                    partParams.ResampleRes = baseParams.ResampleRes;
                    return partParams;
                }
            }

            return baseParams;
        }

        protected unsafe void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing) {
            if (disposing) {
                this.DestroyStructure();
            }
        }

        public unsafe void Dispose() {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
