/*
 * A marker whose mapped() always returns true, the opposite of UnMapped.
 */
namespace Sylenix.Utils
{
    public struct Mapped : IMapped
    {
        [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
        public bool mapped()
        {
            return true;
        }
    }
}
