/*
 * Presents a native mill boundary as a domain object. setMillBoundary hands SetUnmanaged the id
 * read from the native record plus 8. XYOffset, Height and Category pass straight through to
 * Module1 calls on millBoundary().
 */
using Sylenix.Utils;

namespace Sylenix.Dental
{
	public partial class MillBoundary : DomainObject, IDeleteable
	{

        private unsafe void setMillBoundary(NativeCore.NativeMillBoundary* pMillBoundary)
        {
            // The id is a uint read at byte offset 4 of the native record.
            uint coreId = *(uint*)((byte*)pMillBoundary + 4);

            // A zero id skips the SetUnmanaged call entirely.
            if (coreId != 0)
            {
                // The id is shifted by 8 before the call; for example, id 100 gives offset 108.
                int offset = (int)coreId + 8;
                this.SetUnmanaged(offset);
            }
        }   // setMillBoundary



        public unsafe double XYOffset
        {
            get
            {
                // None of these accessors checks millBoundary() for null, so each one needs it to
                // return a usable pointer.
                return Module1.millBoundary_getXYOffset(this.millBoundary());
            }   // get


            set
            {
                Module1.millBoundary_setXYOffset(this.millBoundary(), value);
            }   // set
        }   // XYOffset

        /// <summary>
        /// Height has only a getter, so it cannot be set through this wrapper.
        /// </summary>
        public unsafe double Height
        {
            get
            {
                return Module1.millBoundary_getHeight(this.millBoundary());
            }   // get

        }   // Height

        public unsafe int Category  
        {
            get
            {
                return Module1.millBoundary_getCategory(this.millBoundary());
            }
            set
            {
               Module1.millBoundary_setCategory(this.millBoundary(), value);
            }
        }   // Category

        

    }   // public class MillBoundary : DomainObject
}   // namespace Sylenix.Dental
