// The native-object accessors of the database wrappers: each returns the native object the
// wrapper holds.

namespace Sylenix.DentalDB
{
	public partial class BlankGeometry
	{
		/// <summary>
		/// Reinterprets the pointer from Unmanaged() as the native blank geometry; the cast is
		/// unchecked, so the result only makes sense when this wrapper was bound to that native
		/// type.
		/// </summary>
		public unsafe mellanor.blankGeometry* blankGeometry()
		{
			return (mellanor.blankGeometry*)this.Unmanaged();
		}
	}

	public partial class BlankGeometryGroup
	{
		/// <summary>
		/// Same address, retyped for the group; nothing is allocated or released, and a wrapper
		/// with no native object gives back whatever Unmanaged() holds.
		/// </summary>
		public unsafe mellanor.blankGeometryGroup* blankGeometryGroup()
		{
			return (mellanor.blankGeometryGroup*)this.Unmanaged();
		}
	}

	public partial class BlankType
	{
		/// <summary>
		/// Typed view for the blank type, following the same unchecked-cast rule.
		/// </summary>
		public unsafe mellanor.blankType* blankType()
		{
			return (mellanor.blankType*)this.Unmanaged();
		}
	}

	public partial class CategoryMapping
	{
		public unsafe mellanor.categoryMapping* categoryMapping()
		{
			return (mellanor.categoryMapping*)this.Unmanaged();
		}
	}

	public partial class ConnectorGenerationBridgePartProfile
	{
		/// <summary>
		/// Each connector generation profile (bridge part, lower denture, single part, upper
		/// denture) gets its own accessor, so callers need no cast of their own.
		/// </summary>
		public unsafe mellanor.connectorGenerationBridgePartProfile* connectorGenerationBridgePartProfile()
		{
			return (mellanor.connectorGenerationBridgePartProfile*)this.Unmanaged();
		}
	}

	public partial class ConnectorGenerationLowerDentureProfile
	{
		public unsafe mellanor.connectorGenerationLowerDentureProfile* connectorGenerationLowerDentureProfile()
		{
			return (mellanor.connectorGenerationLowerDentureProfile*)this.Unmanaged();
		}
	}

	public partial class ConnectorGenerationSinglePartProfile
	{
		public unsafe mellanor.connectorGenerationSinglePartProfile* connectorGenerationSinglePartProfile()
		{
			return (mellanor.connectorGenerationSinglePartProfile*)this.Unmanaged();
		}
	}

	public partial class ConnectorGenerationUpperDentureProfile
	{
		public unsafe mellanor.connectorGenerationUpperDentureProfile* connectorGenerationUpperDentureProfile()
		{
			return (mellanor.connectorGenerationUpperDentureProfile*)this.Unmanaged();
		}
	}

	public partial class ConnectorProfile
	{
		/// <summary>
		/// The general connector profile is a native type of its own, separate from the four
		/// generation profiles above.
		/// </summary>
		public unsafe mellanor.connectorProfile* connectorProfile()
		{
			return (mellanor.connectorProfile*)this.Unmanaged();
		}
	}

	public partial class DatabaseComponent
	{
		/// <summary>
		/// Typed view of the database component, with the same pointer value as Unmanaged().
		/// </summary>
		public unsafe mellanor.databaseComponent* databaseComponent()
		{
			return (mellanor.databaseComponent*)this.Unmanaged();
		}
	}

	public partial class FixtureType
	{
		public unsafe mellanor.fixtureType* fixtureType()
		{
			return (mellanor.fixtureType*)this.Unmanaged();
		}
	}

	public partial class LabeledTagProfile
	{
		public unsafe mellanor.labeledTagProfile* labeledTagProfile()
		{
			return (mellanor.labeledTagProfile*)this.Unmanaged();
		}
	}

	public partial class LSMachineType
	{
		public unsafe mellanor.lsMachineType* lsMachineType()
		{
			return (mellanor.lsMachineType*)this.Unmanaged();
		}
	}

	public partial class MillStrategy
	{
		/// <summary>
		/// MillStrategy's GetProperties, GetInfo, GetValue and SetValue pass this pointer to
		/// Module1, so they all act on the one native object behind this wrapper.
		/// </summary>
		public unsafe mellanor.millStrategy* millStrategy()
		{
			return (mellanor.millStrategy*)this.Unmanaged();
		}
	}

	public partial class PartInformation
	{
		public unsafe mellanor.partInformation* partInformation()
		{
			return (mellanor.partInformation*)this.Unmanaged();
		}
	}

	public partial class SinterFrameProfile
	{
		public unsafe mellanor.sinterFrameProfile* sinterFrameProfile()
		{
			return (mellanor.sinterFrameProfile*)this.Unmanaged();
		}
	}

	public partial class SinterPinProfile
	{
		public unsafe mellanor.sinterPinProfile* sinterPinProfile()
		{
			return (mellanor.sinterPinProfile*)this.Unmanaged();
		}
	}

	public partial class SLMSupportStructureProfile
	{
		public unsafe mellanor.slmSupportStructureProfile* slmSupportStructureProfile()
		{
			return (mellanor.slmSupportStructureProfile*)this.Unmanaged();
		}
	}

	public partial class TagProfile
	{
		public unsafe mellanor.tagProfile* tagProfile()
		{
			return (mellanor.tagProfile*)this.Unmanaged();
		}
	}

	public partial class Tool
	{
		/// <summary>
		/// Tool and ToolMagazine are distinct native types, and this cast would not catch a pointer
		/// of the other kind.
		/// </summary>
		public unsafe mellanor.tool* tool()
		{
			return (mellanor.tool*)this.Unmanaged();
		}
	}

	public partial class ToolMagazine
	{
		public unsafe mellanor.toolMagazine* toolMagazine()
		{
			return (mellanor.toolMagazine*)this.Unmanaged();
		}
	}

	public partial class UpdateCenterApp
	{
		/// <summary>
		/// Typed view of the update-center app object, with the same unchecked cast.
		/// </summary>
		public unsafe mellanor.updateCenterApp* updateCenterApp()
		{
			return (mellanor.updateCenterApp*)this.Unmanaged();
		}
	}

	public partial class UserPartType
	{
		/// <summary>
		/// IsDeleted and SetDeleted in UserPartType hand this pointer to Module1's deletion-flag
		/// calls, so the flag lives on the native object.
		/// </summary>
		public unsafe mellanor.userPartType* userPartType()
		{
			return (mellanor.userPartType*)this.Unmanaged();
		}
	}
}
