/*
 * Stand-in for the native dental kernel's types that the Sylenix.Dental wrappers and glue
 * (012 with the classes taken from 026/040) point at: opaque blocks, sized where the glue
 * allocates them; enums where the wrappers cast to them. What the kernel keeps per object lives
 * in NativeKernel's side table (stubs/NativeKernel/Base/). Generated from the wrappers' uses.
 */
using System.Runtime.InteropServices;

public unsafe partial struct AfaEntry { }
public unsafe partial struct ApmAllocator { }
public unsafe partial struct ApmCopyHelper { }
public unsafe partial struct ApmIteratorBase { }
public unsafe partial struct ApmVectorBase { }
public unsafe partial struct ApmVectorOwner { }
public unsafe partial struct ApmVectorProxy { }
public unsafe partial struct ApmVectorWrapper { }
public unsafe partial struct ApoNodeLayout { }
public unsafe partial struct ApoRangeHolder { }
public unsafe partial struct ApoViewBlock { }
public unsafe partial struct AtkNodeLayout { }
public unsafe partial struct AtkRangeHolder { }
public unsafe partial struct AtkViewBlock { }
public unsafe partial struct AutonestingObserver { }
public unsafe partial struct BlankAllocatorView { }
public unsafe partial struct BlankBlock { }
public unsafe partial struct BlankInfoAllocator { }
public unsafe partial struct BlankStorage { }
public unsafe partial struct Block24Slot02 { }
public unsafe partial struct Block24Slot08 { }
public unsafe partial struct Block24Slot11 { }
public unsafe partial struct Block24Slot14 { }
public unsafe partial struct Block24Slot16 { }
public unsafe partial struct Block24Slot18 { }
public unsafe partial struct Block24Slot19 { }
public unsafe partial struct Block24Slot20 { }
public unsafe partial struct Block24Slot21 { }
public unsafe partial struct Block24Slot24 { }
public unsafe partial struct Block24Slot29 { }
public unsafe partial struct Block24Slot30 { }
public unsafe partial struct Block24Slot31 { }
public unsafe partial struct Block24Slot34 { }
public unsafe partial struct Block24Slot35 { }
public unsafe partial struct Block24Slot36 { }
public unsafe partial struct Block24Slot37 { }
public unsafe partial struct Block24Slot40 { }
public unsafe partial struct Block24Slot41 { }
public unsafe partial struct Block24Slot42 { }
public unsafe partial struct Block24Slot46 { }
public unsafe partial struct Block24Slot47 { }
public unsafe partial struct Block24Slot58 { }
public unsafe partial struct Block24Slot63 { }
public unsafe partial struct Block24Slot64 { }
public unsafe partial struct Block24Slot65 { }
public unsafe partial struct Block24Slot80 { }
public unsafe partial struct Block24Slot81 { }
public unsafe partial struct Block24Slot82 { }
public unsafe partial struct Block24Slot86 { }
public unsafe partial struct Block8Slot05 { }
public unsafe partial struct Block8Slot08 { }
public unsafe partial struct Block8Slot10 { }
public unsafe partial struct Block8Slot11 { }
public unsafe partial struct Block8Slot12 { }
public unsafe partial struct Block8Slot13 { }
public unsafe partial struct Block8Slot16 { }
public unsafe partial struct Block8Slot17 { }
public unsafe partial struct Block8Slot21 { }
public unsafe partial struct Block8Slot22 { }
public unsafe partial struct Block8Slot23 { }
public unsafe partial struct Block8Slot24 { }
public unsafe partial struct Block8Slot26 { }
public unsafe partial struct Block8Slot27 { }
public unsafe partial struct Block8Slot28 { }
public unsafe partial struct Block8Slot29 { }
public unsafe partial struct Block8Slot31 { }
public unsafe partial struct Block8Slot32 { }
public unsafe partial struct Block8Slot33 { }
public unsafe partial struct Block8Slot34 { }
public unsafe partial struct Block8Slot37 { }
public unsafe partial struct BucketRangeHolder { }
public unsafe partial struct BufferAllocator { }
public unsafe partial struct CalPointerAllocator { }
public unsafe partial struct CalPointerStorage { }
public unsafe partial struct CalPointerValues { }
public unsafe partial struct CalPointerVector { }
public unsafe partial struct CalculationMergerObserver { }
public unsafe partial struct CharIterator { }
public unsafe partial struct ConditionAllocator { }
public unsafe partial struct ConditionBlock { }
public unsafe partial struct ConditionValue { }
public unsafe partial struct ConditionVectorProxy { }
public unsafe partial struct CountWrapper { }
public unsafe partial struct DateValue { }
public unsafe partial struct DequeBlock { }
public unsafe partial struct DwNodeLayout { }
public unsafe partial struct DwRangeHolder { }
public unsafe partial struct DwViewBlock { }
public unsafe partial struct EgVectorView { }
public unsafe partial struct EhSourceIterator { }
public unsafe partial struct EhVectorView { }
public unsafe partial struct EiSourceIterator { }
public unsafe partial struct EjSourceIterator { }
public unsafe partial struct EkSourceIterator { }
public unsafe partial struct ElSourceIterator { }
public unsafe partial struct ElementAllocator { }
public unsafe partial struct EnIteratorSource { }
public unsafe partial struct EqAllocator { }
public unsafe partial struct EqAllocatorBase { }
public unsafe partial struct EqVectorStorage { }
public unsafe partial struct ErNodeLayout { }
public unsafe partial struct ErRangeHolder { }
public unsafe partial struct ErViewBlock { }
public unsafe partial struct ExceptionInfoHolder { }
public unsafe partial struct FileHandle { }
public unsafe partial struct FixtureSlotAllocatorView { }
public unsafe partial struct FixtureSlotBlock { }
public unsafe partial struct FixtureSlotInfoAllocator { }
public unsafe partial struct FixtureSlotStorage { }
public unsafe partial struct FlagWord { }
public unsafe partial struct GcHandleRef { }
public unsafe partial struct HandleIterator { }
public unsafe partial struct IdentityHolder { }
public unsafe partial struct IdentityHolderStorage { }
public unsafe partial struct ItemPointerBlock { }
public unsafe partial struct ItemRecord { }
public unsafe partial struct IteratorCategoryTag { }
public unsafe partial struct IteratorCategoryTag2 { }
public unsafe partial struct LaserSinteringProcessObserver { }
public unsafe partial struct Layout24Block03 { }
public unsafe partial struct Layout24Block09 { }
public unsafe partial struct Layout24Block12 { }
public unsafe partial struct Layout24Block15 { }
public unsafe partial struct Layout24Block17 { }
public unsafe partial struct Layout24Block19 { }
public unsafe partial struct Layout24Block20 { }
public unsafe partial struct Layout24Block21 { }
public unsafe partial struct Layout24Block23 { }
public unsafe partial struct Layout24Block25 { }
public unsafe partial struct Layout24Block30 { }
public unsafe partial struct Layout24Block31 { }
public unsafe partial struct Layout24Block32 { }
public unsafe partial struct Layout8Block01 { }
public unsafe partial struct Layout8Block02 { }
public unsafe partial struct Layout8Block15 { }
public unsafe partial struct Layout8Block16 { }
public unsafe partial struct Layout8Block21 { }
public unsafe partial struct Layout8Block24 { }
public unsafe partial struct Layout8Block25 { }
public unsafe partial struct Layout8Block26 { }
public unsafe partial struct Layout8Block27 { }
public unsafe partial struct Layout8Block29 { }
public unsafe partial struct Layout8Block32 { }
public unsafe partial struct Layout8Block34 { }
public unsafe partial struct Layout8Block42 { }
public unsafe partial struct Layout8Block44 { }
public unsafe partial struct Layout8Block45 { }
public unsafe partial struct Layout8Block50 { }
public unsafe partial struct Layout8Block55 { }
public unsafe partial struct Layout8Block56 { }
public unsafe partial struct Layout8Block64 { }
public unsafe partial struct Layout8Block65 { }
public unsafe partial struct Layout8Block66 { }
public unsafe partial struct Layout8Block69 { }
public unsafe partial struct Layout8Block70 { }
public unsafe partial struct Layout8Block71 { }
public unsafe partial struct Layout8Block83 { }
public unsafe partial struct Layout8Block84 { }
public unsafe partial struct Layout8Block89 { }
public unsafe partial struct Layout8Block91 { }
public unsafe partial struct Layout8Block93 { }
public unsafe partial struct Layout8Block94 { }
public unsafe partial struct Layout8Block95 { }
public unsafe partial struct Layout8Block98 { }
public unsafe partial struct ListNodeLayout { }
public unsafe partial struct MachineAPIObserver { }
public unsafe partial struct MachineConnectObserver { }
public unsafe partial struct MapBlock { }
public unsafe partial struct MapLayout { }
public unsafe partial struct MeasureValue { }
public unsafe partial struct MeasureValueSlot { }
public unsafe partial struct ModelCalculatorObserver { }
public unsafe partial struct ModelItemAllocator { }
public unsafe partial struct ModelItemBlock { }
public unsafe partial struct ModelItemDeallocator { }
public unsafe partial struct ModelItemIteratorSource { }
public unsafe partial struct ModelItemVectorProxy { }
public unsafe partial struct NativeBlock010 { }
public unsafe partial struct NativeBlock019 { }
public unsafe partial struct NativeBlock020 { }
public unsafe partial struct NativeBlock022 { }
public unsafe partial struct NativeBlock023 { }
public unsafe partial struct NativeBlock029 { }
public unsafe partial struct NativeBlock033 { }
public unsafe partial struct NativeBlock034 { }
public unsafe partial struct NativeBlock049 { }
public unsafe partial struct NativeBlock051 { }
public unsafe partial struct NativeBlock057 { }
public unsafe partial struct NativeBlock057Allocator { }
public unsafe partial struct NativeBlock057Storage { }
public unsafe partial struct NativeBlock057Vector { }
public unsafe partial struct NativeBlock063 { }
public unsafe partial struct NativeBlock071 { }
public unsafe partial struct NativeBlock073 { }
public unsafe partial struct NativeBlock074 { }
public unsafe partial struct NativeBlock076 { }
public unsafe partial struct NativeBlock078 { }
public unsafe partial struct NativeBlock082 { }
public unsafe partial struct NativeBlock084 { }
public unsafe partial struct NativeBlock087 { }
public unsafe partial struct NativeBlock096 { }
public unsafe partial struct NativeBlock109 { }
public unsafe partial struct NativeBlock111 { }
public unsafe partial struct NativeBlock114 { }
public unsafe partial struct NativeBlockA { }
public unsafe partial struct NativeBlockB { }
public unsafe partial struct NativeBlockE { }
public unsafe partial struct NativeBlockH { }
public unsafe partial struct NativeBuffer01 { }
public unsafe partial struct NativeBuffer02 { }
public unsafe partial struct NativeBuffer03 { }
public unsafe partial struct NativeBuffer04 { }
public unsafe partial struct NativeBuffer07 { }
public unsafe partial struct NativeBuffer08 { }
public unsafe partial struct NativeBuffer11 { }
public unsafe partial struct NativeBuffer25 { }
public unsafe partial struct NativeBuffer26 { }
public unsafe partial struct NativeBuffer27 { }
public unsafe partial struct NativeBuffer30 { }
public unsafe partial struct NativeBuffer31 { }
public unsafe partial struct NativeBuffer32 { }
public unsafe partial struct NativeBuffer33 { }
public unsafe partial struct NativeBuffer37 { }
public unsafe partial struct NativeBuffer38 { }
public unsafe partial struct NativeBuffer41 { }
public unsafe partial struct NativeBuffer42 { }
public unsafe partial struct NativeBuffer43 { }
public unsafe partial struct NativeBuffer44 { }
public unsafe partial struct NativeBuffer47 { }
public unsafe partial struct NativeBuffer48 { }
public unsafe partial struct NativeBuffer49 { }
public unsafe partial struct NativeHandleSlot { }
public unsafe partial struct NativeRecord { }
public unsafe partial struct NativeRecordAllocator { }
public unsafe partial struct NativeRecordStorage { }
public unsafe partial struct NativeRecordValues { }
public unsafe partial struct NativeRecordVector { }
public unsafe partial struct NcDatabaseAllocator { }
public unsafe partial struct NcDatabaseItemRange { }
public unsafe partial struct NcDatabaseItemView { }
public unsafe partial struct NcDatabaseRange { }
public unsafe partial struct NcJobAllocatorView { }
public unsafe partial struct NcJobInfoAllocator { }
public unsafe partial struct NcJobStorage { }
public unsafe partial struct NestedPartAllocator { }
public unsafe partial struct NestedPartAllocatorBase { }
public unsafe partial struct NodeLayout { }
public unsafe partial struct NodeRangeHolder { }
public unsafe partial struct ObjectInfoAllocator { }
public unsafe partial struct ObjectInfoAllocatorBase { }
public unsafe partial struct ObjectInfoVectorWrapper { }
public unsafe partial struct PartAllocator { }
public unsafe partial struct PartAllocatorView { }
public unsafe partial struct PartRangeView { }
public unsafe partial struct PartView { }
public unsafe partial struct PointQuantity { }
public unsafe partial struct QoViewBlock { }
public unsafe partial struct RandomAccessView { }
public unsafe partial struct SetBlock { }
public unsafe partial struct SlotRangeHolder { }
public unsafe partial struct StdRangeD { }
public unsafe partial struct StringAllocator { }
public unsafe partial struct StringAllocatorBase { }
public unsafe partial struct StringBlock { }
public unsafe partial struct ToolPathCopySource { }
public unsafe partial struct ToolPathInfoAllocator { }
public unsafe partial struct ToolPathStorage { }
public unsafe partial struct TreeNodeLayout { }
public unsafe partial struct ValueTypeNegativeTrait { }
public unsafe partial struct ValueTypeTrait { }
public unsafe partial struct _Container_base0 { }
public unsafe partial struct _Not_a_node_tag { }
public unsafe partial struct _Really_trivial_ptr_iterator_tag { }
public unsafe partial struct _variant_t { }
public unsafe partial struct aax { }
public unsafe partial struct aay { }
public unsafe partial struct abn { }
public unsafe partial struct abq { }
public unsafe partial struct abr { }
public unsafe partial struct afy { }
public unsafe partial struct aga { }
public unsafe partial struct ahc { }
public unsafe partial struct ahy { }
public unsafe partial struct angle { }
public unsafe partial struct apz { }
public unsafe partial struct aqd { }
public unsafe partial struct blankInfoType { }
public unsafe partial struct bvc { }
public unsafe partial struct bvx { }
public unsafe partial struct bwb { }
public unsafe partial struct bwc { }
public unsafe partial struct bwd { }
public unsafe partial struct bwf { }
public unsafe partial struct bwg { }
public unsafe partial struct bwk { }
public unsafe partial struct bwm { }
public unsafe partial struct bwo { }
public unsafe partial struct bwp { }
public unsafe partial struct bwq { }
public unsafe partial struct bwr { }
public unsafe partial struct bwv { }
public unsafe partial struct bww { }
public unsafe partial struct bxc { }
public unsafe partial struct bxd { }
public unsafe partial struct bxe { }
public unsafe partial struct bxf { }
public unsafe partial struct bxg { }
public unsafe partial struct bxh { }
public unsafe partial struct bxi { }
public unsafe partial struct bxj { }
public unsafe partial struct bxk { }
public unsafe partial struct bxl { }
public unsafe partial struct bxn { }
public unsafe partial struct bxo { }
public unsafe partial struct bxp { }
public unsafe partial struct bxr { }
public unsafe partial struct bxs { }
public unsafe partial struct condition { }
public unsafe partial struct cwh { }
public unsafe partial struct elementDescription { }
public enum elementType {  }
public unsafe partial struct error_info_container { }
public unsafe partial struct fixtureCalibrationMethod { }
public unsafe partial struct fixtureslotInfoType { }
public unsafe partial struct fx { }
public unsafe partial struct fy { }
public unsafe partial struct iAutonesting { }
public unsafe partial struct lsMachineTypePropertiesSetPtr { }
public unsafe partial struct managedObjectCreatorBase { }
public unsafe partial struct materialSet { }
public unsafe partial struct materialSetPtr { }
public unsafe partial struct millTemplateType { }
public unsafe partial struct millstrategyObserver { }
public unsafe partial struct modelDatabaseManagerItem { }
public unsafe partial struct namedProfileDefaultSet { }
public unsafe partial struct namedProfileDefaultSetPtr { }
public unsafe partial struct namedProfileSet { }
public unsafe partial struct namedProfileSetPtr { }
public unsafe partial struct ncDatabaseManagerItem { }
public unsafe partial struct ncInfo { }
public unsafe partial struct ncJobInfo { }
public unsafe partial struct objectInfo { }
public unsafe partial struct objectSelectionObserver { }
public unsafe partial struct oh { }
public unsafe partial struct om { }
public unsafe partial struct part { }
public unsafe partial struct partInfoType { }
public unsafe partial struct partInformationSet { }
public unsafe partial struct partInformationSetPtr { }
public unsafe partial struct partInqueueObserver { }
public unsafe partial struct partStatusManagerItem { }
public unsafe partial struct partType { }
public unsafe partial struct point2d { }
public unsafe partial struct point3d { }
public unsafe partial struct polyline2d { }
public unsafe partial struct random_access_iterator_tag { }
public unsafe partial struct sinterFrameProfileSet { }
public unsafe partial struct sinterFrameProfileSetPtr { }
public unsafe partial struct slotAdjust { }
public unsafe partial struct @string { }
[StructLayout(LayoutKind.Sequential, Size = 24)] public unsafe partial struct tagVARIANT { }
public unsafe partial struct timestamp { }
public unsafe partial struct toolInfoType { }
public unsafe partial struct toolPathInfo { }
public unsafe partial struct uo { }
public unsafe partial struct up { }
public unsafe partial struct uq { }
public unsafe partial struct vector3d { }

namespace NativeCore
{
	public unsafe partial struct ElementNode { }
	public unsafe partial struct MillTemplateJobData { }
	public unsafe partial struct NativeImplantInterfaceCorner { }
	public unsafe partial struct WorkingSurface { }
	public unsafe partial struct nx { }
}

namespace NativeLayouts
{
	public unsafe partial struct AfaAllocatorBase { }
	public unsafe partial struct AfaEntry { }
	public unsafe partial struct AfaWrapper { }
	public unsafe partial struct Block24Slot01 { }
	public unsafe partial struct Block24Slot06 { }
	public unsafe partial struct Block24Slot08 { }
	public unsafe partial struct Block24Slot10 { }
	public unsafe partial struct Block24Slot12 { }
	public unsafe partial struct Block24Slot17 { }
	public unsafe partial struct Block24Slot20 { }
	public unsafe partial struct Block24Slot21 { }
	public unsafe partial struct Block24Slot22 { }
	public unsafe partial struct Block24Slot25 { }
	public unsafe partial struct Block24Slot29 { }
	public unsafe partial struct Block24Slot32 { }
	public unsafe partial struct Block24Slot39 { }
	public unsafe partial struct Block24Slot43 { }
	public unsafe partial struct Block24Slot45 { }
	public unsafe partial struct Block24Slot46 { }
	public unsafe partial struct Block24Slot47 { }
	public unsafe partial struct Block24Slot49 { }
	public unsafe partial struct Block24Slot50 { }
	public unsafe partial struct Block24Slot51 { }
	public unsafe partial struct Block24Slot62 { }
	public unsafe partial struct Block24Slot65 { }
	public unsafe partial struct Block24Slot66 { }
	public unsafe partial struct Block24Slot68 { }
	public unsafe partial struct Block24Slot69 { }
	public unsafe partial struct Block24Slot70 { }
	public unsafe partial struct Block24Slot74 { }
	public unsafe partial struct Block24Slot87 { }
	public unsafe partial struct Block24Slot92 { }
	public unsafe partial struct Block24Slot94 { }
	public unsafe partial struct Block8Slot03 { }
	public unsafe partial struct Block8Slot09 { }
	public unsafe partial struct Block8Slot12 { }
	public unsafe partial struct Block8Slot13 { }
	public unsafe partial struct Block8Slot14 { }
	public unsafe partial struct Block8Slot36 { }
	public unsafe partial struct ByteBuffer { }
	public unsafe partial struct CharIterator { }
	public unsafe partial struct ConditionAllocator { }
	public unsafe partial struct IteratorCategoryTag { }
	public unsafe partial struct IteratorCategoryTag2 { }
	public unsafe partial struct Layout24Block01 { }
	public unsafe partial struct Layout24Block02 { }
	public unsafe partial struct Layout24Block03 { }
	public unsafe partial struct Layout24Block07 { }
	public unsafe partial struct Layout24Block09 { }
	public unsafe partial struct Layout24Block11 { }
	public unsafe partial struct Layout24Block13 { }
	public unsafe partial struct Layout24Block18 { }
	public unsafe partial struct Layout24Block21 { }
	public unsafe partial struct Layout24Block22 { }
	public unsafe partial struct Layout24Block23 { }
	public unsafe partial struct Layout24Block26 { }
	public unsafe partial struct Layout24Block30 { }
	public unsafe partial struct Layout24Block33 { }
	public unsafe partial struct Layout8Block03 { }
	public unsafe partial struct Layout8Block14 { }
	public unsafe partial struct Layout8Block16 { }
	public unsafe partial struct Layout8Block18 { }
	public unsafe partial struct Layout8Block30 { }
	public unsafe partial struct Layout8Block39 { }
	public unsafe partial struct Layout8Block43 { }
	public unsafe partial struct Layout8Block46 { }
	public unsafe partial struct Layout8Block47 { }
	public unsafe partial struct Layout8Block48 { }
	public unsafe partial struct Layout8Block58 { }
	public unsafe partial struct Layout8Block63 { }
	public unsafe partial struct Layout8Block68 { }
	public unsafe partial struct Layout8Block72 { }
	public unsafe partial struct Layout8Block82 { }
	public unsafe partial struct Layout8Block84 { }
	public unsafe partial struct Layout8Block86 { }
	public unsafe partial struct Layout8Block96 { }
	public unsafe partial struct NativeBlockC { }
	public unsafe partial struct NativeBlockH { }
	public unsafe partial struct NativeBlockJ { }
	public unsafe partial struct NativeObjMap { }
	public unsafe partial struct NodeHandle { }
	public unsafe partial struct RawSlot { }
	public unsafe partial struct SizeHolder { }
	public unsafe partial struct StdRangeC { }
	public unsafe partial struct StringAllocator { }
	public unsafe partial struct StringAllocatorBase { }
	public unsafe partial struct _Container_base0 { }
	public unsafe partial struct _Container_base12 { }
	public unsafe partial struct _Iterator_base0 { }
	public unsafe partial struct _Iterator_base12 { }
	public unsafe partial struct _One_then_variadic_args_t { }
	public unsafe partial struct _Really_trivial_ptr_iterator_tag { }
	public unsafe partial struct aae { }
	public unsafe partial struct aag { }
	public unsafe partial struct aaj { }
	public unsafe partial struct aan { }
	public unsafe partial struct aao { }
	public unsafe partial struct aap { }
	public unsafe partial struct aav { }
	public unsafe partial struct abe { }
	public unsafe partial struct abf { }
	public unsafe partial struct abg { }
	public unsafe partial struct abh { }
	public unsafe partial struct abn { }
	public unsafe partial struct abo { }
	public unsafe partial struct abp { }
	public unsafe partial struct abq { }
	public unsafe partial struct abr { }
	public unsafe partial struct abs { }
	public unsafe partial struct abt { }
	public unsafe partial struct abu { }
	public unsafe partial struct abv { }
	public unsafe partial struct abw { }
	public unsafe partial struct abx { }
	public unsafe partial struct aby { }
	public unsafe partial struct abz { }
	public unsafe partial struct aca { }
	public unsafe partial struct acb { }
	public unsafe partial struct acc { }
	public unsafe partial struct acg { }
	public unsafe partial struct ach { }
	public unsafe partial struct act { }
	public unsafe partial struct acu { }
	public unsafe partial struct acv { }
	public unsafe partial struct acw { }
	public unsafe partial struct acx { }
	public unsafe partial struct acy { }
	public unsafe partial struct acz { }
	public unsafe partial struct ada { }
	public unsafe partial struct adb { }
	public unsafe partial struct adc { }
	public unsafe partial struct adr { }
	public unsafe partial struct ads { }
	public unsafe partial struct adu { }
	public unsafe partial struct adv { }
	public unsafe partial struct ady { }
	public unsafe partial struct aea { }
	public unsafe partial struct aeg { }
	public unsafe partial struct aeh { }
	public unsafe partial struct aes { }
	public unsafe partial struct aet { }
	public unsafe partial struct aeu { }
	public unsafe partial struct aev { }
	public unsafe partial struct aew { }
	public unsafe partial struct aex { }
	public unsafe partial struct afe { }
	public unsafe partial struct afg { }
	public unsafe partial struct afl { }
	public unsafe partial struct afm { }
	public unsafe partial struct afn { }
	public unsafe partial struct afu { }
	public unsafe partial struct afy { }
	public unsafe partial struct ago { }
	public unsafe partial struct agv { }
	public unsafe partial struct ahb { }
	public unsafe partial struct ahc { }
	public unsafe partial struct ahe { }
	public unsafe partial struct ahf { }
	public unsafe partial struct ahy { }
	public unsafe partial struct ahz { }
	public unsafe partial struct aia { }
	public unsafe partial struct aig { }
	public unsafe partial struct ash { }
	public unsafe partial struct asm { }
	public unsafe partial struct asn { }
	public unsafe partial struct aua { }
	public unsafe partial struct auj { }
	public unsafe partial struct auk { }
	public unsafe partial struct avx { }
	public unsafe partial struct awb { }
	public unsafe partial struct awe { }
	public unsafe partial struct csj { }
	public unsafe partial struct cut { }
	public unsafe partial struct cuv { }
	public unsafe partial struct cuy { }
	public unsafe partial struct cuz { }
	public unsafe partial struct cwq { }
	public unsafe partial struct cwt { }
	public unsafe partial struct cwu { }
	public unsafe partial struct daq { }
	public unsafe partial struct dar { }
	public unsafe partial struct ddn { }
	public unsafe partial struct ddp { }
	public unsafe partial struct dds { }
	public unsafe partial struct ddt { }
	public unsafe partial struct exception_ptr { }
	public unsafe partial struct fv { }
	public unsafe partial struct fx { }
	public unsafe partial struct fy { }
	public unsafe partial struct gb { }
	public unsafe partial struct gc { }
	public unsafe partial struct gd { }
	public unsafe partial struct ge { }
	public unsafe partial struct gj { }
	public unsafe partial struct gk { }
	public unsafe partial struct jy { }
	public unsafe partial struct kf { }
	public unsafe partial struct lc { }
	public unsafe partial struct li { }
	public unsafe partial struct lq { }
	public unsafe partial struct mn { }
	public unsafe partial struct nb { }
	public unsafe partial struct ne { }
	public unsafe partial struct ng { }
	public unsafe partial struct nq { }
	public unsafe partial struct nw { }
	public unsafe partial struct oh { }
	public unsafe partial struct om { }
	public unsafe partial struct pf { }
	public unsafe partial struct pi { }
	public unsafe partial struct pm { }
	public unsafe partial struct qa { }
	public unsafe partial struct qs { }
	public unsafe partial struct qy { }
	public unsafe partial struct random_access_iterator_tag { }
	public unsafe partial struct sa { }
	public unsafe partial struct sb { }
	public unsafe partial struct sf { }
	public unsafe partial struct sg { }
	public unsafe partial struct sj
	{
		public unsafe partial struct _Bxty { }
	}
	public unsafe partial struct sk
	{
		public unsafe partial struct _Bxty { }
	}
	public unsafe partial struct sq { }
	public unsafe partial struct tl { }
	public unsafe partial struct tq { }
	public unsafe partial struct uo { }
	public unsafe partial struct up { }
	public unsafe partial struct uq { }
	public unsafe partial struct us { }
	public unsafe partial struct vd { }
	public unsafe partial struct vf { }
	public unsafe partial struct vh { }
	public unsafe partial struct vl { }
	public unsafe partial struct vn { }
	public unsafe partial struct vr { }
	public unsafe partial struct vt { }
	public unsafe partial struct vv { }
	public unsafe partial struct xi { }
	public unsafe partial struct xj { }
	public unsafe partial struct xl { }
	public unsafe partial struct xm { }
	public unsafe partial struct yg { }
	public unsafe partial struct yi { }
	public unsafe partial struct yk { }
	public unsafe partial struct ym { }
	public unsafe partial struct yt { }
	public unsafe partial struct zm { }
	public unsafe partial struct zn { }
	public unsafe partial struct zz { }
}

namespace Standard
{
	public unsafe partial struct Interop
	{
		public unsafe partial struct InteropHandle { }
	}
}

namespace Sylenix
{
}

namespace Sylenix.AppBase
{
}

namespace Sylenix.Dental
{
	public static unsafe partial class PrivateMethods { }
}

namespace Sylenix.DentalBase
{
}

namespace Sylenix.GS
{
}

namespace Sylenix.Geo
{
}

namespace Sylenix.Geometry
{
}

namespace Sylenix.Graphics
{
}

namespace Sylenix.Utils
{
	public unsafe partial struct NativeBuffer05 { }
	public unsafe partial struct NativeBuffer06 { }
	public unsafe partial struct NativeBuffer09 { }
	public unsafe partial struct NativeBuffer10 { }
	public unsafe partial struct NativeBuffer50 { }
	public unsafe partial struct NativeBuffer52 { }
	public unsafe partial struct NativeBuffer53 { }
	public unsafe partial struct NativeBuffer54 { }
	public unsafe partial struct NativeBuffer55 { }
	public unsafe partial struct NativeBuffer57 { }
	public unsafe partial struct NativeBuffer58 { }
	public unsafe partial struct NativeBuffer59 { }
	public unsafe partial struct czq { }
	public unsafe partial struct dal { }
	public unsafe partial struct dcm { }
	public unsafe partial struct dcz { }
	public unsafe partial struct ddk { }
	public unsafe partial struct managedObjectCreatorBase { }
}

namespace SylenixInterop
{
	public unsafe partial struct NativeBlock016 { }
	public unsafe partial struct NativeBlock022 { }
	public unsafe partial struct NativeBlock023 { }
	public unsafe partial struct NativeBlock029 { }
	public unsafe partial struct NativeBlock034 { }
	public unsafe partial struct NativeBlock049 { }
	public unsafe partial struct NativeBlock050 { }
	public unsafe partial struct NativeBlock063 { }
	public unsafe partial struct NativeBlock078 { }
	public unsafe partial struct NativeBlock096 { }
	public unsafe partial struct NativeBlock104 { }
	public unsafe partial struct NativeBlock109 { }
	public unsafe partial struct NativeBlock111 { }
	public unsafe partial struct NativeBlock114 { }
	public unsafe partial struct NativeBlock120 { }
	public unsafe partial struct NativeBlock122 { }
	public unsafe partial struct ade { }
	public unsafe partial struct adf { }
	public unsafe partial struct adp { }
	public unsafe partial struct adt { }
	public unsafe partial struct aef { }
	public unsafe partial struct angle { }
	public unsafe partial struct binaryBuffer { }
	public unsafe partial struct conditions
	{
		public unsafe partial struct any { }
		public unsafe partial struct condition { }
		public unsafe partial struct logicalAnd { }
		public unsafe partial struct logicalCondition { }
		public unsafe partial struct logicalOr { }
		public unsafe partial struct namedFieldValue { }
	}
	public unsafe partial struct dataAccessFlags
	{
		public enum eFlags {  }
	}
	public unsafe partial struct directory { }
	public unsafe partial struct fsEntryName { }
	public unsafe partial struct genericSet { }
	public unsafe partial struct genericValue
	{
		public unsafe partial struct ValueCursor { }
		public unsafe partial struct ValueRange { }
		public unsafe partial struct apt { }
		public unsafe partial struct bvd { }
		public unsafe partial struct bvf { }
	}
	public unsafe partial struct iRefObj { }
	public unsafe partial struct ld { }
	public unsafe partial struct lessScString { }
	public unsafe partial struct locString { }
	public unsafe partial struct locStringParams { }
	public enum missingDirectoryBehavior {  }
	public unsafe partial struct missingDirectoryData { }
	public unsafe partial struct mk { }
	public unsafe partial struct objectInfo { }
	public unsafe partial struct password { }
	public unsafe partial struct qb { }
	public unsafe partial struct qc { }
	public unsafe partial struct qd { }
	public unsafe partial struct qe { }
	public unsafe partial struct rgbColor { }
	public unsafe partial struct scString { }
	public unsafe partial struct searchPath { }
	public unsafe partial struct @string { }
	public unsafe partial struct vu { }
	public unsafe partial struct yc { }
}

namespace boost.exception_detail
{
}

namespace e
{
	public unsafe partial struct LanguageSupport { }
	public unsafe partial struct ThisModule { }
}

namespace fmAppBase.SWIG
{
}

namespace fmGeo
{
	public unsafe partial struct circle2d { }
	public unsafe partial struct cylinder { }
	public unsafe partial struct la { }
	public unsafe partial struct lb { }
	[StructLayout(LayoutKind.Sequential, Size = 72)] public unsafe partial struct matrix2d { }
	[StructLayout(LayoutKind.Sequential, Size = 128)] public unsafe partial struct matrix3d { }
	public unsafe partial struct mesh3d { }
	public unsafe partial struct oval { }
	public unsafe partial struct point2d { }
	public unsafe partial struct point3d { }
	public unsafe partial struct polyline2d { }
	public unsafe partial struct polyline3d { }
	public unsafe partial struct scaleInfo3d { }
	public static unsafe partial class shape
	{
		public enum eShapes { SHAPE_TYPE_CIRCLE2D = 0, SHAPE_TYPE_OVAL = 1 }
	}
	public unsafe partial struct universalPatch3d { }
	public unsafe partial struct vector3d { }
}

namespace fmGeo.Container
{
}

namespace fmGeo.SWIG
{
}

namespace fmGraphics
{
	public enum eMoveRotOperation { None = 0, Move = 1, Scale = 2, Rotate = 3, Undefined = 4 }
	public unsafe partial struct moveRotationControl { }
}

namespace fmUtils
{
}

namespace fmUtils.Callback
{
}

namespace fmUtils.SWIG
{
}

namespace fmdental
{
	public unsafe partial struct barProfileSet { }
	public unsafe partial struct barProfileSetPtr { }
	public unsafe partial struct blankGeometryGroupSet { }
	public unsafe partial struct blankGeometryGroupSetPtr { }
	public unsafe partial struct blankGeometrySet { }
	public unsafe partial struct blankGeometrySetPtr { }
	public unsafe partial struct blankTypeSet { }
	public unsafe partial struct blankTypeSetPtr { }
	public unsafe partial struct calculationMerger { }
	public unsafe partial struct categoryMappingSet { }
	public unsafe partial struct categoryMappingType
	{
		public enum eCategoryMappingType {  }
	}
	public unsafe partial struct conditionalAddCfgParam { }
	public unsafe partial struct conditionalAddCfgParams { }
	public unsafe partial struct connectorMoveControl { }
	public unsafe partial struct connectorSetControl { }
	public unsafe partial struct connectorSetManualControl { }
	public enum constructionType {  }
	public unsafe partial struct dbStreamImporter { }
	public unsafe partial struct dbcompContentRef { }
	[StructLayout(LayoutKind.Sequential, Size = 16)] public unsafe partial struct dumpScrewChannelData { }
	public enum eTagContentPattern {  }
	public enum eTagContentType {  }
	public unsafe partial struct fixtureSlotRef { }
	[StructLayout(LayoutKind.Sequential, Size = 1)] public unsafe partial struct generateBiteSplintParameters { }
	public unsafe partial struct hddbImporter { }
	public unsafe partial struct implantInterfaceCornerDrawControl { }
	public unsafe partial struct labeledTagEditControl { }
	public unsafe partial struct labeledTagProfileSet { }
	public unsafe partial struct laserSinteringProcess { }
	public unsafe partial struct machineWorkspaceDefinition { }
	public unsafe partial struct millTemplateType { }
	public unsafe partial struct nestedPart
	{
		public unsafe partial struct systemFlags { }
	}
	public unsafe partial struct part
	{
		public unsafe partial struct systemFlags { }
	}
	public unsafe partial struct partInformationSet { }
	public unsafe partial struct partType { }
	public unsafe partial struct propertyFlags { }
	public unsafe partial struct sinterFrameProfileSet { }
	public unsafe partial struct sinterFrameSetControl { }
	public unsafe partial struct sinterPinProfileSet { }
	public unsafe partial struct sinterPinTopPlaneControl { }
	public unsafe partial struct slmSupportPinEditControl { }
	public unsafe partial struct slmSupportStructureProfileSet { }
	public unsafe partial struct slotAdjust { }
	public unsafe partial struct suggestConnectors { }
	public unsafe partial struct suggestFixtureType { }
	public unsafe partial struct suggestMachinetool { }
	public unsafe partial struct suggestPartPositions { }
	public unsafe partial struct suggestPartTilt { }
	public unsafe partial struct toolHolderSet { }
	public unsafe partial struct toolSet { }
	public unsafe partial struct traverseSetControl { }
	public unsafe partial struct userPartTypeSet { }
}

namespace msclr
{
	public unsafe partial struct BlankModelRoot { }
}

namespace std
{
	public unsafe partial struct NativeStringBuffer { }
}

namespace velteZo
{
}

namespace velteZo.Container
{
}

namespace veltezo
{
	public static unsafe partial class Module1 { }
	public unsafe partial struct appGlobals { }
	public unsafe partial struct autoFeatureDetection { }
	public unsafe partial struct bar { }
	public enum barEndsType {  }
	public unsafe partial struct barProfile { }
	public unsafe partial struct barProfileSet { }
	public enum barProfileType {  }
	public unsafe partial struct barSetControl { }
	public unsafe partial struct blankColorScheme { }
	public unsafe partial struct blankColorSchemeLayer { }
	public unsafe partial struct blankColorSchemeSet { }
	public unsafe partial struct blankColorSchemeSetPtr { }
	public unsafe partial struct blankDrawSurface { }
	public unsafe partial struct blankGeometry { }
	public unsafe partial struct blankGeometryGroup { }
	public unsafe partial struct blankGeometryGroupSet { }
	public unsafe partial struct blankGeometrySet { }
	[StructLayout(LayoutKind.Sequential, Size = 144)] public unsafe partial struct blankInfoType { }
	public unsafe partial struct blankModelSelectControl { }
	public unsafe partial struct blankPresentation3d { }
	public unsafe partial struct blankType { }
	public unsafe partial struct blankTypeSet { }
	public unsafe partial struct buccalDirSetControl { }
	public unsafe partial struct calculationDatabase { }
	public unsafe partial struct categoryMapping { }
	public unsafe partial struct color { }
	public unsafe partial struct colorSet { }
	public unsafe partial struct colorSetPtr { }
	public unsafe partial struct conditionalAddCfgParam { }
	public unsafe partial struct connector { }
	public unsafe partial struct connectorGenerationBridgePartProfile { }
	public unsafe partial struct connectorGenerationLowerDentureProfile { }
	public unsafe partial struct connectorGenerationSinglePartProfile { }
	public unsafe partial struct connectorGenerationUpperDentureProfile { }
	public unsafe partial struct connectorProfile { }
	public unsafe partial struct connectorProfileSet { }
	public unsafe partial struct databaseComponent { }
	public enum eBlankDrawSide {  }
	public enum eBlankGeometrySizeType { eBGST_Height = 0 }
	public enum eCornerType {  }
	public enum eMoveRotOperation {  }
	public enum ePartDrawMode { kUseFacetsVisible = 0, kUseFacetsColored = 1, kUseDirectionalAOUDAs = 2, E_PDRAWM_DRAWFACETVISIBILITY = 3, E_PDRAWM_DRAWCOLOREDFACETVISIBILITY = 4, E_PDRAWM_DRAWBOUNDINGBOX = 5, E_PDRAWM_DRAWBOUNDINGBOXDIMX = 6, E_PDRAWM_DRAWBOUNDINGBOXDIMY = 7, E_PDRAWM_DRAWBOUNDINGBOXDIMZ = 8, E_PDRAWM_SHOWALLTAGGED = 9 }
	public enum ePartSide { E_PART_SIDE_CAVITY = 0, E_PART_SIDE_OCCLUSION = 1 }
	public enum eProjectSubType {  }
	public enum eProjectType {  }
	public enum eSCMode {  }
	public enum eSurfaceInitMode {  }
	public enum eTagContentPattern {  }
	public enum eTagContentType {  }
	public unsafe partial struct fixture { }
	public unsafe partial struct fixtureType { }
	public unsafe partial struct fixtureTypePropertiesSet { }
	[StructLayout(LayoutKind.Sequential, Size = 32)] public unsafe partial struct fixtureslotInfoType { }
	public unsafe partial struct frame { }
	public unsafe partial struct labeledTagProfile { }
	public unsafe partial struct linkableValue { }
	public unsafe partial struct locator { }
	public unsafe partial struct locatorEditControl { }
	public unsafe partial struct locatorPrepDrawControl { }
	public unsafe partial struct locatorSetControl { }
	public unsafe partial struct lsMachineType { }
	public unsafe partial struct lsMachineTypePropertiesSet { }
	public unsafe partial struct machineConnect { }
	public unsafe partial struct machinetoolPropertiesSet { }
	public unsafe partial struct material { }
	public unsafe partial struct materialSet { }
	public unsafe partial struct millBoundary { }
	public unsafe partial struct millBoundaryDrawControl { }
	public unsafe partial struct millMachinePluginManager { }
	public unsafe partial struct millStrategy { }
	public unsafe partial struct millTemplateJob { }
	public unsafe partial struct model { }
	public unsafe partial struct modelCalculator { }
	public unsafe partial struct modelDatabaseInfo { }
	public unsafe partial struct modelDatabaseManagerItem { }
	public unsafe partial struct namedProfileDefaultSet { }
	public unsafe partial struct namedProfileSet { }
	public unsafe partial struct ncDatabaseManager { }
	public unsafe partial struct ncDatabaseManagerItem { }
	[StructLayout(LayoutKind.Sequential, Size = 112)] public unsafe partial struct ncJobInfo { }
	public unsafe partial struct nestInitConditionProperties { }
	public unsafe partial struct nestedPart { }
	public unsafe partial struct objectSelection { }
	public unsafe partial struct partDescription { }
	public unsafe partial struct partDrawControl { }
	public unsafe partial struct partExporter { }
	[StructLayout(LayoutKind.Sequential, Size = 212)] public unsafe partial struct partInfoType { }
	public unsafe partial struct partInformation { }
	public unsafe partial struct partPresentation3d { }
	public unsafe partial struct partStatusManagerItem { }
	public unsafe partial struct partType { }
	public unsafe partial struct pin { }
	public unsafe partial struct ponticPos { }
	public unsafe partial struct prepDrawControl { }
	public unsafe partial struct prepLine { }
	public unsafe partial struct preplineEditControl { }
	public enum processStatus {  }
	public unsafe partial struct screwChannel { }
	public unsafe partial struct screwChannelDrawControl { }
	public unsafe partial struct screwChannelEditControl { }
	public unsafe partial struct screwChannelThread { }
	public unsafe partial struct sinterFrameProfile { }
	public unsafe partial struct sinterPinProfile { }
	public unsafe partial struct slmSupportStructureProfile { }
	public unsafe partial struct slmlt { }
	public unsafe partial struct slmss { }
	[StructLayout(LayoutKind.Sequential, Size = 168)] public unsafe partial struct suggestBlankType
	{
		public enum eCheckCondition {  }
	}
	[StructLayout(LayoutKind.Sequential, Size = 136)] public unsafe partial struct suggestModelDatabaseManagerItem { }
	public unsafe partial struct suggestPartPositions
	{
		public unsafe partial struct blankComparable { }
	}
	public unsafe partial struct suggestSupportStructure { }
	public unsafe partial struct tag { }
	public unsafe partial struct tagEditControl { }
	public unsafe partial struct tagProfile { }
	public unsafe partial struct tagProfileSet { }
	public unsafe partial struct tool { }
	[StructLayout(LayoutKind.Sequential, Size = 80)] public unsafe partial struct toolInfoType { }
	public unsafe partial struct toolMagazine { }
	[StructLayout(LayoutKind.Sequential, Size = 776)] public unsafe partial struct toolPathInfo { }
	public unsafe partial struct workingSurfaceEditControl { }
}
