/*
 * Defines a scene base that only subclasses can construct, and ModelScene3d, which builds itself
 * on a newly created native scene. Each class's Dispose releases its own resources inside a try
 * and then passes the same disposing flag to its base in finally. Because of this, the chain
 * ModelScene3d, ModelScene, Scene reaches the bottom even if a release throws.
 */
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace Sylenix.Dental
{
	#region ModelScene

	public partial class ModelScene : Sylenix.Graphics.Scene
	{
		/// <summary>
		/// Protected, so only derived classes such as ModelScene3d can create one.
		/// </summary>
		protected ModelScene()
		{
		}

		private void releaseAndFreeUnmanagedMemoryOwnedByClientAssembly()
		{
		}

		#region Dispose implementation

		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				try
				{
					releaseUnmanagedObjectsReferencedByThisManagedObject();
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
					releaseAndFreeUnmanagedMemoryOwnedByClientAssembly();
				}
				finally
				{
					base.Dispose(false);
				}
			}
		}

		#endregion // Dispose implementation
	}

	#endregion // ModelScene

	#region ModelScene3d

	public sealed class ModelScene3d : ModelScene
	{
		/// <summary>
		/// A 3d model scene over a new native scene.
		/// </summary>
		public unsafe ModelScene3d()
		{
			// Casts the pointer returned by Module1.@new to a native scene and hands it to
			// setScene.
			setScene((zendaRo.scene*)Module1.@new(16));
		}

		private void releaseUnmanagedObjectsReferencedByThisManagedObject()
		{
		}

		private void releaseAndFreeUnmanagedMemoryOwnedByClientAssembly()
		{
		}

		#region Dispose implementation

		[HandleProcessCorruptedStateExceptions]
		protected sealed override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				try
				{
					releaseUnmanagedObjectsReferencedByThisManagedObject();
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
					releaseAndFreeUnmanagedMemoryOwnedByClientAssembly();
				}
				finally
				{
					base.Dispose(false);
				}
			}
		}

		#endregion // Dispose implementation
	}

	#endregion // ModelScene3d
}
