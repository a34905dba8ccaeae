/*
 * Each set class reaches the kernel's single set of its kind through a static instance call and
 * keeps no copy of it. A private set() fetches that set, and items() turns the kernel's untyped
 * list into a typed one. The public methods either read through items() or pass set() straight
 * back to the kernel, so every change lands in kernel state and the next read sees it. Where a set
 * keeps a default item, removing an item first clears the default when the item is that default.
 * Add methods skip null and items already present.
 */
using System.Collections.Generic;

namespace Sylenix.Dental
{
	// The database's profile and catalogue sets: each lists the items of the kernel's one set of
	// its kind, shared by every set object; the default item is kept with it.

	public partial class SinterFrameProfileSet
	{
		/// <summary>
		/// The kernel's set is fetched again on every call rather than cached, so each method works
		/// on the set as the kernel holds it at that moment.
		/// </summary>
		private static unsafe void* set()
		{
			return veltezo.Module1.sinterFrameProfileSet_instance();
		}

		/// <summary>
		/// ConvertAll builds a new typed list, so adding to or removing from the result does not
		/// change the set. An element that is not a SinterFrameProfile would make the cast throw
		/// InvalidCastException.
		/// </summary>
		private static unsafe List<SinterFrameProfile> items()
		{
			return veltezo.Module1.sinterFrameProfileSet_items(set()).ConvertAll(o => (SinterFrameProfile)o);
		}

		/// <summary>
		/// Each call returns a fresh array, so changing it does not reach the set. An empty set
		/// gives an empty array.
		/// </summary>
		public SinterFrameProfile[] GetAll()
		{
			return items().ToArray();
		}

		/// <summary>
		/// The items made for the material.
		/// </summary>
		public unsafe SinterFrameProfile[] GetAll(Material material)
		{
			// Keeps the items whose material, as the kernel reports it for the item's unmanaged
			// object, equals the argument under ==. With no match the array is empty.
			return items().FindAll(p => veltezo.Module1.profile_material(p.Unmanaged()) == material).ToArray();
		}

		public void SaveAll()
		{
		}

		public unsafe SinterFrameProfile GetDefaultSinterFrameProfile()
		{
			return veltezo.Module1.sinterFrameProfileSet_default(set());
		}

		/// <summary>
		/// The null check keeps null from counting as the default. Without it, a set with no
		/// default would give null == null and report true for a null profile.
		/// </summary>
		public bool IsADefault(SinterFrameProfile profile)
		{
			return profile != null && GetDefaultSinterFrameProfile() == profile;
		}

		/// <summary>
		/// The profile goes to the kernel as given; whether it belongs to the set is not checked
		/// here.
		/// </summary>
		public unsafe void SetAsDefault(SinterFrameProfile profile)
		{
			veltezo.Module1.sinterFrameProfileSet_setDefault(set(), profile);
		}

		/// <summary>
		/// Clears the default only when the given profile is the current one. Passing any other
		/// profile, or null, leaves the default as it was.
		/// </summary>
		public unsafe void RemoveAsDefault(SinterFrameProfile profile)
		{
			if (IsADefault(profile))
				veltezo.Module1.sinterFrameProfileSet_setDefault(set(), null);
		}

		/// <summary>
		/// The default is cleared before the item is removed, so taking out the default item does
		/// not leave it standing as the default.
		/// </summary>
		public unsafe void RemoveSinterFrameProfile(SinterFrameProfile item)
		{
			if (IsADefault(item))
				veltezo.Module1.sinterFrameProfileSet_setDefault(set(), null);
			veltezo.Module1.sinterFrameProfileSet_removeItems(set(), item);
		}

		/// <summary>
		/// Contains runs on the kernel's raw list and uses the elements' Equals. Adding the same
		/// profile twice therefore adds it once, and a null item is ignored.
		/// </summary>
		public unsafe void AddSinterFrameProfile(SinterFrameProfile item)
		{
			if (item != null && !veltezo.Module1.sinterFrameProfileSet_items(set()).Contains(item))
				veltezo.Module1.sinterFrameProfileSet_addItems(set(), item);
		}
	}

	public partial class BarProfileSet
	{
		/// <summary>
		/// Works like SinterFrameProfileSet, but over the kernel's bar profile set.
		/// </summary>
		private static unsafe void* set()
		{
			return veltezo.Module1.barProfileSet_instance();
		}

		private static unsafe List<BarProfile> items()
		{
			return veltezo.Module1.barProfileSet_items(set()).ConvertAll(o => (BarProfile)o);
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
			return veltezo.Module1.barProfileSet_default(set());
		}

		public bool IsADefault(BarProfile profile)
		{
			return profile != null && GetDefaultBarProfile() == profile;
		}

		public unsafe void SetAsDefault(BarProfile profile)
		{
			veltezo.Module1.barProfileSet_setDefault(set(), profile);
		}

		public unsafe void RemoveAsDefault(BarProfile profile)
		{
			if (IsADefault(profile))
				veltezo.Module1.barProfileSet_setDefault(set(), null);
		}

		/// <summary>
		/// As in SinterFrameProfileSet, the default is cleared before the item leaves the set.
		/// </summary>
		public unsafe void RemoveBarProfile(BarProfile item)
		{
			if (IsADefault(item))
				veltezo.Module1.barProfileSet_setDefault(set(), null);
			veltezo.Module1.barProfileSet_removeItems(set(), item);
		}

		public unsafe void AddBarProfile(BarProfile item)
		{
			if (item != null && !veltezo.Module1.barProfileSet_items(set()).Contains(item))
				veltezo.Module1.barProfileSet_addItems(set(), item);
		}
	}

	public partial class LabeledTagProfileSet
	{
		private static unsafe void* set()
		{
			return veltezo.Module1.labeledTagProfileSet_instance();
		}

		private static unsafe List<LabeledTagProfile> items()
		{
			return veltezo.Module1.labeledTagProfileSet_items(set()).ConvertAll(o => (LabeledTagProfile)o);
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
			// Same material filter as SinterFrameProfileSet.GetAll(Material), over labeled tag
			// profiles.
			return items().FindAll(p => veltezo.Module1.profile_material(p.Unmanaged()) == material).ToArray();
		}

		public void SaveAll()
		{
		}

		public unsafe LabeledTagProfile GetDefaultLabeledTagProfile()
		{
			return veltezo.Module1.labeledTagProfileSet_default(set());
		}

		public bool IsADefault(LabeledTagProfile profile)
		{
			return profile != null && GetDefaultLabeledTagProfile() == profile;
		}

		public unsafe void SetAsDefault(LabeledTagProfile profile)
		{
			veltezo.Module1.labeledTagProfileSet_setDefault(set(), profile);
		}

		public unsafe void RemoveAsDefault(LabeledTagProfile profile)
		{
			if (IsADefault(profile))
				veltezo.Module1.labeledTagProfileSet_setDefault(set(), null);
		}

		/// <summary>
		/// Clears the default first when the item is the default, then removes it.
		/// </summary>
		public unsafe void RemoveLabeledTagProfile(LabeledTagProfile item)
		{
			if (IsADefault(item))
				veltezo.Module1.labeledTagProfileSet_setDefault(set(), null);
			veltezo.Module1.labeledTagProfileSet_removeItems(set(), item);
		}
	}

	public partial class SLMSupportStructureProfileSet
	{
		private static unsafe void* set()
		{
			return veltezo.Module1.slmSupportStructureProfileSet_instance();
		}

		private static unsafe List<SLMSupportStructureProfile> items()
		{
			return veltezo.Module1.slmSupportStructureProfileSet_items(set()).ConvertAll(o => (SLMSupportStructureProfile)o);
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
			// Same material filter, over SLM support structure profiles.
			return items().FindAll(p => veltezo.Module1.profile_material(p.Unmanaged()) == material).ToArray();
		}

		public void SaveAll()
		{
		}

		public unsafe SLMSupportStructureProfile GetDefaultSLMSupportStructureProfile()
		{
			return veltezo.Module1.slmSupportStructureProfileSet_default(set());
		}

		public bool IsADefault(SLMSupportStructureProfile profile)
		{
			return profile != null && GetDefaultSLMSupportStructureProfile() == profile;
		}

		public unsafe void SetAsDefault(SLMSupportStructureProfile profile)
		{
			veltezo.Module1.slmSupportStructureProfileSet_setDefault(set(), profile);
		}

		public unsafe void RemoveAsDefault(SLMSupportStructureProfile profile)
		{
			if (IsADefault(profile))
				veltezo.Module1.slmSupportStructureProfileSet_setDefault(set(), null);
		}

		public unsafe void RemoveSLMSupportStructureProfile(SLMSupportStructureProfile item)
		{
			if (IsADefault(item))
				veltezo.Module1.slmSupportStructureProfileSet_setDefault(set(), null);
			veltezo.Module1.slmSupportStructureProfileSet_removeItems(set(), item);
		}
	}

	public partial class CategoryMappingSet
	{
		private static unsafe void* set()
		{
			return veltezo.Module1.categoryMappingSet_instance();
		}

		private static unsafe List<CategoryMapping> items()
		{
			return veltezo.Module1.categoryMappingSet_items(set()).ConvertAll(o => (CategoryMapping)o);
		}

		public CategoryMapping[] GetAll()
		{
			return items().ToArray();
		}

		/// <summary>
		/// Keeps the mappings whose Type equals the argument; with no match the array is empty.
		/// </summary>
		public CategoryMapping[] GetAll(CategoryMappingType type)
		{
			return items().FindAll(c => c.Type == type).ToArray();
		}

		public void SaveAll()
		{
		}

		/// <summary>
		/// Category mappings have no default here, so removal goes straight to the kernel.
		/// </summary>
		public unsafe void RemoveCategoryMapping(CategoryMapping item)
		{
			veltezo.Module1.categoryMappingSet_removeItems(set(), item);
		}

		/// <summary>
		/// Skips null and mappings already in the set, as the profile sets do.
		/// </summary>
		public unsafe void AddCategoryMapping(CategoryMapping item)
		{
			if (item != null && !veltezo.Module1.categoryMappingSet_items(set()).Contains(item))
				veltezo.Module1.categoryMappingSet_addItems(set(), item);
		}
	}

	public partial class BlankColorSchemeSet
	{
		private static unsafe void* set()
		{
			return veltezo.Module1.blankColorSchemeSet_instance();
		}

		private static unsafe List<BlankColorScheme> items()
		{
			return veltezo.Module1.blankColorSchemeSet_items(set()).ConvertAll(o => (BlankColorScheme)o);
		}

		public BlankColorScheme[] GetAll()
		{
			return items().ToArray();
		}

		public void SaveAll()
		{
		}

		/// <summary>
		/// No default to clear; the item goes straight to the kernel's remove call.
		/// </summary>
		public unsafe void RemoveBlankColorScheme(BlankColorScheme item)
		{
			veltezo.Module1.blankColorSchemeSet_removeItems(set(), item);
		}

		public unsafe void AddBlankColorScheme(BlankColorScheme item)
		{
			if (item != null && !veltezo.Module1.blankColorSchemeSet_items(set()).Contains(item))
				veltezo.Module1.blankColorSchemeSet_addItems(set(), item);
		}
	}

	public partial class BlankTypeSet
	{
		/// <summary>
		/// These catalogue sets offer reading only; GetAll copies the kernel's current items into a
		/// new array.
		/// </summary>
		private static unsafe void* set()
		{
			return veltezo.Module1.blankTypeSet_instance();
		}

		private static unsafe List<BlankType> items()
		{
			return veltezo.Module1.blankTypeSet_items(set()).ConvertAll(o => (BlankType)o);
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
			return veltezo.Module1.colorSet_instance();
		}

		private static unsafe List<Color> items()
		{
			return veltezo.Module1.colorSet_items(set()).ConvertAll(o => (Color)o);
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
			return veltezo.Module1.blankGeometryGroupSet_instance();
		}

		private static unsafe List<BlankGeometryGroup> items()
		{
			return veltezo.Module1.blankGeometryGroupSet_items(set()).ConvertAll(o => (BlankGeometryGroup)o);
		}

		public BlankGeometryGroup[] GetAll()
		{
			return items().ToArray();
		}
	}

	public sealed partial class BlankColorScheme
	{
		/// <summary>
		/// Layers come from this scheme's own kernel object, not from a shared set, so two schemes
		/// have separate layer lists.
		/// </summary>
		public unsafe BlankColorSchemeLayer[] GetAllLayers()
		{
			return veltezo.Module1.blankColorScheme_layers(blankColorScheme()).ConvertAll(o => (BlankColorSchemeLayer)o).ToArray();
		}

		/// <summary>
		/// No null or duplicate check is made here, unlike the Add methods of the sets above.
		/// </summary>
		public unsafe void AddLayer(BlankColorSchemeLayer layer)
		{
			veltezo.Module1.blankColorScheme_addLayers(blankColorScheme(), layer);
		}

		public unsafe Color[] GetToothColors()
		{
			return veltezo.Module1.blankColorScheme_toothColors(blankColorScheme()).ConvertAll(o => (Color)o).ToArray();
		}

		/// <summary>
		/// No null or duplicate check is made here, as with AddLayer.
		/// </summary>
		public unsafe void AddToothColor(Color color)
		{
			veltezo.Module1.blankColorScheme_addToothColors(blankColorScheme(), color);
		}
	}

	public sealed partial class NestedPart
	{
		public unsafe Connector[] GetConnectors()
		{
			return veltezo.Module1.nestedPart_connectors(nestedPart()).ConvertAll(o => (Connector)o).ToArray();
		}

		/// <summary>
		/// Counts the kernel's list directly instead of converting it; the int Count is cast to
		/// uint.
		/// </summary>
		public unsafe uint CountConnectors()
		{
			return (uint)veltezo.Module1.nestedPart_connectors(nestedPart()).Count;
		}

		public unsafe SinterPin[] GetSinterPins()
		{
			return veltezo.Module1.nestedPart_sinterpins(nestedPart()).ConvertAll(o => (SinterPin)o).ToArray();
		}

		public unsafe uint CountSinterPins()
		{
			// Counts the sinter pin list the same way, without building wrappers.
			return (uint)veltezo.Module1.nestedPart_sinterpins(nestedPart()).Count;
		}
	}

	public sealed partial class Part
	{
		public unsafe ScrewChannel[] GetAllScrewChannels()
		{
			// Each call builds a new array of wrappers from the part's kernel list.
			return veltezo.Module1.part_screwchannels(part()).ConvertAll(o => (ScrewChannel)o).ToArray();
		}

		public unsafe PrepLine[] GetPrepLines()
		{
			return veltezo.Module1.part_preplines(part()).ConvertAll(o => (PrepLine)o).ToArray();
		}
	}
}
