/*
 * Lets a feature curve wrapper take its native element. setFeatureCurve reads the id at byte
 * offset 4 and, when that id is nonzero, passes id plus 8 to SetUnmanaged.
 */
using Sylenix.Utils;

namespace Sylenix.Dental
{
	/// <summary>
	/// Summary description for FeatureCurve.
	/// </summary>
	public partial class FeatureCurve : DomainObject, IDeleteable
	{
        private unsafe void setFeatureCurve(NativeCore.ElementNode* pCurve)
        {
            uint coreId = *(uint*)((byte*)pCurve + 4);

            if (coreId != 0)
            {
                // For example, id 40 gives offset 48.
                int offset = (int)coreId + 8;
                this.SetUnmanaged(offset);
            }
        }   // setFeatureCurve
    }
}
