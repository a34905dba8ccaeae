/*
 * Wraps a native object selection by forwarding Clear and the change-event switch to mpSelection.
 * It also republishes added, removed, cleared and changed notifications as .NET events. Attaching
 * a handler while mpObserver is null calls setupObserver, and removing an event's last handler
 * calls checkObserverRequired. Dispose(true) releases references to native objects, while
 * Dispose(false) releases and frees memory owned by this assembly.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Security;

namespace Sylenix.Dental
{
	#region ObjectSelection

	public sealed partial class ObjectSelection : IDisposable
	{
		/// <summary>
		/// Stays null until the first subscription to any of the four events.
		/// </summary>
		unsafe private objectSelectionObserver * mpObserver;

		/// <summary>
		/// This pointer can be null, and then Clear does nothing and EnableSelectionChangedEvent
		/// reads false.
		/// </summary>
		unsafe private veltezo.objectSelection * mpSelection;


		// The event handling members
		private ObjectAddedHandler				mpObjectAdded;
		private ObjectRemovedHandler			mpObjectRemoved;
		private ClearedHandler					mpCleared;
		private ChangedHandler					mpChanged;


		#region Dispose Implementation

		[HandleProcessCorruptedStateExceptions]
		protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
				releaseUnmanagedObjectsReferencedByThisManagedObject();
			else
				releaseAndFreeUnmanagedMemoryOwnedByClientAssembly();
		}

		/// Caution: We need to call Dispose here even if this is the dispose intended to be called from the destructor.  Else the 
		///  derived classes will not clean up properly.
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
         }

		#endregion // #region Dispose Implementation

		#region event handling

		public unsafe event ObjectAddedHandler ObjectAdded
		{
			add { if (mpObserver == null) setupObserver();  mpObjectAdded += value; }
			// Removing a handler that was never added leaves the list unchanged, and if the list
			// was already empty, checkObserverRequired still runs.
			remove { mpObjectAdded -= value; if (mpObjectAdded == null) checkObserverRequired(); }
		}
		public void raise_ObjectAdded(Object pSender, Object pObj)
		{
			if (mpObjectAdded != null)
				mpObjectAdded(pSender, pObj);
		}

		public unsafe event ObjectRemovedHandler ObjectRemoved
		{
			add { if (mpObserver == null) setupObserver();  mpObjectRemoved += value; }
			remove { mpObjectRemoved -= value; if (mpObjectRemoved == null) checkObserverRequired(); }
		}
		public void raise_ObjectRemoved(Object pSender, Object pObj)
		{
			if (mpObjectRemoved != null)
				mpObjectRemoved(pSender, pObj);
		}

		public unsafe event ClearedHandler Cleared
		{
			add { if (mpObserver == null) setupObserver();  mpCleared += value; }
			remove { mpCleared -= value; if (mpCleared == null) checkObserverRequired(); }
		}
		public void raise_Cleared(Object pSender)
		{
			if (mpCleared != null)
				mpCleared(pSender);
		}

		public unsafe event ChangedHandler Changed
		{
			add { if (mpObserver == null) setupObserver();  mpChanged += value; }
			remove { mpChanged -= value; if (mpChanged == null) checkObserverRequired(); }
		}
		public void raise_Changed(Object pSender)
		{
			if (mpChanged != null)
				mpChanged(pSender);
		}
		#endregion // event handling

		public unsafe void Clear()
		{
			if (mpSelection != null)
				veltezo.Module1.objectSelection_clear(mpSelection);
		}

		/// <summary>
		/// The native call receives the negated value, so true here is passed as false.
		/// </summary>
		public unsafe bool EnableSelectionChangedEvent
		{
			get
			{
				// The && short-circuits, so with no selection no native call is made and the
				// result is false.
				return mpSelection != null && veltezo.Module1.objectSelection_eventsEnabled(mpSelection);
			}
			set
			{
				// With no selection the assignment is silently dropped, so a later get still reads
				// false.
				if (mpSelection != null)
					veltezo.Module1.objectSelection_enableselectionChangedEvent(mpSelection, !value);
			}
		}

		private object[] mSelObjects;
	}

	#endregion // ObjectSelection
}
