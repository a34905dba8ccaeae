/*
 * Describes a 24-byte native object layout for interop, with static helpers that copy one buffer
 * into another and destroy one in place through Module1 calls.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace std
{
    [NativeCppClass]
    [StructLayout(LayoutKind.Sequential, Size = 24)]
    unsafe internal struct NativeBuffer
    {
        #region Members

        /// <summary>
        /// Only 8 bytes are declared here; the StructLayout Size of 24 reserves the rest of the
        /// native object's storage.
        /// </summary>
        private Int64 mData;

        #endregion


        [SpecialName] // Copy.
		public static unsafe void CopyFrom(NativeBuffer *pThis, NativeBuffer *pT)
		{
			// The copy is skipped when the destination is null, while the source pointer is passed
			// on without a check.
			if(pThis != null)
				Module1.arjx(pThis, pT);
		}
        [SpecialName] // Destructor.
		public static unsafe void Destroy(NativeBuffer *pThis)
		{
			Module1.zrk(pThis);
		}
    }
}
