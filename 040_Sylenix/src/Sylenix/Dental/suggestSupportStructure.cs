namespace Sylenix.Dental
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;
    using System.Security;
#if !CLI
#pragma managed
#endif

    public partial class SuggestSupportStructure : IDisposable
    {
        unsafe private veltezo.suggestSupportStructure *mpSuggestSupportStructure;

        unsafe public SuggestSupportStructure()
        {
            
            veltezo.suggestSupportStructure* native = null;
            try
            {
                native = (veltezo.suggestSupportStructure*)allocate(sizeof(veltezo.suggestSupportStructure));
                if (native != null)
                {
                    mpSuggestSupportStructure = constructor(native);
                    native = null;
                }
            }
            finally
            {
                if (native != null)
                    delete(native);
            }
        }

        unsafe private void DisposeUnManagedResources()
        {
            // Free unmanaged resources
            if (mpSuggestSupportStructure != null)
            {
                destructor(mpSuggestSupportStructure);
                delete(mpSuggestSupportStructure);
            }
        }

        private SLMSupportStructureParams EvaluatePartSpecParams(NestedPart nPart, SLMSupportStructureParams baseParams, List<SLMSupportStructureGenerationProfile> genProfiles)
        {
            if (nPart == null)
                return baseParams;
            string nPartStr = null;
            if (nPart.Part != null)
            {
                IPartType partType = nPart.Part.Type;
                if (partType.IdentifierString != partType.BaseIdentifierString)
                    nPartStr = partType.IdentifierString;
                else
                    nPartStr = partType.BaseIdentifierString;
            }

            if (genProfiles != null)
            {
                // need to find the specific generation profile for the nested part and return it
                SLMSupportStructureGenerationSinglePartProfile currSpecGenProfile = null;
                foreach (SLMSupportStructureGenerationProfile baseGenProfile in genProfiles)
                {
                    if (baseGenProfile != null)
                    {
                        SLMSupportStructureGenerationSinglePartProfile singleGenProfile = (baseGenProfile as SLMSupportStructureGenerationSinglePartProfile);
                        if (singleGenProfile != null)
                        {

                            IPartType partType = singleGenProfile.Type;
                            if (partType.IdentifierString != partType.BaseIdentifierString)
                            {
                                if (partType.IdentifierString.Equals(nPartStr))
                                {
                                    currSpecGenProfile = singleGenProfile;
                                    break;
                                }
                            }
                            else
                            {
                                if (partType.BaseIdentifierString.Equals(nPartStr))
                                {
                                    currSpecGenProfile = singleGenProfile;
                                    break;
                                }
                            }
                        }
                    }
                }
                if (currSpecGenProfile != null)
                {

                    SLMSupportStructureParams retParams = new SLMSupportStructureParams();

                    retParams.AlgoType = (uint) currSpecGenProfile.AlgoType;
                    retParams.BarDiameter = currSpecGenProfile.BarDiameter;
                    retParams.BarDistance = currSpecGenProfile.BarDistance;
                    retParams.BarZOffset = currSpecGenProfile.BarZOffset;
                    retParams.BorderLength = currSpecGenProfile.BorderLength;
                    retParams.ConDiameter = currSpecGenProfile.ConDiameter;
                    retParams.ConGoInside = currSpecGenProfile.ConGoInside;
                    retParams.ConHighness = currSpecGenProfile.ConHighness;
                    retParams.GridDistance = currSpecGenProfile.InnerDistance;
                    retParams.MaximumAngle = currSpecGenProfile.MaximumAngle;
                    retParams.MinimalDistance = currSpecGenProfile.MinimalDistance;
                    retParams.PinDiameter = currSpecGenProfile.PinDiameter;
                    retParams.SafetyOffset = currSpecGenProfile.SafetyOffset;
                    retParams.DistToPrep = currSpecGenProfile.DistToPrep;
                    retParams.PinSegmentAngle = currSpecGenProfile.PinSegmentAngle;
                    retParams.ResampleRes = baseParams.ResampleRes;

                    return retParams;
                }
            }

            return baseParams;
        }

        unsafe protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                if (mpSuggestSupportStructure != null)
                {
                    destructor(mpSuggestSupportStructure);
                    delete(mpSuggestSupportStructure);
                    mpSuggestSupportStructure = null;
                }
            }
        }

        #region IDisposable Members
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
