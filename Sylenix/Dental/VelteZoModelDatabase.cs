/*
 * ModelDatabase and ModelDatabaseInfo follow the Dispose(bool) pattern: the public Dispose()
 * passes true, and other callers pass false. ModelDatabase's two finalize hooks do nothing, so its
 * disposal comes down to the base WrappedUnmanaged.Dispose. ModelDatabaseInfo owns the native
 * mpInfo pointer, releases it on either path and then sets it to null.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Security.Permissions;
using System.Runtime.Versioning;
using System.Security;
using Sylenix.Utils;

namespace Sylenix.Dental
{
	/// <summary>
	/// Direct access to all model information (not associated with a case)
	/// </summary>
	public sealed unsafe partial class ModelDatabase : WrappedUnmanaged
	{
	  private void InstanceFinalize()
	  {
	  }

	  private void InstanceFinalizeUnmanaged()
	  {
	  }

	  public void SaveModel(BlankModel Model, string ThumbnailFile)
	  {
	    // Passes false as the third argument of the three-argument overload.
	    SaveModel(Model, ThumbnailFile, false);
	  }

    /// <summary>
    /// Releases allocated non memory resources like files, sockets, ...
    /// </summary>
    /// <param name="disposing"></param>
		[HandleProcessCorruptedStateExceptions]
		protected sealed override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				// The try/finally makes base.Dispose(true) run even when InstanceFinalize throws.
				try
				{
					InstanceFinalize();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				try
				{
					InstanceFinalizeUnmanaged();
				}
				finally
				{
					base.Dispose(false);
				}
			}
		}
	};

  public sealed partial class ModelDatabaseInfo : IDisposable
  {
    unsafe private veltezo.modelDatabaseInfo* mpInfo;

    unsafe private void InstanceFinalize()
    {
      veltezo.modelDatabaseInfo* info = mpInfo;
      // Because mpInfo is set to null after release, a second Dispose call finds null and skips
      // alfd and delete.
      if (info != null)
      {
        Module1.alfd(info);
        Module1.delete((void*)info, 648ul);
      }
      mpInfo = null;
    }

    unsafe private void InstanceFinalizeUnmanaged()
    {
      veltezo.modelDatabaseInfo* info = mpInfo;
      if (info != null)
      {
        Module1.alfd(info);
        Module1.delete((void*)info, 648ul);
      }
      mpInfo = null;
    }
    /// <summary>
    /// Returns the raw pointer without handing over ownership; once the object is disposed, it
    /// returns null.
    /// </summary>
    internal unsafe veltezo.modelDatabaseInfo* NativeInfoPointer()
    {
      return mpInfo;
    }
    /// <summary>
    /// Releases allocated non memory resources like files, sockets, ...
    /// </summary>
    /// <param name="disposing"></param>
    [HandleProcessCorruptedStateExceptions]
    protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				InstanceFinalize();
      }
			else
			{
      	InstanceFinalizeUnmanaged();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
