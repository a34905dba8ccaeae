/*
 * Keeps a set of arbitrary objects in a native selection created by the constructor, and each
 * member reads the native object list again through objects() instead of caching it. A null native
 * selection acts as empty and locked: Size is 0, GetObjects returns an empty array, and Add and
 * Remove do nothing.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Sylenix.Dental
{
	/// <summary>
	/// The selected objects are the list "objects" of the native selection; every change is
	/// reported through ObjectAdded/ObjectRemoved/Cleared and Changed unless changes or events are
	/// disabled.
	/// </summary>
	public sealed partial class ObjectSelection
	{
		public unsafe ObjectSelection()
		{
			mpSelection = (veltezo.objectSelection*)veltezo.Module1.objectSelection_create();
		}

		private unsafe List<object> objects()
		{
			return veltezo.Module1.objectSelection_objects(mpSelection);
		}

		public unsafe bool DisableChanges
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get { return mpSelection == null || veltezo.Module1.objectSelection_disableChanges(mpSelection); }
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				if (mpSelection != null)
					veltezo.Module1.objectSelection_setDisableChanges(mpSelection, value);
			}
		}

		public unsafe uint Size
		{
			get { return mpSelection == null ? 0u : (uint)objects().Count; }
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool IsSelected(object obj)
		{
			return mpSelection != null && objects().Contains(obj);
		}

		public unsafe object[] GetObjects()
		{
			return mpSelection == null ? new object[0] : objects().ToArray();
		}

		public unsafe void Add(object obj)
		{
			// Add ends silently on null, on an already selected object or on disabled changes, so
			// Add never inserts a duplicate. A null selection is caught here too, because
			// DisableChanges returns true for it.
			if (obj == null || DisableChanges || IsSelected(obj))
				return;
			objects().Add(obj);
			// The list changes even when events are off. When events are on, ObjectAdded fires
			// before Changed.
			if (veltezo.Module1.objectSelection_eventsEnabled(mpSelection))
			{
				raise_ObjectAdded(this, obj);
				raise_Changed(this);
			}
		}

		public unsafe void Remove(object obj)
		{
			// A false result from List.Remove means the object was not selected, and no event is
			// raised.
			if (DisableChanges || !objects().Remove(obj))
				return;
			if (veltezo.Module1.objectSelection_eventsEnabled(mpSelection))
			{
				raise_ObjectRemoved(this, obj);
				raise_Changed(this);
			}
		}
	}
}
