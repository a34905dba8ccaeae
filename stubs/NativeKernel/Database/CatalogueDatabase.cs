/*
 * Stand-in for the native catalogue database (the folder database the kernel loads at start:
 * setting "configdbpath", config/Database/). Own plain format, not the product's: one XML file
 * per catalogue, <Catalogue>.xml, whose root holds one element per object; the element name is
 * the object's class, its attributes are the property values under the property names (ID and
 * Name among them), and child elements are the object's sub-objects (a fixture's slots). Values
 * are typed when read: true/false -> bool, integers -> int, invariant decimals (with a point)
 * -> double, all else a string; enum values are written as their numbers; a reference to another catalogue's
 * object is that object's ID.
 * Shared by the kernel stand-ins of Sylenix.Dental and Sylenix.DentalDB (both build on this one
 * copy through Sylenix.dll):
 *   CatalogueDatabase.DefaultFolder                   config/Database beside bin/
 *   CatalogueDatabase.Load(folder, catalogue)         the objects of <folder>/<catalogue>.xml
 *   CatalogueDatabase.LoadAll(folder)                 every catalogue of the folder, by name
 *   CatalogueDatabase.Save(folder, catalogue, objs)   writes the file back (its root attributes,
 *                                                     the database Version, stay)
 *   CatalogueObject.Fill(obj) / CatalogueObject.From(className, obj)
 *                                                     copy the values into / out of a native
 *                                                     object's NativeKernel values; Fill keeps
 *                                                     each value's text as written under
 *                                                     "text:" + name
 *   CatalogueDatabase.Text(obj, name)                 a value as text: as written when it is
 *                                                     unchanged ("1.0" stays "1.0")
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;

public sealed class CatalogueObject
{
	public CatalogueObject(string className)
	{
		ClassName = className;
	}

	public string ClassName { get; }

	/// <summary>
	/// The property values in file order.
	/// </summary>
	public List<KeyValuePair<string, object>> Values { get; } = new List<KeyValuePair<string, object>>();

	public List<CatalogueObject> Children { get; } = new List<CatalogueObject>();

	/// <summary>
	/// The values' texts as the file holds them.
	/// </summary>
	public Dictionary<string, string> Texts { get; } = new Dictionary<string, string>();

	public string ID => Get<string>("ID");

	public string Name => Get<string>("Name");

	public bool Has(string name) => Values.Any(kv => kv.Key == name);

	public object this[string name]
	{
		get { return Values.FirstOrDefault(kv => kv.Key == name).Value; }
		set
		{
			int i = Values.FindIndex(kv => kv.Key == name);
			if (i < 0)
				Values.Add(new KeyValuePair<string, object>(name, value));
			else
				Values[i] = new KeyValuePair<string, object>(name, value);
		}
	}

	/// <summary>
	/// The value as T: enums from their number or name, numbers and texts converted invariantly.
	/// </summary>
	public T Get<T>(string name, T def = default(T))
	{
		object v = this[name];
		if (v == null)
			return def;
		if (v is T t)
			return t;
		try
		{
			Type type = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
			if (type.IsEnum)
				return (T)(v is string s ? Enum.Parse(type, s, true) : Enum.ToObject(type, Convert.ToInt64(v, CultureInfo.InvariantCulture)));
			return (T)Convert.ChangeType(v, type, CultureInfo.InvariantCulture);
		}
		catch (Exception)
		{
			return def;
		}
	}

	/// <summary>
	/// Keeps every value on the native object under its property name.
	/// </summary>
	public unsafe void Fill(void* obj)
	{
		foreach (KeyValuePair<string, object> kv in Values)
		{
			NativeKernel.Set(obj, kv.Key, kv.Value);
			if (Texts.TryGetValue(kv.Key, out string text))
				NativeKernel.Set(obj, CatalogueDatabase.TextKey + kv.Key, text);
		}
	}

	/// <summary>
	/// An object with the plain values (texts, numbers, bools, enums) kept on the native object.
	/// </summary>
	public static unsafe CatalogueObject From(string className, void* obj)
	{
		CatalogueObject o = new CatalogueObject(className);
		foreach (string key in NativeKernel.Keys(obj))
		{
			object v = NativeKernel.Get<object>(obj, key);
			if (key != "kind" && !key.StartsWith(CatalogueDatabase.TextKey) && (v is string || v is bool || v is Enum || (v != null && v.GetType().IsPrimitive)))
				o[key] = v;
		}
		return o;
	}
}

public static class CatalogueDatabase
{
	public const string TextKey = "text:";

	/// <summary>
	/// The value of the native object as text: the text the catalogue held while the value is
	/// unchanged, else the value written in the catalogue's form.
	/// </summary>
	public static unsafe string Text(void* obj, string name)
	{
		object v = NativeKernel.Get<object>(obj, name);
		if (v == null || v is string)
			return (string)v;
		string text = NativeKernel.Get<string>(obj, TextKey + name);
		return text != null && Equals(Parse(text), v) ? text : Format(v);
	}

	/// <summary>
	/// config/Database beside the bin folder this assembly is installed in.
	/// </summary>
	public static string DefaultFolder =>
		Path.GetFullPath(Path.Combine(Path.GetDirectoryName(typeof(CatalogueDatabase).Assembly.Location), "..", "config", "Database"));

	public static string FileOf(string folder, string catalogue) => Path.Combine(folder, catalogue + ".xml");

	/// <summary>
	/// The objects of one catalogue; none when the folder has no such file.
	/// </summary>
	public static List<CatalogueObject> Load(string folder, string catalogue)
	{
		string file = FileOf(folder, catalogue);
		if (!File.Exists(file))
			return new List<CatalogueObject>();
		return XDocument.Load(file).Root.Elements().Select(Read).ToList();
	}

	public static Dictionary<string, List<CatalogueObject>> LoadAll(string folder)
	{
		Dictionary<string, List<CatalogueObject>> all = new Dictionary<string, List<CatalogueObject>>(StringComparer.OrdinalIgnoreCase);
		if (Directory.Exists(folder))
		{
			foreach (string file in Directory.GetFiles(folder, "*.xml").OrderBy(f => f, StringComparer.Ordinal))
				all[Path.GetFileNameWithoutExtension(file)] = Load(folder, Path.GetFileNameWithoutExtension(file));
		}
		return all;
	}

	/// <summary>
	/// Writes the catalogue; the attributes of the file's root (its Version) stay.
	/// </summary>
	public static void Save(string folder, string catalogue, IEnumerable<CatalogueObject> objects)
	{
		Directory.CreateDirectory(folder);
		string file = FileOf(folder, catalogue);
		IEnumerable<XAttribute> root = File.Exists(file) ? XDocument.Load(file).Root.Attributes().ToList() : new List<XAttribute>();
		new XDocument(new XElement(catalogue, root, objects.Select(Write))).Save(file);
	}

	public static CatalogueObject Read(XElement e)
	{
		CatalogueObject o = new CatalogueObject(e.Name.LocalName);
		foreach (XAttribute a in e.Attributes())
		{
			o[a.Name.LocalName] = Parse(a.Value);
			o.Texts[a.Name.LocalName] = a.Value;
		}
		o.Children.AddRange(e.Elements().Select(Read));
		return o;
	}

	public static XElement Write(CatalogueObject o)
	{
		return new XElement(o.ClassName,
			o.Values.Where(kv => kv.Value != null).Select(kv => new XAttribute(kv.Key, Format(kv.Value))),
			o.Children.Select(Write));
	}

	public static object Parse(string text)
	{
		if (text == "true" || text == "false")
			return text == "true";
		if (int.TryParse(text, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out int i))
			return i;
		if (double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out double d))
			return d;
		return text;
	}

	public static string Format(object value)
	{
		if (value is bool b)
			return b ? "true" : "false";
		if (value is Enum)
			return Convert.ToInt64(value, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
		if (value is double || value is float || value is decimal)
		{
			// a decimal point keeps the value a double when read back
			string s = Convert.ToDouble(value, CultureInfo.InvariantCulture).ToString("R", CultureInfo.InvariantCulture);
			return s.IndexOfAny(new[] { '.', 'E', 'N', 'I' }) < 0 ? s + ".0" : s;
		}
		return Convert.ToString(value, CultureInfo.InvariantCulture);
	}
}
