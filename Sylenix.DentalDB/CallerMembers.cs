using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Sylenix.DentalBase;
using Sylenix.Geo;

namespace Sylenix.DentalDB
{
	/// <summary>
	/// The wrappers of the database's objects: a native object of class X is wrapped by the
	/// Sylenix.DentalDB type X.
	/// </summary>
	internal static class DatabaseObjects
	{
		public static object Wrap(IntPtr p)
		{
			if (p == IntPtr.Zero)
				return null;
			Type type = typeof(DatabaseObjects).Assembly.GetType("Sylenix.DentalDB." + global::Module1.DbClassOf(p));
			return type == null ? null : Activator.CreateInstance(type, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Public, null, new object[] { p }, null);
		}

		public static T[] All<T>() where T : class
		{
			return global::Module1.DbObjects(typeof(T).Name).Select(p => Wrap(p) as T).Where(o => o != null).ToArray();
		}
	}

	public sealed partial class DatabaseComponent
	{
		internal unsafe DatabaseComponent(IntPtr p) : base((fmdental.propertyObject*)p)
		{
		}

		private unsafe string text(string name) => global::Module1.GetObjectText(this.databaseComponent(), name);

		private unsafe void text(string name, string value) => global::Module1.SetObjectValue(this.databaseComponent(), name, value);

		public string ID => text("ID");

		public new string Name => text("Name");

		public Version Version => Version.TryParse(text("Version"), out Version v) ? v : null;

		public Version MinHdVersion => Version.TryParse(text("MinHdVersion"), out Version v) ? v : null;

		public string Description => text("Description");

		public string VersionDescription => text("VersionDescription");

		public string DownloadPathURL => text("DownloadPathURL");

		public string ComponentXmlURL
		{
			get { return text("ComponentXmlURL"); }
			set { text("ComponentXmlURL", value); }
		}

		public string Shortcut => text("Shortcut");

		/// <summary>
		/// The component this one belongs to (by ID); null for a root component.
		/// </summary>
		public DatabaseComponent Parent
		{
			get
			{
				string id = text("Parent");
				return string.IsNullOrEmpty(id) ? null : new DatabaseComponentSet().GetAll().FirstOrDefault(c => c.ID == id);
			}
		}

		/// <summary>
		/// The password in the form EncryptPassword gives; null when the component is not protected.
		/// </summary>
		public string EncryptedPassword => text("Password");

		public static string EncryptPassword(string password)
		{
			return global::Module1.EncryptPassword(password);
		}

		public unsafe string[] GetEncryptedReleasePasswords()
		{
			return global::Module1.GetReleasePasswords(this.databaseComponent());
		}

		private unsafe DatabaseComponent[] linked(string kind)
		{
			DatabaseComponent[] all = new DatabaseComponentSet().GetAll();
			return global::Module1.DbChildren(this.databaseComponent(), kind)
				.Select(p => global::Module1.GetObjectText((void*)p, "ID"))
				.Select(id => all.FirstOrDefault(c => c.ID == id)).Where(c => c != null).ToArray();
		}

		/// <summary>
		/// The components this one enables.
		/// </summary>
		public DatabaseComponent[] GetEnables() => linked("Enables");

		/// <summary>
		/// The components this one needs installed.
		/// </summary>
		public DatabaseComponent[] GetRequired() => linked("Requires");

		public unsafe DatabaseComponentContentRef[] GetContent()
		{
			return global::Module1.DbChildren(this.databaseComponent(), "Content").Select(p => new DatabaseComponentContentRef((mellanor.dbcompContentRef*)p)).ToArray();
		}
	}

	public sealed partial class DatabaseComponentContentRef
	{
		/// <summary>
		/// The class of the referenced object, e.g. "Machinetool".
		/// </summary>
		public unsafe string ContentClassName => global::Module1.GetObjectText(this.mpRef, "Class");

		/// <summary>
		/// The kind of file of file content (class "FileContent").
		/// </summary>
		public unsafe FileContentType FileType => global::Module1.GetObjectValue<FileContentType>(this.mpRef, "Type");

		public unsafe string ObjID => global::Module1.GetObjectText(this.mpRef, "ID");

		/// <summary>
		/// True when the database holds the referenced object.
		/// </summary>
		public bool CanBindContent
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get { return global::Module1.DbFind(ContentClassName, ObjID) != IntPtr.Zero; }
		}

		/// <summary>
		/// The referenced database object; null when it is not in the database (and, with
		/// throwIfMissing, an exception).
		/// </summary>
		public object BindContent([MarshalAs(UnmanagedType.U1)] bool throwIfMissing)
		{
			object o = DatabaseObjects.Wrap(global::Module1.DbFind(ContentClassName, ObjID));
			if (o == null && throwIfMissing)
				throw new KeyNotFoundException(ContentClassName + " " + ObjID);
			return o;
		}
	}

	public sealed partial class DatabaseComponentSet
	{
		public DatabaseComponent[] GetAll()
		{
			return DatabaseObjects.All<DatabaseComponent>();
		}

		/// <summary>
		/// Removes the component; with removeContent also the database objects it brought.
		/// </summary>
		public unsafe void Remove(DatabaseComponent component, [MarshalAs(UnmanagedType.U1)] bool removeContent)
		{
			if (removeContent)
			{
				foreach (DatabaseComponentContentRef r in component.GetContent())
				{
					IntPtr o = global::Module1.DbFind(r.ContentClassName, r.ObjID);
					if (o != IntPtr.Zero)
					{
						global::Module1.DbRemove((void*)o);
						global::Module1.DbSave(r.ContentClassName);
					}
				}
			}
			global::Module1.DbRemove(component.databaseComponent());
		}

		public void SaveAll()
		{
			global::Module1.DbSave("DatabaseComponent");
		}
	}

	public sealed partial class HDDBExport
	{
		private string mFile;
		private readonly List<IntPtr> mObjects = new List<IntPtr>();

		public HDDBExport() : base(true)
		{
		}

		/// <summary>
		/// Starts a package; an existing file is replaced only with overwrite.
		/// </summary>
		public void OpenFile(string fileName, [MarshalAs(UnmanagedType.U1)] bool overwrite)
		{
			if (!overwrite && System.IO.File.Exists(fileName))
				throw new System.IO.IOException(fileName);
			this.mFile = fileName;
			this.mObjects.Clear();
		}

		/// <summary>
		/// Adds the object; a component brings the objects of its content.
		/// </summary>
		public unsafe void ExportObject(Dental.DomainObject o)
		{
			this.mObjects.Add((IntPtr)o.Unmanaged());
			if (o is DatabaseComponent component)
			{
				foreach (DatabaseComponentContentRef r in component.GetContent())
				{
					IntPtr content = global::Module1.DbFind(r.ContentClassName, r.ObjID);
					if (content != IntPtr.Zero)
						this.mObjects.Add(content);
				}
			}
		}

		public void CloseFile()
		{
			global::Module1.ExportObjects(this.mFile, this.mObjects.ToArray());
			this.mFile = null;
		}
	}

	public sealed partial class HDDBImport
	{
		private KeyValuePair<IntPtr, ImportStatus>[] mImported = new KeyValuePair<IntPtr, ImportStatus>[0];
		private readonly string[] mFiles;

		public HDDBImport(IEnumerable<string> files, ManagedReportProgress reportProgress) : base(true)
		{
			this.mFiles = files.ToArray();
			this.mReportProgress = reportProgress;
		}

		/// <summary>
		/// Takes the packages' objects into the database; with save the changed catalogues are
		/// written, with keepExisting the objects the database holds already keep their values.
		/// </summary>
		public void ImportObjects([MarshalAs(UnmanagedType.U1)] bool save, [MarshalAs(UnmanagedType.U1)] bool keepExisting = false)
		{
			this.mImported = global::Module1.ImportObjects(this.mFiles, keepExisting, this.reportProgress);
			if (save)
			{
				foreach (string className in this.mImported.Select(i => global::Module1.DbClassOf(i.Key)).Distinct())
					global::Module1.DbSave(className);
			}
		}

		public uint NrOfImportedObjects() => (uint)this.mImported.Length;

		public object ImportedObjectAt(uint index) => DatabaseObjects.Wrap(this.mImported[index].Key);

		public ImportStatus ImportedStatusAt(uint index) => this.mImported[index].Value;
	}

	public sealed partial class UpdateCenterApp
	{
		public UpdateCenterApp(string appId) : base(appId)
		{
		}

		private unsafe void setupObserver()
		{
			this.mpObserver = (updateCenterAppObserver*)global::Module1.AddObserver(this.Unmanaged(), new Action<string>(e =>
			{
				if (e == "finalizeLoadAppSettings")
					this.raise_FinalizeLoadAppSettings(this);
			}));
		}

		private unsafe void checkObserverRequired()
		{
			if (this.mpFinalizeLoadAppSettings != null || this.mpObserver == null)
				return;
			global::Module1.RemoveObserver(this.Unmanaged(), this.mpObserver);
			this.mpObserver = null;
		}
	}

	public sealed partial class ComponentAdminApp
	{
		private unsafe void setupObserver()
		{
			this.mpObserver = (componentAdminAppObserver*)global::Module1.AddObserver(this.Unmanaged(), new Action<string>(e =>
			{
				if (e == "databaseLoaded")
					this.raise_DatabaseLoaded(this);
			}));
		}

		private unsafe void checkObserverRequired()
		{
			if (this.mpDatabaseLoaded != null || this.mpObserver == null)
				return;
			global::Module1.RemoveObserver(this.Unmanaged(), this.mpObserver);
			this.mpObserver = null;
		}
	}

	public sealed partial class Machinetool
	{
		internal unsafe Machinetool(IntPtr p) : base((fmdental.domainObject*)p)
		{
		}

		/// <summary>
		/// The class name under which components refer to machines, lower case as callers compare it.
		/// </summary>
		public static string ClassName => "machinetool";

		public unsafe string ID => global::Module1.GetObjectText(this.Unmanaged(), "ID");

		public unsafe string Name => global::Module1.GetObjectText(this.Unmanaged(), "Name");

		/// <summary>
		/// The machine's folder under the machine tools path.
		/// </summary>
		public unsafe string OmaPath => System.IO.Path.Combine(MachinetoolSet.MachineToolsPath, global::Module1.GetObjectText(this.Unmanaged(), "OmaPath") ?? string.Empty);
	}

	public sealed partial class MachinetoolSet
	{
		/// <summary>
		/// The machine definitions (Mdf) folder beside the database.
		/// </summary>
		public static string MachineToolsPath => global::Module1.MachineToolsPath();
	}
}
