// Values the kernel keeps for the wrappers under the property's name (read back by
// Properties.GetValue with the same name).

namespace Sylenix.Dental
{
	public partial class Blank
	{
		public unsafe string Name
		{
			get { return DentalKernel.Get<string>(this.Unmanaged(), "Name"); }
			set { DentalKernel.Set(this.Unmanaged(), "Name", value); }
		}
	}

	public sealed partial class BlankColorScheme
	{
		public unsafe string ID
		{
			get { return DentalKernel.Get<string>(this.Unmanaged(), "ID"); }
			set { DentalKernel.Set(this.Unmanaged(), "ID", value); }
		}
	}

	public partial class BlankGeometry
	{
		public unsafe BlankGeometryGroup BelongsToGroup
		{
			get { return DentalKernel.Get<BlankGeometryGroup>(this.Unmanaged(), "BelongsToGroup"); }
			set { DentalKernel.Set(this.Unmanaged(), "BelongsToGroup", value); }
		}
	}

	public sealed partial class Color
	{
		public unsafe string ID
		{
			get { return DentalKernel.Get<string>(this.Unmanaged(), "ID"); }
			set { DentalKernel.Set(this.Unmanaged(), "ID", value); }
		}
	}

	public sealed partial class ConnectorProfile
	{
		public unsafe double Angle
		{
			get { return DentalKernel.Get<double>(this.Unmanaged(), "Angle"); }
			set { DentalKernel.Set(this.Unmanaged(), "Angle", value); }
		}
	}

	public sealed partial class DatabaseComponent
	{
		public unsafe string ID
		{
			get { return DentalKernel.Get<string>(this.Unmanaged(), "ID"); }
			set { DentalKernel.Set(this.Unmanaged(), "ID", value); }
		}
	}

	public sealed partial class DatabaseComponentContentRef
	{
		public unsafe string ObjID
		{
			get { return DentalKernel.Get<string>(this.mpRef, "ObjID"); }
		}
	}

	public partial class FixtureType
	{
		public unsafe string Name
		{
			get { return DentalKernel.Get<string>(this.Unmanaged(), "Name"); }
			set { DentalKernel.Set(this.Unmanaged(), "Name", value); }
		}
	}

	public partial class LSMachineType
	{
		public unsafe string Name
		{
			get { return DentalKernel.Get<string>(this.Unmanaged(), "Name"); }
			set { DentalKernel.Set(this.Unmanaged(), "Name", value); }
		}
	}

	public partial class LSMillHybridProcessType
	{
		public unsafe string Name
		{
			get { return DentalKernel.Get<string>(this.Unmanaged(), "Name"); }
			set { DentalKernel.Set(this.Unmanaged(), "Name", value); }
		}
	}

	public partial class Machinetool
	{
		public unsafe string Name
		{
			get { return DentalKernel.Get<string>(this.Unmanaged(), "Name"); }
			set { DentalKernel.Set(this.Unmanaged(), "Name", value); }
		}
	}

	public partial class MagazineEntry
	{
		public unsafe int Id
		{
			get { return DentalKernel.Get<int>(this.Unmanaged(), "Id"); }
			set { DentalKernel.Set(this.Unmanaged(), "Id", value); }
		}

		public unsafe double Length
		{
			get { return DentalKernel.Get<double>(this.Unmanaged(), "Length"); }
			set { DentalKernel.Set(this.Unmanaged(), "Length", value); }
		}

		public unsafe System.TimeSpan MaxLifeTime
		{
			get { return DentalKernel.Get<System.TimeSpan>(this.Unmanaged(), "MaxLifeTime"); }
			set { DentalKernel.Set(this.Unmanaged(), "MaxLifeTime", value); }
		}

		public unsafe uint MaxLifeTimeMinutes
		{
			get { return DentalKernel.Get<uint>(this.Unmanaged(), "MaxLifeTimeMinutes"); }
			set { DentalKernel.Set(this.Unmanaged(), "MaxLifeTimeMinutes", value); }
		}

		public unsafe string Name
		{
			get { return DentalKernel.Get<string>(this.Unmanaged(), "Name"); }
			set { DentalKernel.Set(this.Unmanaged(), "Name", value); }
		}

		public unsafe int Position
		{
			get { return DentalKernel.Get<int>(this.Unmanaged(), "Position"); }
			set { DentalKernel.Set(this.Unmanaged(), "Position", value); }
		}

		public unsafe double Radius
		{
			get { return DentalKernel.Get<double>(this.Unmanaged(), "Radius"); }
			set { DentalKernel.Set(this.Unmanaged(), "Radius", value); }
		}

		public unsafe int Type
		{
			get { return DentalKernel.Get<int>(this.Unmanaged(), "Type"); }
			set { DentalKernel.Set(this.Unmanaged(), "Type", value); }
		}

		public unsafe System.TimeSpan WorkTime
		{
			get { return DentalKernel.Get<System.TimeSpan>(this.Unmanaged(), "WorkTime"); }
			set { DentalKernel.Set(this.Unmanaged(), "WorkTime", value); }
		}

		public unsafe uint WorkTimeMinutes
		{
			get { return DentalKernel.Get<uint>(this.Unmanaged(), "WorkTimeMinutes"); }
			set { DentalKernel.Set(this.Unmanaged(), "WorkTimeMinutes", value); }
		}
	}

	public sealed partial class Material
	{
		public unsafe Material BelongsToGroup
		{
			get { return DentalKernel.Get<Material>(this.Unmanaged(), "BelongsToGroup"); }
			set { DentalKernel.Set(this.Unmanaged(), "BelongsToGroup", value); }
		}
	}

	public sealed partial class MillMachineAPI
	{
		public unsafe string InterfaceName
		{
			get { return DentalKernel.Get<string>(this.Unmanaged(), "InterfaceName"); }
			set { DentalKernel.Set(this.Unmanaged(), "InterfaceName", value); }
		}
	}

	public sealed partial class MillStrategyJob
	{
		public unsafe string Name
		{
			get { return DentalKernel.Get<string>(this.Unmanaged(), "Name"); }
			set { DentalKernel.Set(this.Unmanaged(), "Name", value); }
		}
	}

	public sealed partial class MillStrategyProfile
	{
		public unsafe string Name
		{
			get { return DentalKernel.Get<string>(this.Unmanaged(), "Name"); }
			set { DentalKernel.Set(this.Unmanaged(), "Name", value); }
		}
	}

	public partial class NcJobInfo
	{
		/// <summary>
		/// The NC file of the job; empty until the kernel wrote one.
		/// </summary>
		public unsafe string Ncfile
		{
			get { return DentalKernel.Get<string>(this.mpInfo, "Ncfile") ?? string.Empty; }
		}
	}

	public sealed partial class NestedPart
	{
		public unsafe Part Part
		{
			get { return DentalKernel.Get<Part>(this.Unmanaged(), "Part"); }
			set { DentalKernel.Set(this.Unmanaged(), "Part", value); }
		}
	}

	public sealed partial class PartType
	{
		public string LocString => Module1.partType_displayString(mPartTypeVal);

		public string StringID => Module1.partType_identifier(mPartTypeVal);
	}

	public partial class ScrewChannelThread
	{
		public unsafe string Name
		{
			get { return DentalKernel.Get<string>(this.Unmanaged(), "Name"); }
			set { DentalKernel.Set(this.Unmanaged(), "Name", value); }
		}
	}

	public sealed partial class SLMSupportStructureGenerationSinglePartProfile
	{
		public unsafe int AlgoType
		{
			get { return DentalKernel.Get<int>(this.Unmanaged(), "AlgoType"); }
			set { DentalKernel.Set(this.Unmanaged(), "AlgoType", value); }
		}

		public unsafe double BarDiameter
		{
			get { return DentalKernel.Get<double>(this.Unmanaged(), "BarDiameter"); }
			set { DentalKernel.Set(this.Unmanaged(), "BarDiameter", value); }
		}

		public unsafe double BarDistance
		{
			get { return DentalKernel.Get<double>(this.Unmanaged(), "BarDistance"); }
			set { DentalKernel.Set(this.Unmanaged(), "BarDistance", value); }
		}

		public unsafe double BarZOffset
		{
			get { return DentalKernel.Get<double>(this.Unmanaged(), "BarZOffset"); }
			set { DentalKernel.Set(this.Unmanaged(), "BarZOffset", value); }
		}

		public unsafe double BorderLength
		{
			get { return DentalKernel.Get<double>(this.Unmanaged(), "BorderLength"); }
			set { DentalKernel.Set(this.Unmanaged(), "BorderLength", value); }
		}

		public unsafe double ConDiameter
		{
			get { return DentalKernel.Get<double>(this.Unmanaged(), "ConDiameter"); }
			set { DentalKernel.Set(this.Unmanaged(), "ConDiameter", value); }
		}

		public unsafe double ConGoInside
		{
			get { return DentalKernel.Get<double>(this.Unmanaged(), "ConGoInside"); }
			set { DentalKernel.Set(this.Unmanaged(), "ConGoInside", value); }
		}

		public unsafe double ConHighness
		{
			get { return DentalKernel.Get<double>(this.Unmanaged(), "ConHighness"); }
			set { DentalKernel.Set(this.Unmanaged(), "ConHighness", value); }
		}

		public unsafe double DistToPrep
		{
			get { return DentalKernel.Get<double>(this.Unmanaged(), "DistToPrep"); }
			set { DentalKernel.Set(this.Unmanaged(), "DistToPrep", value); }
		}

		public unsafe double InnerDistance
		{
			get { return DentalKernel.Get<double>(this.Unmanaged(), "InnerDistance"); }
			set { DentalKernel.Set(this.Unmanaged(), "InnerDistance", value); }
		}

		public unsafe double MaximumAngle
		{
			get { return DentalKernel.Get<double>(this.Unmanaged(), "MaximumAngle"); }
			set { DentalKernel.Set(this.Unmanaged(), "MaximumAngle", value); }
		}

		public unsafe double MinimalDistance
		{
			get { return DentalKernel.Get<double>(this.Unmanaged(), "MinimalDistance"); }
			set { DentalKernel.Set(this.Unmanaged(), "MinimalDistance", value); }
		}

		public unsafe double PinDiameter
		{
			get { return DentalKernel.Get<double>(this.Unmanaged(), "PinDiameter"); }
			set { DentalKernel.Set(this.Unmanaged(), "PinDiameter", value); }
		}

		public unsafe double PinSegmentAngle
		{
			get { return DentalKernel.Get<double>(this.Unmanaged(), "PinSegmentAngle"); }
			set { DentalKernel.Set(this.Unmanaged(), "PinSegmentAngle", value); }
		}

		public unsafe double SafetyOffset
		{
			get { return DentalKernel.Get<double>(this.Unmanaged(), "SafetyOffset"); }
			set { DentalKernel.Set(this.Unmanaged(), "SafetyOffset", value); }
		}

		public unsafe Sylenix.Dental.IPartType Type
		{
			get { return DentalKernel.Get<Sylenix.Dental.IPartType>(this.Unmanaged(), "Type"); }
			set { DentalKernel.Set(this.Unmanaged(), "Type", value); }
		}
	}

	public sealed partial class ToolMagazine
	{
		public unsafe string Name
		{
			get { return DentalKernel.Get<string>(this.Unmanaged(), "Name"); }
			set { DentalKernel.Set(this.Unmanaged(), "Name", value); }
		}
	}

	public sealed partial class UserPartType
	{
		public unsafe Sylenix.Dental.PartType BaseType
		{
			get { return DentalKernel.Get<Sylenix.Dental.PartType>(this.Unmanaged(), "BaseType"); }
			set { DentalKernel.Set(this.Unmanaged(), "BaseType", value); }
		}

		public unsafe string InternName
		{
			get { return DentalKernel.Get<string>(this.Unmanaged(), "InternName"); }
			set { DentalKernel.Set(this.Unmanaged(), "InternName", value); }
		}

		public unsafe string LocalName
		{
			get { return DentalKernel.Get<string>(this.Unmanaged(), "LocalName"); }
			set { DentalKernel.Set(this.Unmanaged(), "LocalName", value); }
		}

		public unsafe System.Drawing.Bitmap UserIcon
		{
			get { return DentalKernel.Get<System.Drawing.Bitmap>(this.Unmanaged(), "UserIcon"); }
			set { DentalKernel.Set(this.Unmanaged(), "UserIcon", value); }
		}
	}
}
