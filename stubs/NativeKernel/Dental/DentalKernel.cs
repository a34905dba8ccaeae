/*
 * Stand-in for the dental half of the native kernel: the few operations the one-line functions
 * of Module1.Dental.cs share, over NativeKernel (stubs/NativeKernel/Base/). Values are kept per
 * native object under the wrapper's property name, so Properties.GetValue/SetValue and the typed
 * wrapper properties read and write the same value. A set value is reported to the observers
 * (FieldChanged) and to Changed (the undo manager's record); added and removed list items are
 * reported as ObjectAdded/ObjectRemoved.
 */
using System;
using System.Collections.Generic;

internal static unsafe class DentalKernel
{
	/// <summary>
	/// (object, key, old value, new value) of every value set.
	/// </summary>
	public static event Action<IntPtr, string, object, object> Changed;

	public static T Get<T>(void* obj, string key)
	{
		if (obj == null)
			return default(T);
		return Conv<T>(NativeKernel.Get<object>(obj, key));
	}

	public static void* GetPtr(void* obj, string key)
	{
		return obj == null ? null : (void*)Get<IntPtr>(obj, key);
	}

	public static T Conv<T>(object v)
	{
		if (v == null)
			return default(T);
		if (v is T t)
			return t;
		Type type = typeof(T);
		try
		{
			if (type.IsEnum)
				return (T)Enum.ToObject(type, Convert.ToInt64(v));
			if (v is Enum)
				v = Convert.ToInt64(v);
			return (T)Convert.ChangeType(v, type);
		}
		catch (Exception)
		{
			return default(T);
		}
	}

	public static void Set(void* obj, string key, object value)
	{
		if (obj == null)
			return;
		object old = NativeKernel.Get<object>(obj, key);
		NativeKernel.Set(obj, key, value);
		Changed?.Invoke((IntPtr)obj, key, old, value);
		Raise(obj, "raise_FieldChanged", key);
	}

	/// <summary>
	/// Calls back raise_&lt;event&gt;(sender, args...) on every wrapper observing the object.
	/// </summary>
	public static void Raise(void* obj, string handler, params object[] args)
	{
		NativeKernel.Notify<object>(obj, target =>
		{
			object[] a = new object[args.Length + 1];
			a[0] = target;
			args.CopyTo(a, 1);
			foreach (System.Reflection.MethodInfo m in target.GetType().GetMethods())
			{
				if (m.Name == handler && m.GetParameters().Length == a.Length)
				{
					m.Invoke(target, a);
					return;
				}
			}
		});
	}

	public static T Item<T>(void* obj, string key, int index)
	{
		List<object> l = NativeKernel.List(obj, key);
		return index >= 0 && index < l.Count ? Conv<T>(l[index]) : default(T);
	}

	public static void* ItemPtr(void* obj, string key, int index)
	{
		return (void*)Item<IntPtr>(obj, key, index);
	}

	public static bool Add(void* obj, string key, object item)
	{
		if (obj == null)
			return false;
		NativeKernel.List(obj, key).Add(item);
		object added = item is IntPtr p ? NativeKernel.GetWrapper((void*)p) ?? item : item;
		Raise(obj, "raise_ObjectAdded", added);
		return true;
	}

	public static bool Remove(void* obj, string key, object item)
	{
		if (obj == null || !NativeKernel.List(obj, key).Remove(item))
			return false;
		object removed = item is IntPtr p ? NativeKernel.GetWrapper((void*)p) ?? item : item;
		Raise(obj, "raise_ObjectRemoved", removed);
		return true;
	}

	private static readonly Dictionary<string, IntPtr> singletons = new Dictionary<string, IntPtr>();

	/// <summary>
	/// The one native object of a kind (a database set, the kernel's catalogue of profiles).
	/// </summary>
	public static void* Singleton(string kind)
	{
		lock (singletons)
		{
			if (!singletons.TryGetValue(kind, out IntPtr p))
				singletons[kind] = p = (IntPtr)New(kind);
			return (void*)p;
		}
	}

	/// <summary>
	/// A new zeroed native object of the kind the function name says.
	/// </summary>
	public static void* New(string kind)
	{
		void* p = NativeKernel.Alloc(512UL);
		NativeKernel.Set(p, "kind", kind);
		return p;
	}

	/// <summary>
	/// Two native values are the same when their first size bytes and the values kept for them are.
	/// </summary>
	public static bool SameValue(void* a, void* b, int size)
	{
		if (a == b)
			return true;
		if (a == null || b == null)
			return false;
		for (int i = 0; i < size; i++)
		{
			if (((byte*)a)[i] != ((byte*)b)[i])
				return false;
		}
		string[] keys = NativeKernel.Keys(a);
		if (keys.Length != NativeKernel.Keys(b).Length)
			return false;
		foreach (string key in keys)
		{
			if (!NativeKernel.Has(b, key) || !Equals(NativeKernel.Get<object>(a, key), NativeKernel.Get<object>(b, key)))
				return false;
		}
		return true;
	}

	/// <summary>
	/// A native value is empty when its size bytes are zero and nothing is kept for it.
	/// </summary>
	public static bool IsEmpty(void* a, int size)
	{
		for (int i = 0; i < size; i++)
		{
			if (((byte*)a)[i] != 0)
				return false;
		}
		return NativeKernel.Keys(a).Length == 0;
	}

	/// <summary>
	/// The kernel's failure answer for what only the kernel computes (geometry, calculations,
	/// picking in the scene, machine I/O): false, null, or -1 for numbers.
	/// </summary>
	public static T Failure<T>()
	{
		Type type = typeof(T);
		if (type == typeof(bool) || !type.IsValueType)
			return default(T);
		return Conv<T>(NativeKernel.Fail);
	}
}

/// <summary>
/// The state of a model that its permission flags answer from: a blank is loaded when one of
/// its blank models holds a blank; a calculation runs only in the kernel (never here).
/// </summary>
internal static unsafe class ModelState
{
	public static bool BlankLoaded(void* model)
	{
		foreach (object o in NativeKernel.List(model, "blankmodels"))
		{
			if (o is Sylenix.Dental.BlankModel bm && bm.Unmanaged() != null && DentalKernel.Get<Sylenix.Dental.Blank>(bm.Unmanaged(), "Blank") != null)
				return true;
		}
		return false;
	}

	/// <summary>
	/// The project type a blank model was not given: milling once it holds a (milling) blank.
	/// </summary>
	public static Sylenix.Dental.ProjectType ProjectTypeOfBlankModel(void* blankModel) =>
		DentalKernel.Get<Sylenix.Dental.Blank>(blankModel, "Blank") != null ? Sylenix.Dental.ProjectType.Milling : Sylenix.Dental.ProjectType.None;

	/// <summary>
	/// The project type of the model: that of its first blank model holding a blank.
	/// </summary>
	public static Sylenix.Dental.ProjectType ProjectTypeOfModel(void* model)
	{
		foreach (object o in NativeKernel.List(model, "blankmodels"))
		{
			if (o is Sylenix.Dental.BlankModel bm && bm.Unmanaged() != null && DentalKernel.Get<Sylenix.Dental.Blank>(bm.Unmanaged(), "Blank") != null)
				return bm.GetProjectType();
		}
		return Sylenix.Dental.ProjectType.None;
	}

	public static bool Calculating(void* model) => false;
}
