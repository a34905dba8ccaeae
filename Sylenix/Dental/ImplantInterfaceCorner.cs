/*
 * Lets an implant interface corner wrapper take its native record. setImplantInterfaceCorner reads
 * the uint id at byte offset 4 and, when it is nonzero, passes id plus 8 to SetUnmanaged.
 */
using Sylenix.Utils;

namespace Sylenix.Dental
{
	public partial class ImplantInterfaceCorner : DomainObject, IDeleteable
	{
        private unsafe void setImplantInterfaceCorner(NativeCore.NativeImplantInterfaceCorner* pImplantInterfaceCorner)
        {
            uint coreId = *(uint*)((byte*)pImplantInterfaceCorner + 4);

            // A zero id leaves the object without an SetUnmanaged call.
            if (coreId != 0)
            {
                int offset = (int)coreId + 8;
                this.SetUnmanaged(offset);
            }
        }   // setImplantInterfaceCorner



	}   // public class ImplantInterfaceCorner : DomainObject, IDeleteable
}   // namespace Sylenix.Dental
