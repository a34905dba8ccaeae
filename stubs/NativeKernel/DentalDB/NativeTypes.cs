/*
 * Stand-in for the native database layer behind Sylenix.DentalDB (the mellanor objects and the
 * native layouts its wrappers name): opaque handles. The objects are zeroed memory blocks from
 * NativeKernel.Alloc; what the database keeps per object lives in NativeKernel's side table
 * (see DatabaseKernel.cs).
 */
namespace mellanor
{
	public unsafe partial struct blankGeometry { }
	public unsafe partial struct blankGeometryGroup { }
	public unsafe partial struct blankGeometryGroupSet { }
	public unsafe partial struct blankGeometrySet { }
	public unsafe partial struct blankType { }
	public unsafe partial struct blankTypeSet { }
	public unsafe partial struct categoryMapping { }
	public unsafe partial struct categoryMappingSet { }
	public unsafe partial struct componentAdminApp { }
	public unsafe partial struct connectorGenerationBridgePartProfile { }
	public unsafe partial struct connectorGenerationLowerDentureProfile { }
	public unsafe partial struct connectorGenerationProfile { }
	public unsafe partial struct connectorGenerationSinglePartProfile { }
	public unsafe partial struct connectorGenerationUpperDentureProfile { }
	public unsafe partial struct connectorProfile { }
	public unsafe partial struct connectorProfileSet { }
	public unsafe partial struct databaseComponent { }
	public unsafe partial struct databaseComponentSet { }
	public unsafe partial struct dbcompContentRef { }
	public unsafe partial struct fixtureAdjust { }
	public unsafe partial struct fixtureCalibrationMethod { }
	public unsafe partial struct fixtureSlotInfo { }
	public unsafe partial struct fixtureType { }
	public unsafe partial struct fixtureTypePropertiesSet { }
	public unsafe partial struct fixtureTypeSet { }
	public unsafe partial struct hddbExporter { }
	public unsafe partial struct hddbImporter { }
	public unsafe partial struct labeledTagProfile { }
	public unsafe partial struct labeledTagProfileSet { }
	public unsafe partial struct linkableValue { }
	public unsafe partial struct lsMachineType { }
	public unsafe partial struct lsMachineTypePropertiesSet { }
	public unsafe partial struct machinetool { }
	public unsafe partial struct machinetoolPropertiesSet { }
	public unsafe partial struct machinetoolSet { }
	public unsafe partial struct magazineEntry { }
	public unsafe partial struct material { }
	public unsafe partial struct materialSet { }
	public unsafe partial struct millStrategy { }
	public unsafe partial struct millStrategyProfile { }
	public unsafe partial struct millStrategyProfileSet { }
	public unsafe partial struct millTemplateType { }
	public unsafe partial struct namedProfileDefaultSet { }
	public unsafe partial struct namedProfileSet { }
	public unsafe partial struct partInformation { }
	public unsafe partial struct partInformationSet { }
	public unsafe partial struct sinterFrameProfile { }
	public unsafe partial struct sinterFrameProfileSet { }
	public unsafe partial struct sinterPinProfile { }
	public unsafe partial struct sinterPinProfileSet { }
	public unsafe partial struct slmSupportStructureProfile { }
	public unsafe partial struct slmSupportStructureProfileSet { }
	public unsafe partial struct slotAdjust { }
	public unsafe partial struct tagProfile { }
	public unsafe partial struct tagProfileSet { }
	public unsafe partial struct tool { }
	public unsafe partial struct toolHolder { }
	public unsafe partial struct toolHolderSet { }
	public unsafe partial struct toolMagazine { }
	public unsafe partial struct toolSet { }
	public unsafe partial struct updateCenterApp { }
	public unsafe partial struct userPartType { }
	public unsafe partial struct userPartTypeSet { }

	public enum eTagContentType { }
	public enum eTagContentPattern { }
	public enum eBlankGeometryType { }

	public enum eBlankGeometrySizeType { eInner, eOuter }
}

namespace mellanor.categoryMappingType
{
	public enum eCategoryMappingType { }
}

namespace mellanor.eBlankTypePartAlignment
{
	public enum eBlankTypePartAlignment { }
}

namespace NativeObjects
{
	public unsafe partial struct objectInfo { }
	public unsafe partial struct NativeMillProfile { }
}

namespace NativeLayouts
{
	public unsafe partial struct NativeObjectMap { }
	public unsafe partial struct NativeMapBase { }
	public unsafe partial struct NativeMapNode { }
}

namespace galvarix
{
	public unsafe partial struct partType { }
}

public unsafe partial struct componentAdminAppObserver { }
public unsafe partial struct updateCenterAppObserver { }
public unsafe partial struct namedProfileInitializedObserver { }
public unsafe partial struct millstrategyObserver { }

namespace mellanor
{
	/// <summary>
	/// The flat C functions of the database layer (Module1.DentalDB.cs holds them).
	/// </summary>
	public static unsafe partial class NativeApi { }
}
