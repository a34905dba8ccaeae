/*
 * Opaque native value types whose copy and destroy operations are forwarded to native helpers.
 * Nine of the structs have a static CopyFrom that passes its two pointers, unchanged and in the
 * same order, to one Module1 routine. The three NoOp structs have an empty CopyFrom. Only
 * NativeCopyableResource also has Destruct.
 */
using System.Runtime.InteropServices;
using Microsoft.VisualC;

using System.Runtime.CompilerServices;

namespace std
{
    /// <summary>
    /// NativeCppClass marks the struct as an unmanaged C++ type. Every struct here carries the same
    /// three attributes, and MiscellaneousBits and DebugInfoInPDB are kept as they stand.
    /// </summary>
    [MiscellaneousBits(64)]
	[NativeCppClass]
	[DebugInfoInPDB()]
    internal struct NativeAssignableRecord
    {
        /// <summary>
        /// CopyFrom works only on raw pointers, so both arguments must point at valid storage of
        /// this struct type. Nothing checks them for null.
        /// </summary>
        [SpecialName]
        public static unsafe void CopyFrom(NativeAssignableRecord* d, NativeAssignableRecord* f)
        {
            Module1.AssignLiIterator(d, f);
        }
    }

    [NativeCppClass]
    [MiscellaneousBits(64)]
    [DebugInfoInPDB()]
	internal struct NativeAssignableHandle
    {
        [SpecialName]
		public unsafe static void CopyFrom(NativeAssignableHandle* d, NativeAssignableHandle* f)
        {
            Module1.AssignLsIterator(d, f);
        }
    }

    [NativeCppClass]
    [DebugInfoInPDB()]
    [MiscellaneousBits(64)]
	internal struct NativeAssignableEntry
    {
        [SpecialName]
        public static unsafe void CopyFrom(NativeAssignableEntry* d, NativeAssignableEntry* f)
        {
            Module1.AssignAllocatorSelf(d, f);
        }
    }

    /// <summary>
    /// This is the only struct that fixes its layout: sequential, with an explicit size of 16
    /// bytes. Arrays or embedded copies of it therefore take 16 bytes per element.
    /// </summary>
    [DebugInfoInPDB()]
    [StructLayout(LayoutKind.Sequential, Size = 16)]
    [MiscellaneousBits(64)]
	[NativeCppClass]
    internal struct NativeCopyableResource
    {
        [SpecialName]
        public static unsafe void CopyFrom(NativeCopyableResource* d, NativeCopyableResource* f)
        {
            Module1.fhz(d, f);
        }

        /// <summary>
        /// Destruct takes one pointer and passes it to DestroyJvContainer. It is the only teardown
        /// method in this namespace.
        /// </summary>
        [SpecialName]
        public static unsafe void Destruct(NativeCopyableResource* d)
        {
            Module1.DestroyJvContainer(d);
        }
    }

    [NativeCppClass]
    [DebugInfoInPDB()]
    [MiscellaneousBits(64)]
	internal struct NativeCopyableValue
    {
        [SpecialName]
		public unsafe static void CopyFrom(NativeCopyableValue* d, NativeCopyableValue* f)
        {
            Module1.CopyAssignVector(d, f);
        }
    }

    [NativeCppClass]
    [MiscellaneousBits(64)]
    [DebugInfoInPDB()]
	internal struct NativeAssignableValue
    {
        [SpecialName]
        public static unsafe void CopyFrom(NativeAssignableValue* d, NativeAssignableValue* f)
        {
            Module1.AssignLgIterator(d, f);
        }
    }

    [MiscellaneousBits(64)]
    [NativeCppClass]
    [DebugInfoInPDB()]
	internal struct NativeAssignableBlock
    {
        [SpecialName]
        public static unsafe void CopyFrom(NativeAssignableBlock* d, NativeAssignableBlock* f)
        {
            Module1.AssignLkIterator(d, f);
        }
    }

    [NativeCppClass]
	[MiscellaneousBits(64)]
	[DebugInfoInPDB()]
	internal struct NativeAssignableCell
    {
        [SpecialName]
        public static unsafe void CopyFrom(NativeAssignableCell* d, NativeAssignableCell* f)
		{
            Module1.AssignNodeAllocator(d, f);
		}
    }

    [NativeCppClass]
	[DebugInfoInPDB()]
	[MiscellaneousBits(64)]
	internal struct NativeAssignableSlot
    {
        [SpecialName]
        public static unsafe void CopyFrom(NativeAssignableSlot* d, NativeAssignableSlot* f)
		{
            Module1.AssignIteratorSelf(d, f);
		}
    }

    [DebugInfoInPDB()]
	[MiscellaneousBits(64)]
	[NativeCppClass]
	internal struct NativeAssignableToken
    {
        [SpecialName]
        public static unsafe void CopyFrom(NativeAssignableToken* d, NativeAssignableToken* f)
		{
            Module1.AssignLpIterator(d, f);
		}
    }

    [NativeCppClass]
	[MiscellaneousBits(64)]
	[DebugInfoInPDB()]
	internal struct NativeNoOpCopyA
    {
        /// <summary>
        /// This CopyFrom does nothing, so a copy leaves the destination unchanged. NativeNoOpCopyB
        /// and NativeNoOpCopyC below behave the same way.
        /// </summary>
        [SpecialName]
        public static unsafe void CopyFrom(NativeNoOpCopyA* d, NativeNoOpCopyA* f)
		{
		}
    }

    [DebugInfoInPDB()]
    [MiscellaneousBits(64)]
	[NativeCppClass]
	internal struct NativeNoOpCopyB
    {
        [SpecialName]
        public static unsafe void CopyFrom(NativeNoOpCopyB* d, NativeNoOpCopyB* f)
		{
		}
    }

    [NativeCppClass]
	[DebugInfoInPDB()]
    [MiscellaneousBits(64)]
	internal struct NativeNoOpCopyC
    {
        [SpecialName]
        public static unsafe void CopyFrom(NativeNoOpCopyC* d, NativeNoOpCopyC* f)
		{
		}
    }
}
