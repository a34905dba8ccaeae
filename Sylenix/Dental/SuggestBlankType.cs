/*
 * Owns a native blank-type suggestion object. The constructor allocates native memory, builds the
 * object in it and stores the resulting pointer. SetCheckCondition forwards one condition flag to
 * the native object. Dispose(true) calls the native Dispose, frees the memory and nulls the
 * pointer. Disposal with the flag false releases nothing.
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
  public sealed partial class SuggestBlankType
    : IDisposable
  {
    private unsafe veltezo.suggestBlankType* mpSuggestBlankType;
    // ---------------------------------------------------------------------------	
    public unsafe SuggestBlankType()
    {
      // Memory is allocated first and the native constructor then runs in that block.
      veltezo.suggestBlankType* pMemory = (veltezo.suggestBlankType*)Module1.@new(168ul);
      bool constructed = false;
      veltezo.suggestBlankType* pSuggestBlankType;
      try
      {
        // If allocation returned null, the constructor is skipped and the wrapper keeps a null
        // pointer.
        if (pMemory != null)
        {
          pSuggestBlankType = Module1.g_velteZo_dll_SuggestBlankType_SuggestBlankType(pMemory);
        }
        else
        {
          pSuggestBlankType = null;
        }
        constructed = true;
      }
      finally
      {
        // constructed stays false only if the constructor call throws. In that case the block is
        // freed before the exception propagates.
        if (!constructed)
        {
          Module1.delete(pMemory, 168ul);
        }
      }
      // The stored pointer is the constructor's return value, not pMemory.
      this.mpSuggestBlankType = pSuggestBlankType;
    }
    // ---------------------------------------------------------------------------	
    private unsafe void destroyNative()
    {
      veltezo.suggestBlankType* ptr = this.mpSuggestBlankType;
      if (ptr != null)
      {
        // Native teardown runs before the memory is freed. Nulling the field afterwards makes
        // repeated disposal a no-op.
        Module1.g_velteZo_dll_SuggestBlankType_Dispose(ptr);
        Module1.delete(ptr, 168ul);
        this.mpSuggestBlankType = null;
      }
    }
    // ---------------------------------------------------------------------------	
    public unsafe void SetCheckCondition(CheckCondition condition, [MarshalAs(UnmanagedType.U1)] bool check)
    {
      // The managed CheckCondition is cast to the native enum by numeric value. The pointer is
      // passed without a null check.
      Module1.g_velteZo_dll_SuggestBlankType_SetCheckCondition(this.mpSuggestBlankType, (veltezo.suggestBlankType.eCheckCondition)condition, check);
    }
    protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
      // Only explicit disposal releases the native object; a call with disposing false does
      // nothing.
      if (disposing)
      {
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
