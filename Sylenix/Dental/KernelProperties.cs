// Values the kernel keeps for the wrappers under the property's name (read back by
// Properties.GetValue with the same name).

namespace Sylenix.Dental
{
	public partial class Blank
	{
		/// <summary>
		/// Each property here is a thin pass-through. The getter calls the kernel's type_name
		/// function and the setter its type_setName counterpart, both with the pointer from
		/// Unmanaged(). No value is cached in the wrapper, so every read calls into the kernel
		/// again.
		/// </summary>
		public unsafe string Name
		{
			get { return veltezo.Module1.blank_name(this.Unmanaged()); }
			// The value goes on unchanged. No null or empty check is made here, so how such a name
			// is handled is left to blank_setName.
			set { veltezo.Module1.blank_setName(this.Unmanaged(), value); }
		}
	}

	public sealed partial class BlankColorScheme
	{
		/// <summary>
		/// ID is a plain string with a public setter, so nothing in this wrapper keeps it unique or
		/// fixed after creation.
		/// </summary>
		public unsafe string ID
		{
			get { return veltezo.Module1.blankColorScheme_iD(this.Unmanaged()); }
			set { veltezo.Module1.blankColorScheme_setID(this.Unmanaged(), value); }
		}
	}

	public partial class BlankGeometry
	{
		/// <summary>
		/// Links the geometry to another object. The getter returns a BlankGeometryGroup from the
		/// kernel, and the setter hands the group object itself over.
		/// </summary>
		public unsafe BlankGeometryGroup BelongsToGroup
		{
			get { return veltezo.Module1.blankGeometry_belongsToGroup(this.Unmanaged()); }
			set { veltezo.Module1.blankGeometry_setBelongsToGroup(this.Unmanaged(), value); }
		}
	}

	public sealed partial class Color
	{
		/// <summary>
		/// Same string pass-through as BlankColorScheme.ID, through color_iD and color_setID.
		/// </summary>
		public unsafe string ID
		{
			get { return veltezo.Module1.color_iD(this.Unmanaged()); }
			set { veltezo.Module1.color_setID(this.Unmanaged(), value); }
		}
	}

	public sealed partial class ConnectorProfile
	{
		/// <summary>
		/// The double passes both ways with no range check or unit conversion in this code.
		/// </summary>
		public unsafe double Angle
		{
			get { return veltezo.Module1.connectorProfile_angle(this.Unmanaged()); }
			set { veltezo.Module1.connectorProfile_setAngle(this.Unmanaged(), value); }
		}
	}

	public sealed partial class DatabaseComponent
	{
		/// <summary>
		/// Same ID pattern, with a setter and no uniqueness check here.
		/// </summary>
		public unsafe string ID
		{
			get { return veltezo.Module1.databaseComponent_iD(this.Unmanaged()); }
			set { veltezo.Module1.databaseComponent_setID(this.Unmanaged(), value); }
		}
	}

	public sealed partial class DatabaseComponentContentRef
	{
		/// <summary>
		/// Read-only. Unlike the other properties, it passes the field mpRef to the kernel instead
		/// of calling Unmanaged().
		/// </summary>
		public unsafe string ObjID
		{
			get { return veltezo.Module1.databaseComponentContentRef_objID(this.mpRef); }
		}
	}

	public partial class FixtureType
	{
		public unsafe string Name
		{
			get { return veltezo.Module1.fixtureType_name(this.Unmanaged()); }
			set { veltezo.Module1.fixtureType_setName(this.Unmanaged(), value); }
		}
	}

	public partial class LSMachineType
	{
		/// <summary>
		/// LSMachine.Name reads this through Type?.Name, so a machine without a type yields null
		/// and makes no call here.
		/// </summary>
		public unsafe string Name
		{
			get { return veltezo.Module1.lsMachineType_name(this.Unmanaged()); }
			set { veltezo.Module1.lsMachineType_setName(this.Unmanaged(), value); }
		}
	}

	public partial class LSMillHybridProcessType
	{
		public unsafe string Name
		{
			get { return veltezo.Module1.lsMillHybridProcessType_name(this.Unmanaged()); }
			set { veltezo.Module1.lsMillHybridProcessType_setName(this.Unmanaged(), value); }
		}
	}

	public partial class Machinetool
	{
		/// <summary>
		/// Machinetool names pass through unchanged, like the other Name properties.
		/// </summary>
		public unsafe string Name
		{
			get { return veltezo.Module1.machinetool_name(this.Unmanaged()); }
			set { veltezo.Module1.machinetool_setName(this.Unmanaged(), value); }
		}
	}

	public partial class MagazineEntry
	{
		/// <summary>
		/// Id and Position are separate ints with separate kernel calls, and this wrapper does not
		/// derive one from the other.
		/// </summary>
		public unsafe int Id
		{
			get { return veltezo.Module1.magazineEntry_id(this.Unmanaged()); }
			set { veltezo.Module1.magazineEntry_setId(this.Unmanaged(), value); }
		}

		public unsafe double Length
		{
			get { return veltezo.Module1.magazineEntry_length(this.Unmanaged()); }
			set { veltezo.Module1.magazineEntry_setLength(this.Unmanaged(), value); }
		}

		/// <summary>
		/// The lifetime is exposed twice, as a TimeSpan here and as a minute count below. Neither
		/// is converted into the other here: each setter calls only its own kernel function, and
		/// any link between them lies with the kernel.
		/// </summary>
		public unsafe System.TimeSpan MaxLifeTime
		{
			get { return veltezo.Module1.magazineEntry_maxLifeTime(this.Unmanaged()); }
			set { veltezo.Module1.magazineEntry_setMaxLifeTime(this.Unmanaged(), value); }
		}

		/// <summary>
		/// A uint cannot carry a negative minute count, whereas the TimeSpan above can be negative
		/// at the type level.
		/// </summary>
		public unsafe uint MaxLifeTimeMinutes
		{
			get { return veltezo.Module1.magazineEntry_maxLifeTimeMinutes(this.Unmanaged()); }
			set { veltezo.Module1.magazineEntry_setMaxLifeTimeMinutes(this.Unmanaged(), value); }
		}

		public unsafe string Name
		{
			get { return veltezo.Module1.magazineEntry_name(this.Unmanaged()); }
			set { veltezo.Module1.magazineEntry_setName(this.Unmanaged(), value); }
		}

		public unsafe int Position
		{
			get { return veltezo.Module1.magazineEntry_position(this.Unmanaged()); }
			set { veltezo.Module1.magazineEntry_setPosition(this.Unmanaged(), value); }
		}

		/// <summary>
		/// Radius and Length are doubles passed on unchanged, and no check here keeps them
		/// positive.
		/// </summary>
		public unsafe double Radius
		{
			get { return veltezo.Module1.magazineEntry_radius(this.Unmanaged()); }
			set { veltezo.Module1.magazineEntry_setRadius(this.Unmanaged(), value); }
		}

		/// <summary>
		/// Type is a plain int, with no enum or range check in this wrapper.
		/// </summary>
		public unsafe int Type
		{
			get { return veltezo.Module1.magazineEntry_type(this.Unmanaged()); }
			set { veltezo.Module1.magazineEntry_setType(this.Unmanaged(), value); }
		}

		/// <summary>
		/// WorkTime and WorkTimeMinutes follow the same two-view pattern as MaxLifeTime and
		/// MaxLifeTimeMinutes, with no conversion here.
		/// </summary>
		public unsafe System.TimeSpan WorkTime
		{
			get { return veltezo.Module1.magazineEntry_workTime(this.Unmanaged()); }
			set { veltezo.Module1.magazineEntry_setWorkTime(this.Unmanaged(), value); }
		}

		public unsafe uint WorkTimeMinutes
		{
			get { return veltezo.Module1.magazineEntry_workTimeMinutes(this.Unmanaged()); }
			set { veltezo.Module1.magazineEntry_setWorkTimeMinutes(this.Unmanaged(), value); }
		}
	}

	public sealed partial class Material
	{
		/// <summary>
		/// The group a material belongs to is itself typed as Material, so a material and its group
		/// share this wrapper and its properties.
		/// </summary>
		public unsafe Material BelongsToGroup
		{
			get { return veltezo.Module1.material_belongsToGroup(this.Unmanaged()); }
			set { veltezo.Module1.material_setBelongsToGroup(this.Unmanaged(), value); }
		}
	}

	public sealed partial class MillMachineAPI
	{
		public unsafe string InterfaceName
		{
			get { return veltezo.Module1.millMachineAPI_interfaceName(this.Unmanaged()); }
			set { veltezo.Module1.millMachineAPI_setInterfaceName(this.Unmanaged(), value); }
		}
	}

	public sealed partial class MillStrategyJob
	{
		public unsafe string Name
		{
			get { return veltezo.Module1.millStrategyJob_name(this.Unmanaged()); }
			set { veltezo.Module1.millStrategyJob_setName(this.Unmanaged(), value); }
		}
	}

	public sealed partial class MillStrategyProfile
	{
		public unsafe string Name
		{
			get { return veltezo.Module1.millStrategyProfile_name(this.Unmanaged()); }
			set { veltezo.Module1.millStrategyProfile_setName(this.Unmanaged(), value); }
		}
	}

	public partial class NcJobInfo
	{
		/// <summary>
		/// The NC file of the job; empty until the kernel wrote one.
		/// </summary>
		public unsafe string Ncfile
		{
			// A null from the kernel becomes string.Empty, so callers can test Length directly.
			// The pointer comes from the field mpInfo, and there is no setter.
			get { return veltezo.Module1.ncJobInfo_ncfile(this.mpInfo) ?? string.Empty; }
		}
	}

	public sealed partial class NestedPart
	{
		public unsafe Part Part
		{
			get { return veltezo.Module1.nestedPart_part(this.Unmanaged()); }
			set { veltezo.Module1.nestedPart_setPart(this.Unmanaged(), value); }
		}
	}

	public sealed partial class PartType
	{
		/// <summary>
		/// These two read from the field mPartTypeVal through Module1, not from a pointer from
		/// Unmanaged(). LocString here returns a plain string, not a LocString object.
		/// </summary>
		public string LocString => Module1.partType_displayString(mPartTypeVal);

		/// <summary>
		/// StringID comes from partType_identifier, apart from the display text above. Both are
		/// read-only and are fetched again on each read.
		/// </summary>
		public string StringID => Module1.partType_identifier(mPartTypeVal);
	}

	public partial class ScrewChannelThread
	{
		/// <summary>
		/// Same name pass-through as the other Name properties, through the screwChannelThread_
		/// functions.
		/// </summary>
		public unsafe string Name
		{
			get { return veltezo.Module1.screwChannelThread_name(this.Unmanaged()); }
			set { veltezo.Module1.screwChannelThread_setName(this.Unmanaged(), value); }
		}
	}

	public sealed partial class SLMSupportStructureGenerationSinglePartProfile
	{
		/// <summary>
		/// AlgoType is an int with no enum or range check here. The profile's settings below are
		/// doubles passed on unchanged.
		/// </summary>
		public unsafe int AlgoType
		{
			get { return veltezo.Module1.slmSupportStructureGenerationSinglePartProfile_algoType(this.Unmanaged()); }
			set { veltezo.Module1.slmSupportStructureGenerationSinglePartProfile_setAlgoType(this.Unmanaged(), value); }
		}

		public unsafe double BarDiameter
		{
			get { return veltezo.Module1.slmSupportStructureGenerationSinglePartProfile_barDiameter(this.Unmanaged()); }
			set { veltezo.Module1.slmSupportStructureGenerationSinglePartProfile_setBarDiameter(this.Unmanaged(), value); }
		}

		public unsafe double BarDistance
		{
			get { return veltezo.Module1.slmSupportStructureGenerationSinglePartProfile_barDistance(this.Unmanaged()); }
			set { veltezo.Module1.slmSupportStructureGenerationSinglePartProfile_setBarDistance(this.Unmanaged(), value); }
		}

		public unsafe double BarZOffset
		{
			get { return veltezo.Module1.slmSupportStructureGenerationSinglePartProfile_barZOffset(this.Unmanaged()); }
			set { veltezo.Module1.slmSupportStructureGenerationSinglePartProfile_setBarZOffset(this.Unmanaged(), value); }
		}

		public unsafe double BorderLength
		{
			get { return veltezo.Module1.slmSupportStructureGenerationSinglePartProfile_borderLength(this.Unmanaged()); }
			set { veltezo.Module1.slmSupportStructureGenerationSinglePartProfile_setBorderLength(this.Unmanaged(), value); }
		}

		public unsafe double ConDiameter
		{
			get { return veltezo.Module1.slmSupportStructureGenerationSinglePartProfile_conDiameter(this.Unmanaged()); }
			set { veltezo.Module1.slmSupportStructureGenerationSinglePartProfile_setConDiameter(this.Unmanaged(), value); }
		}

		public unsafe double ConGoInside
		{
			get { return veltezo.Module1.slmSupportStructureGenerationSinglePartProfile_conGoInside(this.Unmanaged()); }
			set { veltezo.Module1.slmSupportStructureGenerationSinglePartProfile_setConGoInside(this.Unmanaged(), value); }
		}

		public unsafe double ConHighness
		{
			get { return veltezo.Module1.slmSupportStructureGenerationSinglePartProfile_conHighness(this.Unmanaged()); }
			set { veltezo.Module1.slmSupportStructureGenerationSinglePartProfile_setConHighness(this.Unmanaged(), value); }
		}

		public unsafe double DistToPrep
		{
			get { return veltezo.Module1.slmSupportStructureGenerationSinglePartProfile_distToPrep(this.Unmanaged()); }
			set { veltezo.Module1.slmSupportStructureGenerationSinglePartProfile_setDistToPrep(this.Unmanaged(), value); }
		}

		public unsafe double InnerDistance
		{
			get { return veltezo.Module1.slmSupportStructureGenerationSinglePartProfile_innerDistance(this.Unmanaged()); }
			set { veltezo.Module1.slmSupportStructureGenerationSinglePartProfile_setInnerDistance(this.Unmanaged(), value); }
		}

		/// <summary>
		/// MaximumAngle and PinSegmentAngle are passed without unit conversion, so a caller must
		/// use whatever unit the kernel expects.
		/// </summary>
		public unsafe double MaximumAngle
		{
			get { return veltezo.Module1.slmSupportStructureGenerationSinglePartProfile_maximumAngle(this.Unmanaged()); }
			set { veltezo.Module1.slmSupportStructureGenerationSinglePartProfile_setMaximumAngle(this.Unmanaged(), value); }
		}

		public unsafe double MinimalDistance
		{
			get { return veltezo.Module1.slmSupportStructureGenerationSinglePartProfile_minimalDistance(this.Unmanaged()); }
			set { veltezo.Module1.slmSupportStructureGenerationSinglePartProfile_setMinimalDistance(this.Unmanaged(), value); }
		}

		public unsafe double PinDiameter
		{
			get { return veltezo.Module1.slmSupportStructureGenerationSinglePartProfile_pinDiameter(this.Unmanaged()); }
			set { veltezo.Module1.slmSupportStructureGenerationSinglePartProfile_setPinDiameter(this.Unmanaged(), value); }
		}

		public unsafe double PinSegmentAngle
		{
			get { return veltezo.Module1.slmSupportStructureGenerationSinglePartProfile_pinSegmentAngle(this.Unmanaged()); }
			set { veltezo.Module1.slmSupportStructureGenerationSinglePartProfile_setPinSegmentAngle(this.Unmanaged(), value); }
		}

		/// <summary>
		/// SafetyOffset, like DistToPrep and MinimalDistance, has no lower bound enforced in this
		/// code.
		/// </summary>
		public unsafe double SafetyOffset
		{
			get { return veltezo.Module1.slmSupportStructureGenerationSinglePartProfile_safetyOffset(this.Unmanaged()); }
			set { veltezo.Module1.slmSupportStructureGenerationSinglePartProfile_setSafetyOffset(this.Unmanaged(), value); }
		}

		/// <summary>
		/// Typed as the interface IPartType rather than PartType, so any implementer can be stored,
		/// unlike UserPartType.BaseType, which takes a PartType.
		/// </summary>
		public unsafe Sylenix.Dental.IPartType Type
		{
			get { return veltezo.Module1.slmSupportStructureGenerationSinglePartProfile_type(this.Unmanaged()); }
			set { veltezo.Module1.slmSupportStructureGenerationSinglePartProfile_setType(this.Unmanaged(), value); }
		}
	}

	public sealed partial class ToolMagazine
	{
		/// <summary>
		/// ToolMagazine names pass through unchanged, like the other Name properties.
		/// </summary>
		public unsafe string Name
		{
			get { return veltezo.Module1.toolMagazine_name(this.Unmanaged()); }
			set { veltezo.Module1.toolMagazine_setName(this.Unmanaged(), value); }
		}
	}

	public sealed partial class UserPartType
	{
		/// <summary>
		/// Links a user part type to a PartType as its base. The setter hands that object itself to
		/// the kernel.
		/// </summary>
		public unsafe Sylenix.Dental.PartType BaseType
		{
			get { return veltezo.Module1.userPartType_baseType(this.Unmanaged()); }
			set { veltezo.Module1.userPartType_setBaseType(this.Unmanaged(), value); }
		}

		/// <summary>
		/// InternName and LocalName are two separate strings with separate kernel calls, and
		/// neither is derived from the other here.
		/// </summary>
		public unsafe string InternName
		{
			get { return veltezo.Module1.userPartType_internName(this.Unmanaged()); }
			set { veltezo.Module1.userPartType_setInternName(this.Unmanaged(), value); }
		}

		public unsafe string LocalName
		{
			get { return veltezo.Module1.userPartType_localName(this.Unmanaged()); }
			set { veltezo.Module1.userPartType_setLocalName(this.Unmanaged(), value); }
		}

		/// <summary>
		/// The icon is a System.Drawing.Bitmap passed through the same get/set pair as the text
		/// properties.
		/// </summary>
		public unsafe System.Drawing.Bitmap UserIcon
		{
			get { return veltezo.Module1.userPartType_userIcon(this.Unmanaged()); }
			set { veltezo.Module1.userPartType_setUserIcon(this.Unmanaged(), value); }
		}
	}
}
