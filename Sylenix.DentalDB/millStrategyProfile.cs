using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using Sylenix.Dental;

namespace Sylenix.DentalDB
{
	public sealed partial class MillStrategyProfile : DomainObject, IComparable
	{
		/// <summary>
		/// If setMillStrategyProfile throws, the base object is disposed at once, so the half-built
		/// instance releases its resources.
		/// </summary>
		internal unsafe MillStrategyProfile(global::NativeObjects.NativeMillProfile* p)
		{
			bool constructed = false;
			try
			{
				this.setMillStrategyProfile(p);
				constructed = true;
			}
			finally
			{
				if (!constructed)
				{
					base.Dispose(true);
				}
			}
		}

		/// <summary>
		/// Passes true as the third argument of the fuller overload.
		/// </summary>
		public void AssignOverridden(MillStrategy strategy, [MarshalAs(UnmanagedType.U1)] bool byJobName)
		{
			this.AssignOverridden(strategy, byJobName, true);
		}

		/// <summary>
		/// ObjectAdded, ObjectRemoved and NamedProfileInitialized all share one observer, created
		/// when the first of them gets a handler.
		/// </summary>
		public unsafe event ObjectAddedHandler ObjectAdded
		{
			add
			{
				if (this.mpNamedProfileObserver == null)
				{
					this.setupObserver();
				}
				this.mpObjectAdded = (ObjectAddedHandler)Delegate.Combine(this.mpObjectAdded, value);
			}
			remove
			{
				ObjectAddedHandler objectAddedHandler = (ObjectAddedHandler)Delegate.Remove(this.mpObjectAdded, value);
				this.mpObjectAdded = objectAddedHandler;
				// The check runs when this event's list becomes empty, even if the other events
				// still have handlers.
				if (objectAddedHandler == null)
				{
					this.checkObserverRequired();
				}
			}
		}

		[SpecialName]
		public void raise_ObjectAdded(object pSender, object pObj)
		{
			ObjectAddedHandler objectAddedHandler = this.mpObjectAdded;
			if (objectAddedHandler != null)
			{
				objectAddedHandler(pSender, pObj);
			}
		}

		public unsafe event ObjectRemovedHandler ObjectRemoved
		{
			add
			{
				if (this.mpNamedProfileObserver == null)
				{
					this.setupObserver();
				}
				this.mpObjectRemoved = (ObjectRemovedHandler)Delegate.Combine(this.mpObjectRemoved, value);
			}
			remove
			{
				ObjectRemovedHandler objectRemovedHandler = (ObjectRemovedHandler)Delegate.Remove(this.mpObjectRemoved, value);
				this.mpObjectRemoved = objectRemovedHandler;
				if (objectRemovedHandler == null)
				{
					this.checkObserverRequired();
				}
			}
		}

		[SpecialName]
		public void raise_ObjectRemoved(object pSender, object pObj)
		{
			ObjectRemovedHandler objectRemovedHandler = this.mpObjectRemoved;
			if (objectRemovedHandler != null)
			{
				objectRemovedHandler(pSender, pObj);
			}
		}

		public unsafe event NamedProfileObjectInitializedHandler NamedProfileInitialized
		{
			add
			{
				if (this.mpNamedProfileObserver == null)
				{
					this.setupObserver();
				}
				this.mpNamedProfileInitialized = (NamedProfileObjectInitializedHandler)Delegate.Combine(this.mpNamedProfileInitialized, value);
			}
			remove
			{
				NamedProfileObjectInitializedHandler namedProfileObjectInitializedHandler = (NamedProfileObjectInitializedHandler)Delegate.Remove(this.mpNamedProfileInitialized, value);
				this.mpNamedProfileInitialized = namedProfileObjectInitializedHandler;
				if (namedProfileObjectInitializedHandler == null)
				{
					this.checkObserverRequired();
				}
			}
		}

		[SpecialName]
		public void raise_NamedProfileInitialized(object pSender)
		{
			NamedProfileObjectInitializedHandler namedProfileObjectInitializedHandler = this.mpNamedProfileInitialized;
			if (namedProfileObjectInitializedHandler != null)
			{
				namedProfileObjectInitializedHandler(pSender);
			}
		}

		/// <summary>
		/// Ordering, equality and the hash all come from Name; non-profiles and null sort first.
		/// </summary>
		public int CompareTo(object obj)
		{
			MillStrategyProfile millStrategyProfile = obj as MillStrategyProfile;
			if (millStrategyProfile == null)
			{
				return -1;
			}
			return string.Compare(this.Name, millStrategyProfile.Name);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public sealed override bool Equals(object obj)
		{
			// Equal names mean equal profiles, which keeps this consistent with GetHashCode.
			return this.CompareTo(obj) == 0;
		}

		public sealed override int GetHashCode()
		{
			// Throws when Name is null.
			return this.Name.GetHashCode();
		}

		public sealed override string ToString()
		{
			return this.Name;
		}

		private unsafe namedProfileInitializedObserver* mpNamedProfileObserver;

		private ObjectAddedHandler mpObjectAdded;

		private ObjectRemovedHandler mpObjectRemoved;

		private NamedProfileObjectInitializedHandler mpNamedProfileInitialized;
	}

	public sealed partial class MillStrategyProfileSet : IDisposable
	{
		/// <summary>
		/// Both pointers are cleared, but the native release call happens only for the default set.
		/// </summary>
		private unsafe void release()
		{
			if (this.mpInstance != null)
			{
				this.mpInstance = null;
			}
			if (this.mpInstanceDefault != null)
			{
				this.mpInstanceDefault = null;
				global::Module1.qna();
			}
			GC.KeepAlive(this);
		}

		/// <summary>
		/// A null profile is passed to the fuller overload.
		/// </summary>
		public MillStrategyProfile[] GetAll(ProfileLevel level)
		{
			return this.GetAll(level, (MillStrategyProfile)null);
		}

		protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				this.release();
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}

		private unsafe mellanor.namedProfileSet* mpInstance;

		private unsafe mellanor.namedProfileDefaultSet* mpInstanceDefault;
	}
}
