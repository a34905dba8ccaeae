/*
 * Wraps a pointer to a native NC database record that this object owns. It reports whether a
 * record is attached and how many toolpaths it holds. Disposal runs the native Destructor, frees
 * the memory with Module1.delete and then clears the pointer, so calling Dispose again does
 * nothing.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;

using Sylenix.Utils;
using Sylenix.Geo;
using Sylenix.Graphics;

namespace Sylenix.Dental
{
   public class NcDatabaseManagerItem : System.IDisposable
   {
      unsafe veltezo.ncDatabaseManagerItem* mpInfo = null;

      // -------------------------------------------------------------------------------------------
      // Constructors
      // -------------------------------------------------------------------------------------------
      public unsafe NcDatabaseManagerItem()
      {
         mpInfo = null;
      }

      unsafe private void destructManagedReferences()
      {
         if (mpInfo != null)
         {
            veltezo.ncDatabaseManagerItem* p = mpInfo;
            p->Destructor();
            Module1.delete(p);
         }
         mpInfo = null;
      }

      /// <summary>
      /// The pointer stays owned by this item. It becomes invalid once Dispose has run, so callers
      /// must not delete or keep it.
      /// </summary>
      unsafe internal veltezo.ncDatabaseManagerItem* GetInfo()
      {
         return mpInfo;
      }
      // -------------------------------------------------------------------------------------------
      // Functions
      // -------------------------------------------------------------------------------------------
      [return: MarshalAs(UnmanagedType.U1)]
      public virtual unsafe bool IsValid()
      {
         return (mpInfo != null);
      }

      /// <summary>
      /// The count is the byte span of the native toolpath vector divided by the element size. For
      /// example, 7760 bytes / 776 = 10 toolpaths. The divisor must match the 776 bytes allocated
      /// per toolPathInfo. This property returns 0 when mpInfo is null.
      /// </summary>
      public virtual unsafe uint NrOfToolpathes
      {
         get
         {
            if (mpInfo == null)
               return 0;
            // The toolPathes field is read through the std.ToolPathList layout and only its bx and
            // be members are used. An empty list (be equal to bx) gives 0.
            std.ToolPathList* PathInfoToolVector = (std.ToolPathList*)&(mpInfo->toolPathes);
            return (uint)((PathInfoToolVector->be - PathInfoToolVector->bx) / 776);
         }
      }

      // -------------------------------------------------------------------------------------------
      // Destructor & Dispose
      // -------------------------------------------------------------------------------------------
      [HandleProcessCorruptedStateExceptions]
      protected virtual unsafe void Dispose(bool dispose)
      {
         // Both branches free the record the same way, directly or through
         // destructManagedReferences, and leave mpInfo null afterwards.
         if (dispose)
         {
            try
            {

            }
            finally
            {
               if (mpInfo != null)
               {
                  veltezo.ncDatabaseManagerItem* p = mpInfo;
                  p->Destructor();
                  Module1.delete(p);
               }
               mpInfo = null;
            }
         }
         else
         {
            try
            {

            }
            finally
            {
               destructManagedReferences();
            }
         }
      }

      public void Dispose()
      {
         Dispose(true);
         System.GC.SuppressFinalize(this);
      }

   }
}
