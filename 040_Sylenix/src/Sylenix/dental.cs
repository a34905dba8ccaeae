/*
 * Wraps native dental editing controls, parameter blocks and property objects as managed classes
 * that hold raw native pointers and forward every read, write and action to
 * veltezo.fDental.Instance or veltezo.Module1. The interactive controls take pointer coordinates
 * x, y and a selSize, and expose Hover, Start, Modify and End style steps plus scene attach and
 * detach calls. Some property classes read fields straight out of native memory at fixed byte
 * offsets instead of calling an accessor. Disposal follows the usual Dispose(bool) pattern: only
 * an explicit Dispose releases native state, and the set wrappers also decrement shared
 * constructor counters on fDental.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;
using System.Security;
using NativeGeometry;
using fmutils;
using veltezo;
namespace Sylenix
{
    namespace Dental
    {
        public partial class ConnectorMoveControl : IDisposable
        {
			/// <summary>
			/// Native control that every member of this class passes to fDental.Instance; the
			/// wrapper keeps no state of its own beyond this pointer.
			/// </summary>
			unsafe veltezo.connectorMoveControl *mpControl;
			/// <summary>
			/// Nothing is cached on the managed side. Each get and set is a native call, so a read
			/// after a write returns whatever value the native control kept.
			/// </summary>
			unsafe public double Size
			{ 
				get { return veltezo.fDental.Instance.getConnectorMoveControlSize(mpControl); }
				set { veltezo.fDental.Instance.setConnectorMoveControlSize(mpControl,value); }
			}
			void CreateBase()
            {
            }  
			internal unsafe veltezo.connectorMoveControl* unmanaged()
			{
				return mpControl;
			}
			/// <summary>
			/// Passes the pointer position and selSize to the native hover routine unchanged.
			/// Unlike TraverseSetControl.Hover, no result comes back.
			/// </summary>
			unsafe public void Hover(uint x, uint y, uint selSize)
            {
				veltezo.fDental.Instance.connectorMoveControlHover(mpControl, x, y, selSize);
            }
			/// <summary>
			/// The native bool is marshalled as a single byte (U1). Modify and EndModify below take
			/// the same x, y coordinates but no selSize.
			/// </summary>
			[return: MarshalAs(UnmanagedType.U1)]
			unsafe public bool StartModify(uint x, uint y, uint selSize)
            {
				return veltezo.fDental.Instance.connectorMoveControlStartModify(mpControl,x,y,selSize);
            }
			unsafe public void Modify(uint x, uint y)
            {
				veltezo.fDental.Instance.connectorMoveControlModify(mpControl,x,y);
            }
			unsafe public void EndModify(uint x, uint y)
            {
				veltezo.fDental.Instance.connectorMoveControlEndModify(mpControl,x,y);
            }
			unsafe public void AttachToScene()
            {
				veltezo.fDental.Instance.destroyConnectorMoveControl(mpControl);
				veltezo.fDental.Instance.attachConnectorMoveControlToOriginalScene(mpControl);
            }
			unsafe public void DetachFromScene()
            {
				veltezo.fDental.Instance.dettachConnectorMoveControlFromScene(mpControl);
				veltezo.fDental.Instance.createConnectorMoveControl(mpControl);
            }
			/// <summary>
			/// The flag crosses to native code as a one-byte bool and is not kept on the managed
			/// side.
			/// </summary>
			unsafe public void EnableExtrusionMovement([MarshalAs(UnmanagedType.U1)]bool extrusionMovement)
            {
				veltezo.fDental.Instance.enableExtrusionMoveControl(mpControl, extrusionMovement);
            }
			unsafe public void SwitchSurface()
            {
				veltezo.fDental.Instance.connectorMoveControlSwitchSurface(mpControl);
            }
			/// <summary>
			/// Only the explicit path (d true) calls ReleaseUnmanaged; a call with false leaves the
			/// native control untouched.
			/// </summary>
			[HandleProcessCorruptedStateExceptions]
			protected virtual void Dispose([MarshalAs(UnmanagedType.U1)]bool d)
			{
				if (d)
				{
					ReleaseUnmanaged();
				}
			}
			/// <summary>
			/// Releases through Dispose(true), then calls GC.SuppressFinalize so the GC does not
			/// run a finalizer for this object afterwards.
			/// </summary>
			public void Dispose()
			{
				Dispose(true);
				GC.SuppressFinalize(this);
			}
        }
        public partial class ConnectorSetControl : IDisposable
        {
			/// <summary>
			/// Native control passed to every fDental.Instance call made by this class.
			/// </summary>
			unsafe private veltezo.connectorSetControl *mpControl;
            /// <summary>
            /// The int goes to native code as is; this wrapper does no range or enum check.
            /// </summary>
            unsafe public int ShapeType
            {
				get { return veltezo.fDental.Instance.getConnectorSetControlShapeType(mpControl);}
				set { veltezo.fDental.Instance.setConnectorSetControlShapeType(mpControl, value); }
            }
			unsafe public double Width
			{
				get { return veltezo.fDental.Instance.getConnectorSetControlWidth(mpControl); }
				set { veltezo.fDental.Instance.setConnectorSetControlWidth(mpControl, value); }
            }
			unsafe public double Diameter
			{
				get { return veltezo.fDental.Instance.getConnectorSetControlDiameter(mpControl); }
				set { veltezo.fDental.Instance.setConnectorSetControlDiameter(mpControl, value); }
            }
			unsafe public double MillingCutPercentage
			{
				get { return veltezo.fDental.Instance.getConnectorSetControlMillingCutPercentage(mpControl); }
				set { veltezo.fDental.Instance.setConnectorSetControlMillingCutPercentage(mpControl, value); }
            }
			unsafe public double MillingCutObjectDist
			{
				get { return veltezo.fDental.Instance.getConnectorSetControlMillingCutObjectDist(mpControl); }
				set { veltezo.fDental.Instance.setConnectorSetControlMillingCutObjectDist(mpControl, value); }
			}
			unsafe public double DistToPrep
			{
				get { return veltezo.fDental.Instance.getConnectorSetControlDistToPrep(mpControl); }
				set { veltezo.fDental.Instance.setConnectorSetControlDistToPrep(mpControl, value); }
			}
			void CreateBase()
            {
            }
			internal unsafe veltezo.connectorSetControl* unmanaged()
			{
				return mpControl;
			}
			/// <summary>
			/// Returns false for a null argument without calling native code. Otherwise the answer
			/// comes from connectorSetControlBelongsToControl and is marshalled as a one-byte bool.
			/// </summary>
			[return: MarshalAs(UnmanagedType.U1)]
			unsafe public bool BelongsToControl(Sylenix.Utils.WrappedUnmanaged obj)
			{
				if (obj == null)
					return false;  // "illegal" Null Objects don't belong to the control.
				// Relies on the wrapped object's Unmanaged() pointer being usable as a
				// NativeCore.iRefObj pointer; the cast is not checked.
				bool result = veltezo.fDental.Instance.connectorSetControlBelongsToControl( mpControl, (NativeCore.iRefObj*)obj.Unmanaged() );
				return result;
			}

			unsafe public void Hover(uint x, uint y, uint selSize)
            {
				veltezo.fDental.Instance.connectorSetControlHover(mpControl, x, y, selSize);
            }
			unsafe public void AttachToScene()
            {
				veltezo.fDental.Instance.attachConnectorSetControlToOriginalScene(mpControl);
            }
			unsafe public void DetachFromScene()
            {
				veltezo.fDental.Instance.detachConnectorSetControlFromScene(mpControl);
            }
			[HandleProcessCorruptedStateExceptions]
			protected virtual void Dispose([MarshalAs(UnmanagedType.U1)]bool d)
			{
				if (d)
				{
					ReleaseUnmanaged();
				}
			}
			public void Dispose()
			{
				Dispose(true);
				GC.SuppressFinalize(this);
			}
        }
        public partial class TraverseSetControl : IDisposable
        {
			/// <summary>
			/// Native traverse control used by all members below. StartSet and Reset are the only
			/// members that check it for null.
			/// </summary>
			unsafe private veltezo.traverseSetControl *mpControl;
            unsafe public int ShapeType
            {
				get { return veltezo.fDental.Instance.getTraverseSetControlShapeType(mpControl);}
				set { veltezo.fDental.Instance.setTraverseSetControlShapeType(mpControl, value); }
            }
			unsafe public double Width
			{
				get { return veltezo.fDental.Instance.getTraverseSetControlWidth(mpControl); }
				set { veltezo.fDental.Instance.setTraverseSetControlWidth(mpControl, value); }
            }
			unsafe public double Diameter
			{
				get { return veltezo.fDental.Instance.getTraverseSetControlDiameter(mpControl); }
				set { veltezo.fDental.Instance.setTraverseSetControlDiameter(mpControl, value); }
            }
			unsafe public double MillingCutPercentage
			{
				get { return veltezo.fDental.Instance.getTraverseSetControlMillingCutPercentage(mpControl); }
				set { veltezo.fDental.Instance.setTraverseSetControlMillingCutPercentage(mpControl, value); }
            }
			unsafe public double MillingCutObjectDist
			{
				get { return veltezo.fDental.Instance.getTraverseSetControlMillingCutObjectDist(mpControl); }
				set { veltezo.fDental.Instance.setTraverseSetControlMillingCutObjectDist(mpControl, value); }
			}
			unsafe public double DistToPrep
			{
				get { return veltezo.fDental.Instance.getTraverseSetControlDistToPrep(mpControl); }
				set { veltezo.fDental.Instance.setTraverseSetControlDistToPrep(mpControl, value); }
			}
			void CreateBase()
            {
            }
			internal unsafe veltezo.traverseSetControl* unmanaged()
			{
				return mpControl;
			}
			[return: MarshalAs(UnmanagedType.U1)]
			unsafe public bool BelongsToControl(Sylenix.Utils.WrappedUnmanaged obj)
			{
				if (obj == null)
					return false;  // "illegal" Null Objects don't belong to the control.
				bool result = veltezo.fDental.Instance.traverseSetControlBelongsToControl( mpControl, (NativeCore.iRefObj*)obj.Unmanaged() );
				return result;
			}

			/// <summary>
			/// Unlike the other controls' Hover, this one returns the native result.
			/// </summary>
			[return: MarshalAs(UnmanagedType.U1)]
			unsafe public bool Hover(uint x, uint y, uint selSize)
            {
				return veltezo.fDental.Instance.traverseSetControlHover(mpControl, x, y, selSize);
            }
			/// <summary>
			/// Forwards x, y and selSize to the native
			/// traverseSetControlCreateTraverseByWorldPosition call; nothing is returned.
			/// </summary>
			unsafe public void CreateTraverse(uint x, uint y, uint selSize)
			{
				veltezo.fDental.Instance.traverseSetControlCreateTraverseByWorldPosition(mpControl, x, y, selSize);
			}

			/// <summary>
			/// With no native control this returns false instead of making the native call.
			/// </summary>
			[return: MarshalAs(UnmanagedType.U1)]
			unsafe public bool StartSet()
			{
				if (mpControl != null)
					return veltezo.fDental.Instance.startTraverseSetControlConstruction(mpControl);
				return false;
			}
			/// <summary>
			/// Does nothing at all when no native control is bound.
			/// </summary>
			unsafe public void Reset()
			{
				if (mpControl != null)
					veltezo.fDental.Instance.resetTraverseSetControlConstruction(mpControl);
			}
			/// <summary>
			/// Unlike StartSet and Reset, this passes mpControl on without a null check.
			/// </summary>
			unsafe public void SetStart(uint x, uint y, uint selSize)
			{
				veltezo.fDental.Instance.traverseSetControlSetStart(mpControl, x, y, selSize);
			}
			unsafe public void AttachToScene()
			{
				veltezo.fDental.Instance.attachTraverseSetControlToOriginalScene(mpControl);
			}
			unsafe public void DetachFromScene()
			{
				veltezo.fDental.Instance.detachTraverseSetControlFromScene(mpControl);
			}
			[HandleProcessCorruptedStateExceptions]
			protected virtual void Dispose([MarshalAs(UnmanagedType.U1)]bool d)
			{
				if (d)
				{
					ReleaseUnmanaged();
				}
			}
			public void Dispose()
			{
				Dispose(true);
				GC.SuppressFinalize(this);
			}
        }
	}
}
namespace Sylenix
{
	namespace Dental
	{
        /// <summary>
        /// Owns one native generateBiteSplintParameters block: it is allocated in the constructor
        /// and freed in Dispose.
        /// </summary>
        public class GenerateBiteSplintParameters : IDisposable
        {
            unsafe veltezo.generateBiteSplintParameters *mpGenerateBiteSplintParameters;
            /// <summary>
            /// Allocates with fmutils.Module1.@new(1u) and hands the result to veltezo.Module1.hsh.
            /// If the allocation returns null, the field stays null and the later teardown skips
            /// it.
            /// </summary>
            unsafe public GenerateBiteSplintParameters()
            {
				veltezo.generateBiteSplintParameters *p = (veltezo.generateBiteSplintParameters *)fmutils.Module1.@new(1u);
				try
				{
					// The field takes the pointer that hsh returns, not p directly.
					mpGenerateBiteSplintParameters = ((p != null) ? veltezo.Module1.hsh(p) : null);
				}
				catch
				{
					// If hsh throws, the raw allocation is deleted before rethrowing, so a failed
					// construction leaves no block behind.
					fmutils.Module1.delete(p);
					throw;
				}
            }
            /// <summary>
            /// Runs the same teardown as Dispose, hsi then delete, on the current pointer.
            /// </summary>
            unsafe private void ReleaseParameters()
            {
            	veltezo.generateBiteSplintParameters *generateBiteSplintParameters = mpGenerateBiteSplintParameters;
				if (generateBiteSplintParameters != null)
				{
					veltezo.Module1.hsi(generateBiteSplintParameters);
					fmutils.Module1.delete(generateBiteSplintParameters);
				}
            }
			/// <summary>
			/// Teardown order is hsi first, then fmutils delete. The release happens only when d is
			/// true.
			/// </summary>
			protected virtual unsafe void Dispose([MarshalAs(UnmanagedType.U1)]bool d)
			{
				if (d)
				{
					veltezo.generateBiteSplintParameters *genBitePara = mpGenerateBiteSplintParameters;
					if (genBitePara != null)
					{
						veltezo.Module1.hsi(genBitePara);
						fmutils.Module1.delete(genBitePara);
						// Clearing the field makes a second Dispose call skip the teardown instead
						// of freeing the block twice.
						mpGenerateBiteSplintParameters = null;
					}
				}
			}
			public void Dispose()
			{
				Dispose(true);
				GC.SuppressFinalize(this);
			}
        }
        public partial class ToolHolder : Properties, IComparable
        {
			/// <summary>
			/// Reads an int 4 bytes into p. A nonzero value plus 8 becomes the offset passed to
			/// SetUnmanaged; for example 16 gives 24.
			/// </summary>
			unsafe private void setToolHolder(NativeCore.kp* p)
			{
				int num = *(int*)((nint)p + 4);
				// A zero value leaves the object without a SetUnmanaged call.
				if ((uint)num != 0u)
				{
					int unmanOffset = (int)((uint)num + 8u);
					SetUnmanaged(unmanOffset);
				}
			}
			/// <summary>
			/// Read directly from native memory: the byte 272 bytes into toolHolder() is true when
			/// nonzero.
			/// </summary>
			unsafe public bool IsLocalOnly
			{
				[return: MarshalAs(UnmanagedType.U1)]
				get
				{
					return *(sbyte*)((nint)toolHolder() + 272L) != 0;
				}
			}
			/// <summary>
			/// Null or non-ToolHolder arguments return -1. Otherwise names are compared with
			/// string.Compare, which ranks a null name before any string.
			/// </summary>
			public virtual int CompareTo(object obj)
			{
				ToolHolder toolHolder = obj as ToolHolder;
				if (toolHolder == null)
					return -1;
				return string.Compare(Name, toolHolder.Name);
			}
        }
        /// <summary>
        /// Holds a native set pointer and balances a constructor count on fDental when disposed.
        /// </summary>
        public class ToolHolderSet : IDisposable
        {
			unsafe private veltezo.toolHolderSet *mpInstance;
			/// <summary>
			/// Clears the pointer before decrementing DecrementSetContructors, so repeated disposal
			/// decrements the count once only.
			/// </summary>
			unsafe private void _CreateBase()
            {
	            if (mpInstance != null)
	            {
		            mpInstance = null;
		            fDental.DecrementSetContructors();
	            }
            }
			protected virtual void Dispose([MarshalAs(UnmanagedType.U1)]bool d)
			{
				if (d)
				{
					_CreateBase();
				}
			}
			public void Dispose()
			{
				Dispose(true);
				GC.SuppressFinalize(this);
			}
        }
        public partial class Tool : Properties, IComparable
        {
			/// <summary>
			/// Same offset rule as setToolHolder: the int 4 bytes into p, if nonzero, plus 8 is
			/// passed to SetUnmanaged.
			/// </summary>
			unsafe private void setTool(NativeCore.ma* p)
			{
				int num = *(int*)((nint)p + 4);
				if ((uint)num != 0u)
				{
					int unmanOffset = (int)((uint)num + 8u);
					SetUnmanaged(unmanOffset);
				}
			}
            void CreateBase()
            {
            }
			/// <summary>
			/// Unlike ToolHolder, this reads the flag through veltezo.Module1.ebo instead of a raw
			/// memory offset.
			/// </summary>
			unsafe public bool IsLocalOnly
			{
				[return: MarshalAs(UnmanagedType.U1)]
				get
				{
					return veltezo.Module1.ebo(tool());
				}
			}
			/// <summary>
			/// Null or non-Tool arguments return -1; otherwise the result is a string.Compare of
			/// the two Name values.
			/// </summary>
			public virtual int CompareTo(object obj)
			{
				Tool tool = obj as Tool;
				if (tool == null)
					return -1;
				return string.Compare(Name, tool.Name);
			}
			/// <summary>
			/// The try/finally makes base.Dispose(true) run even if CreateBase throws.
			/// </summary>
			[HandleProcessCorruptedStateExceptions]
			protected override void Dispose([MarshalAs(UnmanagedType.U1)]bool d)
			{
				if (d)
				{
					try
					{
						CreateBase();
					}
					finally
					{
						base.Dispose(true);
					}
				}
				else
				{
					// A call with false skips CreateBase and forwards false to the base class.
					base.Dispose(false);
				}
			}
        }
        public partial class ToolSet : IDisposable
        {
			unsafe private veltezo.toolSet *mpInstance;
            /// <summary>
            /// Clears mpInstance before calling DecrementToolSetConstructors, so the counter drops
            /// at most once per instance.
            /// </summary>
            unsafe void CreateBase()
            {
	            if (mpInstance != null)
	            {
		            mpInstance = null;
		            fDental.DecrementToolSetConstructors();
	            }
            }
			/// <summary>
			/// Passes -10 as the second argument to the two-argument GetAll overload.
			/// </summary>
			public Tool[] GetAll(DomainModel model)
			{
				return GetAll(model, -10);
			}
			protected virtual void Dispose([MarshalAs(UnmanagedType.U1)]bool d)
			{
				if (d)
				{
					CreateBase();
				}
			}
			public void Dispose()
			{
				Dispose(true);
				GC.SuppressFinalize(this);
			}
        }
        public partial class PartInformation : Properties, IComparable
        {
			/// <summary>
			/// Same offset rule as setTool: a nonzero int 4 bytes into p, plus 8, is passed to
			/// SetUnmanaged.
			/// </summary>
			unsafe private void setPartInformation(NativeCore.rb* p)
			{
				int num = *(int*)((nint)p + 4);
				if ((uint)num != 0u)
				{
					int unmanOffset = (int)((uint)num + 8u);
					SetUnmanaged(unmanOffset);
				}
			}
			/// <summary>
			/// The getter uses hsm and the setter uses hsn, both on the partInformation() pointer;
			/// the value is marshalled as a one-byte bool.
			/// </summary>
			unsafe public bool Hidden
			{
				[return: MarshalAs(UnmanagedType.U1)]
				get
				{
					return veltezo.Module1.hsm(partInformation());
				}
				[param: MarshalAs(UnmanagedType.U1)]
				set
				{
					veltezo.Module1.hsn(partInformation(), value);
				}
			}
			/// <summary>
			/// The getter uses hso and the setter uses hsp on the same partInformation() pointer.
			/// </summary>
			unsafe public bool Mandatory
			{
				[return: MarshalAs(UnmanagedType.U1)]
				get
				{
					return veltezo.Module1.hso(partInformation());
				}
				[param: MarshalAs(UnmanagedType.U1)]
				set
				{
					veltezo.Module1.hsp(partInformation(), value);
				}
			}
			/// <summary>
			/// Same ordering rule as Tool: a foreign or null argument gives -1, otherwise the two
			/// Name values are compared with string.Compare.
			/// </summary>
			public virtual int CompareTo(object obj)
			{
				PartInformation partInformation = obj as PartInformation;
				if (partInformation == null)
					return -1;
				return string.Compare(Name, partInformation.Name);
			}
        }
        /// <summary>
        /// Like ToolSet, it clears its pointer and calls DecrementPartInformationSetConstructors
        /// once when disposed explicitly.
        /// </summary>
        public class PartInformationSet : IDisposable
        {
			unsafe private veltezo.partInformationSet *mpInstance;
			unsafe private void _CreateBase()
            {
	            if (mpInstance != null)
	            {
		            mpInstance = null;
		            fDental.DecrementPartInformationSetConstructors();
	            }
            }
			protected virtual void Dispose([MarshalAs(UnmanagedType.U1)]bool d)
			{
				if (d)
				{
					_CreateBase();
				}
			}
			public void Dispose()
			{
				Dispose(true);
				GC.SuppressFinalize(this);
			}
        }
        public class HDDBExport : Utils.WrappedUnmanaged
        {
            void _CreateBase()
            {
            }
            void _DestroyBase()
            {
            }
			/// <summary>
			/// Both branches only forward the flag to WrappedUnmanaged.Dispose inside a finally
			/// block.
			/// </summary>
			[HandleProcessCorruptedStateExceptions]
			protected override void Dispose([MarshalAs(UnmanagedType.U1)]bool d)
			{
				if (d)
				{
					try
					{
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
					}
					finally
					{
						base.Dispose(false);
					}
				}
			}
        }
		public partial class HDDBImport : Utils.WrappedUnmanaged
		{
			unsafe private veltezo.hddbImporter *mpImporter;
            void _CreateBase()
            {
            }
            void _DestroyBase()
            {
            }
			/// <summary>
			/// The count comes from hsk, applied to the list stored 48 bytes into importer().
			/// </summary>
			unsafe public uint NrOfImportedObjects()
			{
				std.qy *objectlist = (std.qy *)((nint)this.importer() + 48);
				return veltezo.Module1.hsk( objectlist );
			}
			/// <summary>
			/// Reads the status of entry at from the same list used by NrOfImportedObjects.
			/// </summary>
			unsafe public ImportStatus ImportedStatusAt(uint at)
			{
				std.qy *objectlist = (std.qy *)((nint)this.importer() + 48);
				// The bounds check uses the live count, so at equal to or above the count never
				// reaches hsl.
				if (at < veltezo.Module1.hsk( objectlist ) )
					return (ImportStatus)(*(int *)((nint)veltezo.Module1.hsl( objectlist, at ) + 16));
				// Out-of-range indexes yield NewObject instead of throwing; for example, at 5 with
				// 3 entries returns NewObject.
				return ImportStatus.NewObject;
			}
			[HandleProcessCorruptedStateExceptions]
			protected override void Dispose([MarshalAs(UnmanagedType.U1)]bool d)
			{
				if (d)
				{
					try
					{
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
					}
					finally
					{
						base.Dispose(false);
					}
				}
			}
		}
		public class HFConnector : Utils.WrappedUnmanaged
		{
            void _CreateBase()
            {
            }
            void _DestroyBase()
            {
            }
			[HandleProcessCorruptedStateExceptions]
			protected override void Dispose([MarshalAs(UnmanagedType.U1)]bool d)
			{
				if (d)
				{
					try
					{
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
					}
					finally
					{
						base.Dispose(false);
					}
				}
			}
		}
		/// <summary>
		/// Read-only snapshot of a database lock. Only code in the same assembly can create one,
		/// through the internal constructor.
		/// </summary>
		public class DatabaseLockInfo
		{
			private string mComputername;
			private string mUsername;
			/// <summary>
			/// Stored as a boxed System.ValueType, so callers must unbox LockedSince to its actual
			/// type.
			/// </summary>
			private System.ValueType mLocktime;
			internal DatabaseLockInfo(string cname, string uname, System.ValueType lt)
			{
				this.mComputername = cname;
				this.mUsername = uname;
				this.mLocktime = lt;
			}
			public string Computername
			{
				get { return mComputername; }
			}
			public string Username
			{
				get { return mUsername; }
			}
			public System.ValueType LockedSince
			{
				get { return mLocktime; }
			}
		}
        /// <summary>
        /// Static entry points; the expiry-day setting below is shared process-wide.
        /// </summary>
        public class hyperDENT
        {
			/// <summary>
			/// Defaults to 14 until SetWarningExpDays replaces it.
			/// </summary>
			private static uint mLicExpDays = 14;
            /// <summary>
            /// Overwrites the shared value with no range check; 0 is accepted as is.
            /// </summary>
            public static void SetWarningExpDays(uint expDays)
            {
                mLicExpDays = expDays;
            }
			public static void StartLoadDBConfig()
			{
				veltezo.fDental.LoadDBConfigFile();
			}
			/// <summary>
			/// Passes false to StartHyperViewLoad. LaunchInfoCenter passes the same false to
			/// StartInfoCenterLoad.
			/// </summary>
			public static void LaunchHyperVIEW()
			{
				veltezo.fDental.StartHyperViewLoad(false);
			}
			public static void LaunchInfoCenter()
			{
				veltezo.fDental.StartInfoCenterLoad(false);
			}
			public static void ModifyDatabasePassword(string password)
			{
			}
			public static void LockDatabase(string password)
			{

			}
			[return: MarshalAs(UnmanagedType.U1)]
			public static bool IsDatabaseLocked()
			{
				return true;
			}
			public static DatabaseLockInfo GetDatabaseLockInfo()
			{
                DatabaseLockInfo lockInfo = null;
                return lockInfo;
            }
			public static void UnlockDatabase()
			{

			}
        }
        public class ScaleCodeManager
        {
            public ScaleCodeManager()
            {
            }
        }
        public partial class ImplantInterfaceCornerDrawControl : IDisposable
        {
            /// <summary>
            /// Native corner-drawing control that every member forwards to fDental.Instance.
            /// </summary>
            unsafe private veltezo.implantInterfaceCornerDrawControl *mpControl;
            void CreateBase()
            {
            }
			internal unsafe veltezo.implantInterfaceCornerDrawControl* unmanaged()
			{
				return mpControl;
			}
			/// <summary>
			/// Forwards the pointer position and selSize for a new point to the native control.
			/// </summary>
			unsafe public void AddPoint(uint x, uint y, uint selSize)
			{
				veltezo.fDental.Instance.implantInterfaceCornerDrawControlAddPoint( mpControl, x, y, selSize );
			}
			unsafe public void RemoveLastPoint()
			{
				veltezo.fDental.Instance.implantInterfaceCornerDrawControlRemoveLastPoint( mpControl );
			}
			/// <summary>
			/// Read-only; the native result is marshalled as a one-byte bool.
			/// </summary>
			unsafe public bool MarkerDefined
			{
                [return: MarshalAs(UnmanagedType.U1)]
                get
				{
					return veltezo.fDental.Instance.implantInterfaceCornerDrawControlIsDefined( mpControl );
				}
			}
			/// <summary>
			/// ReInit calls implantInterfaceCornerDrawControlDefineCorners on the native control.
			/// </summary>
			unsafe public void ReInit()
			{
				veltezo.fDental.Instance.implantInterfaceCornerDrawControlDefineCorners( mpControl );
			}
			unsafe public void AttachToScene()
			{
				veltezo.fDental.Instance.attachImplantInterfaceCornerDrawControlToScene( mpControl );
			}
			unsafe public void DetachFromScene()
			{
				veltezo.fDental.Instance.detachImplantInterfaceCornerDrawControlFromScene( mpControl );
			}
			[HandleProcessCorruptedStateExceptions]
			protected virtual void Dispose([MarshalAs(UnmanagedType.U1)]bool d)
			{
				if (d)
				{
					ReleaseUnmanaged();
				}
			}
			public void Dispose()
			{
				Dispose(true);
				GC.SuppressFinalize(this);
			}
        }
		public partial class LabeledTagEditControl : IDisposable
		{
			/// <summary>
			/// Native tag edit control passed to each veltezo.Module1 call below.
			/// </summary>
			unsafe private veltezo.labeledTagEditControl *mpControl;
			/// <summary>
			/// The getter reads through hvh and the setter writes through hvi. The X, Y and Z sizes
			/// below use paired functions in the same way.
			/// </summary>
			unsafe public double GripSize
			{
				get
				{
					return veltezo.Module1.hvh(mpControl);
				}
				set
				{
					veltezo.Module1.hvi(mpControl, value);
				}
			}
			unsafe public double XSize
			{
				get
				{

					return veltezo.Module1.hvj(mpControl);
				}
				set
				{
					veltezo.Module1.hvk(mpControl, value);
				}
			}
			unsafe public double YSize
			{
				get
				{

					return veltezo.Module1.hvl(mpControl);
				}
				set
				{
					veltezo.Module1.hvm(mpControl, value);
				}
			}
			unsafe public double ZSize
			{
				get
				{

					return veltezo.Module1.hvn(mpControl);
				}
				set
				{
					veltezo.Module1.hvo(mpControl, value);
				}
			}
			/// <summary>
			/// The getter reads through hvq and the setter writes through hvp, the reverse of
			/// alphabetical pairing, so keep the two names matched when editing.
			/// </summary>
			unsafe public bool LocalXYZOperations
			{
				[return: MarshalAs(UnmanagedType.U1)]
				get
				{

					return veltezo.Module1.hvq(mpControl);
				}
				[param: MarshalAs(UnmanagedType.U1)]
				set
				{
					veltezo.Module1.hvp(mpControl, value);
				}
			}
			/// <summary>
			/// Write-only. A value set while no native control is bound is silently dropped.
			/// </summary>
			unsafe public double RotationShpereRadius
			{
				set
				{
					if (mpControl != null)
					{
						veltezo.Module1.hwk(mpControl, value);
					}
				}
			}
			/// <summary>
			/// A null polyline or a missing control leaves the rotation area unchanged; nothing
			/// throws.
			/// </summary>
			unsafe public Geo.Polyline2d ZRotationArea
			{
				set
				{
					veltezo.labeledTagEditControl *compl = mpControl;
					if (value != null && compl != null)
					{
						// Passes the polyline's own native pointer, cast to polyline2d, to hvx.
						veltezo.Module1.hvx(compl, (NativeGeometry.polyline2d*)value.polyline());
					}
				}
			}
			/// <summary>
			/// Each of the following flags reads through one Module1 function and writes through
			/// its neighbour, for example hvz and hvy here.
			/// </summary>
			unsafe public bool ZRotationEnabled
			{
				[return: MarshalAs(UnmanagedType.U1)]
				get
				{

					return veltezo.Module1.hvz(mpControl);
				}
				[param: MarshalAs(UnmanagedType.U1)]
				set
				{
					veltezo.Module1.hvy(mpControl, value);
				}
			}
			unsafe public bool XRotationEnabled
			{
				[return: MarshalAs(UnmanagedType.U1)]
				get
				{

					return veltezo.Module1.hwd(mpControl);
				}
				[param: MarshalAs(UnmanagedType.U1)]
				set
				{
					veltezo.Module1.hwc(mpControl, value);
				}
			}
			unsafe public bool YRotationEnabled
			{
				[return: MarshalAs(UnmanagedType.U1)]

				get
				{

					return veltezo.Module1.hwf(mpControl);
				}
				[param: MarshalAs(UnmanagedType.U1)]
				set
				{
					veltezo.Module1.hwe(mpControl, value);
				}
			}
			unsafe public bool ShowRotationArea
			{
				[return: MarshalAs(UnmanagedType.U1)]
				get
				{

					return veltezo.Module1.hwb(mpControl);
				}
				[param: MarshalAs(UnmanagedType.U1)]
				set
				{
					veltezo.Module1.hwa(mpControl, value);
				}
			}
			unsafe public bool TiltInsteadMove
			{
				[return: MarshalAs(UnmanagedType.U1)]
				get
				{

					return veltezo.Module1.hvt(mpControl);
				}
				[param: MarshalAs(UnmanagedType.U1)]
				set
				{
					veltezo.Module1.hvs(mpControl, value);
				}
			}
			unsafe public bool XYMovementEnabled
			{
				[return: MarshalAs(UnmanagedType.U1)]
				get
				{

					return veltezo.Module1.hwh(mpControl);
				}
				[param: MarshalAs(UnmanagedType.U1)]
				set
				{
					veltezo.Module1.hwg(mpControl, value);
				}
			}
			unsafe public bool ZMovementEnabled
			{
				[return: MarshalAs(UnmanagedType.U1)]
				get
				{

					return veltezo.Module1.hwj(mpControl);
				}
				[param: MarshalAs(UnmanagedType.U1)]
				set
				{
					veltezo.Module1.hwi(mpControl, value);
				}
			}
			unsafe public bool ModifyInMainViewsOnly
			{
				
				[return: MarshalAs(UnmanagedType.U1)]
				get
				{

					return veltezo.Module1.hvv(mpControl);
				}
				[param: MarshalAs(UnmanagedType.U1)]
				set
				{
					veltezo.Module1.hvu(mpControl, value);
				}
			}

			void CreateBase()
			{
			}
			internal unsafe veltezo.labeledTagEditControl* unmanaged()
			{
				return mpControl;
			}
			/// <summary>
			/// Hover, StartModify, Modify and EndModify map to hwn, hwo, hwp and hwq in that order.
			/// </summary>
			unsafe public void Hover(uint x, uint y, uint selSize)
			{
				veltezo.Module1.hwn(mpControl, x, y, selSize);
			}
			[return: MarshalAs(UnmanagedType.U1)]
			unsafe public bool StartModify(uint x, uint y, uint selSize)
			{
				return veltezo.Module1.hwo(mpControl, x, y, selSize);
			}
			unsafe public void Modify(uint x, uint y)
			{
				veltezo.Module1.hwp(mpControl, x, y);
			}
			unsafe public void EndModify(uint x, uint y)
			{
				veltezo.Module1.hwq(mpControl, x, y);
			}
			unsafe public void AttachToScene()
			{
				veltezo.Module1.hwr(mpControl);
			}
			unsafe public void DetachFromScene()
			{
				veltezo.Module1.hws(mpControl);
			}
			/// <summary>
			/// Translates the native operation returned by hwl into the managed HotOperationType
			/// enum, case by case.
			/// </summary>
			unsafe public HotOperationType HotOperation
			{
				get
				{
					switch (veltezo.Module1.hwl(mpControl))
					{
					case fmGraphics.eMoveRotOperation.eRotFree:
						return HotOperationType.FreeRot;
					case fmGraphics.eMoveRotOperation.eRotVZAxis:
						return HotOperationType.VZRot;
					case fmGraphics.eMoveRotOperation.eRotXAxis:
						return HotOperationType.XRot;
					case fmGraphics.eMoveRotOperation.eRotYAxis:
						return HotOperationType.YRot;
					case fmGraphics.eMoveRotOperation.eRotZAxis:
						return HotOperationType.ZRot;
					case fmGraphics.eMoveRotOperation.eMoveX:
						return HotOperationType.XMove;
					case fmGraphics.eMoveRotOperation.eMoveY:
						return HotOperationType.YMove;
					case fmGraphics.eMoveRotOperation.eMoveZ:
						return HotOperationType.ZMove;
					case fmGraphics.eMoveRotOperation.eMoveXY:
						return HotOperationType.XYMove;
					// Any native operation not listed above maps to None.
					default:
						break;
					}
					return HotOperationType.None;
				}
			}
			[HandleProcessCorruptedStateExceptions]
			protected virtual void Dispose([MarshalAs(UnmanagedType.U1)]bool d)
			{
				if (d)
				{
					ReleaseUnmanaged();
				}
			}

			/// <summary>
			/// Numbers are explicit: moves use 0 to 3, rotations 10 to 14, and None is -1, so the
			/// values are not consecutive.
			/// </summary>
			public enum HotOperationType
			{
				None = -1,
				VZRot = 14,
				FreeRot = 13,
				ZRot = 12,
				YRot = 11,
				XRot = 10,
				XYMove = 3,
				ZMove = 2,
				YMove = 1,
				XMove = 0,
			}
			public void Dispose()
			{
				Dispose(true);
				GC.SuppressFinalize(this);
			}
		}
    }

}
