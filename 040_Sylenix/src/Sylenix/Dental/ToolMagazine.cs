/*
 * Wraps a native tool magazine, reports its size and prints as its Name. Dispose runs a
 * notification hook inside a try and always reaches base.Dispose through the finally.
 */
using Sylenix.Utils;
using Sylenix.Geo;

namespace Sylenix.Dental
{
    public partial class ToolMagazine : WrappedUnmanaged
    {
        void checkNotifyDataAdded()
        {
        }

        void checkNotifyDataRemoved()
        {
        }

        public unsafe uint MagazineSize
        {
            // A missing native magazine reads as size 0 rather than throwing.
            get { return (toolMagazine()!=null?toolMagazine()->magazineSize():0); }
        }

        public override string ToString()
        {
            return Name;
        }

		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // The finally ensures base.Dispose(true) runs even if the hook throws.
                try
                {
                    checkNotifyDataAdded();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                try
                {
                    checkNotifyDataRemoved();
                }
                finally
                {
                    base.Dispose(false);
                }
            }
        }
    }
}
