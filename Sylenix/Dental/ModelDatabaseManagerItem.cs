/*
 * Owns a pointer to a native model database manager item, which starts as null. Disposal calls the
 * native Dispose function, frees the memory block and nulls the pointer. The explicit path and the
 * finalizer path do exactly the same cleanup. info() exposes the raw pointer to other code in the
 * assembly.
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
  public sealed partial class ModelDatabaseManagerItem
    : IDisposable
  {
    private unsafe veltezo.modelDatabaseManagerItem* mpInfo;
    // ---------------------------------------------------------------------------	
    public unsafe ModelDatabaseManagerItem()
    {
      // The object starts without a native item, so info() returns null until the field is set.
      this.mpInfo = null;
    }
    [HandleProcessCorruptedStateExceptions]
    protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
    {
      // destroyInfo and finalizeInfo have identical bodies, so both paths release the native item
      // in the same way.
      if (disposing)
      {
        this.destroyInfo();
        return;
      }
      this.finalizeInfo();
    }
    // ---------------------------------------------------------------------------
    private unsafe void destroyInfo()
    {
      // The native Dispose runs before delete, so the object is torn down before its memory is
      // freed. Nulling the field makes any later call a no-op.
      veltezo.modelDatabaseManagerItem* ptr = this.mpInfo;
      if (ptr != null)
      {
        Module1.g_velteZo_dll_ModelDatabaseManagerItem_Dispose(ptr);
        Module1.delete(ptr, 496ul);
      }
      this.mpInfo = null;
    }
    // ---------------------------------------------------------------------------	
    private unsafe void finalizeInfo()
    {
      // Same steps as destroyInfo: tear down, free, then null the field. A second call does
      // nothing.
      veltezo.modelDatabaseManagerItem* ptr = this.mpInfo;
      if (ptr != null)
      {
        Module1.g_velteZo_dll_ModelDatabaseManagerItem_Dispose(ptr);
        Module1.delete(ptr, 496ul);
      }
      this.mpInfo = null;
    }
    /// <summary>
    /// Returns the raw pointer without taking ownership; it becomes invalid once Dispose has run.
    /// </summary>
    internal unsafe veltezo.modelDatabaseManagerItem* info()
    {
      return this.mpInfo;
    }

    // ---------------------------------------------------------------------------	
    public void Dispose()
    {
      this.Dispose(true);
      GC.SuppressFinalize(this);
    }
  }
}
