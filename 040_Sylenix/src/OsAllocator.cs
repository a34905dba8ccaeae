/*
 * A 24-byte sequential native struct whose Assign passes both instance pointers on to
 * Module1.AssignOsAllocator.
 */
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using Microsoft.VisualC;

[StructLayout(LayoutKind.Sequential, Size = 24),
NativeCppClass, MiscellaneousBits(64),
DebugInfoInPDB]
unsafe internal struct OsAllocator {
  [SpecialName]
  public static void Assign(OsAllocator* destination, OsAllocator* source) {
    Module1.AssignOsAllocator(destination, source);
  }
};
