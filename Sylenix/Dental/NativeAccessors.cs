// The native-object accessors of the wrappers: each returns the kernel object the wrapper holds.

namespace Sylenix.Dental
{
	public sealed partial class Bar
	{
		/// <summary>
		/// The cast only reinterprets the pointer from Unmanaged(), so nothing checks that the held
		/// kernel object really is a bar. Each wrapper must therefore be paired with its matching
		/// kernel type.
		/// </summary>
		public unsafe veltezo.bar* bar()
		{
			return (veltezo.bar*)this.Unmanaged();
		}
	}

	public sealed partial class BarProfile
	{
		/// <summary>
		/// The result is a raw pointer, and a raw pointer does not keep the wrapper reachable.
		/// Callers such as NestedPart follow their kernel call with GC.KeepAlive(this) so the
		/// wrapper stays alive until that call returns.
		/// </summary>
		public unsafe veltezo.barProfile* barProfile()
		{
			return (veltezo.barProfile*)this.Unmanaged();
		}
	}

	public sealed partial class BlankColorScheme
	{
		public unsafe veltezo.blankColorScheme* blankColorScheme()
		{
			return (veltezo.blankColorScheme*)this.Unmanaged();
		}
	}

	public sealed partial class BlankColorSchemeLayer
	{
		public unsafe veltezo.blankColorSchemeLayer* blankColorSchemeLayer()
		{
			return (veltezo.blankColorSchemeLayer*)this.Unmanaged();
		}
	}

	public partial class BlankGeometry
	{
		/// <summary>
		/// BlankGeometry is not sealed, so derived wrappers inherit this accessor and also see
		/// their kernel object as a blankGeometry.
		/// </summary>
		public unsafe veltezo.blankGeometry* blankGeometry()
		{
			return (veltezo.blankGeometry*)this.Unmanaged();
		}
	}

	public partial class BlankGeometryGroup
	{
		/// <summary>
		/// BlankGeometryGroup is also unsealed, so its subclasses get the same blankGeometryGroup
		/// view.
		/// </summary>
		public unsafe veltezo.blankGeometryGroup* blankGeometryGroup()
		{
			return (veltezo.blankGeometryGroup*)this.Unmanaged();
		}
	}

	public sealed partial class BlankModel
	{
		/// <summary>
		/// BlankModel and DomainModel both view their kernel object as veltezo.model, so a
		/// parameter typed veltezo.model* accepts the result of either accessor.
		/// </summary>
		public unsafe veltezo.model* model()
		{
			return (veltezo.model*)this.Unmanaged();
		}
	}

	public partial class BlankPresentation
	{
		/// <summary>
		/// The accessor is named after the kernel type, blankPresentation3d, not after the wrapper.
		/// </summary>
		public unsafe veltezo.blankPresentation3d* blankPresentation3d()
		{
			return (veltezo.blankPresentation3d*)this.Unmanaged();
		}
	}

	public sealed partial class BlankType
	{
		public unsafe veltezo.blankType* blankType()
		{
			return (veltezo.blankType*)this.Unmanaged();
		}
	}

	public sealed partial class CalculationMerger
	{
		/// <summary>
		/// CalculationMerger and LaserSinteringProcess cast into the fmdental namespace, while
		/// every other accessor here casts into veltezo.
		/// </summary>
		public unsafe fmdental.calculationMerger* calculationMerger()
		{
			return (fmdental.calculationMerger*)this.Unmanaged();
		}
	}

	public sealed partial class CategoryMapping
	{
		public unsafe veltezo.categoryMapping* categoryMapping()
		{
			return (veltezo.categoryMapping*)this.Unmanaged();
		}
	}

	public sealed partial class Color
	{
		public unsafe veltezo.color* color()
		{
			return (veltezo.color*)this.Unmanaged();
		}
	}

	public sealed partial class Connector
	{
		public unsafe veltezo.connector* connector()
		{
			return (veltezo.connector*)this.Unmanaged();
		}
	}

	public sealed partial class ConnectorGenerationBridgePartProfile
	{
		public unsafe veltezo.connectorGenerationBridgePartProfile* connectorGenerationBridgePartProfile()
		{
			return (veltezo.connectorGenerationBridgePartProfile*)this.Unmanaged();
		}
	}

	public sealed partial class ConnectorGenerationLowerDentureProfile
	{
		public unsafe veltezo.connectorGenerationLowerDentureProfile* connectorGenerationLowerDentureProfile()
		{
			return (veltezo.connectorGenerationLowerDentureProfile*)this.Unmanaged();
		}
	}

	public sealed partial class ConnectorGenerationSinglePartProfile
	{
		public unsafe veltezo.connectorGenerationSinglePartProfile* connectorGenerationSinglePartProfile()
		{
			return (veltezo.connectorGenerationSinglePartProfile*)this.Unmanaged();
		}
	}

	public sealed partial class ConnectorGenerationUpperDentureProfile
	{
		public unsafe veltezo.connectorGenerationUpperDentureProfile* connectorGenerationUpperDentureProfile()
		{
			return (veltezo.connectorGenerationUpperDentureProfile*)this.Unmanaged();
		}
	}

	public sealed partial class ConnectorProfile
	{
		public unsafe veltezo.connectorProfile* connectorProfile()
		{
			return (veltezo.connectorProfile*)this.Unmanaged();
		}
	}

	public sealed partial class DatabaseComponent
	{
		public unsafe veltezo.databaseComponent* databaseComponent()
		{
			return (veltezo.databaseComponent*)this.Unmanaged();
		}
	}

	public partial class DomainModel
	{
		/// <summary>
		/// Unlike the sealed BlankModel, DomainModel can be subclassed, and every subclass shares
		/// this model() accessor.
		/// </summary>
		public unsafe veltezo.model* model()
		{
			return (veltezo.model*)this.Unmanaged();
		}
	}

	public partial class Fixture
	{
		/// <summary>
		/// Fixture and FixtureType are not sealed, so derived wrappers reuse these typed views of
		/// their kernel objects.
		/// </summary>
		public unsafe veltezo.fixture* fixture()
		{
			return (veltezo.fixture*)this.Unmanaged();
		}
	}

	public partial class FixtureType
	{
		public unsafe veltezo.fixtureType* fixtureType()
		{
			return (veltezo.fixtureType*)this.Unmanaged();
		}
	}

	public sealed partial class LabeledTag
	{
		/// <summary>
		/// LabeledTag's kernel type is slmlt, and the accessor carries that name as it stands.
		/// </summary>
		public unsafe veltezo.slmlt* slmlt()
		{
			return (veltezo.slmlt*)this.Unmanaged();
		}
	}

	public sealed partial class LabeledTagProfile
	{
		public unsafe veltezo.labeledTagProfile* labeledTagProfile()
		{
			return (veltezo.labeledTagProfile*)this.Unmanaged();
		}
	}

	public sealed partial class LaserSinteringProcess
	{
		/// <summary>
		/// This is the second fmdental cast, alongside CalculationMerger.
		/// </summary>
		public unsafe fmdental.laserSinteringProcess* laserSinteringProcess()
		{
			return (fmdental.laserSinteringProcess*)this.Unmanaged();
		}
	}

	public partial class LSMachineType
	{
		/// <summary>
		/// LSMachineType is unsealed, so subclasses see their kernel object as an lsMachineType.
		/// </summary>
		public unsafe veltezo.lsMachineType* lsMachineType()
		{
			return (veltezo.lsMachineType*)this.Unmanaged();
		}
	}

	public sealed partial class Material
	{
		public unsafe veltezo.material* material()
		{
			return (veltezo.material*)this.Unmanaged();
		}
	}

	public sealed partial class MillBoundary
	{
		public unsafe veltezo.millBoundary* millBoundary()
		{
			return (veltezo.millBoundary*)this.Unmanaged();
		}
	}

	public sealed partial class MillMachineConnect
	{
		/// <summary>
		/// The accessor is named after the kernel type machineConnect, not after
		/// MillMachineConnect.
		/// </summary>
		public unsafe veltezo.machineConnect* machineConnect()
		{
			return (veltezo.machineConnect*)this.Unmanaged();
		}
	}

	public sealed partial class MillStrategy
	{
		public unsafe veltezo.millStrategy* millStrategy()
		{
			return (veltezo.millStrategy*)this.Unmanaged();
		}
	}

	public partial class MillTemplateJob
	{
		/// <summary>
		/// Hidden in MillTemplateJob dereferences this pointer directly and reads its hidden field,
		/// treating any nonzero value as true.
		/// </summary>
		public unsafe veltezo.millTemplateJob* millTemplateJob()
		{
			return (veltezo.millTemplateJob*)this.Unmanaged();
		}
	}

	public sealed partial class ModelCalculator
	{
		public unsafe veltezo.modelCalculator* modelCalculator()
		{
			return (veltezo.modelCalculator*)this.Unmanaged();
		}
	}

	public sealed partial class NcDatabaseManager
	{
		public unsafe veltezo.ncDatabaseManager* ncDatabaseManager()
		{
			return (veltezo.ncDatabaseManager*)this.Unmanaged();
		}
	}

	public sealed partial class NestedPart
	{
		/// <summary>
		/// NestedPart compares this result with null before calling the kernel in IsTilted, the
		/// user-lock and system-lock getters and setters, GetToolPathsExist and GetInProgress. The
		/// null-guarded getters then return false, the setters do nothing, and
		/// AsynchronousCalculationsFinished reports true. Its other members pass the pointer
		/// straight to the kernel.
		/// </summary>
		public unsafe veltezo.nestedPart* nestedPart()
		{
			return (veltezo.nestedPart*)this.Unmanaged();
		}
	}

	public sealed partial class NestedPartPresentation
	{
		/// <summary>
		/// NestedPartPresentation's kernel type is partPresentation3d, so the accessor names that
		/// type rather than the wrapper.
		/// </summary>
		public unsafe veltezo.partPresentation3d* partPresentation3d()
		{
			return (veltezo.partPresentation3d*)this.Unmanaged();
		}
	}

	public sealed partial class NestInitConditionProperties
	{
		public unsafe veltezo.nestInitConditionProperties* nestInitConditionProperties()
		{
			return (veltezo.nestInitConditionProperties*)this.Unmanaged();
		}
	}

	public partial class PartExporter
	{
		/// <summary>
		/// PartExporter is not sealed, so exporter subclasses share this partExporter view.
		/// </summary>
		public unsafe veltezo.partExporter* partExporter()
		{
			return (veltezo.partExporter*)this.Unmanaged();
		}
	}

	public sealed partial class PartInformation
	{
		public unsafe veltezo.partInformation* partInformation()
		{
			return (veltezo.partInformation*)this.Unmanaged();
		}
	}

	public sealed partial class PartTag
	{
		/// <summary>
		/// PartTag's kernel type is the plain tag.
		/// </summary>
		public unsafe veltezo.tag* tag()
		{
			return (veltezo.tag*)this.Unmanaged();
		}
	}

	public sealed partial class ScrewChannel
	{
		public unsafe veltezo.screwChannel* screwChannel()
		{
			return (veltezo.screwChannel*)this.Unmanaged();
		}
	}

	public partial class ScrewChannelThread
	{
		/// <summary>
		/// ScrewChannelThread is unsealed, unlike ScrewChannel above.
		/// </summary>
		public unsafe veltezo.screwChannelThread* screwChannelThread()
		{
			return (veltezo.screwChannelThread*)this.Unmanaged();
		}
	}

	public sealed partial class SinterFrame
	{
		/// <summary>
		/// SinterFrame maps to the kernel type frame, and the accessor uses that name.
		/// </summary>
		public unsafe veltezo.frame* frame()
		{
			return (veltezo.frame*)this.Unmanaged();
		}
	}

	public partial class SinterFrameProfile
	{
		/// <summary>
		/// SinterFrameProfile is not sealed, so derived profiles inherit this accessor.
		/// </summary>
		public unsafe veltezo.sinterFrameProfile* sinterFrameProfile()
		{
			return (veltezo.sinterFrameProfile*)this.Unmanaged();
		}
	}

	public sealed partial class SinterPin
	{
		/// <summary>
		/// SinterPin maps to the kernel type pin.
		/// </summary>
		public unsafe veltezo.pin* pin()
		{
			return (veltezo.pin*)this.Unmanaged();
		}
	}

	public sealed partial class SinterPinProfile
	{
		public unsafe veltezo.sinterPinProfile* sinterPinProfile()
		{
			return (veltezo.sinterPinProfile*)this.Unmanaged();
		}
	}

	public sealed partial class SLMSupportStructure
	{
		/// <summary>
		/// SLMSupportStructure's kernel type is slmss, and the accessor uses that name as it
		/// stands.
		/// </summary>
		public unsafe veltezo.slmss* slmss()
		{
			return (veltezo.slmss*)this.Unmanaged();
		}
	}

	public sealed partial class SLMSupportStructureProfile
	{
		public unsafe veltezo.slmSupportStructureProfile* slmSupportStructureProfile()
		{
			return (veltezo.slmSupportStructureProfile*)this.Unmanaged();
		}
	}

	public sealed partial class TagProfile
	{
		public unsafe veltezo.tagProfile* tagProfile()
		{
			return (veltezo.tagProfile*)this.Unmanaged();
		}
	}

	public sealed partial class Tool
	{
		public unsafe veltezo.tool* tool()
		{
			return (veltezo.tool*)this.Unmanaged();
		}
	}

	public sealed partial class ToolMagazine
	{
		public unsafe veltezo.toolMagazine* toolMagazine()
		{
			return (veltezo.toolMagazine*)this.Unmanaged();
		}
	}
	public sealed partial class CalculationDatabase
	{
		/// <summary>
		/// CalculationDatabase follows the same unchecked-cast rule as every accessor above.
		/// </summary>
		public unsafe veltezo.calculationDatabase* calculationDatabase()
		{
			return (veltezo.calculationDatabase*)this.Unmanaged();
		}
	}
}

