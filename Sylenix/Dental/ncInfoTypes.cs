/*
 * Wraps native NC info records (part, blank, fixture slot, tool, toolpath and job) in managed
 * classes that each keep a private native copy made in the constructor. Each constructor allocates
 * the record's size with Module1.@new and copies the source into it. A flag set only after the
 * copy succeeds lets the finally block delete the raw block only when copying throws. ToolPathInfo
 * returns new PartInfoType and ToolInfoType objects that copy its embedded records again.
 * ToolInfoType and NcJobInfo define equality through the native operator==.
 */
using System;
using System.Runtime.InteropServices;

using Sylenix.Utils;
using Sylenix.Geo;
using Sylenix.Graphics;

namespace Sylenix.Dental
{
    /// <summary>
    /// Holds its own native copy of the part info, so it does not depend on the lifetime of the
    /// source record. The copy is freed when the object is finalized.
    /// </summary>
    public class PartInfoType
    {
    public unsafe PartInfoType(veltezo.partInfoType* info)
      {
      veltezo.partInfoType* pNewCopy = (veltezo.partInfoType*)Module1.@new(212u);
      // The flag turns true only after CopyConstructor returns. An exception in CopyConstructor
      // therefore leaves it false, and the finally deletes the uninitialised 212-byte block. When
      // @new returns null, mpInfo stays null and the flag is set, so nothing is deleted.
      bool bNewCopySuccessfullyAssignedToPointer = false;
      try
      {
         if (pNewCopy != null)
         {
            mpInfo = pNewCopy->CopyConstructor(info);
            bNewCopySuccessfullyAssignedToPointer = true;
         }
         else
            mpInfo = null;
         bNewCopySuccessfullyAssignedToPointer = true;
      }
      finally
      {
         if (!bNewCopySuccessfullyAssignedToPointer)
            Module1.delete(pNewCopy);
      }
      }

      unsafe ~PartInfoType()
      {
         Module1.delete(mpInfo);
      }

      public unsafe bool CalcSuccess
      {
         [return: MarshalAs(UnmanagedType.U1)]
         get
         {
            // calcSuccess is stored as a number, and any non-zero value reads as true.
            return mpInfo->calcSuccess != 0;
         }
      }

      public unsafe int Index
      {
          get
          {
              // Reads through mpInfo with no null check, so it relies on the constructor's
              // allocation having succeeded.
              return mpInfo->index;
          }
      }

      public unsafe int BlankIndex
      {
          get
          {
              // Taken from the blank record embedded in the part, not from a separate
              // BlankInfoType object.
              return mpInfo->blank.index;
          }
      }

      unsafe veltezo.partInfoType* mpInfo = null;
    }
    public partial class BlankInfoType
   {
      public unsafe BlankInfoType(veltezo.blankInfoType* info)
      {
         // Same copy-on-construct pattern as PartInfoType, with a 144-byte block.
         veltezo.blankInfoType* pNewCopy = (veltezo.blankInfoType*)Module1.@new(144u);
         bool bNewCopySuccessfullyAssignedToPointer = false;
         try
         {
            if (pNewCopy != null)
            {
               mpInfo = pNewCopy->CopyConstructor(info);
               bNewCopySuccessfullyAssignedToPointer = true;
            }
            else
               mpInfo = null;
            bNewCopySuccessfullyAssignedToPointer = true;
         }
         finally
         {
            if (!bNewCopySuccessfullyAssignedToPointer)
               Module1.delete(pNewCopy);
         }
      }

      public unsafe int Index
      {
         get
         {
            return mpInfo->index;
         }
      }

      public unsafe int FixtureSlotIndex
      {
         get
         {
            return mpInfo->fixtureSlotIndex;
         }
      }

      public unsafe double Height
      {
         get
         {
            return mpInfo->height;
         }
      }

      public unsafe double NominalHeight
      {
         get
         {
            return mpInfo->nominalHeight;
         }
      }

      public unsafe double TpLengthFactor
      {
         get
         {
            return mpInfo->tpLengthFactor;
         }
      }

      unsafe veltezo.blankInfoType* mpInfo = null;
   }
   public class FixtureSlotInfoType
   {
      public unsafe FixtureSlotInfoType(veltezo.fixtureslotInfoType* info)
      {
         // This record is copied field by field rather than through a copy constructor.
         veltezo.fixtureslotInfoType* pNewCopy = (veltezo.fixtureslotInfoType*)Module1.@new(32u);
         bool bNewCopySuccessfullyAssignedToPointer = false;
         try
         {
            if (pNewCopy != null)
            {
               pNewCopy->index = info->index;
               // The name buffer must be constructed before MoveAssignWideString writes into it,
               // because the memory from @new holds no initialised string.
               pNewCopy->name.Constructor();
               Module1.MoveAssignWideString((std.NativeStringBuffer*)&(pNewCopy->name), (std.NativeStringBuffer*)&(info->name), 0u, uint.MaxValue);
               // mpInfo is set only after both fields are filled. A throw during the string copy
               // leaves mpInfo null, and the finally deletes the block.
               mpInfo = pNewCopy;
               bNewCopySuccessfullyAssignedToPointer = true;
            }
            else
               mpInfo = null;
            bNewCopySuccessfullyAssignedToPointer = true;
         }
         finally
         {
            if (!bNewCopySuccessfullyAssignedToPointer)
               Module1.delete(pNewCopy);
         }
      }

      public unsafe int Index
      {
         get
         {
            return mpInfo->index;
         }
      }
      unsafe veltezo.fixtureslotInfoType* mpInfo = null;
   }
   public partial class ToolInfoType
   {
      public unsafe ToolInfoType(veltezo.toolInfoType* info)
      {
         // Same copy-on-construct pattern as the other info types, with an 80-byte block.
         veltezo.toolInfoType* pNewCopy = (veltezo.toolInfoType*)Module1.@new(80u);
         bool bNewCopySuccessfullyAssignedToPointer = false;
         try
         {
            if (pNewCopy != null)
            {
               mpInfo = pNewCopy->CopyConstructor(info);
               bNewCopySuccessfullyAssignedToPointer = true;
            }
            else
               mpInfo = null;
            bNewCopySuccessfullyAssignedToPointer = true;
         }
         finally
         {
            if (!bNewCopySuccessfullyAssignedToPointer)
               Module1.delete(pNewCopy);
         }
      }

      unsafe ~ToolInfoType()
      {
         Module1.delete(mpInfo);
      }

      /// <summary>
      /// The pointer stays owned by this object and is freed by its finalizer, so the ToolInfoType
      /// must stay reachable while the pointer is used.
      /// </summary>
      public unsafe veltezo.toolInfoType* GetInfo()
      {
         return mpInfo;
      }

      public unsafe int Index
      {
         get
         {
            return mpInfo->index;
         }
      }

      public unsafe int Type
      {
         get
         {
            return (int)mpInfo->Type;
         }
      }

      public unsafe double Radius
      {
         get
         {
            return mpInfo->Radius;
         }
      }

      public unsafe double Length
      {
         get
         {
            return mpInfo->Length;
         }
      }

      /// <summary>
      /// Returns 0 when the native records are equal and -1 (~0) otherwise. There is no ordering,
      /// so this only tests equality. An obj that is not a ToolInfoType compares as unequal.
      /// </summary>
      public virtual unsafe int CompareTo(object obj)
      {
         if (obj == null)
            return -1;
         ToolInfoType rhs = obj as ToolInfoType;
         if (rhs == null)
            return -1;

         veltezo.toolInfoType* lhs = mpInfo;

         int nrCompared = 0;
         if (!lhs->operator_CmpEq(rhs.mpInfo))
            nrCompared = ~nrCompared;

         return nrCompared;
      }

      /// <summary>
      /// Equality is defined by the native operator==. GetHashCode returns one value for all
      /// instances, so it stays consistent with that equality.
      /// </summary>
      [return: MarshalAs(UnmanagedType.U1)]
      public override bool Equals(object obj)
      {
         return (CompareTo(obj) == 0) ? true : false;
      }

      public override int GetHashCode()
      {
         // The fields compared by the native operator== are not visible here.
         return 0;
      }

      unsafe veltezo.toolInfoType* mpInfo;
   }

   public class ToolPathInfo
   {
      public unsafe ToolPathInfo(veltezo.toolPathInfo* info)
      {
         // The 776-byte size matches the element size that NcDatabaseManagerItem.NrOfToolpathes
         // divides by; the two values have to stay equal.
         veltezo.toolPathInfo* pNewCopy = (veltezo.toolPathInfo*)Module1.@new(776u);
         bool bNewCopySuccessfullyAssignedToPointer = false;
         try
         {
            if (pNewCopy != null)
            {
               mpInfo = pNewCopy->CopyConstructor(info);
               bNewCopySuccessfullyAssignedToPointer = true;
            }
            else
               mpInfo = null;
            bNewCopySuccessfullyAssignedToPointer = true;
         }
         finally
         {
            if (!bNewCopySuccessfullyAssignedToPointer)
               Module1.delete(pNewCopy);
         }
      }

      unsafe ~ToolPathInfo()
      {
         Module1.delete(mpInfo);
      }

      public unsafe PartInfoType PartInfo
      {
         get
         {
            // Each read builds a new PartInfoType that copies the embedded part record, so every
            // call allocates native memory. PartInfoType keeps reference equality, so two reads
            // compared with == give false.
            return new PartInfoType(&(mpInfo->PartInfo));
         }
      }

      public unsafe ToolInfoType ToolInfo
      {
         get
         {
            // Each read returns a fresh copy as well. ToolInfoType overrides Equals, so two reads
            // are compared through the native operator== rather than by reference.
            return new ToolInfoType(&(mpInfo->ToolInfo));
         }
      }

      public unsafe int FrameID
      {
         get
         {
            return mpInfo->FrameID;
         }
      }

      public unsafe double G0Length
      {
         get
         {
            return mpInfo->G0Length;
         }
      }

      public unsafe double G1Length
      {
         get
         {
            return mpInfo->G1Length;
         }
      }

      unsafe veltezo.toolPathInfo* mpInfo;
   }

   public partial class NcJobInfo
   {
      // -------------------------------------------------------------------------------------------
      // Constructors
      // -------------------------------------------------------------------------------------------
      public unsafe NcJobInfo(veltezo.ncJobInfo* info)
      {
         // Same copy-on-construct pattern, with a 112-byte block.
         veltezo.ncJobInfo* pNewCopy = (veltezo.ncJobInfo*)Module1.@new(112u);
         bool bNewCopySuccessfullyAssignedToPointer = false;
         try
         {
            if (pNewCopy != null)
            {
               mpInfo = pNewCopy->CopyConstructor(info);
               bNewCopySuccessfullyAssignedToPointer = true;
            }
            else
               mpInfo = null;
            bNewCopySuccessfullyAssignedToPointer = true;
         }
         finally
         {
            if (!bNewCopySuccessfullyAssignedToPointer)
               Module1.delete(pNewCopy);
         }
      }

      unsafe ~NcJobInfo()
      {
         Module1.delete(mpInfo);
      }

      /// <summary>
      /// The returned pointer is freed by this object's finalizer, so the NcJobInfo must stay
      /// reachable while the pointer is in use.
      /// </summary>
      public unsafe veltezo.ncJobInfo* GetInfo()
      {
         return mpInfo;
      }

      public unsafe NcCalcStatus NcStatus
      {
         get
         {
            // A plain cast to NcCalcStatus. A native value that matches no named member still
            // casts without error.
            return (NcCalcStatus)mpInfo->NcStatus;
         }
      }

      public unsafe double G0Length
      {
         get
         {
            return mpInfo->G0Length;
         }
      }

      public unsafe double G1Length
      {
         get
         {
            return mpInfo->G1Length;
         }
      }

      public unsafe bool Empty
      {
         [return: MarshalAs(UnmanagedType.U1)]
         get
         {
            return mpInfo->empty();
         }
      }

      /// <summary>
      /// Returns -1 for null, for an object that is not an NcJobInfo, or for unequal native
      /// records. It returns 0 only when the native operator== holds, so there is no ordering.
      /// </summary>
      public virtual unsafe int CompareTo(object obj)
      {
         if (obj == null)
            return -1;
         NcJobInfo rhs = obj as NcJobInfo;
         if (rhs == null)
            return -1;

         veltezo.ncJobInfo* lhs = mpInfo;

         int nrCompared = 0;
         if (!lhs->operator_CmpEq(rhs.mpInfo))
            nrCompared = ~nrCompared;

         return nrCompared;
      }

      [return: MarshalAs(UnmanagedType.U1)]
      public override bool Equals(object obj)
      {
         return (CompareTo(obj) == 0) ? true : false;
      }

      public override int GetHashCode()
      {
         // For the hash contract to hold, jobs that Equals reports equal must also have equal
         // Ncfile hashes.
         return Ncfile.GetHashCode();
      }

      unsafe veltezo.ncJobInfo* mpInfo;
   };

}
