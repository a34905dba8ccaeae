using System;

using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

using Sylenix.Utils;

namespace Sylenix.Dental
{
	/// <summary>
	/// Wrapped unmanaged class gxobjectSelection.
	/// </summary>
	public partial class ObjectSelection : IDisposable
	{
		#region Members of ObjectSelection

		/// <summary>
		/// Set or unset the whole set to be disabled for events.
		/// </summary>
		public unsafe bool DisableChanges
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				// Bit 0 of the flag word at offset 48; with no native selection the getter reports
				// true, meaning disabled.
				return mpSelection != null ?
					(*(int*)((byte*)mpSelection + 48) & 1) != 0 : true;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				if (mpSelection != null)
				{
					// -2 clears only bit 0, keeping the other flags, including the event bit.
					if (value)
						*(int*)((byte*)mpSelection + 48) |= 1;
					else
						*(int*)((byte*)mpSelection + 48) &= -2;
				}
			}
		}

		/// <summary>
		/// Bit 1 of the same flag word is inverted: a set bit means events are off. The setter goes
		/// through the native call rather than writing the bit directly.
		/// </summary>
		public unsafe bool EnableSelectionChangedEvent
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return mpSelection != null ?
					((*(int*)((byte*)mpSelection + 48) >> 1) & 1) == 0 : true;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				if (mpSelection != null)
				{
					// Passes the inverse of value, matching the inverted bit.
					Module1.hgr(mpSelection, value ? false : true);
				}
			}
		}

		/// <summary>
		/// Shared native observer for the four selection events, created on the first handler.
		/// </summary>
		private unsafe objectSelectionObserver* mpObserver;
		private unsafe veltezo.objectSelection* mpSelection;

		#region Member:ObjectAdded
		private ObjectAddedHandler mpObjectAdded;
		/// <summary>
		/// Event raised when object is added, either by direct function call or merging
		/// </summary>
		public unsafe event ObjectAddedHandler ObjectAdded
		{
			add
			{
				// Creating the observer lazily avoids native callbacks while no handler is
				// attached.
				if (this.mpObserver == null)
				{
					this.setupObserver();
				}
				mpObjectAdded = (ObjectAddedHandler)Delegate.Combine(mpObjectAdded, value);
			}
			remove
			{
				mpObjectAdded = (ObjectAddedHandler)Delegate.Remove(mpObjectAdded, value);
				// When the last handler goes, checkObserverRequired checks whether the other
				// events still need the shared observer.
				if (mpObjectAdded == null)
				{
					this.checkObserverRequired();
				}
			}
		}
		/// <summary>
		/// Raise ObjectAdded.
		/// </summary>
		[SpecialName]
		public void raise_ObjectAdded(object pSender, object pObj)
		{
			if (mpObjectAdded  != null)
			{
				mpObjectAdded(pSender, pObj);
			}
		}
		#endregion
		#region Member:ObjectRemoved
		private ObjectRemovedHandler mpObjectRemoved;
		/// <summary>
		/// Event raised when object is remove, either by direct function call or replacing
		/// </summary>
		public unsafe event ObjectRemovedHandler ObjectRemoved
		{
			add
			{
				if (this.mpObserver == null)
				{
					this.setupObserver();
				}
				mpObjectRemoved  = (ObjectRemovedHandler)Delegate.Combine(mpObjectRemoved , value);
			}
			remove
			{
				mpObjectRemoved  = (ObjectRemovedHandler)Delegate.Remove(mpObjectRemoved , value);
				if (mpObjectRemoved  == null)
				{
					this.checkObserverRequired();
				}
			}
		}
		/// <summary>
		/// Raise ObjectRemoved.
		/// </summary>
		[SpecialName]
		public void raise_ObjectRemoved(object pSender, object pObj)
		{
			if (mpObjectRemoved != null)
			{
				mpObjectRemoved(pSender, pObj);
			}
		}
		#endregion
		#region Member:Cleared
		private ClearedHandler mpCleared;
		/// <summary>
		/// Event raised when set is Cleared
		/// </summary>
		public unsafe event ClearedHandler Cleared
		{
			add
			{
				if (this.mpObserver == null)
				{
					this.setupObserver();
				}
				mpCleared = (ClearedHandler)Delegate.Combine(mpCleared, value);
			}
			remove
			{
				mpCleared = (ClearedHandler)Delegate.Remove(mpCleared, value);
				if (mpCleared == null)
				{
					this.checkObserverRequired();
				}
			}
		}
		/// <summary>
		/// Raise Cleared.
		/// </summary>
		[SpecialName]
		public void raise_Cleared(object pSender)
		{
			if (mpCleared != null)
			{
				mpCleared(pSender);
			}
		}
		#endregion
		#region Member:Changed
		private ChangedHandler mpChanged;
		/// <summary>
		/// Event raised when this selection is changed, may be passed user (not programmatically) if appropriate with ActionState.
		/// </summary>
		public unsafe event ChangedHandler Changed
		{
			add
			{
				if (this.mpObserver == null)
				{
					this.setupObserver();
				}
				mpChanged = (ChangedHandler)Delegate.Combine(mpChanged, value);
			}
			remove
			{
				mpChanged = (ChangedHandler)Delegate.Remove(mpChanged, value);
				if (mpChanged == null)
				{
					this.checkObserverRequired();
				}
			}
		}
		/// <summary>
		/// Raise Changed.
		/// </summary>
		[SpecialName]
		public void raise_Changed(object pSender)
		{
			if (mpChanged != null)
			{
				mpChanged(pSender);
			}
		}
		#endregion

		/// <summary>
		/// Clear all members of selection, firing Cleared event.
		/// </summary>
		public unsafe void Clear()
		{
			// A selection with no native object is neither cleared nor sends an event.
			if (mpSelection != null)
                Module1.ios(mpSelection);
        }
		/// <summary>
		/// Return composition size.
		/// </summary>
		public unsafe uint Size
        {
            get
            {
                // The container starts at offset 52; a missing selection reports size 0.
                return mpSelection != null ?
                    Module1.ggc((std.ob*)((byte*)mpSelection + 52)) : 0;
            }
        }

		#endregion

		#region IDisposable Members

		public void Dispose()
		{
			this.Dispose(true);
			// Suppresses finalization, since Dispose(true) has already run cleanup.
			GC.SuppressFinalize(this);
		}

		#endregion
	}
}
