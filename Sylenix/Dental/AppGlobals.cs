using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.InteropServices;
using System.Xml;
using Sylenix.Utils;

namespace Sylenix.Dental
{
	/// <summary>
	/// The settings store of the application. Each setting is defined in config/globals.xml
	/// (name, type, default, texts); the user's values are kept in a settings.xml of elements named
	/// after the settings. Values not defined there are kept as strings ("undefined values").
	/// </summary>
	public sealed partial class AppGlobals
	{
		private static AppGlobals sInstance;

		private unsafe AppGlobals(fmdental.appGlobals* p) : base((fmdental.propertyObject*)p)
		{
		}

		/// <summary>
		/// The settings of the running application; null before its class model is initialized.
		/// </summary>
		public static AppGlobals Instance()
		{
			return sInstance;
		}

		/// <summary>
		/// False without settings or when the value is not a T.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public static bool TryGetValueFrom<T>(AppGlobals globals, string name, out T value)
		{
			object o = globals?.GetValue(name);
			value = o is T ? (T)o : default(T);
			return o is T;
		}

		public unsafe fmdental.appGlobals* appGlobals()
		{
			return (fmdental.appGlobals*)this.Unmanaged();
		}

		private unsafe Dictionary<string, string> undefinedValues()
		{
			return Module1.AppGlobalsUndefinedValues(this.Unmanaged());
		}

		/// <summary>
		/// Keeps a value no definition names; false for a defined name.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public bool SetUndefinedValue(string key, string value)
		{
			if (string.IsNullOrEmpty(key) || this.GetInfo(key) != null)
				return false;
			this.undefinedValues()[key] = value;
			return true;
		}

		public void RemoveUndefinedValue(string key)
		{
			this.undefinedValues().Remove(key);
		}

		/// <summary>
		/// A string given for a typed setting (e.g. from the command line) is converted to its type;
		/// a value that does not convert is not accepted.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public override bool SetValue(string n, object o, [MarshalAs(UnmanagedType.U1)] bool overwrite, [MarshalAs(UnmanagedType.U1)] bool inherited)
		{
			PropertyInfo info = this.GetInfo(n);
			if (info != null && o is string && info.Type != "string")
			{
				o = parse(info.Type, (string)o);
				if (o == null)
					return false;
			}
			return base.SetValue(n, o, overwrite, inherited);
		}

		private static object parse(string type, string text)
		{
			CultureInfo ci = CultureInfo.InvariantCulture;
			switch (type)
			{
				case "int":
					int i;
					return int.TryParse(text, NumberStyles.Integer, ci, out i) ? (object)i : null;
				case "float":
					float f;
					return float.TryParse(text, NumberStyles.Float, ci, out f) ? (object)f : null;
				case "double":
					double d;
					return double.TryParse(text, NumberStyles.Float, ci, out d) ? (object)d : null;
				case "bool":
					bool b;
					return bool.TryParse(text, out b) ? (object)b : null;
				case "date":
					DateTime t;
					return DateTime.TryParse(text, ci, DateTimeStyles.RoundtripKind, out t) ? (object)t : null;
				case "color":
					string[] rgb = text.Split(',');
					byte r, g, bl;
					if (rgb.Length == 3 && byte.TryParse(rgb[0], out r) && byte.TryParse(rgb[1], out g) && byte.TryParse(rgb[2], out bl))
						return new RgbColor(r, g, bl);
					return null;
				default:
					return text;
			}
		}

		private static string format(object value)
		{
			if (value is DateTime)
				return ((DateTime)value).ToString("o", CultureInfo.InvariantCulture);
			if (value is bool)
				return (bool)value ? "true" : "false";
			RgbColor color = value as RgbColor;
			if (color != null)
				return color.Red + "," + color.Green + "," + color.Blue;
			return Convert.ToString(value, CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// Builds the settings from their definitions; a relative directory or url default is taken
		/// from the config folder.
		/// </summary>
		internal static unsafe AppGlobals Create(string definitionsFile)
		{
			XmlDocument doc = new XmlDocument();
			doc.XmlResolver = null;
			doc.Load(definitionsFile);
			AppGlobals globals = new AppGlobals((fmdental.appGlobals*)Module1.@new(8UL));
			foreach (XmlElement e in doc.DocumentElement.GetElementsByTagName("setting"))
			{
				string name = e.GetAttribute("name");
				string type = e.HasAttribute("type") ? e.GetAttribute("type") : "string";
				string text = e.InnerText;
				if ((e.GetAttribute("customType") == "directory" || e.GetAttribute("customType") == "file") && text.Length > 0 && !Path.IsPathRooted(text))
					text = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(definitionsFile), text));
				// a relative url names a file or folder of the config folder (a file URL)
				if (e.GetAttribute("customType") == "url" && text.Length > 0 && !Uri.IsWellFormedUriString(text, UriKind.Absolute))
					text = new Uri(Path.GetFullPath(Path.Combine(Path.GetDirectoryName(definitionsFile), text))).AbsoluteUri.TrimEnd('/') + (text.EndsWith("/") ? "/" : string.Empty);
				object value = parse(type, text);
				if (value == null)
					throw new FormatException(definitionsFile + ": " + name);
				Dictionary<string, string> texts = new Dictionary<string, string>();
				foreach (string key in new[] { "customType", "label", "description", "category", "unit" })
				{
					if (e.HasAttribute(key))
						texts[key] = e.GetAttribute(key);
				}
				Module1.AppGlobalsDefine(globals.Unmanaged(), name, type, value, texts, e.GetAttribute("constant") == "true");
			}
			sInstance = globals;
			return globals;
		}

		/// <summary>
		/// Reads the user's values; throws when the file is not a readable settings file.
		/// </summary>
		internal unsafe void Load(string file)
		{
			XmlDocument doc = new XmlDocument();
			doc.XmlResolver = null;
			doc.Load(file);
			foreach (XmlNode node in doc.DocumentElement.ChildNodes)
			{
				if (!(node is XmlElement))
					continue;
				PropertyInfo info = this.GetInfo(node.Name);
				if (info == null)
					this.undefinedValues()[node.Name] = node.InnerText;
				else if (!info.IsConstant)
				{
					object value = parse(info.Type, node.InnerText);
					if (value == null)
						throw new FormatException(file + ": " + node.Name);
					Module1.AppGlobalsSetValue(this.Unmanaged(), node.Name, value);
				}
			}
		}

		internal void Save(string file)
		{
			XmlDocument doc = new XmlDocument();
			doc.AppendChild(doc.CreateXmlDeclaration("1.0", "utf-8", null));
			XmlElement root = doc.CreateElement("settings");
			doc.AppendChild(root);
			foreach (string name in this.GetProperties())
			{
				if (!this.GetInfo(name).IsConstant)
					root.AppendChild(doc.CreateElement(name)).InnerText = format(this.GetValue(name));
			}
			foreach (KeyValuePair<string, string> kv in this.undefinedValues())
				root.AppendChild(doc.CreateElement(kv.Key)).InnerText = kv.Value ?? string.Empty;
			doc.Save(file);
		}

		internal static void Release()
		{
			if (sInstance != null)
				sInstance.Dispose();
			sInstance = null;
		}
	}
}
