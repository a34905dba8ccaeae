using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Sylenix.Utils;

namespace Sylenix.Dental
{
	/// <summary>
	/// A domain object wraps its native object; the native observer calls the raise_ methods back.
	/// </summary>
	public partial class DomainObject
	{
		public unsafe DomainObject(fmdental.domainObject* p) : base((valmebex.iRefObj*)p, true)
		{
		}

		public unsafe fmdental.domainObject* domainObject()
		{
			return (fmdental.domainObject*)this.Unmanaged();
		}

		/// <summary>
		/// The name the kernel keeps for the object, else its type name.
		/// </summary>
		public virtual string ObjectDisplayName
		{
			get
			{
				unsafe
				{
					return this.Unmanaged() == null ? this.GetType().Name : Module1.DomainObjectDisplayName(this.Unmanaged()) ?? this.GetType().Name;
				}
			}
		}

		private unsafe void setupObserver()
		{
			this.mpObserver = (domainObjectObserver*)Module1.@new(8UL);
			Module1.AttachObserver(this.Unmanaged(), this.mpObserver, this);
		}

		private unsafe void checkObserverRequired()
		{
			if (this.mpObjectAdded == null && this.mpObjectRemoved == null && this.mpFieldChanged == null)
				this.releaseObserver();
		}

		private unsafe void releaseObserver()
		{
			if (this.mpObserver == null)
				return;
			Module1.DetachObserver(this.Unmanaged(), this.mpObserver);
			Module1.delete(this.mpObserver, 8UL);
			this.mpObserver = null;
		}

		private void OnDispose()
		{
			this.releaseObserver();
		}

		private void OnFinalize()
		{
			this.releaseObserver();
		}
	}

	/// <summary>
	/// Values and their infos live with the native object: the value of property n under n, its
	/// overwrite value under "overwrite:" + n, its propertyInfo under "info:" + n (an IntPtr).
	/// </summary>
	public partial class Properties
	{
		public Properties()
		{
		}

		public unsafe fmdental.propertyObject* propertyObject()
		{
			return (fmdental.propertyObject*)this.Unmanaged();
		}

		public virtual unsafe string[] GetProperties()
		{
			return this.Unmanaged() == null ? new string[0] : Module1.PropertiesNames(this.Unmanaged());
		}

		public virtual unsafe PropertyInfo GetInfo(string n, [MarshalAs(UnmanagedType.U1)] bool overwrite, [MarshalAs(UnmanagedType.U1)] bool inherited)
		{
			if (this.Unmanaged() == null)
				return null;
			fmdental.propertyInfo* info = Module1.PropertiesInfo(this.Unmanaged(), n);
			return info == null ? null : new PropertyInfo(info);
		}

		public virtual unsafe object GetValue(string n, [MarshalAs(UnmanagedType.U1)] bool overwrite, [MarshalAs(UnmanagedType.U1)] bool inherited)
		{
			if (this.Unmanaged() == null)
				return null;
			return Module1.PropertiesGetValue(this.Unmanaged(), n, overwrite);
		}

		/// <summary>
		/// A constant property keeps its value (false); a set value is reported through FieldChanged.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public virtual unsafe bool SetValue(string n, object o, [MarshalAs(UnmanagedType.U1)] bool overwrite, [MarshalAs(UnmanagedType.U1)] bool inherited)
		{
			if (this.Unmanaged() == null)
				return false;
			PropertyInfo info = this.GetInfo(n, false, false);
			if (info != null && info.IsConstant)
				return false;
			Module1.PropertiesSetValue(this.Unmanaged(), n, o, overwrite);
			return true;
		}

		private unsafe void setupObserver()
		{
			this.mpObserver = (propertiesObserver*)Module1.@new(8UL);
			Module1.AttachObserver(this.Unmanaged(), this.mpObserver, this);
		}

		private unsafe void checkObserverRequired()
		{
			if (this.mpPropinfoChanged != null || this.mpObserver == null)
				return;
			Module1.DetachObserver(this.Unmanaged(), this.mpObserver);
			Module1.delete(this.mpObserver, 8UL);
			this.mpObserver = null;
		}
	}

	/// <summary>
	/// The info's texts and type are kept with the native propertyInfo: "name", "type",
	/// "customType", "label"/"description"/"category"/"unit" (id|default texts), "default",
	/// "enumItems" (EnumItem[]) and the flags isConstant, isDisabled, ...
	/// </summary>
	public sealed partial class PropertyInfo
	{
		private unsafe T get<T>(string key, T def) => this.mpInfo == null ? def : Module1.PropertyInfoValue(this.mpInfo, key, def);

		private LocString text(string key)
		{
			string s = this.get<string>(key, null);
			return s == null ? null : new LocString(s);
		}

		public string Name => this.get("name", string.Empty);

		public string Type => this.get("type", string.Empty);

		public string CustomType => this.get("customType", string.Empty);

		public LocString Label => this.text("label") ?? new LocString(this.Name);

		public LocString Description => this.text("description") ?? new LocString(string.Empty);

		public LocString Category => this.text("category");

		public LocString Unit => this.text("unit") ?? new LocString(string.Empty);

		public object DefaultValue => this.get<object>("default", null);

		public EnumItem[] EnumItems => this.get<EnumItem[]>("enumItems", new EnumItem[0]);

		public bool IsEnum
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get { return this.EnumItems.Length > 0; }
		}
	}

	public sealed partial class ObjectMessageItem
	{
		internal ObjectMessageItem(string id, LocString message, MessageSeverity severity)
		{
			this.mMsgId = id;
			this.mLoc = message;
			this.mSev = severity;
		}
	}

	/// <summary>
	/// The native message list is the list "messages" of the objectMessages object; each entry
	/// is object[] { string id, string idAndDefault, int severity }.
	/// </summary>
	public sealed partial class ObjectMessages
	{
		public unsafe ObjectMessages(fmdental.objectMessages* p) : base((valmebex.iRefObj*)p, true)
		{
		}

		public unsafe fmdental.objectMessages* objectMessages()
		{
			return (fmdental.objectMessages*)this.Unmanaged();
		}

		public unsafe IEnumerator<ObjectMessageItem> GetEnumerator()
		{
			return new ObjectMessagesEnumerator(this.objectMessages());
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return this.GetEnumerator();
		}

		private unsafe void setupObserver()
		{
			this.mpObserver = (objectMessagesObserver*)Module1.@new(8UL);
			Module1.AttachObserver(this.Unmanaged(), this.mpObserver, this);
		}

		private unsafe void checkObserverRequired()
		{
			if (this.mpMessagesChanged != null || this.mpObserver == null)
				return;
			Module1.DetachObserver(this.Unmanaged(), this.mpObserver);
			Module1.delete(this.mpObserver, 8UL);
			this.mpObserver = null;
		}

		private void OnDispose()
		{
			this.mpMessagesChanged = null;
			this.checkObserverRequired();
		}

		private void OnFinalize()
		{
			this.OnDispose();
		}
	}

	/// <summary>
	/// The native iterator keeps the index of the current message.
	/// </summary>
	public sealed partial class ObjectMessagesEnumerator
	{
		public unsafe ObjectMessagesEnumerator(fmdental.objectMessages* messages)
		{
			this.mpMessages = messages;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool MoveNext()
		{
			if (this.mpMessages == null)
				return false;
			if (this.mpIt == null)
				this.mpIt = (fmdental.const_objectMessagesIterator*)Module1.@new(56UL);
			if (!Module1.ObjectMessagesIteratorNext(this.mpIt, this.mpMessages, out string id, out string idAndDefault, out int severity))
			{
				this.mCurrent = null;
				return false;
			}
			this.mCurrent = new ObjectMessageItem(id, new LocString(idAndDefault), (MessageSeverity)severity);
			return true;
		}

		private void OnDispose()
		{
			this.Reset();
		}
	}
}
