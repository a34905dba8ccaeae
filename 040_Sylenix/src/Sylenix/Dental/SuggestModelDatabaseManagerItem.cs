/*
 * Owns a native suggestion record that it allocates and constructs itself, unlike the other item
 * classes, which start with a null pointer. The constructor reserves 84 bytes with Module1.@new
 * and runs SelfConstructor on them. Dispose(true) runs the native Destructor, frees the memory and
 * clears the pointer, so repeated Dispose calls do nothing.
 */
using System;

using Sylenix.Utils;
using Sylenix.Geo;
using Sylenix.Graphics;

namespace Sylenix.Dental
{
   public class SuggestModelDatabaseManagerItem : IDisposable
   {
      unsafe veltezo.suggestModelDatabaseManagerItem* mpSuggestModelDatabaseManagerItem;

      // -------------------------------------------------------------------------------------------
      // Constructors
      // -------------------------------------------------------------------------------------------
      public unsafe SuggestModelDatabaseManagerItem()
      {
          mpSuggestModelDatabaseManagerItem = null;
          unsafe
          {
              // If @new returns null, the field stays null and no native constructor runs.
              veltezo.suggestModelDatabaseManagerItem* pNewCopy = (veltezo.suggestModelDatabaseManagerItem*)Module1.@new(84u);
              bool bNewCopySuccessfullyAssignedToPointer = false;
              try
              {
                  if (pNewCopy != null)
                  {
                      mpSuggestModelDatabaseManagerItem = pNewCopy->SelfConstructor();
                      // The flag is set only after SelfConstructor returns. The finally block
                      // therefore deletes the raw allocation only when SelfConstructor throws; on
                      // success the field owns the object.
                      bNewCopySuccessfullyAssignedToPointer = true;
                  }
                  else
                      mpSuggestModelDatabaseManagerItem = null;
                  bNewCopySuccessfullyAssignedToPointer = true;
              }
              finally
              {
                  if (!bNewCopySuccessfullyAssignedToPointer)
                      Module1.delete(pNewCopy);
              }
          }
      }
      // -------------------------------------------------------------------------------------------
      // Destructors & Dispose
      // -------------------------------------------------------------------------------------------
      protected virtual unsafe void Dispose(bool dispose)
      {
         // Only the disposing path frees the record. Dispose(false) does nothing here.
         if (dispose)
         {
            if (mpSuggestModelDatabaseManagerItem != null)
            {
                veltezo.suggestModelDatabaseManagerItem* p = mpSuggestModelDatabaseManagerItem;
                p->Destructor();
                Module1.delete(p);
            }
            mpSuggestModelDatabaseManagerItem = null;
         }
      }

      public void Dispose()
      {
         Dispose(true);
         System.GC.SuppressFinalize(this);
      }
   }
}
