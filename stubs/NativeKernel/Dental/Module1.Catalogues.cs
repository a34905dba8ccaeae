/*
 * Stand-in for the native kernel: the catalogue sets of Sylenix.Dental (blank types, blank
 * geometries, materials, milling machines, tools, mill strategies) are read once from the
 * database folder the settings name (configdbpath), in the plain catalogue format of
 * stubs/NativeKernel/Database. Each object keeps its values under the property names; references
 * by ID become the referenced wrappers (a blank type's Geom and Mat, a profile's Material). The
 * default support-structure and labeled-tag parameters come from its DefaultParams catalogue.
 */
using System;
using System.Collections.Generic;
using Sylenix.Dental;
using Sylenix.Geo;

namespace veltezo
{
	public unsafe static partial class Module1
	{
		private static string catalogueFolder()
		{
			string configured = Sylenix.Dental.AppGlobals.Instance()?.GetValue("configdbpath") as string;
			return string.IsNullOrEmpty(configured) ? CatalogueDatabase.DefaultFolder : configured;
		}

		/// <summary>
		/// The items of the one set of a kind; a catalogue set reads its file the first time.
		/// </summary>
		internal static List<object> catalogue(string set)
		{
			void* s = DentalKernel.Singleton(set);
			List<object> items = NativeKernel.List(s, "items");
			if (NativeKernel.Has(s, "loaded"))
				return items;
			NativeKernel.Set(s, "loaded", true);
			switch (set)
			{
				case "materialSet": load<Material>(items, "Materials", "material"); break;
				case "blankGeometrySet": load<BlankGeometry>(items, "BlankGeometries", "blankGeometry"); break;
				case "blankTypeSet": load<BlankType>(items, "BlankTypes", "blankType"); break;
				case "machinetoolSet": load<Machinetool>(items, "Machinetools", "machinetool"); break;
				case "toolSet": load<Tool>(items, "Tools", "tool"); break;
				case "fixtureTypeSet": load<FixtureType>(items, "FixtureTypes", "fixtureType"); break;
				case "millStrategyProfileSet": load(items, "MillStrategies", profile); break;
			}
			return items;
		}

		/// <summary>
		/// The parameters set last; until one is set, those of the database folder's DefaultParams
		/// catalogue, one element named by the parameter class with its values by property name.
		/// </summary>
		internal static T defaultParams<T>(string singleton) where T : class, new()
		{
			void* s = DentalKernel.Singleton(singleton);
			if (NativeKernel.Has(s, "DefaultParams"))
				return DentalKernel.Get<T>(s, "DefaultParams");
			T values = new T();
			foreach (CatalogueObject o in CatalogueDatabase.Load(catalogueFolder(), "DefaultParams"))
			{
				if (o.ClassName != typeof(T).Name)
					continue;
				foreach (KeyValuePair<string, object> value in o.Values)
				{
					System.Reflection.PropertyInfo property = typeof(T).GetProperty(value.Key);
					property?.SetValue(values, Convert.ChangeType(value.Value, property.PropertyType, System.Globalization.CultureInfo.InvariantCulture));
				}
			}
			DentalKernel.Set(s, "DefaultParams", values);
			return values;
		}

		private static void load<T>(List<object> items, string file, string kind) where T : DomainObject, new()
		{
			load(items, file, o => DomainObject.CreateNative<T>(kind));
		}

		private static void load(List<object> items, string file, Func<CatalogueObject, Sylenix.Utils.WrappedUnmanaged> create)
		{
			if (!System.IO.File.Exists(CatalogueDatabase.FileOf(catalogueFolder(), file)))
				return;
			foreach (CatalogueObject o in CatalogueDatabase.Load(catalogueFolder(), file))
			{
				Sylenix.Utils.WrappedUnmanaged obj = create(o);
				o.Fill(obj.Unmanaged());
				void* p = obj.Unmanaged();
				if (o.Has("Material"))
					NativeKernel.Set(p, "Material", find(catalogue("materialSet"), o.Get<string>("Material")));
				if (obj is BlankType)
				{
					NativeKernel.Set(p, "Mat", NativeKernel.Get<object>(p, "Material"));
					NativeKernel.Set(p, "Geom", find(catalogue("blankGeometrySet"), o.Get<string>("BlankGeometry")));
				}
				if (o.Has("FixtureType"))
					NativeKernel.Set(p, "FixtureType", find(catalogue("fixtureTypeSet"), o.Get<string>("FixtureType")));
				if (o.Has("Machinetool"))
					NativeKernel.Set(p, "Machinetool", find(catalogue("machinetoolSet"), o.Get<string>("Machinetool")));
				items.Add(obj);
			}
		}

		/// <summary>
		/// A catalogue profile: of the level the entry names, else a factory (Base) profile.
		/// </summary>
		private static MillStrategyProfile profile(CatalogueObject o)
		{
			o["Level"] = o.Get("Level", ProfileLevel.Base);
			return new MillStrategyProfile(o.Name, null, (ProfileLevel)o["Level"], strategy(o));
		}

		/// <summary>
		/// The strategy a catalogue profile assigns: one holding the profile's catalogue values.
		/// </summary>
		private static MillStrategy strategy(CatalogueObject o)
		{
			MillStrategy strategy = DomainObject.CreateNative<MillStrategy>("millStrategy");
			o.Fill(strategy.Unmanaged());
			return strategy;
		}

		private static object find(List<object> items, string id)
		{
			return items.Find(o => o is DomainObject d && d.Unmanaged() != null && DentalKernel.Get<string>(d.Unmanaged(), "ID") == id);
		}

		public static List<object> blankTypeSet_items(void* set) => catalogue("blankTypeSet");

		/// <summary>
		/// Writes the mill strategies back to their catalogue, a referenced material or machine by
		/// its ID as the catalogue holds it.
		/// </summary>
		public static void millStrategyProfileSet_save(void* set)
		{
			List<CatalogueObject> objects = new List<CatalogueObject>();
			foreach (Sylenix.Utils.WrappedUnmanaged profile in catalogue("millStrategyProfileSet"))
			{
				CatalogueObject o = CatalogueObject.From("MillStrategy", profile.Unmanaged());
				foreach (string reference in new[] { "Material", "Machinetool" })
				{
					if (NativeKernel.Get<object>(profile.Unmanaged(), reference) is DomainObject d && d.Unmanaged() != null)
						o[reference] = DentalKernel.Get<string>(d.Unmanaged(), "ID");
				}
				objects.Add(o);
			}
			CatalogueDatabase.Save(catalogueFolder(), "MillStrategies", objects);
		}

		/// <summary>
		/// The model's fixture: one of the fixture type its milling machine holds, made when the
		/// machine is chosen; null without a machine.
		/// </summary>
		public static Fixture domainModel_fixture(void* model)
		{
			Machinetool machine = DentalKernel.Get<Machinetool>(model, "Machinetool");
			FixtureType type = machine == null ? null : DentalKernel.Get<FixtureType>(machine.Unmanaged(), "FixtureType");
			Fixture fixture = DentalKernel.Get<Fixture>(model, "Fixture");
			if (type != null && (fixture == null || DentalKernel.Get<FixtureType>(fixture.Unmanaged(), "Type") != type))
			{
				fixture = DomainObject.CreateNative<Fixture>("fixture");
				NativeKernel.Set(fixture.Unmanaged(), "Type", type);
				NativeKernel.Set(fixture.Unmanaged(), "NrOfSlots", DentalKernel.Get<uint>(type.Unmanaged(), "NrOfSlots"));
				NativeKernel.Set(model, "Fixture", fixture);
			}
			return type == null ? null : fixture;
		}

		// A blank is made of its blank type: its material and geometry are the type's.

		public static BlankType blank_type(void* p) => DentalKernel.Get<BlankType>(p, "BlankType");

		public static Material blank_mat(void* p)
		{
			BlankType type = blank_type(p);
			return type == null ? null : DentalKernel.Get<Material>(type.Unmanaged(), "Mat");
		}

		/// <summary>
		/// A blank is scaled by its material's default scale where the material requires scaling.
		/// </summary>
		private static double blank_scaling(void* p, string axis)
		{
			Material mat = blank_mat(p);
			return mat != null && DentalKernel.Get<bool>(mat.Unmanaged(), "ScalingRequired") ? DentalKernel.Get<double>(mat.Unmanaged(), "DefaultScale" + axis) : 1.0;
		}

		public static double blank_scalingX(void* p) => blank_scaling(p, "X");
		public static double blank_scalingY(void* p) => blank_scaling(p, "Y");
		public static double blank_scalingZ(void* p) => blank_scaling(p, "Z");

		/// <summary>
		/// The blank's box from its geometry: a disc or cylinder of its diameter, a box of its
		/// width and depth, standing on z = 0 with its height.
		/// </summary>
		public static BoundingBox3d blank_boundingBox(void* p) => blankType_boundingBox(blank_type(p));

		private static BoundingBox3d blankType_boundingBox(BlankType type)
		{
			BlankGeometry geom = type == null ? null : DentalKernel.Get<BlankGeometry>(type.Unmanaged(), "Geom");
			if (geom == null)
				return null;
			void* g = geom.Unmanaged();
			double d = DentalKernel.Get<double>(g, "Diameter"), w = DentalKernel.Get<double>(g, "Width"), h = DentalKernel.Get<double>(g, "Height");
			double dx = d > 0 ? d : w, dy = d > 0 ? d : DentalKernel.Get<double>(g, "Depth");
			return new BoundingBox3d(new Point3d(-dx / 2, -dy / 2, 0), new Point3d(dx / 2, dy / 2, h));
		}

		/// <summary>
		/// An export package: the file it is written to and the objects taken in; an existing file
		/// is replaced only with overwrite.
		/// </summary>
		public static void* hDDBExport_openFile(string fileName, bool overwrite)
		{
			if (!overwrite && System.IO.File.Exists(fileName))
				throw new System.IO.IOException(fileName);
			void* p = DentalKernel.New("hDDBExport");
			NativeKernel.Set(p, "File", fileName);
			return p;
		}

		public static bool hDDBExport_exportObject(void* p, Sylenix.Utils.WrappedUnmanaged obj)
		{
			if (p == null || obj == null || obj.Unmanaged() == null)
				return false;
			NativeKernel.List(p, "objects").Add(obj);
			return true;
		}

		/// <summary>
		/// Writes the package: each object in the catalogue format, named after its class.
		/// </summary>
		public static void hDDBExport_closeFile(void* p)
		{
			if (p == null)
				return;
			System.Xml.Linq.XElement package = new System.Xml.Linq.XElement("hddbcomp");
			foreach (Sylenix.Utils.WrappedUnmanaged obj in NativeKernel.List(p, "objects"))
				package.Add(CatalogueDatabase.Write(CatalogueObject.From(obj.GetType().Name, obj.Unmanaged())));
			package.Save(NativeKernel.Get<string>(p, "File", null));
		}
	}
}
