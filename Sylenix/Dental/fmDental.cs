/*
 * Wraps native objects for managed callers: domain objects and property sets with observable
 * events, property metadata, object messages and their enumerator, enum items, application
 * globals, interview and request data, and fixed-size opaque native structs. The observable events
 * share one pattern: the first subscription, made while the class's observer pointer is null,
 * calls setupObserver, and removing the last handler of an event calls checkObserverRequired.
 * Dispose overrides split into OnDispose for explicit disposal and OnFinalize for the finalizer
 * path, then chain to the base class in a finally block. Native memory taken with Module1.@new is
 * released with Module1.delete at the same byte count, after the matching destruct helper has run.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using Sylenix.Dental;
using Sylenix.Utils;

namespace valmebex
{
	// Type fm::dataAccessFlags
	[NativeCppClass]
	internal struct dataAccessFlags
	{
		/// <summary>
		/// The struct declares no fields, so its copy moves exactly one sbyte from source to
		/// target, with no null check on either pointer.
		/// </summary>
		[SpecialName]
		public static unsafe void CopyFrom(dataAccessFlags* target, dataAccessFlags* source)
		{
			*(sbyte*)target = *(sbyte*)source;
		}

		/// <summary>
		/// The struct owns nothing, so destruction is an empty step that keeps the same
		/// CopyFrom/Destroy pair as the other native structs.
		/// </summary>
		[SpecialName]
		public static unsafe void Destroy(dataAccessFlags* target)
		{
		}
	}
} // End of namespace fm

namespace std
{
	// Type std::exception_ptr
	[StructLayout(LayoutKind.Sequential, Size=16)]
	[NativeCppClass]
	internal struct exception_ptr
	{
		/// <summary>
		/// Only one long is declared, but StructLayout fixes the size at 16 bytes, so the remaining
		/// bytes are reserved storage with no name; they are touched only through the Module1
		/// helpers below.
		/// </summary>
		private long data;

		[SpecialName]
		public static unsafe void CopyFrom(exception_ptr* target, exception_ptr* source)
		{
			// Copying is left to Module1.__ExceptionPtrCopy rather than done with a byte copy
			// here.
			Module1.__ExceptionPtrCopy(target, source);
		}

		[SpecialName]
		public static unsafe void Destroy(exception_ptr* target)
		{
			// Release is left to Module1.__ExceptionPtrDestroy; Destroy should run once per
			// constructed value.
			Module1.__ExceptionPtrDestroy(target);
		}
	}
} // End of namespace std

namespace Sylenix
{
	namespace Dental
	{
		// Type Sylenix::Dental::DomainObject
		public delegate void ObjectAddedHandler(object pSender, object pObj);

		public delegate void ObjectRemovedHandler(object pSender, object pObj);

		public delegate void FieldChangedHandler(object pSender, string fn);

		public partial class DomainObject : WrappedUnmanaged
		{
			/// <summary>
			/// Stays null until the first subscription to any of ObjectAdded, ObjectRemoved or
			/// FieldChanged, and all three events share it, so subscribing to any one of them sets
			/// it up for all.
			/// </summary>
			private unsafe domainObjectObserver* mpObserver;
			/// <summary>
			/// Each backing delegate is null while its event has no handlers, which is the state
			/// the raise_ methods and the remove accessors test for.
			/// </summary>
			private ObjectAddedHandler mpObjectAdded;
			private ObjectRemovedHandler mpObjectRemoved;
			private FieldChangedHandler mpFieldChanged;

			/// <summary>
			/// ctor
			/// </summary>
			public DomainObject() : base(true)
			{
			}

			public unsafe event ObjectAddedHandler ObjectAdded
			{
				add
				{
					// setupObserver is called only when no observer exists, so later subscriptions
					// reuse the existing one.
					if (this.mpObserver == null)
					{
						setupObserver();
					}
					// Delegate.Combine appends, so subscribing the same handler twice makes it run
					// twice per raise.
					this.mpObjectAdded = (ObjectAddedHandler)Delegate.Combine(this.mpObjectAdded, value);
				}

				remove
				{
					// Delegate.Remove takes out the last matching entry; removing a handler that
					// was never added leaves the list unchanged.
					Delegate d = Delegate.Remove(this.mpObjectAdded, value);
					this.mpObjectAdded = (ObjectAddedHandler)d;
					// d is null only when this event's last handler has gone; the other two events
					// may still have handlers, so the decision is left to checkObserverRequired.
					if (d == null)
					{
						checkObserverRequired();
					}
				}
			}

			[SpecialName]
			public void raise_ObjectAdded(object pSender, object pObj)
			{
				// With no subscribers, raising is a no-op; otherwise handlers run in subscription
				// order, and an exception from one stops the ones after it.
				if (this.mpObjectAdded != null)
				{
					this.mpObjectAdded(pSender, pObj);
				}
			}

			public unsafe event ObjectRemovedHandler ObjectRemoved
			{
				add
				{
					// Same lazy setup as ObjectAdded, sharing the single mpObserver.
					if (this.mpObserver == null)
					{
						setupObserver();
					}
					this.mpObjectRemoved = (ObjectRemovedHandler)Delegate.Combine(this.mpObjectRemoved, value);
				}

				remove
				{
					Delegate d = Delegate.Remove(this.mpObjectRemoved, value);
					this.mpObjectRemoved = (ObjectRemovedHandler)d;
					if (d == null)
					{
						checkObserverRequired();
					}
				}
			}

			[SpecialName]
			public void raise_ObjectRemoved(object pSender, object pObj)
			{
				if (this.mpObjectRemoved != null)
				{
					this.mpObjectRemoved(pSender, pObj);
				}
			}

			public unsafe event FieldChangedHandler FieldChanged
			{
				add
				{
					// Same lazy setup as ObjectAdded, sharing the single mpObserver.
					if (this.mpObserver == null)
					{
						setupObserver();
					}
					this.mpFieldChanged = (FieldChangedHandler)Delegate.Combine(this.mpFieldChanged, value);
				}

				remove
				{
					Delegate d = Delegate.Remove(this.mpFieldChanged, value);
					this.mpFieldChanged = (FieldChangedHandler)d;
					if (d == null)
					{
						checkObserverRequired();
					}
				}
			}

			[SpecialName]
			public void raise_FieldChanged(object pSender, string fn)
			{
				if (this.mpFieldChanged != null)
				{
					this.mpFieldChanged(pSender, fn);
				}
			}

			[HandleProcessCorruptedStateExceptions]
			protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
			{
				// The finally block makes base.Dispose run even if OnDispose or OnFinalize throws;
				// the exception still propagates afterwards.
				if (disposing) {
					try {
						this.OnDispose();
					}
					finally {
						base.Dispose(true);
					}
				}
				else {
					try {
						this.OnFinalize();
					}
					finally {
						base.Dispose(false);
					}
				}
			}
		}
	} // End of namespace Dental
} // End of namespace Sylenix

namespace Sylenix
{
	namespace Dental
	{
		// Type Sylenix::Dental::ObjectMessageItem
		public sealed partial class ObjectMessageItem
		{
			/// <summary>
			/// The three fields are read through getters only, so an item is read-only for its
			/// users.
			/// </summary>
			private string mMsgId;
			private LocString mLoc;
			private MessageSeverity mSev;

			public string ID
			{
				get
				{
					return this.mMsgId;
				}
			}

			public LocString Message
			{
				get
				{
					return this.mLoc;
				}
			}

			public MessageSeverity Severity
			{
				get
				{
					return this.mSev;
				}
			}
		}
	} // End of namespace Dental
} // End of namespace Sylenix

namespace Sylenix
{
	namespace Dental
	{
		// Type Sylenix::Dental::ObjectMessagesEnumerator
		public sealed partial class ObjectMessagesEnumerator : System.Collections.Generic.IEnumerator<ObjectMessageItem>
		{
			/// <summary>
			/// mpIt is null before iteration starts and again after Reset.
			/// </summary>
			private unsafe fmdental.objectMessages* mpMessages;
			private unsafe fmdental.const_objectMessagesIterator* mpIt;
			/// <summary>
			/// Both Current properties return this cached item.
			/// </summary>
			private ObjectMessageItem mCurrent;

			/// <summary>
			/// get the current ObjectMessageItem
			/// </summary>
			System.Object System.Collections.IEnumerator.Current
			{
				get
				{
					return this.mCurrent;
				}
			}

			/// <summary>
			/// get current ObjectMessageItem for IEnumerator&lt;ObjectMessageItem&gt;
			/// </summary>
			public ObjectMessageItem Current
			{
				get
				{
					return this.mCurrent;
				}
			}

			/// <summary>
			/// Reset the enumeration
			/// </summary>
			public unsafe void Reset()
			{
				// The native iterator is destructed in place before its 56 bytes are handed to
				// Module1.delete; reversing the order would run the destructor on freed memory.
				fmdental.const_objectMessagesIterator* it = this.mpIt;
				if (it != null)
				{
					Module1.DestructObjectMessagesIterator(it);
					Module1.delete((void*)it, 56UL);
				}
				// Clearing the pointer makes a second Reset skip the release, so the memory is not
				// freed twice; mCurrent is left as it was.
				this.mpIt = null;
			}

			protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
			{
				// Only explicit disposal runs OnDispose; a call with false does nothing.
				if (disposing)
				{
					this.OnDispose();
				}
			}

			// IDisposable bridge
			public void Dispose()
			{
				Dispose(true);
				// Runs after cleanup, so the finalizer is not queued for an enumerator that has
				// already been released.
				System.GC.SuppressFinalize(this);
			}
		}
	} // End of namespace Dental
} // End of namespace Sylenix

namespace Sylenix
{
	namespace Dental
	{
		// Type Sylenix::Dental::Properties
		public delegate void PropertyInfoChangedHandler(object pSender, string fn);
		
		public partial class Properties : DomainObject, IProperties
		{
			/// <summary>
			/// Distinct from DomainObject's private mpObserver; subscribing to PropertyInfoChanged
			/// sets up this one, while FieldChanged uses the base one.
			/// </summary>
			private unsafe propertiesObserver* mpObserver;
			private PropertyInfoChangedHandler mpPropinfoChanged;

			/// <summary>
			/// ctor
			/// </summary>
			public unsafe Properties(fmdental.propertyObject* p) : base((fmdental.domainObject*)p)
			{
			}

			/// <summary>
			/// To string method
			/// </summary>
			public override string ToString()
			{
				// String conversion yields ObjectDisplayName instead of the type name.
				return this.ObjectDisplayName;
			}

			/// <summary>
			/// Returns the info object for the specified property name.
			/// </summary>
			public virtual PropertyInfo GetInfo(string n)
			{
				// The short form passes false for both extra flags; callers that need other flag
				// values call the three-argument overload directly.
				return GetInfo(n, false, false);
			}

			/// <summary>
			/// Returns the value for the specified property name.
			/// </summary>
			public virtual object GetValue(string n)
			{
				// Same forwarding as GetInfo, with both extra flags false.
				return GetValue(n, false, false);
			}

			/// <summary>
			/// Set the specified property value to this object.
			/// </summary>
			[return: MarshalAs(UnmanagedType.U1)]
			public virtual bool SetValue(string n, object o)
			{
				// Returns the bool result of the four-argument overload, again with both extra
				// flags false.
				return SetValue(n, o, false, false);
			}

			/// <summary>
			/// PropertyInfoChanged event for observable notification
			/// </summary>
			public virtual unsafe event PropertyInfoChangedHandler PropertyInfoChanged
			{
				add
				{
					// Same lazy setup as DomainObject's events, but against this class's own
					// mpObserver.
					if (this.mpObserver == null)
					{
						setupObserver();
					}
					this.mpPropinfoChanged = (PropertyInfoChangedHandler)Delegate.Combine(this.mpPropinfoChanged, value);
				}

				remove
				{
					Delegate d = Delegate.Remove(this.mpPropinfoChanged, value);
					this.mpPropinfoChanged = (PropertyInfoChangedHandler)d;
					if (d == null)
					{
						checkObserverRequired();
					}
				}
			}

			/// <summary>
			/// raise event
			/// </summary>
			[SpecialName]
			public virtual void raise_PropertyInfoChanged(object pSender, string fn)
			{
				// No-op with no subscribers; handlers receive the sender and string exactly as
				// passed in.
				if (this.mpPropinfoChanged != null)
				{
					this.mpPropinfoChanged(pSender, fn);
				}
			}

			/// <summary>
			/// FieldChanged event for base class
			/// </summary>
			public virtual new event FieldChangedHandler FieldChanged
			{
				// The re-declared event adds no storage and forwards to the base event, so
				// handlers added through a Properties or a DomainObject reference land in the same
				// list and the same base observer.
				add
				{
					base.FieldChanged += value;
				}

				remove
				{
					base.FieldChanged -= value;
				}
			}

			/// <summary>
			/// raise event
			/// </summary>
			[SpecialName]
			public virtual new void raise_FieldChanged(object pSender, string fn)
			{
				// Forwards to the base raise, so both declarations of FieldChanged reach one
				// handler list.
				base.raise_FieldChanged(pSender, fn);
			}
		}
	} // End of namespace Dental
} // End of namespace Sylenix

namespace Sylenix
{
	namespace Dental
	{
		// Type Sylenix::Dental::PropConv
		public sealed class PropConv
		{
			/// <summary>
			/// A single static list is shared by every PropConv instance; entries are only ever
			/// added here.
			/// </summary>
			private static readonly System.Collections.Generic.List<PropertyDataConverter> sConverters = new System.Collections.Generic.List<PropertyDataConverter>();

			public PropConv()
			{
			}

			public static void registerDataConverter(PropertyDataConverter converter)
			{
				// Locking on the list serialises concurrent registrations; List.Add accepts
				// duplicates and nulls, so registering a converter twice stores it twice.
				lock (sConverters)
					sConverters.Add(converter);
			}
		}
	} // End of namespace Dental
} // End of namespace Sylenix

namespace Sylenix
{
	namespace Dental
	{
		// Type Sylenix::Dental::EnumItem
		public sealed class EnumItem
		{
			private object itemValue;
			private LocString itemLabel;

			/// <summary>
			///ctor
			/// </summary>
			public EnumItem(object value, LocString label)
			{
				this.itemValue = value;
				this.itemLabel = label;
			}

			public object Value
			{
				get
				{
					return this.itemValue;
				}
			}

			public LocString Label
			{
				get
				{
					return this.itemLabel;
				}
			}

			public sealed override string ToString()
			{
				// A null label gives an empty string, never null.
				if (this.itemLabel == null)
					return String.Empty;
				else
				return this.itemLabel.GetString();
			}

			public int CompareTo(object obj)
			{
				// A null argument or one that is not an EnumItem gives -1 rather than an
				// exception.
				if (obj == null)
				{
					return -1;
				}
				EnumItem other = obj as EnumItem;
				if (other == null)
				{
					return -1;
				}
				object otherValue = other.itemValue;
				// Only values are compared and labels are ignored: EnumItem(3, a) against
				// EnumItem(3, b) gives 0, against EnumItem(4, a) gives 1 in either order, and a
				// boxed int 3 against a boxed long 3 gives 1 because Int32.Equals requires the
				// same type.
				return this.itemValue.Equals(otherValue) ? 0 : 1;
			}

			[return: MarshalAs(UnmanagedType.U1)]
			public sealed override bool Equals(object obj)
			{
				// Equality follows CompareTo, so it too is decided by the values alone.
				return CompareTo(obj) == 0;
			}

			public sealed override int GetHashCode()
			{
				// Hashing only the value matches Equals ignoring labels; a null value hashes to 0.
				if (this.itemValue == null)
					return 0;
				else
				return this.itemValue.GetHashCode();
			}
		}
	} // End of namespace Dental
} // End of namespace Sylenix

namespace Sylenix
{
	namespace Dental
	{
		// Type Sylenix::Dental::PropertyInfo
		public sealed partial class PropertyInfo : IDisposable
		{
			/// <summary>
			/// Owns a private 160-byte native copy of the info; it becomes null once OnFinalize has
			/// run.
			/// </summary>
			private unsafe fmdental.propertyInfo* mpInfo;
			private unsafe void setInfo(fmdental.propertyInfo* p)
			{
				// The caller's p is copied, so the caller keeps ownership of p and this object
				// owns only the copy.
				fmdental.propertyInfo* memory = (fmdental.propertyInfo*)Module1.@new(160UL);
				bool constructed = false;
				fmdental.propertyInfo* info;
				try {
					if (memory != null)
					{
						// If the allocation came back null, info stays null and no error is
						// raised.
						info = Module1.CopyConstructPropertyInfo(memory, p);
					}
					else
					{
						info = null;
					}
					// Set only after the copy constructor returns, so if it throws the finally
					// block frees the 160 bytes and the exception carries on.
					constructed = true;
				}
				finally {
					if (constructed == false)
					{
						Module1.delete((void*)memory, 160UL);
					}
				}
				// The field is assigned only after a successful copy, so it never points at a
				// half-built object.
				this.mpInfo = info;
			}

			/// <summary>
			/// ctor
			/// </summary>
			public unsafe PropertyInfo(fmdental.propertyInfo* p)
			{
				setInfo(p);
			}

			private void OnDispose()
			{
				// Explicit disposal and finalisation release the info in the same way.
				OnFinalize();
			}

			private unsafe void OnFinalize()
			{
				fmdental.propertyInfo* info = this.mpInfo;
				// The field is cleared before destruction, so a second call finds null and does
				// nothing.
				this.mpInfo = null;
				if (info != null)
				{
					Module1.DestructPropertyInfo(info);
					// The destructor runs first, then the memory is freed at the same 160-byte
					// size it was allocated with.
					Module1.delete((void*)info, 160UL);
				}
			}

			public unsafe fmdental.propertyInfo* GetNativeInfo()
			{
				// The returned pointer is still owned by this object and must not be used after
				// Dispose.
				return this.mpInfo;
			}

			public unsafe bool IsConstant
			{
				[return: MarshalAs(UnmanagedType.U1)]
				get
				{
					// Dereferences mpInfo directly, so these properties may be read only while the
					// object holds its info, that is, before Dispose and after a successful
					// allocation.
					return this.mpInfo->isConstant();
				}
			}

			public unsafe bool IsDisabled
			{
				[return: MarshalAs(UnmanagedType.U1)]
				get
				{
					return this.mpInfo->isDisabled();
				}
			}

			public unsafe bool IsOverwriteAllowed
			{
				[return: MarshalAs(UnmanagedType.U1)]
				get
				{
					return this.mpInfo->isOverwriteAllowed();
				}
			}

			public unsafe bool IsOverwriteEnabled
			{
				[return: MarshalAs(UnmanagedType.U1)]
				get
				{
					return this.mpInfo->isOverwriteEnabled();
				}
			}

			[HandleProcessCorruptedStateExceptions]
			protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
			{
				// No base class to chain to: both branches end in OnFinalize, whose null check
				// makes repeat calls harmless.
				if (disposing)
				{
					this.OnDispose();
				}
				else
				{
					this.OnFinalize();
				}
			}

			// IDisposable bridge
			public void Dispose()
			{
				Dispose(true);
				System.GC.SuppressFinalize(this);
			}
		}
	} // End of namespace Dental
} // End of namespace Sylenix

namespace Sylenix
{
	namespace Dental
	{
		// Type Sylenix::Dental::PropertiesCreator
		public class PropertiesCreator
		{
			public PropertiesCreator()
			{
			}
		}
	} // End of namespace Dental
} // End of namespace Sylenix

namespace Sylenix
{
	namespace Dental
	{
		// Type Sylenix::Dental::AppGlobals
		public sealed partial class AppGlobals : Properties
		{
			private unsafe void OnDispose()
			{
				// Both release paths call SetUnmanaged(null), so disposing and finalizing behave
				// the same for this class.
				SetUnmanaged(null);
			}

			private unsafe void OnFinalize()
			{
				SetUnmanaged(null);
			}

			/// <summary>
			/// Clear all undefined values.
			/// </summary>
			public unsafe void ClearUndefinedValues()
			{
				// When appGlobals() returns null the call is a no-op; the accessor is called
				// twice, once for the test and once for the call.
				if (this.appGlobals() != null)
				{
					this.appGlobals()->clearUndefinedValues();
				}
			}

			/// <summary>
			/// convenience overlay id
			/// </summary>
			public string OverlayId()
			{
				// These accessors read the Application singleton on every call and cache nothing,
				// so they reflect its current values.
				return Sylenix.AppBase.Application.Instance.Overlay;
			}

			/// <summary>
			/// convenience internal-overlay id
			/// </summary>
			public string InternalOverlayId()
			{
				return Sylenix.AppBase.Application.Instance.InternalOverlay;
			}

			/// <summary>
			/// convenience app id
			/// </summary>
			public string AppId()
			{
				return Sylenix.AppBase.Application.Instance.AppID;
			}

			/// <summary>
			/// convenience app name
			/// </summary>
			public string AppName()
			{
				return Sylenix.AppBase.Application.Instance.AppName;
			}

			/// <summary>
			/// convenience app version
			/// </summary>
			public string AppVersion()
			{
				return Sylenix.AppBase.Application.Instance.AppVersion;
			}

			[HandleProcessCorruptedStateExceptions]
			protected sealed override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
			{
				// Same chaining as DomainObject: the local hook first, then the base in a finally
				// block.
				if (disposing)
				{
					try {
						this.OnDispose();
					}
					finally {
						base.Dispose(true);
					}
				}
				else
				{
					try {
						this.OnFinalize();
					}
					finally {
						base.Dispose(false);
					}
				}
			}
		}
	} // End of namespace Dental
} // End of namespace Sylenix

namespace Sylenix
{
	namespace Dental
	{
		// Type Sylenix::Dental::ObjectMessages
		public delegate void MessagesChangedHandler(object pSender);
		
		public sealed partial class ObjectMessages : WrappedUnmanaged, IEnumerable<ObjectMessageItem>
		{
			/// <summary>
			/// This class's own observer, created on the first MessagesChanged subscription.
			/// </summary>
			private unsafe objectMessagesObserver* mpObserver;
			private MessagesChangedHandler mpMessagesChanged;

			public unsafe event MessagesChangedHandler MessagesChanged
			{
				add
				{
					if (this.mpObserver == null)
					{
						// setupObserver is called only when no observer exists yet.
						setupObserver();
					}
					this.mpMessagesChanged = (MessagesChangedHandler)Delegate.Combine(this.mpMessagesChanged, value);
				}

				remove
				{
					Delegate d = Delegate.Remove(this.mpMessagesChanged, value);
					this.mpMessagesChanged = (MessagesChangedHandler)d;
					if (d == null)
					{
						// Once the last handler is removed, checkObserverRequired is consulted.
						checkObserverRequired();
					}
				}
			}

			/// <summary>
			/// raise event
			/// </summary>
			[SpecialName]
			public void raise_MessagesChanged(object pSender)
			{
				// No-op without subscribers; only the sender is passed on.
				if (this.mpMessagesChanged != null)
				{
					this.mpMessagesChanged(pSender);
				}
			}

			[HandleProcessCorruptedStateExceptions]
			protected sealed override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
			{
				// The finally block makes the base release run even if the local hook throws.
				if (disposing)
				{
					try {
						this.OnDispose();
					}
					finally {
						base.Dispose(true);
					}
				}
				else
				{
					try {
						this.OnFinalize();
					}
					finally {
						base.Dispose(false);
					}
				}
			}
		}
	} // End of namespace Dental
} // End of namespace Sylenix

namespace Sylenix
{
	namespace AppBase
	{
		// Type Sylenix::AppBase::RequestResult
		public class RequestResult
		{
			/// <summary>
			/// Public mutable fields that start as the enum's default value and false.
			/// </summary>
			public RequestResultButton ResultButton;
			public bool CheckBoxChecked;

			public RequestResult()
			{
			}
		}
	} // End of namespace AppBase
} // End of namespace Sylenix

namespace Sylenix
{
	namespace AppBase
	{
		// Type Sylenix::AppBase::Request
		public class Request
		{
			/// <summary>
			/// The fields are exposed only through getters, so a Request is read-only through this
			/// API.
			/// </summary>
			private string mId;
			private string mTitle;
			private string mMessage;
			private RequestButtons mButtons;
			private List<string> mUserLabels;
			private RequestIcon mIcon;
			private bool mUseCheckBox;
			private string mMessageCheckBox;

			public string Id
			{
				get
				{
					return this.mId;
				}
			}

			public string Title
			{
				get
				{
					return this.mTitle;
				}
			}

			public string Message
			{
				get
				{
					return this.mMessage;
				}
			}

			public RequestButtons Buttons
			{
				get
				{
					return this.mButtons;
				}
			}

			public List<string> UserLabels
			{
				get
				{
					// Returns the list itself, not a copy, so a caller's changes show up in this
					// request.
					return this.mUserLabels;
				}
			}

			public RequestIcon Icon
			{
				get
				{
					return this.mIcon;
				}
			}

			public bool UseCheckBox
			{
				[return: MarshalAs(UnmanagedType.U1)]
				get
				{
					return this.mUseCheckBox;
				}
			}

			public string MessageCheckBox
			{
				get
				{
					return this.mMessageCheckBox;
				}
			}
		}
	} // End of namespace AppBase
} // End of namespace Sylenix

namespace Sylenix
{
	namespace AppBase
	{
		// Type Sylenix::AppBase::Interview
		public delegate void InterviewSetupHandler(object sender);
		
		public delegate void InterviewCheckHandler(object sender, string s);
		
		public delegate void InterviewOfferHandler(object sender, string s);
		
		public delegate void InterviewAbortedHandler(object sender);
		
		public delegate void InterviewFinishedHandler(object sender);
		
		public delegate void RequestReadyHandler(object sender, Request req);
		
		public delegate void RequestClearHandler(object sender, string id);
		
		public partial class Interview : WrappedUnmanaged
		{
			/// <summary>
			/// ctor
			/// </summary>
			public Interview() : base(true) {}

			/// <summary>
			/// Both hooks are empty, so disposal only chains to the base.
			/// </summary>
			private void OnDispose()
			{
			}

			private void OnFinalize()
			{
			}

			[HandleProcessCorruptedStateExceptions]
			protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
			{
				if (disposing) {
					try {
						this.OnDispose();
					}
					finally {
						base.Dispose(true);
					}
				}
				else {
					try {
						this.OnFinalize();
					}
					finally {
						base.Dispose(false);
					}
				}
			}

			public unsafe bool Ended
			{
				[return: MarshalAs(UnmanagedType.U1)]
				get
				{
					// A null native interview makes Ended report false, the same result as an
					// interview still running.
					fmAppBase.interview* pInterview = this.interview();
					if (pInterview != null)
					{
						return pInterview->ended();
					}
					return false;
				}
			}

			public unsafe bool ContinueProcess
			{
				[return: MarshalAs(UnmanagedType.U1)]
				get
				{
					// ContinueProcess also reports false when there is no native interview.
					fmAppBase.interview* pInterview = this.interview();
					if (pInterview != null)
					{
						return pInterview->continueProcess();
					}
					return false;
				}
			}
		}
	} // End of namespace AppBase
} // End of namespace Sylenix

/// <summary>
/// The explicit Size sets the struct's footprint: 116 bytes are reserved although only one 8-byte
/// long is named, and the remaining bytes are opaque storage.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size=116)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock116
{
	private long data;
}

[StructLayout(LayoutKind.Sequential, Size=120)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock120
{
	private long data;
}

[StructLayout(LayoutKind.Sequential, Size=131)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock131
{
	private long data;
}

/// <summary>
/// Same scheme: 30 bytes reserved, with the first 8 named by the long field.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size=30)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock30
{
	private long data;
}

[StructLayout(LayoutKind.Sequential, Size=31)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlock31
{
	private long data;
}

[StructLayout(LayoutKind.Sequential, Size=32)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlock32
{
	private long data;
}

[StructLayout(LayoutKind.Sequential, Size=33)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock33
{
	private long data;
}

[StructLayout(LayoutKind.Sequential, Size=34)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock34
{
	private long data;
}

[StructLayout(LayoutKind.Sequential, Size=35)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock35
{
	private long data;
}

[StructLayout(LayoutKind.Sequential, Size=36)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock36
{
	private long data;
}

[StructLayout(LayoutKind.Sequential, Size=37)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlock37
{
	private long data;
}

[StructLayout(LayoutKind.Sequential, Size=38)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock38
{
	private long data;
}

[StructLayout(LayoutKind.Sequential, Size=39)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlock39
{
	private long data;
}

[StructLayout(LayoutKind.Sequential, Size=40)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock40
{
	private long data;
}

[StructLayout(LayoutKind.Sequential, Size=41)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock41
{
	private long data;
}

[StructLayout(LayoutKind.Sequential, Size=42)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock42
{
	private long data;
}

[StructLayout(LayoutKind.Sequential, Size=43)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock43
{
	private long data;
}

[StructLayout(LayoutKind.Sequential, Size=44)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock44
{
	private long data;
}

/// <summary>
/// Reserves 299 bytes under the same scheme.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size=299)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock299
{
	private long data;
}

[StructLayout(LayoutKind.Sequential, Size=45)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlock45
{
	private long data;
}

/// <summary>
/// At 19 bytes, this block still extends past the 8-byte field.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size=19)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock19
{
	private long data;
}

[StructLayout(LayoutKind.Sequential, Size=46)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlock46
{
	private long data;
}

[StructLayout(LayoutKind.Sequential, Size=47)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock47
{
	private long data;
}

/// <summary>
/// Reserves 327 bytes under the same scheme.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size=327)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlock327
{
	private long data;
}

[StructLayout(LayoutKind.Sequential, Size=332)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlock332
{
	private long data;
}

[StructLayout(LayoutKind.Sequential, Size=48)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlock48
{
	private long data;
}

[StructLayout(LayoutKind.Sequential, Size=49)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock49
{
	private long data;
}

[StructLayout(LayoutKind.Sequential, Size=50)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock50
{
	private long data;
}

[StructLayout(LayoutKind.Sequential, Size=51)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock51
{
	private long data;
}

[StructLayout(LayoutKind.Sequential, Size=52)]
[UnsafeValueType]
[NativeCppClass]
internal struct NativeBlock52
{
	private long data;
}

[StructLayout(LayoutKind.Sequential, Size=53)]
[NativeCppClass]
[UnsafeValueType]
internal struct NativeBlock53
{
	/// <summary>
	/// The last block, 53 bytes under the same scheme.
	/// </summary>
	private long data;
}
