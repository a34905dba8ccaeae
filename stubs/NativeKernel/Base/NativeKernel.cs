/*
 * Stand-in for the native dental kernel: the C++ half of the Sylenix mixed-mode assemblies
 * (the `<Module>` class the wrappers call as `Module1`). Own code written from the wrappers'
 * calls. Native objects are real zeroed memory blocks of their size; what the kernel keeps per
 * object lives in a side table; lists are real lists; observers call back the handlers the
 * wrappers registered. What only the kernel computes answers with NativeKernel.Fail.
 *
 * API for stubs/NativeKernel/Graphics/ and stubs/NativeKernel/Dental/ (add one-line functions
 * to `internal unsafe partial class Module1` over these):
 *   Module1.@new(size), Module1.delete(p[, size])   allocate / free a zeroed block (Base has them)
 *   NativeKernel.Alloc(size) / Free(p) / SizeOf(p) / IsAlive(p)
 *   NativeKernel.Get<T>(obj, key[, def])             value kept for obj under key (def if none)
 *   NativeKernel.Set(obj, key, value)                keeps value for obj under key
 *   NativeKernel.Has(obj, key) / Remove(obj, key) / Keys(obj)
 *   NativeKernel.List(obj, key)                      the List<object> kept for obj under key
 *   NativeKernel.Copy(dst, src)                      copies block bytes and side-table values
 *   NativeKernel.Observe(subject, observer, target)  registers an observer block with its managed target
 *   NativeKernel.Unobserve(subject, observer)        removes it
 *   NativeKernel.Notify<T>(subject, call)            calls back (once) every target of type T observing subject
 *   NativeKernel.Notify(subject, eventName)          calls every Action<string> target observing subject
 *   NativeKernel.SetWrapper(obj, w) / GetWrapper(obj) native object -> managed wrapper map
 *   NativeKernel.Fail                                the kernel's failure return (false / -1 / null)
 * The class is public so that the other Sylenix assemblies (e.g. Sylenix.DentalDB) share this one
 * kernel (its tables) through their reference to Sylenix.dll instead of compiling a second copy.
 * Keys are plain strings chosen by the wrapper functions. The base wrappers (009) use: a
 * Properties object keeps the value of property n under n, its overwrite value under
 * "overwrite:" + n and its propertyInfo block under "info:" + n (an IntPtr); a propertyInfo keeps
 * "name", "type", "customType", "label"/"description"/"category"/"unit" ("id|default" texts),
 * "default", "enumItems" (EnumItem[]) and the bool flags "isConstant", "isDisabled",
 * "isOverwriteAllowed", "isOverwriteEnabled"; an objectMessages keeps the list "messages" of
 * object[] { id, "id|default", (int)severity }. A change is reported with
 * Notify<Sylenix.Dental.DomainObject>(obj, d => d.raise_FieldChanged(d, name)) (likewise
 * raise_ObjectAdded / raise_ObjectRemoved, ObjectMessages.raise_MessagesChanged). An Application
 * reports the end of LoadAppSettings with Notify(app, "finalizeLoadAppSettings").
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

public static unsafe class NativeKernel
{
	public const int Fail = -1;

	private static readonly object sync = new object();
	private static readonly Dictionary<IntPtr, ulong> blocks = new Dictionary<IntPtr, ulong>();
	private static readonly Dictionary<IntPtr, Dictionary<string, object>> values = new Dictionary<IntPtr, Dictionary<string, object>>();
	private static readonly Dictionary<IntPtr, List<KeyValuePair<IntPtr, object>>> observers = new Dictionary<IntPtr, List<KeyValuePair<IntPtr, object>>>();
	private static readonly Dictionary<IntPtr, WeakReference> wrappers = new Dictionary<IntPtr, WeakReference>();

	public static void* Alloc(ulong size)
	{
		ulong n = size == 0 ? 1UL : size;
		IntPtr p = Marshal.AllocHGlobal((IntPtr)(long)n);
		byte* b = (byte*)p;
		for (ulong i = 0; i < n; i++)
			b[i] = 0;
		lock (sync)
			blocks[p] = n;
		return (void*)p;
	}

	public static void Free(void* p)
	{
		if (p == null)
			return;
		IntPtr key = (IntPtr)p;
		lock (sync)
		{
			values.Remove(key);
			observers.Remove(key);
			wrappers.Remove(key);
			if (!blocks.Remove(key))
				return;
		}
		Marshal.FreeHGlobal(key);
	}

	public static ulong SizeOf(void* p)
	{
		lock (sync)
			return blocks.TryGetValue((IntPtr)p, out ulong n) ? n : 0UL;
	}

	public static bool IsAlive(void* p)
	{
		lock (sync)
			return p != null && blocks.ContainsKey((IntPtr)p);
	}

	private static Dictionary<string, object> table(void* obj, bool create)
	{
		IntPtr key = (IntPtr)obj;
		if (!values.TryGetValue(key, out Dictionary<string, object> t) && create)
			values[key] = t = new Dictionary<string, object>();
		return t;
	}

	public static T Get<T>(void* obj, string key, T def = default(T))
	{
		lock (sync)
		{
			Dictionary<string, object> t = table(obj, false);
			if (t != null && t.TryGetValue(key, out object v) && v is T)
				return (T)v;
			return def;
		}
	}

	public static void Set(void* obj, string key, object value)
	{
		lock (sync)
			table(obj, true)[key] = value;
	}

	public static bool Has(void* obj, string key)
	{
		lock (sync)
		{
			Dictionary<string, object> t = table(obj, false);
			return t != null && t.ContainsKey(key);
		}
	}

	public static bool Remove(void* obj, string key)
	{
		lock (sync)
		{
			Dictionary<string, object> t = table(obj, false);
			return t != null && t.Remove(key);
		}
	}

	public static string[] Keys(void* obj)
	{
		lock (sync)
		{
			Dictionary<string, object> t = table(obj, false);
			return t == null ? new string[0] : new List<string>(t.Keys).ToArray();
		}
	}

	public static List<object> List(void* obj, string key)
	{
		lock (sync)
		{
			Dictionary<string, object> t = table(obj, true);
			if (!(t.TryGetValue(key, out object v) && v is List<object>))
				t[key] = v = new List<object>();
			return (List<object>)v;
		}
	}

	public static void* Copy(void* dst, void* src)
	{
		if (dst == null || src == null)
			return dst;
		ulong n = Math.Min(SizeOf(dst), SizeOf(src));
		Buffer.MemoryCopy(src, dst, (long)n, (long)n);
		lock (sync)
		{
			Dictionary<string, object> s = table(src, false);
			if (s != null)
			{
				Dictionary<string, object> d = table(dst, true);
				foreach (KeyValuePair<string, object> kv in s)
					d[kv.Key] = kv.Value is List<object> l ? new List<object>(l) : kv.Value;
			}
		}
		return dst;
	}

	public static void Observe(void* subject, void* observer, object target)
	{
		lock (sync)
		{
			if (!observers.TryGetValue((IntPtr)subject, out List<KeyValuePair<IntPtr, object>> l))
				observers[(IntPtr)subject] = l = new List<KeyValuePair<IntPtr, object>>();
			l.Add(new KeyValuePair<IntPtr, object>((IntPtr)observer, target));
		}
	}

	public static void Unobserve(void* subject, void* observer)
	{
		lock (sync)
		{
			if (observers.TryGetValue((IntPtr)subject, out List<KeyValuePair<IntPtr, object>> l))
				l.RemoveAll(kv => kv.Key == (IntPtr)observer);
		}
	}

	public static void Notify<T>(void* subject, Action<T> call) where T : class
	{
		List<KeyValuePair<IntPtr, object>> l;
		lock (sync)
		{
			if (!observers.TryGetValue((IntPtr)subject, out l))
				return;
			l = new List<KeyValuePair<IntPtr, object>>(l);
		}
		List<object> called = new List<object>();
		foreach (KeyValuePair<IntPtr, object> kv in l)
		{
			if (kv.Value is T target && !called.Contains(target))
			{
				called.Add(target);
				call(target);
			}
		}
	}

	public static void Notify(void* subject, string eventName)
	{
		Notify<Action<string>>(subject, a => a(eventName));
	}

	public static void SetWrapper(void* obj, object wrapper)
	{
		lock (sync)
		{
			if (wrapper == null)
				wrappers.Remove((IntPtr)obj);
			else
				wrappers[(IntPtr)obj] = new WeakReference(wrapper);
		}
	}

	public static object GetWrapper(void* obj)
	{
		lock (sync)
			return wrappers.TryGetValue((IntPtr)obj, out WeakReference w) ? w.Target : null;
	}
}
