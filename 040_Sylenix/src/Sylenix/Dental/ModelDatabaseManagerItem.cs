/*
 * Holds a pointer to a native model database record and exposes three of its fields as read-only
 * properties, each returning false or 0 when the pointer is null. The object owns the record.
 * Disposal runs the native Destructor and then frees the memory with Module1.delete. Resetting the
 * pointer to null afterwards makes a second Dispose a no-op.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;

using Sylenix.Utils;
using Sylenix.Geo;
using Sylenix.Graphics;

namespace Sylenix.Dental
{
   public class ModelDatabaseManagerItem : System.IDisposable
   {
      unsafe veltezo.modelDatabaseManagerItem* mpInfo = null;

      public unsafe ModelDatabaseManagerItem()
      {
         mpInfo = null;
      }

      unsafe private void destructManagedReferences()
      {
         if (mpInfo != null)
         {
            veltezo.modelDatabaseManagerItem* p = mpInfo;
            p->Destructor();
            Module1.delete(p);
         }
         mpInfo = null;
      }

      /// <summary>
      /// Returns the raw pointer without giving up ownership. Dispose frees it, so callers must
      /// neither delete it nor use it after disposal.
      /// </summary>
      unsafe internal veltezo.modelDatabaseManagerItem* GetInfo()
      {
         return mpInfo;
      }

      [return: MarshalAs(UnmanagedType.U1)]
      unsafe public bool IsValid()
      {
         return (mpInfo != null);
      }

      public unsafe bool Archived
      {
         [return: MarshalAs(UnmanagedType.U1)]
         get
         {
            // Any non-zero native flag reads as true. A null pointer reads as false.
            if (mpInfo != null && mpInfo->archived != 0)
               return true;
            else
               return false;
         }
      }

      public unsafe double BlankHeight
      {
         get
         {
            if (mpInfo != null)
               return mpInfo->blankHeight;
            return 0;
         }
      }

      public unsafe uint NNestedParts
      {
         get
         {
            if (mpInfo != null)
               return (uint)mpInfo->nNestedParts;
            else
               return 0;
         }
      }

      [HandleProcessCorruptedStateExceptions]
      protected unsafe virtual void Dispose(bool dispose)
      {
         // Both branches release the record the same way: the disposing path does it inline, and
         // the other goes through destructManagedReferences.
         if (dispose)
         {
            try
            {

            }
            finally
            {
               if (mpInfo != null)
               {
                  veltezo.modelDatabaseManagerItem* p = mpInfo;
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
