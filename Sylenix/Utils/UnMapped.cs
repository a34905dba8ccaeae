/*
 * A marker whose mapped() always returns false, the counterpart of Mapped.
 */
namespace Sylenix.Utils
{
    public struct UnMapped : IMapped
    {
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public bool mapped()
        {
            return false;
        }
    }
}
