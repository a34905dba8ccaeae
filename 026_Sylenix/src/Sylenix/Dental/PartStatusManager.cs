/*
 * Exposes object-added, object-removed, cleared and changed events that share one native observer
 * held in mpObserver. Subscribing to any of the four events first creates that observer through
 * setupObserver if none exists yet. Unsubscribing the last handler of an event calls
 * checkObserverRequired. Each raise_ method invokes only its own delegate list. Disposal sends a
 * true flag to Dispose_DispM and a false flag to Dispose_Fin, and base.Dispose runs afterwards in
 * both cases.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using veltezo;
using Sylenix.Geo;
using Sylenix.Graphics;
using Sylenix.Utils;

namespace Sylenix.Dental
{
	public sealed partial class PartStatusManager : WrappedUnmanaged
	{
		/// <summary>
		/// Null until the first subscription to any event. All four add accessors test it, so only
		/// a subscription that finds it null calls setupObserver.
		/// </summary>
		private unsafe partInqueueObserver* mpObserver;

		private ObjectAddedHandler mpObjectAdded;

		private ObjectRemovedHandler mpObjectRemoved;

		private ClearedHandler mpCleared;

		private ChangedHandler mpChanged;

		private void Dispose_DispM()
		{
		}

		private void Dispose_Fin()
		{
		}

		public unsafe event ObjectAddedHandler ObjectAdded
		{
			add
			{
				// The observer is created before the handler is combined, so if setupObserver
				// throws, the handler is not added.
				if (mpObserver == null)
				{
					setupObserver();
				}
				mpObjectAdded = (ObjectAddedHandler)Delegate.Combine(mpObjectAdded, value);
			}
			remove
			{
				Delegate val = Delegate.Remove(mpObjectAdded, value);
				mpObjectAdded = (ObjectAddedHandler)val;
				// Delegate.Remove returns null once the last handler is gone, for example one
				// handler added and then removed. Only then is checkObserverRequired called.
				if (val == null)
				{
					checkObserverRequired();
				}
			}
		}

		[SpecialName]
		public void raise_ObjectAdded(object pSender, object pObj)
		{
			// Skips the call when there are no handlers. A handler added twice runs twice, in
			// subscription order.
			if (mpObjectAdded != null)
			{
				mpObjectAdded(pSender, pObj);
			}
		}

		public unsafe event ObjectRemovedHandler ObjectRemoved
		{
			add
			{
				if (mpObserver == null)
				{
					setupObserver();
				}
				mpObjectRemoved = (ObjectRemovedHandler)Delegate.Combine(mpObjectRemoved, value);
			}
			remove
			{
				Delegate val = Delegate.Remove(mpObjectRemoved, value);
				mpObjectRemoved = (ObjectRemovedHandler)val;
				if (val == null)
				{
					checkObserverRequired();
				}
			}
		}

		[SpecialName]
		public void raise_ObjectRemoved(object pSender, object pObj)
		{
			if (mpObjectRemoved != null)
			{
				mpObjectRemoved(pSender, pObj);
			}
		}

		public unsafe event ClearedHandler Cleared
		{
			add
			{
				if (mpObserver == null)
				{
					setupObserver();
				}
				mpCleared = (ClearedHandler)Delegate.Combine(mpCleared, value);
			}
			remove
			{
				Delegate val = Delegate.Remove(mpCleared, value);
				mpCleared = (ClearedHandler)val;
				if (val == null)
				{
					checkObserverRequired();
				}
			}
		}

		[SpecialName]
		public void raise_Cleared(object pSender)
		{
			if (mpCleared != null)
			{
				mpCleared(pSender);
			}
		}

		public unsafe event ChangedHandler Changed
		{
			add
			{
				if (mpObserver == null)
				{
					setupObserver();
				}
				mpChanged = (ChangedHandler)Delegate.Combine(mpChanged, value);
			}
			remove
			{
				Delegate val = Delegate.Remove(mpChanged, value);
				mpChanged = (ChangedHandler)val;
				if (val == null)
				{
					checkObserverRequired();
				}
			}
		}

		[SpecialName]
		public void raise_Changed(object pSender)
		{
			if (mpChanged != null)
			{
				mpChanged(pSender);
			}
		}

		[HandleProcessCorruptedStateExceptions]
		protected sealed override void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
		{
			if (A_0)
			{
				try
				{
					Dispose_DispM();
				}
				finally
				{
					base.Dispose(true);
				}
				return;
			}
			try
			{
				Dispose_Fin();
			}
			finally
			{
				base.Dispose(false);
			}
		}
	}
}
