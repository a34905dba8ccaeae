/*
 * Owns a native model database item suggestion object. The constructor allocates native memory,
 * runs the native constructor in it and stores the returned pointer, freeing the memory if
 * construction throws. SetCheckCondition forwards one check flag. Dispose(true) tears down and
 * frees the native object, then nulls the pointer.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Security;
using System.Security.Permissions;

// ---------------------------------------------------------------------------
namespace Sylenix.Dental
{
  // ---------------------------------------------------------------------------	
  public sealed class SuggestModelDatabaseManagerItem
    : IDisposable
  {
    private unsafe veltezo.suggestModelDatabaseManagerItem* mpSuggestModelDatabaseManagerItem;
    // ---------------------------------------------------------------------------	
    public unsafe SuggestModelDatabaseManagerItem()
    {
      // Allocation and construction are separate steps, so a failure in either one can be handled
      // on its own.
      veltezo.suggestModelDatabaseManagerItem* pMemory = (veltezo.suggestModelDatabaseManagerItem*)Module1.@new(136ul);
      bool constructed = false;
      veltezo.suggestModelDatabaseManagerItem* pItem;
      try
      {
        // A null allocation skips construction and leaves the stored pointer null.
        if (pMemory != null)
        {
          pItem = Module1.g_velteZo_dll_SuggestModelDatabaseManagerItem_SuggestModelDatabaseManagerItem(pMemory);
        }
        else
        {
          pItem = null;
        }
        constructed = true;
      }
      finally
      {
        // This path runs only when the constructor call throws. The allocated block is freed
        // before the exception continues.
        if (!constructed)
        {
          Module1.delete(pMemory, 136ul);
        }
      }
      // The pointer stored is the one the native constructor returned, not the raw allocation.
      this.mpSuggestModelDatabaseManagerItem = pItem;
    }
    // ---------------------------------------------------------------------------	
    private unsafe void destroyNative()
    {
      veltezo.suggestModelDatabaseManagerItem* ptr = this.mpSuggestModelDatabaseManagerItem;
      if (ptr != null)
      {
        // Native Dispose comes before delete, and the field is then nulled so a second call does
        // nothing.
        Module1.g_velteZo_dll_SuggestModelDatabaseManagerItem_Dispose(ptr);
        Module1.delete(ptr, 136ul);
        this.mpSuggestModelDatabaseManagerItem = null;
      }
    }
    // ---------------------------------------------------------------------------	
    public unsafe void SetCheckCondition(CheckCondition condition, [MarshalAs(UnmanagedType.U1)] bool check)
    {
      // The condition is cast to the native enum that suggestBlankType uses, so CheckCondition
      // values map onto it by number.
      Module1.g_velteZo_dll_SuggestModelDatabaseManagerItem_SetCheckCondition(this.mpSuggestModelDatabaseManagerItem, (veltezo.suggestBlankType.eCheckCondition)condition, check);
    }
    protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
      if (disposing)
      {
        // Only the explicit path releases anything; with disposing false nothing is freed.
        this.destroyNative();
      }
    }
    // ---------------------------------------------------------------------------	
    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }
  }
}
