using System.Collections.Generic;

namespace Sylenix.Dental
{
	// The database sets: each lists the items the kernel keeps in its one set of that kind (the
	// list "items" of DentalKernel.Singleton(kind)). The kernel stand-in starts them empty.

	public partial class BlankGeometrySet
	{
		public unsafe BlankGeometry[] GetAll()
		{
			return NativeKernel.List(DentalKernel.Singleton("blankGeometrySet"), "items").ConvertAll(o => (BlankGeometry)o).ToArray();
		}
	}

	public sealed partial class MaterialSet
	{
		public unsafe Material[] GetAll()
		{
			return NativeKernel.List(DentalKernel.Singleton("materialSet"), "items").ConvertAll(o => (Material)o).ToArray();
		}
	}

	public sealed partial class ToolSet
	{
		/// <summary>
		/// The tools of the model's machine; a magazine position below 0 (-10) takes every tool.
		/// </summary>
		public unsafe Tool[] GetAll(DomainModel model, int position)
		{
			List<object> tools = NativeKernel.List(DentalKernel.Singleton("toolSet"), "items");
			return tools.ConvertAll(o => (Tool)o).FindAll(t => position < 0 || DentalKernel.Get<int>(t.Unmanaged(), "Position") == position).ToArray();
		}
	}

	public sealed partial class MillStrategyProfileSet
	{
		public MillStrategyProfile[] GetAll(ProfileLevel level, IPartType partType)
		{
			return GetAll(level, partType, null, false, false, null);
		}

		/// <summary>
		/// The profiles of the level, for the part type, material and machine tool where given.
		/// </summary>
		public unsafe MillStrategyProfile[] GetAll(ProfileLevel level, IPartType partType, Material material, bool inherited, bool machineSpecific, Machinetool machinetool = null)
		{
			List<object> profiles = NativeKernel.List(DentalKernel.Singleton("millStrategyProfileSet"), "items");
			return profiles.ConvertAll(o => (MillStrategyProfile)o).FindAll(p =>
				DentalKernel.Get<ProfileLevel>(p.Unmanaged(), "Level") == level &&
				(partType == null || partType.EqualsPartType(DentalKernel.Get<IPartType>(p.Unmanaged(), "PartType"))) &&
				(material == null || DentalKernel.Get<Material>(p.Unmanaged(), "Material") == material) &&
				(!machineSpecific || machinetool == null || DentalKernel.Get<Machinetool>(p.Unmanaged(), "Machinetool") == machinetool)).ToArray();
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
