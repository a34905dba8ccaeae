/*
 * Stand-in for the native kernel: the project file (*.hdproj), a compound document whose stream
 * "Project" holds the project in an own plain XML form, not the product's, and whose stream
 * "Thumbnail" holds the preview the save is given. A project holds one blank model: its blank
 * (name, blank type ID) and its nested parts, each with its id, its mesh file, its name, its
 * transformations, its values (plain ones, vectors, materials by ID, predefined part types) and
 * its messages. Opening a project replaces the blank model's parts. Projects saved without a
 * name go to the user's Projects folder, which the model database manager lists.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml.Linq;
using OpenMcdf;
using Sylenix.Dental;
using Sylenix.Geo;
using Sylenix.Utils;

namespace veltezo
{
	public unsafe static partial class Module1
	{
		private static string projectsFolder()
		{
			Sylenix.AppBase.Application app = Sylenix.AppBase.Application.Instance;
			return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "SYLENIX", app == null ? string.Empty : app.AppID, "Projects");
		}

		/// <summary>
		/// The file a blank model is saved to when the user gave none: its blank's name in the
		/// user's Projects folder; null without a blank.
		/// </summary>
		public static string blankModel_autoProjectName(void* blankModel)
		{
			Blank blank = DentalKernel.Get<Blank>(blankModel, "Blank");
			string name = blank == null ? null : DentalKernel.Get<string>(blank.Unmanaged(), "Name");
			return string.IsNullOrEmpty(name) ? null : Path.Combine(projectsFolder(), name + ".hdproj");
		}

		/// <summary>
		/// The saved projects: those of the Projects folder and those saved elsewhere while running.
		/// </summary>
		public static string[] modelDatabaseManager_databaseFiles()
		{
			List<object> saved = NativeKernel.List(DentalKernel.Singleton("modelDatabaseManager"), "items");
			IEnumerable<string> files = Directory.Exists(projectsFolder()) ? Directory.GetFiles(projectsFolder(), "*.hdproj") : new string[0];
			return files.Concat(saved.OfType<string>()).Where(File.Exists).Select(Path.GetFullPath).Distinct().OrderBy(f => f).ToArray();
		}

		private static string text(Matrix3d m)
		{
			if (m == null)
				return null;
			Point3d o = m * new Point3d(0, 0, 0);
			Vector3d x = m * new Vector3d(1, 0, 0), y = m * new Vector3d(0, 1, 0), z = m * new Vector3d(0, 0, 1);
			return string.Join(" ", new[] { x.X, x.Y, x.Z, y.X, y.Y, y.Z, z.X, z.Y, z.Z, o.X, o.Y, o.Z }.Select(d => d.ToString("R", CultureInfo.InvariantCulture)));
		}

		private static string text(Vector3d v) => string.Join(" ", new[] { v.X, v.Y, v.Z }.Select(d => d.ToString("R", CultureInfo.InvariantCulture)));

		private static Vector3d vector(string s)
		{
			double[] d = (s ?? "0 0 0").Split(' ').Select(t => double.Parse(t, CultureInfo.InvariantCulture)).ToArray();
			return new Vector3d(d[0], d[1], d[2]);
		}

		private static Matrix3d matrix(string s)
		{
			if (string.IsNullOrEmpty(s))
				return null;
			double[] d = s.Split(' ').Select(t => double.Parse(t, CultureInfo.InvariantCulture)).ToArray();
			return Matrix3d.FromAxes(new Vector3d(d[0], d[1], d[2]), new Vector3d(d[3], d[4], d[5]), new Vector3d(d[6], d[7], d[8]), new Point3d(d[9], d[10], d[11]));
		}

		private static bool plain(object v) => v is string || v is bool || v is int || v is double || v is long || v is Enum;

		/// <summary>
		/// A value as text: a plain value itself, a vector by its coordinates, a material by its ID,
		/// a predefined part type by its value; null for a value kept otherwise.
		/// </summary>
		private static string valueText(object v)
		{
			if (plain(v))
				return Convert.ToString(v is Enum ? Convert.ToInt64(v) : v, CultureInfo.InvariantCulture);
			if (v is Vector3d vector)
				return text(vector);
			if (v is Material material)
				return DentalKernel.Get<string>(material.Unmanaged(), "ID");
			return v is PartType type ? type.TypeValue.ToString(CultureInfo.InvariantCulture) : null;
		}

		/// <summary>
		/// The object's values that read back from text (texts, flags, numbers, vectors, materials,
		/// part types) as Value elements.
		/// </summary>
		private static List<XElement> values(void* p)
		{
			List<XElement> list = new List<XElement>();
			foreach (string key in NativeKernel.Keys(p))
			{
				object v = NativeKernel.Get<object>(p, key);
				if (key != "kind" && valueText(v) != null)
					list.Add(new XElement("Value", new XAttribute("Name", key), new XAttribute("Type", v.GetType().FullName), new XAttribute("Text", valueText(v))));
			}
			return list;
		}

		private static void readValues(XElement e, void* p)
		{
			foreach (XElement v in e.Elements("Value"))
			{
				Type type = Type.GetType((string)v.Attribute("Type")) ?? typeof(Sylenix.Dental.Blank).Assembly.GetType((string)v.Attribute("Type"));
				string t = (string)v.Attribute("Text");
				object value = type == null ? t : type.IsEnum ? Enum.ToObject(type, long.Parse(t, CultureInfo.InvariantCulture))
					: type == typeof(Vector3d) ? vector(t) : type == typeof(Material) ? find(catalogue("materialSet"), t)
					: type == typeof(PartType) ? PartType.FromPartTypeValue(int.Parse(t, CultureInfo.InvariantCulture)) : Convert.ChangeType(t, type, CultureInfo.InvariantCulture);
				NativeKernel.Set(p, (string)v.Attribute("Name"), value);
			}
		}

		private static void writeStream(RootStorage root, string name, byte[] bytes)
		{
			using (CfbStream stream = root.CreateStream(name))
				stream.Write(bytes, 0, bytes.Length);
		}

		/// <summary>
		/// Writes the blank model to the database's file. Unless it is a copy, the blank model is
		/// from now on kept with this database.
		/// </summary>
		public static bool modelDatabase_save(void* database, void* blankModel, string thumbnailFile, bool copy)
		{
			string file = DentalKernel.Get<string>(database, "Filename");
			Blank blank = blankModel == null ? null : DentalKernel.Get<Blank>(blankModel, "Blank");
			if (string.IsNullOrEmpty(file) || blank == null)
				return false;
			BlankType type = DentalKernel.Get<BlankType>(blank.Unmanaged(), "BlankType");
			XElement project = new XElement("Project",
				new XElement("Blank", new XAttribute("BlankType", (type == null ? null : DentalKernel.Get<string>(type.Unmanaged(), "ID")) ?? string.Empty), values(blank.Unmanaged())));
			foreach (NestedPart np in NativeKernel.List(blankModel, "parts").OfType<NestedPart>())
			{
				Part part = DentalKernel.Get<Part>(np.Unmanaged(), "Part");
				void* p = part.Unmanaged();
				if (!NativeKernel.Has(np.Unmanaged(), "Id"))
					NativeKernel.Set(np.Unmanaged(), "Id", Guid.NewGuid().ToString());
				project.Add(new XElement("NestedPart",
					new XAttribute("Nesting", text(DentalKernel.Get<Matrix3d>(np.Unmanaged(), "NestingTransformation")) ?? string.Empty),
					new XAttribute("Tilt", text(DentalKernel.Get<Matrix3d>(np.Unmanaged(), "TiltTransformation")) ?? string.Empty),
					values(np.Unmanaged()),
					new XElement("Part",
						new XAttribute("Base", text(DentalKernel.Get<Matrix3d>(p, "BaseTransformation")) ?? string.Empty),
						values(p)),
					NativeKernel.List(global::Module1.MessagesOf(np.Unmanaged()), "messages").Cast<object[]>().Select(m => new XElement("Message",
						new XAttribute("Id", m[0]), new XAttribute("Severity", m[2]), ((string)m[1]).Split('|').Last()))));
			}
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(file)));
			using (RootStorage root = RootStorage.Create(file))
			{
				writeStream(root, CompoundDocUtils.ProjectStream, Encoding.UTF8.GetBytes(project.ToString()));
				if (!string.IsNullOrEmpty(thumbnailFile) && File.Exists(thumbnailFile))
					writeStream(root, "Thumbnail", File.ReadAllBytes(thumbnailFile));
			}
			List<object> saved = NativeKernel.List(DentalKernel.Singleton("modelDatabaseManager"), "items");
			if (!saved.Contains(Path.GetFullPath(file)))
				saved.Add(Path.GetFullPath(file));
			if (!copy)
			{
				ModelDatabase db = NativeKernel.GetWrapper(database) as ModelDatabase;
				NativeKernel.Set(blankModel, "ModelDatabase", db);
			}
			return true;
		}

		/// <summary>
		/// Reads the project into the blank model: its blank, and its parts from their mesh files
		/// with their transformations and values. False when the file is not a project.
		/// </summary>
		public static bool modelDatabase_load(void* database, BlankModel blankModel)
		{
			byte[] bytes = CompoundDocUtils.ExtractStream(DentalKernel.Get<string>(database, "Filename"), CompoundDocUtils.ProjectStream);
			XElement project;
			try
			{
				project = XElement.Parse(Encoding.UTF8.GetString(bytes ?? new byte[0]));
			}
			catch (System.Xml.XmlException)
			{
				return false;
			}
			XElement b = project?.Element("Blank");
			BlankType type = catalogue("blankTypeSet").OfType<BlankType>().FirstOrDefault(t => DentalKernel.Get<string>(t.Unmanaged(), "ID") == (string)b?.Attribute("BlankType"));
			if (project.Name != "Project" || type == null)
				return false;
			Blank blank = new Blank(type, null);
			readValues(b, blank.Unmanaged());
			blankModel.SetBlank(blank);
			foreach (NestedPart old in blankModel.GetParts())
				blankModel.DeleteNestedPart(old);
			foreach (XElement e in project.Elements("NestedPart"))
			{
				XElement pe = e.Element("Part");
				Part part = new Part((string)pe.Elements("Value").FirstOrDefault(v => (string)v.Attribute("Name") == "FileName")?.Attribute("Text"));
				readValues(pe, part.Unmanaged());
				NativeKernel.Set(part.Unmanaged(), "BaseTransformation", matrix((string)pe.Attribute("Base")));
				NestedPart np = blankModel.AddPart(part);
				readValues(e, np.Unmanaged());
				foreach (XElement m in e.Elements("Message"))
					NativeKernel.List(global::Module1.MessagesOf(np.Unmanaged()), "messages").Add(new object[] { (string)m.Attribute("Id"), (string)m.Attribute("Id") + "|" + m.Value, (int)m.Attribute("Severity") });
				NativeKernel.Set(np.Unmanaged(), "NestingTransformation", matrix((string)e.Attribute("Nesting")));
				NativeKernel.Set(np.Unmanaged(), "TiltTransformation", matrix((string)e.Attribute("Tilt")));
			}
			NativeKernel.Set(blankModel.Unmanaged(), "ModelDatabase", NativeKernel.GetWrapper(database) as ModelDatabase);
			return true;
		}

		/// <summary>
		/// The preview of the project file (stream "Thumbnail"); null when it has none.
		/// </summary>
		public static System.Drawing.Bitmap modelDatabaseInfo_extractThumbnail(void* p)
		{
			byte[] bytes = CompoundDocUtils.ExtractStream(DentalKernel.Get<string>(p, "DatabaseFile"), "Thumbnail");
			return bytes == null ? null : new System.Drawing.Bitmap(new MemoryStream(bytes));
		}

		/// <summary>
		/// Exports the part's mesh in the format its export script names ("format=stl": binary STL)
		/// as &lt;part name&gt;.stl into the export folder.
		/// </summary>
		public static void partExporter_export(void* p)
		{
			NestedPart np = DentalKernel.Get<NestedPart>(p, "Part");
			string script = DentalKernel.Get<string>(p, "ExportScript"), folder = DentalKernel.Get<string>(p, "ExportFolder");
			Part part = np == null ? null : DentalKernel.Get<Part>(np.Unmanaged(), "Part");
			Mesh3d mesh = part == null ? null : DentalKernel.Get<Mesh3d>(part.Unmanaged(), "Mesh");
			if (mesh == null || string.IsNullOrEmpty(folder) || string.IsNullOrEmpty(script) || !File.Exists(script))
				throw new InvalidOperationException("The part could not be exported.");
			string format = File.ReadAllLines(script).Select(l => l.Trim()).Where(l => l.StartsWith("format=", StringComparison.OrdinalIgnoreCase)).Select(l => l.Substring(7).Trim()).FirstOrDefault();
			if (!string.Equals(format, "stl", StringComparison.OrdinalIgnoreCase))
				throw new InvalidOperationException("The export script names no format the part can be exported in: " + format);
			string name = DentalKernel.Get<string>(part.Unmanaged(), "Name");
			MeshLoader.Write(Path.Combine(folder, (string.IsNullOrEmpty(name) ? "part" : name) + ".stl"), mesh);
		}

		/// <summary>
		/// Writes the project's information file in the calcinfo.xml form: without calculation data
		/// it holds what the project holds, its blank and its parts.
		/// </summary>
		public static bool modelDatabase_writeInfoFile(BlankModel blankModel, string saveName, string originalFile)
		{
			Blank blank = blankModel == null ? null : blankModel.GetBlank();
			if (blank == null || string.IsNullOrEmpty(saveName))
				return false;
			BlankType type = blank_type(blank.Unmanaged());
			BlankGeometry geom = type == null ? null : DentalKernel.Get<BlankGeometry>(type.Unmanaged(), "Geom");
			Material mat = blank_mat(blank.Unmanaged());
			Func<DomainObject, string> name = o => o == null ? string.Empty : DentalKernel.Get<string>(o.Unmanaged(), "Name") ?? string.Empty;
			XElement info = new XElement("calcinfo", new XAttribute("timeStamp", DateTime.Now.ToString("s", CultureInfo.InvariantCulture)),
				new XAttribute("project", originalFile ?? string.Empty),
				new XElement("blank", new XAttribute("index", 0), new XAttribute("fixtureSlotIndex", 0), new XAttribute("name", name(blank)),
					new XAttribute("typeName", name(type)), new XAttribute("geoTypeName", name(geom)), new XAttribute("materialName", name(mat)),
					new XAttribute("height", (type == null ? 0.0 : DentalKernel.Get<double>(type.Unmanaged(), "Height")).ToString(CultureInfo.InvariantCulture))));
			NestedPart[] parts = blankModel.GetParts();
			for (int i = 0; i < parts.Length; i++)
			{
				Part part = DentalKernel.Get<Part>(parts[i].Unmanaged(), "Part");
				info.Add(new XElement("part", new XAttribute("index", i), new XAttribute("blankIndex", 0), new XAttribute("name", name(part))));
			}
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(saveName)));
			new XDocument(info).Save(saveName);
			return true;
		}
	}
}
