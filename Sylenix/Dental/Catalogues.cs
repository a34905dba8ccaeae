using System.Collections.Generic;

namespace Sylenix.Dental
{
	// The database sets: each lists the items the kernel keeps in its one set of that kind.

	public partial class BlankGeometrySet
	{
		public unsafe BlankGeometry[] GetAll()
		{
			return veltezo.Module1.blankGeometrySet_items().ConvertAll(o => (BlankGeometry)o).ToArray();
		}
	}

	public sealed partial class MaterialSet
	{
		public unsafe Material[] GetAll()
		{
			return veltezo.Module1.materialSet_items().ConvertAll(o => (Material)o).ToArray();
		}
	}

	public sealed partial class ToolSet
	{
		/// <summary>
		/// The tools of the model's machine; a magazine position below 0 (-10) takes every tool.
		/// </summary>
		public unsafe Tool[] GetAll(DomainModel model, int position)
		{
			List<object> tools = veltezo.Module1.toolSet_items();
			return tools.ConvertAll(o => (Tool)o).FindAll(t => position < 0 || veltezo.Module1.tool_position(t.Unmanaged()) == position).ToArray();
		}
	}

	public sealed partial class MillStrategyProfileSet
	{
		public MillStrategyProfile[] GetAll(ProfileLevel level, IPartType partType)
		{
			return GetAll(level, partType, null, false, false, null);
		}

		/// <summary>
		/// The profiles of the levels (All: every level; inherited: the factory profiles too), for
		/// the part type, material and machine tool where given.
		/// </summary>
		public unsafe MillStrategyProfile[] GetAll(ProfileLevel level, IPartType partType, Material material, bool inherited, bool machineSpecific, Machinetool machinetool = null)
		{
			List<object> profiles = veltezo.Module1.millStrategyProfileSet_items();
			return profiles.ConvertAll(o => (MillStrategyProfile)o).FindAll(p =>
				((level & ProfileLevel.All) != 0 || (veltezo.Module1.profile_level(p.Unmanaged()) & (inherited ? level | ProfileLevel.Base : level)) != 0) &&
				(partType == null || partType.EqualsPartType(veltezo.Module1.profile_partType(p.Unmanaged()))) &&
				(material == null || veltezo.Module1.profile_material(p.Unmanaged())?.ID == material.ID) &&
				(!machineSpecific || machinetool == null || veltezo.Module1.profile_machinetool(p.Unmanaged()) == machinetool)).ToArray();
		}
	}

	public sealed partial class PartTypeSet
	{
		/// <summary>
		/// The predefined part types, with the user's part types when withUserTypes.
		/// </summary>
		public static unsafe PartType[] AllPartTypes(bool withUserTypes)
		{
			return System.Array.ConvertAll(Module1.partTypeSet_values(), PartType.FromPartTypeValue);
		}
	}
}
