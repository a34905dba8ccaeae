// The wrappers' release steps: the wrapper lets go of the kernel objects it points at.

namespace Sylenix.Dental
{
	public sealed partial class BarSetControl
	{
		/// <summary>
		/// Sets the wrapper's kernel pointer to null; nothing is called through the pointer here.
		/// Running it twice is harmless, since null is simply written again.
		/// </summary>
		internal unsafe void releaseAndFreeUnmanagedMemoryOwnedByClientAssembly()
		{
			this.mpControl = null;
		}
	}

	public sealed partial class BlankDrawSurface
	{
		/// <summary>
		/// Both release steps of this class clear the same field, so they may run in either order,
		/// or only one of them; afterwards mpControl is null.
		/// </summary>
		internal unsafe void releaseAndFreeUnmanagedMemoryOwnedByClientAssembly()
		{
			this.mpControl = null;
		}

		internal unsafe void releaseUnmanagedObjectsReferencedByThisManagedObject()
		{
			this.mpControl = null;
		}
	}

	public sealed partial class BlankModelSelectControl
	{
		internal unsafe void ReleaseUnmanaged()
		{
			this.mpControl = null;
		}
	}

	public sealed partial class BuccalDirSetControl
	{
		internal unsafe void ReleaseUnmanaged()
		{
			this.mpControl = null;
		}
	}

	public sealed partial class ConnectorMoveControl
	{
		/// <summary>
		/// As above, only the pointer field is cleared.
		/// </summary>
		internal unsafe void OnFinalize()
		{
			this.mpControl = null;
		}
	}

	public sealed partial class ConnectorSetControl
	{
		internal unsafe void OnFinalize()
		{
			this.mpControl = null;
		}
	}

	public sealed partial class ConnectorSetManualControl
	{
		internal unsafe void OnFinalize()
		{
			this.mpControl = null;
		}
	}

	public partial class DumpScrewChannelData
	{
		/// <summary>
		/// Clears the data pointer, so a later release call finds null.
		/// </summary>
		internal unsafe void ReleaseNative()
		{
			this.mpDumpScrewChannelData = null;
		}
	}

	public sealed partial class ImplantInterfaceCornerDrawControl
	{
		internal unsafe void ReleaseUnmanaged()
		{
			this.mpControl = null;
		}
	}

	public sealed partial class LabeledTagEditControl
	{
		internal unsafe void ReleaseUnmanaged()
		{
			this.mpControl = null;
		}
	}

	public sealed partial class LocatorEditControl
	{
		internal unsafe void ReleaseUnmanaged()
		{
			this.mpControl = null;
		}
	}

	public sealed partial class LocatorPrepDrawControl
	{
		internal unsafe void releaseUnmanagedObjectsReferencedByThisManagedObject()
		{
			this.mpControl = null;
		}

		internal unsafe void releaseAndFreeUnmanagedMemoryOwnedByClientAssembly()
		{
			this.mpControl = null;
		}
	}

	public sealed partial class LocatorSetControl
	{
		internal unsafe void ReleaseUnmanaged()
		{
			this.mpControl = null;
		}
	}

	public sealed partial class MillBoundaryDrawControl
	{
		internal unsafe void releaseControl()
		{
			this.mpControl = null;
		}
	}

	public sealed partial class MillStrategy
	{
		internal unsafe void AttemptToCleanUp()
		{
			// Only the observer field is cleared. checkObserverRequired, which detaches and
			// deletes the observer, finds null after this and returns at once.
			this.mpObserver = null;
		}
	}

	public partial class ModelScene
	{
		internal unsafe void releaseUnmanagedObjectsReferencedByThisManagedObject()
		{
			// Goes through SetUnmanaged with null instead of a field, so the wrapper's base
			// pointer is what gets cleared.
			this.SetUnmanaged(null);
		}
	}

	public sealed partial class ObjectSelection
	{
		/// <summary>
		/// Both release steps clear the observer and the selection pointer together, so neither
		/// step leaves one set while the other is null.
		/// </summary>
		internal unsafe void releaseAndFreeUnmanagedMemoryOwnedByClientAssembly()
		{
			this.mpObserver = null;
			this.mpSelection = null;
		}

		internal unsafe void releaseUnmanagedObjectsReferencedByThisManagedObject()
		{
			this.mpObserver = null;
			this.mpSelection = null;
		}
	}

	public sealed partial class PartDrawControl
	{
		/// <summary>
		/// DisposeFinalizer and DisposeThread clear the same field; whichever runs second changes
		/// nothing.
		/// </summary>
		internal unsafe void DisposeFinalizer()
		{
			this.mpControl = null;
		}

		internal unsafe void DisposeThread()
		{
			this.mpControl = null;
		}
	}

	public sealed partial class PrepDrawControl
	{
		internal unsafe void DisposeFinalizer()
		{
			this.mpControl = null;
		}

		internal unsafe void DisposeThread()
		{
			this.mpControl = null;
		}
	}

	public sealed partial class PreplineEditControl
	{
		internal unsafe void DisposeFinalizer()
		{
			this.mpControl = null;
		}

		internal unsafe void DisposeThread()
		{
			this.mpControl = null;
		}
	}

	public sealed partial class ScrewChannelDrawControl
	{
		internal unsafe void DisposeFinalizer()
		{
			this.mpControl = null;
		}
	}

	public sealed partial class ScrewChannelEditControl
	{
		internal unsafe void DisposeFinalizer()
		{
			this.mpControl = null;
		}

		internal unsafe void DisposeThread()
		{
			this.mpControl = null;
		}
	}

	public sealed partial class SinterFrameSetControl
	{
		internal unsafe void Free()
		{
			this.mpControl = null;
		}
	}

	public sealed partial class SinterPinTopPlaneControl
	{
		internal unsafe void Free()
		{
			this.mpControl = null;
		}
	}

	public sealed partial class SLMSupportPinEditControl
	{
		/// <summary>
		/// Free and Destruct have the same effect: either leaves mpControl null.
		/// </summary>
		internal unsafe void Free()
		{
			this.mpControl = null;
		}

		internal unsafe void Destruct()
		{
			this.mpControl = null;
		}
	}

	public sealed partial class TagEditControl
	{
		internal unsafe void FinalizeControl()
		{
			this.mpControl = null;
		}
	}

	public sealed partial class TraverseSetControl
	{
		internal unsafe void OnFinalize()
		{
			this.mpControl = null;
		}
	}

	public sealed partial class WorkingSurfaceEditControl
	{
		internal unsafe void DestroyControl()
		{
			this.mpControl = null;
		}

		internal unsafe void FinalizeControl()
		{
			this.mpControl = null;
		}
	}

	public sealed partial class ObjectInfo
	{
		/// <summary>
		/// Clears the instance pointer; calling it again writes null once more.
		/// </summary>
		internal unsafe void OnDispose()
		{
			this.mpInstance = null;
		}
	}
}

namespace Sylenix.Utils
{
	public sealed partial class ObjMap
	{
		/// <summary>
		/// Both finalize steps clear mpObjMap, so their order does not matter.
		/// </summary>
		internal unsafe void InstanceFinalize()
		{
			this.mpObjMap = null;
		}

		internal unsafe void InstanceFinalizeUnmanaged()
		{
			this.mpObjMap = null;
		}
	}
}
