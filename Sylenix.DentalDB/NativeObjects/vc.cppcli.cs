/*
 * A 16-byte native buffer whose reset passes its address to mtq. Only the first 8 bytes are a
 * named field.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace NativeObjects
{
	[StructLayout(LayoutKind.Sequential, Size = 16)]
	[NativeCppClass]
	internal struct NativeBuffer16
	{
		[SpecialName]
		public static unsafe void ResetNative(NativeBuffer16* buffer)
		{
			global::Module1.mtq(buffer);
		}

		private long value;
	}
}
