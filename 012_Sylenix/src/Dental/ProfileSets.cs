using System.Collections.Generic;

namespace Sylenix.Dental
{
	// The database's profile and catalogue sets: each lists the items of the kernel's one set of
	// its kind (the list "items" of DentalKernel.Singleton(kind)), shared by every set object; the
	// default item is kept with it. The profiles are kept for the running program; SaveAll writes
	// the database, which the kernel stand-in does not hold.

	public partial class SinterFrameProfileSet
	{
		private static unsafe void* set()
		{
			return DentalKernel.Singleton("sinterFrameProfileSet");
		}

		private static unsafe List<SinterFrameProfile> items()
		{
			return NativeKernel.List(set(), "items").ConvertAll(o => (SinterFrameProfile)o);
		}

		public SinterFrameProfile[] GetAll()
		{
			return items().ToArray();
		}

		/// <summary>
		/// The items made for the material.
		/// </summary>
		public unsafe SinterFrameProfile[] GetAll(Material material)
		{
			return items().FindAll(p => DentalKernel.Get<Material>(p.Unmanaged(), "Material") == material).ToArray();
		}

		public void SaveAll()
		{
		}

		public unsafe SinterFrameProfile GetDefaultSinterFrameProfile()
		{
			return DentalKernel.Get<SinterFrameProfile>(set(), "Default");
		}

		public bool IsADefault(SinterFrameProfile profile)
		{
			return profile != null && GetDefaultSinterFrameProfile() == profile;
		}

		public unsafe void SetAsDefault(SinterFrameProfile profile)
		{
			DentalKernel.Set(set(), "Default", profile);
		}

		public unsafe void RemoveAsDefault(SinterFrameProfile profile)
		{
			if (IsADefault(profile))
				DentalKernel.Set(set(), "Default", null);
		}

		public unsafe void RemoveSinterFrameProfile(SinterFrameProfile item)
		{
			if (IsADefault(item))
				DentalKernel.Set(set(), "Default", null);
			DentalKernel.Remove(set(), "items", item);
		}

		public unsafe void AddSinterFrameProfile(SinterFrameProfile item)
		{
			if (item != null && !NativeKernel.List(set(), "items").Contains(item))
				DentalKernel.Add(set(), "items", item);
		}
	}

	public partial class BarProfileSet
	{
		private static unsafe void* set()
		{
			return DentalKernel.Singleton("barProfileSet");
		}

		private static unsafe List<BarProfile> items()
		{
			return NativeKernel.List(set(), "items").ConvertAll(o => (BarProfile)o);
		}

		public BarProfile[] GetAll()
		{
			return items().ToArray();
		}

		public void SaveAll()
		{
		}

		public unsafe BarProfile GetDefaultBarProfile()
		{
			return DentalKernel.Get<BarProfile>(set(), "Default");
		}

		public bool IsADefault(BarProfile profile)
		{
			return profile != null && GetDefaultBarProfile() == profile;
		}

		public unsafe void SetAsDefault(BarProfile profile)
		{
			DentalKernel.Set(set(), "Default", profile);
		}

		public unsafe void RemoveAsDefault(BarProfile profile)
		{
			if (IsADefault(profile))
				DentalKernel.Set(set(), "Default", null);
		}

		public unsafe void RemoveBarProfile(BarProfile item)
		{
			if (IsADefault(item))
				DentalKernel.Set(set(), "Default", null);
			DentalKernel.Remove(set(), "items", item);
		}

		public unsafe void AddBarProfile(BarProfile item)
		{
			if (item != null && !NativeKernel.List(set(), "items").Contains(item))
				DentalKernel.Add(set(), "items", item);
		}
	}

	public partial class LabeledTagProfileSet
	{
		private static unsafe void* set()
		{
			return DentalKernel.Singleton("labeledTagProfileSet");
		}

		private static unsafe List<LabeledTagProfile> items()
		{
			return NativeKernel.List(set(), "items").ConvertAll(o => (LabeledTagProfile)o);
		}

		public LabeledTagProfile[] GetAll()
		{
			return items().ToArray();
		}

		/// <summary>
		/// The items made for the material.
		/// </summary>
		public unsafe LabeledTagProfile[] GetAll(Material material)
		{
			return items().FindAll(p => DentalKernel.Get<Material>(p.Unmanaged(), "Material") == material).ToArray();
		}

		public void SaveAll()
		{
		}

		public unsafe LabeledTagProfile GetDefaultLabeledTagProfile()
		{
			return DentalKernel.Get<LabeledTagProfile>(set(), "Default");
		}

		public bool IsADefault(LabeledTagProfile profile)
		{
			return profile != null && GetDefaultLabeledTagProfile() == profile;
		}

		public unsafe void SetAsDefault(LabeledTagProfile profile)
		{
			DentalKernel.Set(set(), "Default", profile);
		}

		public unsafe void RemoveAsDefault(LabeledTagProfile profile)
		{
			if (IsADefault(profile))
				DentalKernel.Set(set(), "Default", null);
		}

		public unsafe void RemoveLabeledTagProfile(LabeledTagProfile item)
		{
			if (IsADefault(item))
				DentalKernel.Set(set(), "Default", null);
			DentalKernel.Remove(set(), "items", item);
		}
	}

	public partial class SLMSupportStructureProfileSet
	{
		private static unsafe void* set()
		{
			return DentalKernel.Singleton("slmSupportStructureProfileSet");
		}

		private static unsafe List<SLMSupportStructureProfile> items()
		{
			return NativeKernel.List(set(), "items").ConvertAll(o => (SLMSupportStructureProfile)o);
		}

		public SLMSupportStructureProfile[] GetAll()
		{
			return items().ToArray();
		}

		/// <summary>
		/// The items made for the material.
		/// </summary>
		public unsafe SLMSupportStructureProfile[] GetAll(Material material)
		{
			return items().FindAll(p => DentalKernel.Get<Material>(p.Unmanaged(), "Material") == material).ToArray();
		}

		public void SaveAll()
		{
		}

		public unsafe SLMSupportStructureProfile GetDefaultSLMSupportStructureProfile()
		{
			return DentalKernel.Get<SLMSupportStructureProfile>(set(), "Default");
		}

		public bool IsADefault(SLMSupportStructureProfile profile)
		{
			return profile != null && GetDefaultSLMSupportStructureProfile() == profile;
		}

		public unsafe void SetAsDefault(SLMSupportStructureProfile profile)
		{
			DentalKernel.Set(set(), "Default", profile);
		}

		public unsafe void RemoveAsDefault(SLMSupportStructureProfile profile)
		{
			if (IsADefault(profile))
				DentalKernel.Set(set(), "Default", null);
		}

		public unsafe void RemoveSLMSupportStructureProfile(SLMSupportStructureProfile item)
		{
			if (IsADefault(item))
				DentalKernel.Set(set(), "Default", null);
			DentalKernel.Remove(set(), "items", item);
		}
	}

	public partial class CategoryMappingSet
	{
		private static unsafe void* set()
		{
			return DentalKernel.Singleton("categoryMappingSet");
		}

		private static unsafe List<CategoryMapping> items()
		{
			return NativeKernel.List(set(), "items").ConvertAll(o => (CategoryMapping)o);
		}

		public CategoryMapping[] GetAll()
		{
			return items().ToArray();
		}

		public CategoryMapping[] GetAll(CategoryMappingType type)
		{
			return items().FindAll(c => c.Type == type).ToArray();
		}

		public void SaveAll()
		{
		}

		public unsafe void RemoveCategoryMapping(CategoryMapping item)
		{
			DentalKernel.Remove(set(), "items", item);
		}

		public unsafe void AddCategoryMapping(CategoryMapping item)
		{
			if (item != null && !NativeKernel.List(set(), "items").Contains(item))
				DentalKernel.Add(set(), "items", item);
		}
	}

	public partial class BlankColorSchemeSet
	{
		private static unsafe void* set()
		{
			return DentalKernel.Singleton("blankColorSchemeSet");
		}

		private static unsafe List<BlankColorScheme> items()
		{
			return NativeKernel.List(set(), "items").ConvertAll(o => (BlankColorScheme)o);
		}

		public BlankColorScheme[] GetAll()
		{
			return items().ToArray();
		}

		public void SaveAll()
		{
		}

		public unsafe void RemoveBlankColorScheme(BlankColorScheme item)
		{
			DentalKernel.Remove(set(), "items", item);
		}

		public unsafe void AddBlankColorScheme(BlankColorScheme item)
		{
			if (item != null && !NativeKernel.List(set(), "items").Contains(item))
				DentalKernel.Add(set(), "items", item);
		}
	}

	public partial class BlankTypeSet
	{
		private static unsafe void* set()
		{
			return DentalKernel.Singleton("blankTypeSet");
		}

		private static unsafe List<BlankType> items()
		{
			return NativeKernel.List(set(), "items").ConvertAll(o => (BlankType)o);
		}

		public BlankType[] GetAll()
		{
			return items().ToArray();
		}
	}

	public partial class ColorSet
	{
		private static unsafe void* set()
		{
			return DentalKernel.Singleton("colorSet");
		}

		private static unsafe List<Color> items()
		{
			return NativeKernel.List(set(), "items").ConvertAll(o => (Color)o);
		}

		public Color[] GetAll()
		{
			return items().ToArray();
		}
	}

	public partial class BlankGeometryGroupSet
	{
		private static unsafe void* set()
		{
			return DentalKernel.Singleton("blankGeometryGroupSet");
		}

		private static unsafe List<BlankGeometryGroup> items()
		{
			return NativeKernel.List(set(), "items").ConvertAll(o => (BlankGeometryGroup)o);
		}

		public BlankGeometryGroup[] GetAll()
		{
			return items().ToArray();
		}
	}

	public sealed partial class BlankColorScheme
	{
		public unsafe BlankColorSchemeLayer[] GetAllLayers()
		{
			return NativeKernel.List(blankColorScheme(), "layers").ConvertAll(o => (BlankColorSchemeLayer)o).ToArray();
		}

		public unsafe void AddLayer(BlankColorSchemeLayer layer)
		{
			DentalKernel.Add(blankColorScheme(), "layers", layer);
		}

		public unsafe Color[] GetToothColors()
		{
			return NativeKernel.List(blankColorScheme(), "toothColors").ConvertAll(o => (Color)o).ToArray();
		}

		public unsafe void AddToothColor(Color color)
		{
			DentalKernel.Add(blankColorScheme(), "toothColors", color);
		}
	}

	public sealed partial class NestedPart
	{
		public unsafe Connector[] GetConnectors()
		{
			return NativeKernel.List(nestedPart(), "connectors").ConvertAll(o => (Connector)o).ToArray();
		}

		public unsafe uint CountConnectors()
		{
			return (uint)NativeKernel.List(nestedPart(), "connectors").Count;
		}

		public unsafe SinterPin[] GetSinterPins()
		{
			return NativeKernel.List(nestedPart(), "sinterpins").ConvertAll(o => (SinterPin)o).ToArray();
		}

		public unsafe uint CountSinterPins()
		{
			return (uint)NativeKernel.List(nestedPart(), "sinterpins").Count;
		}
	}

	public sealed partial class Part
	{
		public unsafe ScrewChannel[] GetAllScrewChannels()
		{
			return NativeKernel.List(part(), "screwchannels").ConvertAll(o => (ScrewChannel)o).ToArray();
		}

		public unsafe PrepLine[] GetPrepLines()
		{
			return NativeKernel.List(part(), "preplines").ConvertAll(o => (PrepLine)o).ToArray();
		}
	}
}
