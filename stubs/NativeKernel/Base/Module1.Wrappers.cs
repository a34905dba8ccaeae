/*
 * Stand-in for the native kernel: the functions the base wrappers (Utils, AppBase, Dental base)
 * call beside the generated ones: the map from native objects to their managed wrappers, observer
 * registrations, property objects and their infos, messages, the application's settings.
 * Own code over NativeKernel; the keys are those named in NativeKernel.cs.
 */
using System;
using System.Collections.Generic;

internal unsafe partial class Module1
{
	internal static object GetManagedWrapper(void* p) => p == null ? null : NativeKernel.GetWrapper(p);
	internal static void SetManagedWrapper(void* p, object wrapper) => NativeKernel.SetWrapper(p, wrapper);
	internal static void AttachObserver(void* subject, void* observer, object target) => NativeKernel.Observe(subject, observer, target);
	internal static void DetachObserver(void* subject, void* observer) => NativeKernel.Unobserve(subject, observer);

	internal static void FinalizeLoadAppSettings(void* app) => NativeKernel.Notify(app, "finalizeLoadAppSettings");

	internal static string DomainObjectDisplayName(void* p) => NativeKernel.Get<string>(p, "Name", null);

	internal static string[] PropertiesNames(void* p)
	{
		List<string> names = new List<string>();
		foreach (string key in NativeKernel.Keys(p))
		{
			if (key.StartsWith("info:"))
				names.Add(key.Substring(5));
		}
		return names.ToArray();
	}

	internal static fmdental.propertyInfo* PropertiesInfo(void* p, string n) => (fmdental.propertyInfo*)NativeKernel.Get(p, "info:" + n, IntPtr.Zero);

	internal static object PropertiesGetValue(void* p, string n, bool overwrite)
	{
		if (overwrite && NativeKernel.Has(p, "overwrite:" + n))
			return NativeKernel.Get<object>(p, "overwrite:" + n);
		return NativeKernel.Get<object>(p, n);
	}

	/// <summary>
	/// Keeps the value and reports it through FieldChanged.
	/// </summary>
	internal static void PropertiesSetValue(void* p, string n, object o, bool overwrite)
	{
		NativeKernel.Set(p, overwrite ? "overwrite:" + n : n, o);
		NativeKernel.Notify<Sylenix.Dental.DomainObject>(p, d => d.raise_FieldChanged(d, n));
	}

	internal static T PropertyInfoValue<T>(fmdental.propertyInfo* info, string key, T def) => NativeKernel.Get(info, key, def);

	/// <summary>
	/// Moves the iterator to the next message of the list; false past the last one.
	/// </summary>
	internal static bool ObjectMessagesIteratorNext(fmdental.const_objectMessagesIterator* it, fmdental.objectMessages* messages, out string id, out string idAndDefault, out int severity)
	{
		int index = NativeKernel.Get(it, "index", -1) + 1;
		List<object> list = NativeKernel.List(messages, "messages");
		NativeKernel.Set(it, "index", index);
		id = idAndDefault = null;
		severity = 0;
		if (index >= list.Count)
			return false;
		object[] m = (object[])list[index];
		id = (string)m[0];
		idAndDefault = (string)m[1];
		severity = (int)m[2];
		return true;
	}

	internal static Dictionary<string, string> AppGlobalsUndefinedValues(void* p)
	{
		Dictionary<string, string> values = NativeKernel.Get<Dictionary<string, string>>(p, "undefinedValues");
		if (values == null)
			NativeKernel.Set(p, "undefinedValues", values = new Dictionary<string, string>());
		return values;
	}

	/// <summary>
	/// Defines a setting: its info (name, type, default, texts, constant flag) and its value.
	/// </summary>
	internal static void AppGlobalsDefine(void* p, string name, string type, object value, Dictionary<string, string> texts, bool isConstant)
	{
		fmdental.propertyInfo* info = (fmdental.propertyInfo*)@new(160UL);
		NativeKernel.Set(info, "name", name);
		NativeKernel.Set(info, "type", type);
		NativeKernel.Set(info, "default", value);
		foreach (KeyValuePair<string, string> text in texts)
			NativeKernel.Set(info, text.Key, text.Value);
		NativeKernel.Set(info, "isConstant", isConstant);
		NativeKernel.Set(p, "info:" + name, (IntPtr)info);
		NativeKernel.Set(p, name, value);
	}

	internal static void AppGlobalsSetValue(void* p, string name, object value) => NativeKernel.Set(p, name, value);

	internal static string MissingDirectoryDataText(valmebex.missingDirectoryData* p, string name) => NativeKernel.Get(p, name, string.Empty);
	internal static void MissingDirectoryDataSetText(valmebex.missingDirectoryData* p, string name, string value) => NativeKernel.Set(p, name, value);

	internal static string LoggerName(fmlog.logger* p) => NativeKernel.Get(p, "name", string.Empty);
	internal static void LoggerSetName(fmlog.logger* p, string name) => NativeKernel.Set(p, "name", name);

	// LocString: the "id|default" text (see cyy), the translation file and the [name] parameters
	internal static string LocStringIdAndDefault(valmebex.locString* p) => NativeKernel.Get(p, "idAndDef", string.Empty);
	internal static string LocStringFile(valmebex.locString* p) => NativeKernel.Get<string>(p, "file");
	internal static void LocStringSetFile(valmebex.locString* p, string file) => NativeKernel.Set(p, "file", file);
	internal static List<KeyValuePair<string, string>> LocStringParameters(valmebex.locString* p) => NativeKernel.List(p, "params").ConvertAll(o => (KeyValuePair<string, string>)o);
	internal static void LocStringInsertParameter(valmebex.locString* p, string name, string value) => NativeKernel.List(p, "params").Add(new KeyValuePair<string, string>(name, value));

	// Licensing: the licence manager of this installation finds no licence; every answer refuses.
	internal static void InitLicensing(void* app, string module) { }
	internal static DateTime LicenseTicketExpiration(void* app) => DateTime.MinValue;
	internal static bool CheckLicense(void* app, string module) => false;

	/// <summary>
	/// The database folder is usable when it is there and none of its catalogue files records a
	/// version (root attribute "Version") newer than the program's.
	/// </summary>
	internal static bool CheckDatabaseVersion(void* app, string folder, string programVersion)
	{
		if (string.IsNullOrEmpty(folder) || !System.IO.Directory.Exists(folder))
			return false;
		Version program;
		if (!Version.TryParse(programVersion, out program))
			return false;
		foreach (string file in System.IO.Directory.GetFiles(folder, "*.xml"))
		{
			try
			{
				System.Xml.XmlDocument doc = new System.Xml.XmlDocument { XmlResolver = null };
				doc.Load(file);
				Version version;
				if (Version.TryParse(doc.DocumentElement.GetAttribute("Version"), out version) && version > program)
					return false;
			}
			catch (System.Xml.XmlException)
			{
				return false;
			}
		}
		return true;
	}
}
