/*
 * Stand-in for the native database of Sylenix.DentalDB (mellaNor): the catalogues of the folder
 * database (setting "configdbpath", config/Database/), read and written in the plain format of
 * stubs/NativeKernel/Database/CatalogueDatabase.cs that the main program's kernel reads too. Each
 * catalogue object becomes a native object (a NativeKernel block) whose values are kept under the
 * property names, "kind" holding its class; sub-objects are the object's list "children" (a
 * component's Content, Enables, Requires and ReleasePassword entries). The .hddbcomp package is
 * the same format: the exported objects, each with its class, ID and property values.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Xml.Linq;

internal static unsafe class DatabaseKernel
{
	private static readonly object sync = new object();
	private static string folder;
	private static readonly Dictionary<string, List<IntPtr>> catalogues = new Dictionary<string, List<IntPtr>>();

	public static volatile bool CancelPreload;

	/// <summary>
	/// The database folder: the application's "configdbpath", else config/Database. Setting it
	/// drops what was loaded from the folder before.
	/// </summary>
	public static string Folder
	{
		get
		{
			if (folder != null)
				return folder;
			string configured = Sylenix.AppBase.Application.Instance?.AppSettings?.GetValue("configdbpath") as string;
			return string.IsNullOrEmpty(configured) ? CatalogueDatabase.DefaultFolder : configured;
		}
		set
		{
			lock (sync)
			{
				folder = value;
				catalogues.Clear();
			}
		}
	}

	public static void SetDefaultDbFolders()
	{
		Folder = null;
	}

	/// <summary>
	/// BlankGeometry -> BlankGeometries, Material -> Materials.
	/// </summary>
	public static string CatalogueOf(string className)
	{
		return className.EndsWith("y") && !className.EndsWith("ey") ? className.Substring(0, className.Length - 1) + "ies" : className + "s";
	}

	/// <summary>
	/// Loads every catalogue of the folder; stops between catalogues once cancelled.
	/// </summary>
	public static void Preload()
	{
		CancelPreload = false;
		string dir = Folder;
		if (!Directory.Exists(dir))
			return;
		foreach (string file in Directory.GetFiles(dir, "*.xml"))
		{
			if (CancelPreload)
				return;
			XElement root = XDocument.Load(file).Root;
			XElement first = root.Elements().FirstOrDefault();
			if (first != null)
				Objects(first.Name.LocalName);
		}
	}

	/// <summary>
	/// The native objects of a class, loaded from its catalogue on first use.
	/// </summary>
	public static List<IntPtr> Objects(string className)
	{
		lock (sync)
		{
			if (!catalogues.TryGetValue(className, out List<IntPtr> list))
			{
				list = CatalogueDatabase.Load(Folder, CatalogueOf(className)).Select(o => (IntPtr)Create(o)).ToList();
				catalogues[className] = list;
			}
			return list;
		}
	}

	public static void* Create(CatalogueObject o)
	{
		void* p = DentalKernel.New(o.ClassName);
		o.Fill(p);
		foreach (CatalogueObject child in o.Children)
			NativeKernel.List(p, "children").Add((IntPtr)Create(child));
		return p;
	}

	public static CatalogueObject Read(void* p)
	{
		CatalogueObject o = CatalogueObject.From(NativeKernel.Get<string>(p, "kind"), p);
		foreach (object child in NativeKernel.List(p, "children"))
			o.Children.Add(Read((void*)(IntPtr)child));
		return o;
	}

	public static string ClassOf(void* p) => NativeKernel.Get<string>(p, "kind");

	public static string IdOf(void* p) => CatalogueDatabase.Text(p, "ID");

	public static void* Find(string className, string id)
	{
		return (void*)Objects(className).FirstOrDefault(p => string.Equals(IdOf((void*)p), id, StringComparison.OrdinalIgnoreCase));
	}

	public static void Add(void* p)
	{
		List<IntPtr> list = Objects(ClassOf(p));
		lock (sync)
		{
			if (!list.Contains((IntPtr)p))
				list.Add((IntPtr)p);
		}
	}

	/// <summary>
	/// Removes the object, or the database's object of its class and ID.
	/// </summary>
	public static bool Remove(void* p)
	{
		void* same = Find(ClassOf(p), IdOf(p));
		List<IntPtr> list = Objects(ClassOf(p));
		lock (sync)
			return list.Remove((IntPtr)p) || list.Remove((IntPtr)same);
	}

	public static void Save(string className)
	{
		CatalogueDatabase.Save(Folder, CatalogueOf(className), Objects(className).Select(p => Read((void*)p)).ToList());
	}

	public static string[] PropertyNames(void* p)
	{
		return p == null ? new string[0] : CatalogueObject.From(ClassOf(p), p).Values.Select(kv => kv.Key).ToArray();
	}

	// The predefined part types: the database's table PartTypes.xml (TypeValue, StringID, LocString)

	private static CatalogueObject partType(Func<CatalogueObject, bool> match)
	{
		return CatalogueDatabase.Load(Folder, "PartTypes").FirstOrDefault(match);
	}

	public static int PartTypeValue(string stringId) => partType(o => o.Get<string>("StringID") == stringId)?.Get<int>("TypeValue", -1) ?? -1;

	public static string PartTypeStringID(int value) => partType(o => o.Get<int>("TypeValue", -1) == value)?.Get<string>("StringID");

	public static string PartTypeLocString(int value) => partType(o => o.Get<int>("TypeValue", -1) == value)?.Get<string>("LocString") ?? string.Empty;

	// Database components: children of class Content (Class, ID), Enables and Requires (ID),
	// ReleasePassword (Value; kept with the component, never handed out)

	public static IEnumerable<IntPtr> Children(void* p, string className)
	{
		return NativeKernel.List(p, "children").Cast<IntPtr>().Where(c => ClassOf((void*)c) == className).ToList();
	}

	public static IEnumerable<IntPtr> ContentRefs(void* component) => Children(component, "Content");

	/// <summary>
	/// A component without a shortcut gets its ID, lower case, as the shortcut (the file name of
	/// its description on the update site).
	/// </summary>
	public static void EnsureShortcutValid(void* component)
	{
		if (string.IsNullOrEmpty(NativeKernel.Get<string>(component, "Shortcut")))
			DentalKernel.Set(component, "Shortcut", (IdOf(component) ?? string.Empty).ToLowerInvariant());
	}

	/// <summary>
	/// The one-way form in which component passwords are kept and compared.
	/// </summary>
	public static string EncryptPassword(string password)
	{
		using (SHA256 sha = SHA256.Create())
			return Convert.ToBase64String(sha.ComputeHash(Encoding.UTF8.GetBytes(password ?? string.Empty)));
	}

	// .hddbcomp packages: <hddbcomp> holding the exported objects in the catalogue format

	public static void Export(string file, IEnumerable<IntPtr> objects)
	{
		new XDocument(new XElement("hddbcomp", objects.Select(p => CatalogueDatabase.Write(Read((void*)p))))).Save(file);
	}

	/// <summary>
	/// Takes each object of the packages into the database: a new one is added, an existing one
	/// (same class and ID) gets the package's values unless keepExisting. Returns the objects
	/// with their status.
	/// </summary>
	public static List<KeyValuePair<IntPtr, Sylenix.DentalDB.ImportStatus>> Import(string[] files, bool keepExisting, Action<int> progress)
	{
		List<CatalogueObject> objects = new List<CatalogueObject>();
		foreach (string file in files)
			objects.AddRange(XDocument.Load(file).Root.Elements().Select(CatalogueDatabase.Read));
		List<KeyValuePair<IntPtr, Sylenix.DentalDB.ImportStatus>> result = new List<KeyValuePair<IntPtr, Sylenix.DentalDB.ImportStatus>>();
		for (int i = 0; i < objects.Count; i++)
		{
			CatalogueObject o = objects[i];
			void* existing = Find(o.ClassName, o.ID);
			Sylenix.DentalDB.ImportStatus status;
			if (existing == null)
			{
				existing = Create(o);
				Add(existing);
				status = Sylenix.DentalDB.ImportStatus.NewObject;
			}
			else if (CatalogueDatabase.Write(Read(existing)).ToString() == CatalogueDatabase.Write(o).ToString())
			{
				status = Sylenix.DentalDB.ImportStatus.ExistingUnchanged;
			}
			else if (keepExisting)
			{
				status = Sylenix.DentalDB.ImportStatus.ExistingNotUpdated;
			}
			else
			{
				void* updated = Create(o);
				foreach (string key in NativeKernel.Keys(existing))
					NativeKernel.Remove(existing, key);
				NativeKernel.Copy(existing, updated);
				status = Sylenix.DentalDB.ImportStatus.ExistingUpdated;
			}
			result.Add(new KeyValuePair<IntPtr, Sylenix.DentalDB.ImportStatus>((IntPtr)existing, status));
			progress?.Invoke((i + 1) * 100 / objects.Count);
		}
		return result;
	}
}
