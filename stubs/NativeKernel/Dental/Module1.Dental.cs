/*
 * Stand-in for the native dental kernel's functions that the Sylenix.Dental wrappers and glue
 * call and nothing declares (Module1.*, veltezo.Module1.*, fmdental.*, PrivateMethods.*,
 * NativeModule.*, members of the native structs). Each is one line over the generic mechanism
 * of stubs/NativeKernel/Base (NativeKernel) and DentalKernel: accessor pairs keep what is set
 * under the wrapper's property name, lists are real lists, set values are reported to the
 * observers. What only the kernel computes (toolpath/NC calculation, mesh work,
 * feature detection, suggestions, machine I/O) answers with the kernel's failure return;
 * licence answers refuse. Generated from the call sites.
 */
using System;

internal unsafe partial class Module1
{
	internal static void AdoptErrorInfo(global::ExceptionInfoHolder* p0, global::error_info_container* p1) { }
	internal static void* AllocateLarge(ulong p0) => NativeKernel.Alloc(p0);
	internal static void* AllocateLargeBlock(ulong p0) => NativeKernel.Alloc(p0);
	internal static void* AllocateManuallyAligned(ulong p0) => NativeKernel.Alloc(p0);
	internal static bool AreCharIteratorsEqual(global::CharIterator* p0, global::CharIterator* p1) => DentalKernel.SameValue(p0, p1, sizeof(IntPtr));
	internal static bool AreTimestampsEqual(global::timestamp* p0, global::timestamp* p1) => DentalKernel.SameValue(p0, p1, sizeof(long));
	internal static void AutoCleanup() { }
	internal static global::Sylenix.Geo.Polyline3d[] CalculateBoundCurvesForPartMove(global::valmebex.iRefObj* p0, global::valmebex.iRefObj* p1) => default(global::Sylenix.Geo.Polyline3d[]);
	internal static void ConstructApoRange(global::NativeBlock020* p0, global::NativeBlock020* p1, global::ApoNodeLayout* p2) { }
	internal static void ConstructAtkRange(global::NativeBlock010* p0, global::NativeBlock010* p1, global::AtkNodeLayout* p2) { }
	internal static void ConstructBlankInfo(global::blankInfoType* p0, global::blankInfoType* p1) { }
	internal static void ConstructBucketRange(global::NativeBlock023* p0, global::NativeBlock023* p1, global::TreeNodeLayout* p2) { }
	internal static void ConstructCalPointer(global::NativeBlock076* p0, global::NativeBlock076* p1) { }
	internal static void ConstructDwRange(global::NativeBlock033* p0, global::NativeBlock033* p1, global::DwNodeLayout* p2) { }
	internal static void ConstructErRange(global::NativeBlock019* p0, global::NativeBlock019* p1, global::ErNodeLayout* p2) { }
	internal static void ConstructNcJobInfo(global::ncJobInfo* p0, global::ncJobInfo* p1) { }
	internal static void ConstructNodeRange(global::NativeBlock029* p0, global::NativeBlock029* p1, global::NodeLayout* p2) { }
	internal static void ConstructSlotRange(global::NativeBlock022* p0, global::NativeBlock022* p1, global::ListNodeLayout* p2) { }
	internal static void ConstructToolPathInfo(global::toolPathInfo* p0, global::toolPathInfo* p1) { }
	internal static global::condition** CopyConditionPointers(global::condition** p0, global::condition** p1, global::condition** p2, global::ConditionAllocator* p3) => (global::condition**)DentalKernel.New("CopyConditionPointers");
	internal static void CopyConditionValue(global::ConditionValue* p0, global::ConditionValue* p1) { }
	internal static global::ConditionValue* CopyElementsCore(global::ConditionValue* p0, global::ConditionValue* p1, global::ConditionValue* p2, global::ElementAllocator* p3) => (global::ConditionValue*)DentalKernel.New("CopyElementsCore");
	internal static bool DecryptFile(string p0) => false;
	internal static void DestroyApmRange(global::NativeBlock087* p0, global::NativeBlock087* p1, global::ApmAllocator* p2) { }
	internal static void DestroyApoRange(global::ApoRangeHolder* p0) { }
	internal static void DestroyAtkRange(global::AtkRangeHolder* p0) { }
	internal static void DestroyBlankInfo(global::blankInfoType* p0) { }
	internal static void DestroyCalPointerRange(global::NativeBlock076* p0, global::NativeBlock076* p1, global::CalPointerAllocator* p2) { }
	internal static void DestroyDwRange(global::DwRangeHolder* p0) { }
	internal static void DestroyElementRange(global::ConditionValue* p0, global::ConditionValue* p1, global::ElementAllocator* p2) { }
	internal static void DestroyErRange(global::ErRangeHolder* p0) { }
	internal static void DestroyMillTemplateRange(global::millTemplateType* p0, global::millTemplateType* p1, global::NestedPartAllocatorBase* p2) { }
	internal static void DestroyModelItemRange(global::modelDatabaseManagerItem* p0, global::modelDatabaseManagerItem* p1, global::ModelItemAllocator* p2) { }
	internal static void DestroyNativeBlock057Range(global::NativeBlock057* p0, global::NativeBlock057* p1, global::NativeBlock057Allocator* p2) { }
	internal static void DestroyNativeRecordRange(global::NativeRecord* p0, global::NativeRecord* p1, global::NativeRecordAllocator* p2) { }
	internal static void DestroyNcDatabaseItemRange(global::ncDatabaseManagerItem* p0, global::ncDatabaseManagerItem* p1, global::NcDatabaseAllocator* p2) { }
	internal static void DestroyPartInfoRange(global::partInfoType* p0, global::partInfoType* p1, global::PartAllocator* p2) { }
	internal static void DestroyToolPathInfo(global::toolPathInfo* p0) { }
	internal static void DestructModelDatabaseItem(global::modelDatabaseManagerItem* p0) { }
	internal static void DestructNcDatabaseItem(global::ncDatabaseManagerItem* p0) { }
	internal static void DestructPartInfo(global::partInfoType* p0) { }
	internal static void EmplaceAfaEntry(global::NativeBlockH* p0, global::AfaEntry* p1) => DentalKernel.Add(p0, "afaentry", (System.IntPtr)p1);
	internal static void EmplaceEq(global::EqAllocator* p0, global::NativeBlock084* p1) => DentalKernel.Add(p0, "eq", (System.IntPtr)p1);
	internal static void EmplaceMillTemplate(global::NestedPartAllocator* p0, global::millTemplateType* p1) => DentalKernel.Add(p0, "milltemplate", (System.IntPtr)p1);
	internal static void EmplaceObjectInfo(global::ObjectInfoAllocator* p0, global::objectInfo* p1) => DentalKernel.Add(p0, "objectinfo", (System.IntPtr)p1);
	internal static void FreeElementBlock(global::SylenixInterop.genericValue* p0, uint p1) { }
	internal static void MoveAssignWideString(global::std.NativeStringBuffer* p0, global::std.NativeStringBuffer* p1, uint p2, uint p3) { }
	internal static global::SylenixInterop.genericValue* MoveElementRangeEnd(global::SylenixInterop.genericValue* p0, global::SylenixInterop.genericValue* p1, global::SylenixInterop.genericValue* p2, global::BufferAllocator* p3) => (global::SylenixInterop.genericValue*)DentalKernel.New("MoveElementRangeEnd");
	internal static void MoveElementsCore(global::ConditionValue* p0, global::ConditionValue* p1, global::ConditionValue* p2, global::ElementAllocator* p3) { }
	internal static double Pi;
	internal static double PiValue;
	internal static bool ReadSetting(global::veltezo.appGlobals* p0, char* p1, int* p2) => p1 != null && TryConvert(NativeKernel.Get<object>(p0, new string(p1)), p2);
	internal static void ReleaseNcDatabaseItemRange(global::NcDatabaseItemRange* p0) { }
	internal static void ReleasePartItemRange(global::NativeBlockB* p0) { }
	internal static void ResetMeasureValue(global::MeasureValueSlot* p0) { }
	internal static void SetAngleValue(global::angle* p0, double p1) => *(double*)p0 = p1;
	internal static void StoreMeasureValue(global::MeasureValueSlot* p0, global::MeasureValue* p1) { }
	internal static void TidyApmVector(global::ApmCopyHelper* p0) { }
	internal static void TidyEqVector(global::EqAllocator* p0) { }
	internal static void TidyMillTemplates(global::NestedPartAllocator* p0) { }
	internal static void TidyObjectInfoVector(global::ObjectInfoAllocator* p0) { }
	internal static void TruncateIo(global::CharIterator* p0, ulong p1) { }
	internal static global::blankInfoType* UninitializedCopyBlankInfos(global::blankInfoType* p0, global::blankInfoType* p1, global::blankInfoType* p2, global::BlankInfoAllocator* p3) => (global::blankInfoType*)DentalKernel.New("UninitializedCopyBlankInfos");
	internal static void UninitializedCopyCalPointers(global::NativeBlock076* p0, global::NativeBlock076* p1, global::NativeBlock076* p2, global::CalPointerAllocator* p3) { }
	internal static global::fixtureslotInfoType* UninitializedCopyFixtureSlotInfos(global::fixtureslotInfoType* p0, global::fixtureslotInfoType* p1, global::fixtureslotInfoType* p2, global::FixtureSlotInfoAllocator* p3) => (global::fixtureslotInfoType*)DentalKernel.New("UninitializedCopyFixtureSlotInfos");
	internal static global::ncJobInfo* UninitializedCopyNcJobInfos(global::ncJobInfo* p0, global::ncJobInfo* p1, global::ncJobInfo* p2, global::NcJobInfoAllocator* p3) => (global::ncJobInfo*)DentalKernel.New("UninitializedCopyNcJobInfos");
	internal static global::toolPathInfo* UninitializedCopyToolPathInfos(global::toolPathInfo* p0, global::toolPathInfo* p1, global::toolPathInfo* p2, global::ToolPathInfoAllocator* p3) => null;
	internal static global::NativeBlock076* UninitializedMoveCalPointers(global::NativeBlock076* p0, global::NativeBlock076* p1, global::NativeBlock076* p2, global::CalPointerAllocator* p3) => (global::NativeBlock076*)DentalKernel.GetPtr(p0, "MoveCalPointers");
	internal static void _com_issue_error(int p0) { }
	internal static bool aawc(global::veltezo.tool* p0) => DentalKernel.Get<bool>(p0, "IsLocalOnly");
	internal static void abfq(global::SylenixInterop.NativeBlock111* p0, global::SylenixInterop.NativeBlock111* p1) { }
	internal static void abzq(global::SylenixInterop.NativeValueBlock* p0, global::SylenixInterop.NativeValueBlock* p1) { }
	internal static void acac(global::bwf* p0, global::NativeBlock074* p1) { }
	internal static void acae(global::bwf* p0, global::NativeBlock074* p1) { }
	internal static void acax(global::oh* p0, global::NativeBlock022* p1) { }
	internal static void acaz(global::oh* p0, global::NativeBlock022* p1) { }
	internal static void acbe(global::om* p0, global::NativeBlock023* p1) { }
	internal static void acbg(global::om* p0, global::NativeBlock023* p1) { }
	internal static void acec(global::bwd* p0) { }
	internal static void acej(global::bwf* p0) { }
	internal static void acel(global::bwg* p0) { }
	internal static void acfi(global::bxi* p0) { }
	internal static long acgy(global::bwq* p0) => DentalKernel.Failure<long>();
	internal static long aciw(global::bvx* p0, global::NativeBlock051* p1) => DentalKernel.Failure<long>();
	internal static void aciz(global::NativeBlock051* p0, global::NativeBlock051* p1, global::bxk* p2) { }
	internal static void acjd(global::SylenixInterop.NativeValueBlock* p0, global::SylenixInterop.NativeValueBlock* p1, global::bxf* p2) { }
	internal static void acje(global::NativeBlock074* p0, global::NativeBlock074* p1, global::bww* p2) { }
	internal static void aclw(global::bvx* p0, global::bxr* p1, bool p2, global::NativeBlock051* p3, global::_Not_a_node_tag p4) { }
	internal static global::NativeBlock074* acmm(global::NativeBlock074* p0, global::NativeBlock074* p1, global::NativeBlock074* p2, global::bww* p3) => (global::NativeBlock074*)DentalKernel.New("acmm");
	internal static global::NativeBlock022* acmo(global::NativeBlock022* p0, global::NativeBlock022* p1, global::NativeBlock022* p2, global::aay* p3) => (global::NativeBlock022*)DentalKernel.New("acmo");
	internal static global::NativeBlock023* acmq(global::NativeBlock023* p0, global::NativeBlock023* p1, global::NativeBlock023* p2, global::aax* p3) => (global::NativeBlock023*)DentalKernel.New("acmq");
	internal static void acms(global::NativeBlock074* p0, global::NativeBlock074* p1, global::NativeBlock074* p2, global::bww* p3) { }
	internal static void acmt(global::NativeBlock022* p0, global::NativeBlock022* p1, global::NativeBlock022* p2, global::aay* p3) { }
	internal static void acmu(global::NativeBlock023* p0, global::NativeBlock023* p1, global::NativeBlock023* p2, global::aax* p3) { }
	internal static void acna(global::bxi* p0) { }
	internal static void acpd(global::ahc* p0) { }
	internal static int adhc(global::veltezo.nestedPart* p0) => DentalKernel.Failure<int>();
	internal static global::veltezo.processStatus adhg(global::veltezo.nestedPart* p0) => default(global::veltezo.processStatus);
	internal static void aglm(global::NativeLayouts.cut* p0) { }
	internal static void agmc(global::SylenixInterop.NativeBlock104* p0, global::SylenixInterop.NativeBlock104* p1, global::NativeLayouts.cuz* p2) { }
	internal static void agqh(global::NativeLayouts.NativeBlockC* p0) { }
	internal static double agqo(global::veltezo.nestedPart* p0) => DentalKernel.Failure<double>();
	internal static void agqp(global::veltezo.nestedPart* p0, bool p1) => DentalKernel.Set(p0, "UpdateDependents", p1);
	internal static double agqq(global::veltezo.nestedPart* p0) => DentalKernel.Failure<double>();
	internal static void agqr(global::veltezo.nestedPart* p0, bool p1) => DentalKernel.Set(p0, "RotationUserLock", p1);
	internal static bool agqs(global::veltezo.nestedPart* p0) => DentalKernel.Get<bool>(p0, "RotationUserLock");
	internal static void agqt(global::veltezo.nestedPart* p0, bool p1) => DentalKernel.Set(p0, "XYPositionUserLock", p1);
	internal static bool agqu(global::veltezo.nestedPart* p0) => DentalKernel.Get<bool>(p0, "XYPositionUserLock");
	internal static void agqv(global::veltezo.nestedPart* p0, bool p1) => DentalKernel.Set(p0, "ZPositionUserLock", p1);
	internal static bool agqw(global::veltezo.nestedPart* p0) => DentalKernel.Get<bool>(p0, "ZPositionUserLock");
	internal static bool agqx(global::veltezo.nestedPart* p0) => agqs(p0);
	internal static void agrf(global::partStatusManagerItem* p0, global::partStatusManagerItem* p1, global::NativeLayouts.cwu* p2) { }
	internal static global::SylenixInterop.conditions.condition** agrl(global::SylenixInterop.conditions.condition** p0, global::SylenixInterop.conditions.condition** p1, global::SylenixInterop.conditions.condition** p2, global::NativeLayouts.ConditionAllocator* p3) => (global::SylenixInterop.conditions.condition**)DentalKernel.GetPtr(p0, "MoveConditionRange");
	internal static void agtw(global::NativeLayouts.nq* p0, global::SylenixInterop.NativeBlock111* p1) { }
	internal static global::SylenixInterop.NativeBlock111* agus(global::SylenixInterop.NativeBlock111* p0, global::SylenixInterop.NativeBlock111* p1, global::SylenixInterop.NativeBlock111* p2, global::NativeLayouts.csj* p3) => (global::SylenixInterop.NativeBlock111*)DentalKernel.GetPtr(p0, "MoveElementRangeResult");
	internal static void aguu(global::SylenixInterop.NativeBlock111* p0, global::SylenixInterop.NativeBlock111* p1, global::SylenixInterop.NativeBlock111* p2, global::NativeLayouts.csj* p3) { }
	internal static void agym(global::NativeLayouts.ne* p0, global::SylenixInterop.NativeBlock063* p1) => DentalKernel.Add(p0, "ejelement", (System.IntPtr)p1);
	internal static void agyr(global::NativeLayouts.ng* p0, global::SylenixInterop.NativeBlock078* p1) => DentalKernel.Add(p0, "eielement", (System.IntPtr)p1);
	internal static void agzr(global::NativeLayouts.ne* p0) { }
	internal static void agzu(global::NativeLayouts.ng* p0) { }
	internal static void ahbb(global::SylenixInterop.NativeBlock063* p0, global::SylenixInterop.NativeBlock063* p1, global::NativeLayouts.daq* p2) { }
	internal static void ahbc(global::SylenixInterop.NativeBlock078* p0, global::SylenixInterop.NativeBlock078* p1, global::NativeLayouts.dar* p2) { }
	internal static int ahbd(global::veltezo.model* p0) => DentalKernel.Failure<int>();
	internal static void ahbe(global::veltezo.model* p0, bool p1) { }
	internal static global::Sylenix.Dental.ModelType ahbf(global::veltezo.model* p0) => DentalKernel.Failure<global::Sylenix.Dental.ModelType>();
	internal static bool ahbg(global::veltezo.model* p0) => DentalKernel.Failure<bool>();
	internal static double ahbn(global::veltezo.model* p0) => DentalKernel.Failure<double>();
	internal static void ahbs(global::veltezo.model* p0, global::veltezo.eProjectType p1) => DentalKernel.Set(p0, "ProjectType", p1);
	internal static global::veltezo.eProjectType ahbt(global::veltezo.model* p0) => NativeKernel.Has(p0, "ProjectType") ? DentalKernel.Get<global::veltezo.eProjectType>(p0, "ProjectType") : (global::veltezo.eProjectType)ModelState.ProjectTypeOfBlankModel(p0);
	internal static global::veltezo.eProjectSubType ahbu(global::veltezo.model* p0) => DentalKernel.Failure<global::veltezo.eProjectSubType>();
	internal static global::SylenixInterop.NativeBlock063* ahce(global::SylenixInterop.NativeBlock063* p0, global::SylenixInterop.NativeBlock063* p1, global::SylenixInterop.NativeBlock063* p2, global::NativeLayouts.daq* p3) => (global::SylenixInterop.NativeBlock063*)DentalKernel.GetPtr(p0, "MoveEjRangeResult");
	internal static global::SylenixInterop.NativeBlock078* ahcg(global::SylenixInterop.NativeBlock078* p0, global::SylenixInterop.NativeBlock078* p1, global::SylenixInterop.NativeBlock078* p2, global::NativeLayouts.dar* p3) => (global::SylenixInterop.NativeBlock078*)DentalKernel.GetPtr(p0, "MoveEiRangeResult");
	internal static void ahci(global::SylenixInterop.NativeBlock063* p0, global::SylenixInterop.NativeBlock063* p1, global::SylenixInterop.NativeBlock063* p2, global::NativeLayouts.daq* p3) { }
	internal static void ahcj(global::SylenixInterop.NativeBlock078* p0, global::SylenixInterop.NativeBlock078* p1, global::SylenixInterop.NativeBlock078* p2, global::NativeLayouts.dar* p3) { }
	internal static void ahea(global::SylenixInterop.NativeBlock078* p0, global::SylenixInterop.NativeBlock078* p1) { }
	internal static void ahhh(global::NativeLayouts.ddn* p0) { }
	internal static void ahhy(global::SylenixInterop.NativeBlock120* p0, global::SylenixInterop.NativeBlock120* p1, global::NativeLayouts.ddt* p2) { }
	internal static bool aich(global::veltezo.nestedPart* p0) => DentalKernel.Get<bool>(p0, "ToolPathsExist");
	internal static void aiwu(string p0, global::System.Exception p1) { }
	internal static int aiwx(global::veltezo.nestedPart* p0) => 0;
	internal static bool aixe(global::veltezo.nestedPart* p0) => DentalKernel.Failure<bool>();
	internal static void aixs(global::e.LanguageSupport* p0) { }
	internal static void aixt() { }
	internal static void aixv() { }
	internal static void aiyk(global::veltezo.frame* p0, double p1) => DentalKernel.Set(p0, "WallHeight", p1);
	internal static double aiyl(global::veltezo.frame* p0) => DentalKernel.Get<double>(p0, "WallHeight");
	internal static void aiym(global::veltezo.frame* p0, bool p1) => DentalKernel.Set(p0, "WallTopAlignPart", p1);
	internal static bool aiyn(global::veltezo.frame* p0) => DentalKernel.Get<bool>(p0, "WallTopAlignPart");
	internal static bool aiyo(global::veltezo.nestedPart* p0) => false;
	internal static void aiyo(global::veltezo.frame* p0, double p1) => DentalKernel.Set(p0, "WallTopOffset", p1);
	internal static double aiyp(global::veltezo.frame* p0) => DentalKernel.Get<double>(p0, "WallTopOffset");
	internal static void aiyq(global::veltezo.frame* p0, double p1) => DentalKernel.Set(p0, "WallCenterOffset", p1);
	internal static double aiyr(global::veltezo.frame* p0) => DentalKernel.Get<double>(p0, "WallCenterOffset");
	internal static void aiyr(global::veltezo.nestedPart* p0, bool p1) => DentalKernel.Set(p0, "UserLocked", p1);
	internal static bool aiys(global::veltezo.nestedPart* p0) => DentalKernel.Get<bool>(p0, "UserLocked");
	internal static void aiys(global::veltezo.frame* p0, double p1) => DentalKernel.Set(p0, "WallThickness", p1);
	internal static double aiyt(global::veltezo.frame* p0) => DentalKernel.Get<double>(p0, "WallThickness");
	internal static void aiyt(global::veltezo.nestedPart* p0, bool p1) => DentalKernel.Set(p0, "SystemLocked", p1);
	internal static bool aiyu(global::veltezo.nestedPart* p0) => DentalKernel.Get<bool>(p0, "SystemLocked");
	internal static void aiyu(global::veltezo.frame* p0, double p1) => DentalKernel.Set(p0, "BaseThickness", p1);
	internal static double aiyv(global::veltezo.frame* p0) => DentalKernel.Get<double>(p0, "BaseThickness");
	internal static bool aiyv(global::veltezo.nestedPart* p0) => !aiyo(p0);
	internal static void aiyw(global::veltezo.frame* p0, double p1) => DentalKernel.Set(p0, "BaseExtendedWidth", p1);
	internal static double aiyx(global::veltezo.frame* p0) => DentalKernel.Get<double>(p0, "BaseExtendedWidth");
	internal static void aiyy(global::veltezo.frame* p0, double p1) => DentalKernel.Set(p0, "SupportPlateThickness", p1);
	internal static double aiyz(global::veltezo.frame* p0) => DentalKernel.Get<double>(p0, "SupportPlateThickness");
	internal static void aiza(global::veltezo.nestedPart* p0) => veltezo.Module1.nestedPart_resetTilting(p0);
	internal static double aiza(global::veltezo.frame* p0) => DentalKernel.Failure<double>();
	internal static void aizb(global::veltezo.nestedPart* p0) => veltezo.Module1.nestedPart_rotate180(p0);
	internal static void aizb(global::veltezo.frame* p0, bool p1) => DentalKernel.Set(p0, "AddBaseConnectors", p1);
	internal static bool aizc(global::veltezo.frame* p0) => DentalKernel.Get<bool>(p0, "AddBaseConnectors");
	internal static void aizd(global::veltezo.frame* p0) { }
	internal static bool aize(global::veltezo.frame* p0) => DentalKernel.Failure<bool>();
	internal static bool aizf(global::veltezo.frame* p0) => DentalKernel.Failure<bool>();
	internal static bool aizg(global::veltezo.nestedPart* p0) => false;
	internal static bool aizg(global::veltezo.frame* p0) => false;
	internal static bool aizr(global::veltezo.blankColorScheme* p0) => DentalKernel.Failure<bool>();
	internal static bool aizs(global::veltezo.blankColorScheme* p0) => DentalKernel.Failure<bool>();
	internal static bool ajcs(global::veltezo.millStrategy* p0) => DentalKernel.Get<bool>(p0, "IsLocalOnly");
	internal static bool ajcv(global::veltezo.millStrategy* p0) => !string.IsNullOrEmpty(DentalKernel.Get<string>(p0, "Password"));
	internal static double ajde(global::veltezo.lsMachineType* p0) => DentalKernel.Failure<double>();
	internal static double ajdh(global::veltezo.lsMachineType* p0) => DentalKernel.Get<double>(p0, "Transparency");
	internal static int ajdj(global::veltezo.lsMachineType* p0) => NativeKernel.Fail;
	internal static void ajdo(global::veltezo.connector* p0, bool p1) => DentalKernel.Set(p0, "BlankDependent", p1);
	internal static bool ajdp(global::veltezo.connector* p0) => DentalKernel.Get<bool>(p0, "BlankDependent");
	internal static void ajdu(global::veltezo.connector* p0, double p1) => DentalKernel.Set(p0, "Diameter", p1);
	internal static double ajdv(global::veltezo.connector* p0) => DentalKernel.Get<double>(p0, "Diameter");
	internal static void ajdw(global::veltezo.connector* p0, double p1) => DentalKernel.Set(p0, "Width", p1);
	internal static double ajdx(global::veltezo.connector* p0) => DentalKernel.Get<double>(p0, "Width");
	internal static void ajdy(global::veltezo.connector* p0, int p1) => DentalKernel.Set(p0, "ShapeType", p1);
	internal static int ajdz(global::veltezo.connector* p0) => DentalKernel.Get<int>(p0, "ShapeType");
	internal static void ajec(global::veltezo.connector* p0, double p1) => DentalKernel.Set(p0, "MillingCutPercentage", p1);
	internal static double ajed(global::veltezo.connector* p0) => DentalKernel.Get<double>(p0, "MillingCutPercentage");
	internal static void ajee(global::veltezo.connector* p0, double p1) => DentalKernel.Set(p0, "MillingCutObjectDist", p1);
	internal static double ajef(global::veltezo.connector* p0) => DentalKernel.Get<double>(p0, "MillingCutObjectDist");
	internal static void ajei(global::veltezo.blankGeometry* p0, double p1) => DentalKernel.Set(p0, "DiameterTolerance", p1);
	internal static double ajej(global::veltezo.blankGeometry* p0) => DentalKernel.Get<double>(p0, "DiameterTolerance");
	internal static void ajek(global::veltezo.blankGeometry* p0, double p1) => DentalKernel.Set(p0, "HeightTolerance", p1);
	internal static double ajel(global::veltezo.blankGeometry* p0) => DentalKernel.Get<double>(p0, "HeightTolerance");
	internal static void ajem(global::veltezo.blankGeometry* p0, double p1) => DentalKernel.Set(p0, "ShoulderHeightTolerance", p1);
	internal static double ajen(global::veltezo.blankGeometry* p0) => DentalKernel.Get<double>(p0, "ShoulderHeightTolerance");
	internal static void ajeo(global::veltezo.blankGeometry* p0, double p1) => DentalKernel.Set(p0, "WidthTolerance", p1);
	internal static double ajep(global::veltezo.blankGeometry* p0) => DentalKernel.Get<double>(p0, "WidthTolerance");
	internal static void ajeq(global::veltezo.blankGeometry* p0, double p1) => DentalKernel.Set(p0, "ShoulderWidthTolerance", p1);
	internal static double ajer(global::veltezo.blankGeometry* p0) => DentalKernel.Get<double>(p0, "ShoulderWidthTolerance");
	internal static void ajes(global::veltezo.blankGeometry* p0, double p1) => DentalKernel.Set(p0, "DepthTolerance", p1);
	internal static double ajet(global::veltezo.blankGeometry* p0) => DentalKernel.Get<double>(p0, "DepthTolerance");
	internal static void ajeu(global::veltezo.blankGeometry* p0, double p1, double p2, double p3, double p4) { }
	internal static void ajev(global::veltezo.blankGeometry* p0, double p1, double p2) { }
	internal static void ajew(global::veltezo.blankGeometry* p0, double p1, double p2, double p3) { }
	internal static double ajex(global::veltezo.blankGeometry* p0) => DentalKernel.Get<double>(p0, "Diameter");
	internal static double ajey(global::veltezo.blankGeometry* p0) => DentalKernel.Get<double>(p0, "Height");
	internal static double ajez(global::veltezo.blankGeometry* p0) => DentalKernel.Get<double>(p0, "ShoulderHeight");
	internal static double ajfa(global::veltezo.blankGeometry* p0) => DentalKernel.Get<double>(p0, "Width");
	internal static double ajfb(global::veltezo.blankGeometry* p0) => DentalKernel.Get<double>(p0, "ShoulderWidth");
	internal static double ajfc(global::veltezo.blankGeometry* p0) => DentalKernel.Get<double>(p0, "Depth");
	internal static int ajfd(global::veltezo.blankGeometry* p0) => DentalKernel.Get<int>(p0, "HasDiscreteSlots");
	internal static bool ajff(global::veltezo.blankGeometry* p0) => DentalKernel.Get<bool>(p0, "ImplantPositionDataValid");
	internal static double ajfg(global::veltezo.blankGeometry* p0) => DentalKernel.Get<double>(p0, "ScrewHoleOccDiameter");
	internal static bool ajfh(global::veltezo.blankGeometry* p0) => DentalKernel.Failure<bool>();
	internal static double ajfz(global::veltezo.slmss* p0) => DentalKernel.Get<double>(p0, "PinDiameter");
	internal static double ajgb(global::veltezo.slmss* p0) => DentalKernel.Get<double>(p0, "ConDiameter");
	internal static double ajgd(global::veltezo.slmss* p0) => DentalKernel.Get<double>(p0, "ConHighness");
	internal static double ajgf(global::veltezo.slmss* p0) => DentalKernel.Get<double>(p0, "ConGoInside");
	internal static double ajgh(global::veltezo.slmss* p0) => DentalKernel.Get<double>(p0, "BarDiameter");
	internal static double ajgj(global::veltezo.slmss* p0) => DentalKernel.Get<double>(p0, "BarDistance");
	internal static double ajgl(global::veltezo.slmss* p0) => DentalKernel.Get<double>(p0, "BarZOffset");
	internal static double ajgn(global::veltezo.slmss* p0) => DentalKernel.Get<double>(p0, "PinSegmentAngle");
	internal static ulong ajgt(global::veltezo.fixtureType* p0) => DentalKernel.Get<ulong>(p0, "NrOfSlots");
	internal static bool ajgx(global::veltezo.screwChannel* p0) => DentalKernel.Get<bool>(p0, "IsAngledScrewChannelWithoutCavityCylinder");
	internal static void ajgy(global::veltezo.screwChannel* p0, bool p1) => DentalKernel.Set(p0, "IsAngledScrewChannelWithoutCavityCylinder", p1);
	internal static bool ajha(global::veltezo.screwChannel* p0) => DentalKernel.Failure<bool>();
	internal static double ajhd(global::veltezo.screwChannel* p0, bool p1) => DentalKernel.Failure<double>();
	internal static double ajhe(global::veltezo.screwChannel* p0, bool p1, bool p2) => DentalKernel.Failure<double>();
	internal static void ajhk(global::veltezo.screwChannel* p0, double p1) => DentalKernel.Set(p0, "ThreadStartOffset", p1);
	internal static double ajhl(global::veltezo.screwChannel* p0) => DentalKernel.Get<double>(p0, "ThreadStartOffset");
	internal static void ajhm(global::veltezo.screwChannel* p0, double p1) => DentalKernel.Set(p0, "ThreadEndOffset", p1);
	internal static double ajhn(global::veltezo.screwChannel* p0) => DentalKernel.Get<double>(p0, "ThreadEndOffset");
	internal static bool ajho(global::veltezo.screwChannel* p0) => NativeKernel.Has(p0, "NominalMaxDiameter");
	internal static double ajhp(global::veltezo.screwChannel* p0) => DentalKernel.Get<double>(p0, "NominalMaxDiameter");
	internal static void ajhq(global::veltezo.screwChannel* p0, double p1) => DentalKernel.Set(p0, "NominalMaxDiameter", p1);
	internal static bool ajhr(global::veltezo.screwChannel* p0) => NativeKernel.Has(p0, "NominalMinDiameter");
	internal static double ajhs(global::veltezo.screwChannel* p0) => DentalKernel.Get<double>(p0, "NominalMinDiameter");
	internal static void ajht(global::veltezo.screwChannel* p0, double p1) => DentalKernel.Set(p0, "NominalMinDiameter", p1);
	internal static void ajhu(global::veltezo.screwChannel* p0, double p1) => DentalKernel.Set(p0, "DeflectionHeightInner", p1);
	internal static double ajhv(global::veltezo.screwChannel* p0) => DentalKernel.Get<double>(p0, "DeflectionHeightInner");
	internal static void ajhw(global::veltezo.screwChannel* p0, double p1) => DentalKernel.Set(p0, "DeflectionHeightOuter", p1);
	internal static double ajhx(global::veltezo.screwChannel* p0) => DentalKernel.Get<double>(p0, "DeflectionHeightOuter");
	internal static void ajhy(global::veltezo.screwChannel* p0, double p1) => DentalKernel.Set(p0, "DeflectionAngleMax", p1);
	internal static double ajhz(global::veltezo.screwChannel* p0) => DentalKernel.Get<double>(p0, "DeflectionAngleMax");
	internal static void ajia(global::veltezo.screwChannel* p0, bool p1) => DentalKernel.Set(p0, "MinimizedHole", p1);
	internal static bool ajib(global::veltezo.screwChannel* p0) => DentalKernel.Get<bool>(p0, "MinimizedHole");
	internal static bool ajic(global::veltezo.blankType* p0) => DentalKernel.Failure<bool>();
	internal static double ajih(global::veltezo.blankType* p0) => DentalKernel.Get<double>(p0, "UsableHeight");
	internal static double ajii(global::veltezo.blankType* p0, global::veltezo.eBlankGeometrySizeType p1) => DentalKernel.Get<double>(p0, "Height");
	internal static uint ajiw(global::veltezo.fixture* p0) => DentalKernel.Get<uint>(p0, "NrOfSlots");
	internal static void ajjd(global::veltezo.millBoundary* p0, double p1) => DentalKernel.Set(p0, "XYOffset", p1);
	internal static double ajje(global::veltezo.millBoundary* p0) => DentalKernel.Get<double>(p0, "XYOffset");
	internal static double ajjf(global::veltezo.millBoundary* p0) => DentalKernel.Get<double>(p0, "Height");
	internal static void ajjg(global::veltezo.millBoundary* p0, int p1) => DentalKernel.Set(p0, "Category", p1);
	internal static int ajjh(global::veltezo.millBoundary* p0) => DentalKernel.Get<int>(p0, "Category");
	internal static double ajjl(global::veltezo.blankColorSchemeLayer* p0) => DentalKernel.Get<double>(p0, "Height");
	internal static void ajjm(global::veltezo.blankColorSchemeLayer* p0, double p1) => DentalKernel.Set(p0, "Height", p1);
	internal static void ajjn(global::veltezo.color* p0, int p1) => DentalKernel.Set(p0, "Red", p1);
	internal static void ajjp(global::veltezo.color* p0, int p1) => DentalKernel.Set(p0, "Green", p1);
	internal static void ajjr(global::veltezo.color* p0, int p1) => DentalKernel.Set(p0, "Blue", p1);
	internal static bool ajkn(global::veltezo.blankGeometryGroup* p0) => DentalKernel.Failure<bool>();
	internal static void ajko(global::veltezo.material* p0, bool p1) => DentalKernel.Set(p0, "ScalingRequired", p1);
	internal static void ajkp(global::veltezo.material* p0, double p1) => DentalKernel.Set(p0, "DefaultScaleX", p1);
	internal static void ajkq(global::veltezo.material* p0, double p1) => DentalKernel.Set(p0, "DefaultScaleY", p1);
	internal static void ajkr(global::veltezo.material* p0, double p1) => DentalKernel.Set(p0, "DefaultScaleZ", p1);
	internal static void ajks(global::veltezo.material* p0, bool p1) => DentalKernel.Set(p0, "ScalingFix", p1);
	internal static void ajku(global::veltezo.material* p0, double p1) => DentalKernel.Set(p0, "ToolpathLengthFactor", p1);
	internal static bool ajlw(global::part* p0) => HasMessage(p0, Sylenix.Dental.MessageSeverity.Warning);
	internal static bool ajlx(global::part* p0) => HasMessage(p0, Sylenix.Dental.MessageSeverity.Error);
	internal static void* ajma(global::part* p0) => DentalKernel.GetPtr(p0, "PartMatrix");
	internal static uint ajmf(global::part* p0) => (uint)NativeKernel.List(p0, "elementprepline").Count;
	internal static uint ajmq(global::part* p0) => (uint)NativeKernel.List(p0, "implantinterface").Count;
	internal static uint ajmr(global::part* p0) => (uint)NativeKernel.List(p0, "anyhole").Count;
	internal static bool ajms(global::part* p0) => NativeKernel.List(p0, "featurecurves").Count > 0;
	internal static void ajmv(global::veltezo.pin* p0, double p1) => DentalKernel.Set(p0, "Diameter", p1);
	internal static double ajmw(global::veltezo.pin* p0) => DentalKernel.Get<double>(p0, "Diameter");
	internal static global::SylenixInterop.genericValue* ajnz(global::SylenixInterop.genericSet* p0, global::SylenixInterop.scString* p1) => (global::SylenixInterop.genericValue*)DentalKernel.GetPtr(p0, "TryGetBoolSetting");
	internal static void ajoo(global::SylenixInterop.conditions.logicalCondition* p0) { }
	internal static void ajoq(global::SylenixInterop.binaryBuffer* p0, global::SylenixInterop.binaryBuffer* p1) { }
	internal static void* ajor(ulong p0) => DentalKernel.New("ajor");
	internal static void ajos(void* p0) { }
	internal static bool ajou(global::SylenixInterop.angle* p0, global::SylenixInterop.angle* p1) => *(double*)p0 < *(double*)p1;
	internal static bool ajov(global::SylenixInterop.angle* p0, global::SylenixInterop.angle* p1) => *(double*)p0 > *(double*)p1;
	internal static void ajoz(global::SylenixInterop.rgbColor* p0, byte p1, byte p2, byte p3) { }
	internal static void ajpd(global::SylenixInterop.locString* p0, global::SylenixInterop.locString* p1) { }
	internal static void ajpk(void* p0) { }
	internal static void ajpn(global::fmGeo.vector3d* p0) { }
	internal static void ajpn(global::fmGeo.vector3d* p0, global::fmGeo.vector3d* p1) { }
	internal static void ajps(void* p0) { }
	internal static void ajpu(global::fmGeo.polyline3d* p0) { }
	internal static void ajqa(global::fmGeo.mesh3d* p0) { }
	internal static void ajqb(void* p0) { }
	internal static void ajqd(global::fmGeo.matrix2d* p0) { }
	internal static void ajqd(global::fmGeo.matrix2d* p0, global::fmGeo.matrix2d* p1) { }
	internal static void ajqf(global::point3d* p0) { }
	internal static void ajqf(global::fmGeo.point3d* p0, global::fmGeo.point3d* p1) { }
	internal static void ajqi(global::fmGeo.matrix3d* p0, void* p1) { }
	internal static void ajqi(global::fmGeo.matrix3d* p0, global::fmGeo.matrix3d* p1) { }
	internal static bool ajrt(global::veltezo.calculationDatabase* p0) => false;
	internal static void ajuo() { }
	internal static void ajvb() { }
	internal static global::Sylenix.Dental.BlankGeometryType ajvo(global::veltezo.blankGeometry* p0) => DentalKernel.Get<global::Sylenix.Dental.BlankGeometryType>(p0, "Type");
	internal static void ajwj() { }
	internal static void ajxr(global::veltezo.blankColorScheme* p0, int p1) => DentalKernel.Remove(p0, "layer", p1);
	internal static void ajxs(global::veltezo.blankColorScheme* p0) { }
	internal static void ajxt(global::veltezo.blankColorScheme* p0, int p1, int p2) { }
	internal static void ajxw(global::veltezo.blankColorScheme* p0) { }
	internal static void ajzg(global::veltezo.connectorGenerationBridgePartProfile* p0, int p1) => DentalKernel.Set(p0, "ShapeType", p1);
	internal static int ajzh(global::veltezo.connectorGenerationBridgePartProfile* p0) => DentalKernel.Get<int>(p0, "ShapeType");
	internal static void ajzi(global::veltezo.connectorGenerationBridgePartProfile* p0, double p1) => DentalKernel.Set(p0, "Width", p1);
	internal static double ajzj(global::veltezo.connectorGenerationBridgePartProfile* p0) => DentalKernel.Get<double>(p0, "Width");
	internal static void ajzm(global::veltezo.connectorGenerationBridgePartProfile* p0, double p1) => DentalKernel.Set(p0, "Size", p1);
	internal static double ajzn(global::veltezo.connectorGenerationBridgePartProfile* p0) => DentalKernel.Get<double>(p0, "Size");
	internal static void ajzo(global::veltezo.connectorGenerationBridgePartProfile* p0, double p1) => DentalKernel.Set(p0, "DistToPrep", p1);
	internal static double ajzp(global::veltezo.connectorGenerationBridgePartProfile* p0) => DentalKernel.Get<double>(p0, "DistToPrep");
	internal static void ajzq(global::veltezo.connectorGenerationBridgePartProfile* p0, bool p1) => DentalKernel.Set(p0, "PinBelowEmergenceProfile", p1);
	internal static bool ajzr(global::veltezo.connectorGenerationBridgePartProfile* p0) => DentalKernel.Get<bool>(p0, "PinBelowEmergenceProfile");
	internal static void ajzs(global::veltezo.connectorGenerationBridgePartProfile* p0, bool p1) => DentalKernel.Set(p0, "IgnoreEquator", p1);
	internal static bool ajzt(global::veltezo.connectorGenerationBridgePartProfile* p0) => DentalKernel.Get<bool>(p0, "IgnoreEquator");
	internal static void ajzu(global::veltezo.connectorGenerationBridgePartProfile* p0, bool p1) => DentalKernel.Set(p0, "HonourPontics", p1);
	internal static bool ajzv(global::veltezo.connectorGenerationBridgePartProfile* p0) => DentalKernel.Get<bool>(p0, "HonourPontics");
	internal static void ajzw(global::veltezo.connectorGenerationBridgePartProfile* p0, double p1) => DentalKernel.Set(p0, "PinDistanceInner", p1);
	internal static double ajzx(global::veltezo.connectorGenerationBridgePartProfile* p0) => DentalKernel.Get<double>(p0, "PinDistanceInner");
	internal static void ajzy(global::veltezo.connectorGenerationBridgePartProfile* p0, double p1) => DentalKernel.Set(p0, "PinDistanceOuter", p1);
	internal static double ajzz(global::veltezo.connectorGenerationBridgePartProfile* p0) => DentalKernel.Get<double>(p0, "PinDistanceOuter");
	internal static void akaa(global::veltezo.connectorGenerationBridgePartProfile* p0, double p1) => DentalKernel.Set(p0, "PinDistanceInnerS", p1);
	internal static double akab(global::veltezo.connectorGenerationBridgePartProfile* p0) => DentalKernel.Get<double>(p0, "PinDistanceInnerS");
	internal static void akac(global::veltezo.connectorGenerationBridgePartProfile* p0, double p1) => DentalKernel.Set(p0, "PinDistanceOuterS", p1);
	internal static double akad(global::veltezo.connectorGenerationBridgePartProfile* p0) => DentalKernel.Get<double>(p0, "PinDistanceOuterS");
	internal static void akae(global::veltezo.connectorGenerationSinglePartProfile* p0, int p1) => DentalKernel.Set(p0, "ShapeType", p1);
	internal static int akaf(global::veltezo.connectorGenerationSinglePartProfile* p0) => DentalKernel.Get<int>(p0, "ShapeType");
	internal static void akag(global::veltezo.connectorGenerationSinglePartProfile* p0, double p1) => DentalKernel.Set(p0, "Width", p1);
	internal static double akah(global::veltezo.connectorGenerationSinglePartProfile* p0) => DentalKernel.Get<double>(p0, "Width");
	internal static void akak(global::veltezo.connectorGenerationSinglePartProfile* p0, double p1) => DentalKernel.Set(p0, "Size", p1);
	internal static double akal(global::veltezo.connectorGenerationSinglePartProfile* p0) => DentalKernel.Get<double>(p0, "Size");
	internal static void akam(global::veltezo.connectorGenerationSinglePartProfile* p0, double p1) => DentalKernel.Set(p0, "DistToPrep", p1);
	internal static double akan(global::veltezo.connectorGenerationSinglePartProfile* p0) => DentalKernel.Get<double>(p0, "DistToPrep");
	internal static void akao(global::veltezo.connectorGenerationSinglePartProfile* p0, bool p1) => DentalKernel.Set(p0, "PinBelowEmergenceProfile", p1);
	internal static bool akap(global::veltezo.connectorGenerationSinglePartProfile* p0) => DentalKernel.Get<bool>(p0, "PinBelowEmergenceProfile");
	internal static void akaq(global::veltezo.connectorGenerationSinglePartProfile* p0, bool p1) => DentalKernel.Set(p0, "IgnoreEquator", p1);
	internal static bool akar(global::veltezo.connectorGenerationSinglePartProfile* p0) => DentalKernel.Get<bool>(p0, "IgnoreEquator");
	internal static void akas(global::veltezo.connectorGenerationSinglePartProfile* p0, uint p1) => DentalKernel.Set(p0, "GroupSize", p1);
	internal static uint akat(global::veltezo.connectorGenerationSinglePartProfile* p0) => DentalKernel.Get<uint>(p0, "GroupSize");
	internal static void akau(global::veltezo.connectorGenerationSinglePartProfile* p0, double p1) => DentalKernel.Set(p0, "PinDistance", p1);
	internal static double akav(global::veltezo.connectorGenerationSinglePartProfile* p0) => DentalKernel.Get<double>(p0, "PinDistance");
	internal static void akaw(global::veltezo.connectorGenerationSinglePartProfile* p0, int p1) => DentalKernel.Set(p0, "StrategyType", p1);
	internal static int akax(global::veltezo.connectorGenerationSinglePartProfile* p0) => DentalKernel.Get<int>(p0, "StrategyType");
	internal static void akaz(global::veltezo.connectorProfile* p0, int p1) => DentalKernel.Set(p0, "ShapeType", p1);
	internal static int akba(global::veltezo.connectorProfile* p0) => DentalKernel.Get<int>(p0, "ShapeType");
	internal static void akbd(global::veltezo.connectorProfile* p0, double p1) => DentalKernel.Set(p0, "Size", p1);
	internal static double akbe(global::veltezo.connectorProfile* p0) => DentalKernel.Get<double>(p0, "Size");
	internal static void akbf(global::veltezo.connectorProfile* p0, double p1) => DentalKernel.Set(p0, "Width", p1);
	internal static double akbg(global::veltezo.connectorProfile* p0) => DentalKernel.Get<double>(p0, "Width");
	internal static void akbh(global::veltezo.connectorProfile* p0, double p1) => DentalKernel.Set(p0, "DistToPrep", p1);
	internal static double akbi(global::veltezo.connectorProfile* p0) => DentalKernel.Get<double>(p0, "DistToPrep");
	internal static void akbj(global::veltezo.connectorProfile* p0, bool p1) => DentalKernel.Set(p0, "IgnoreEquator", p1);
	internal static bool akbk(global::veltezo.connectorProfile* p0) => DentalKernel.Get<bool>(p0, "IgnoreEquator");
	internal static void akbl(global::veltezo.connectorProfile* p0, int p1) => DentalKernel.Set(p0, "GroupSize", p1);
	internal static uint akbm(global::veltezo.connectorProfile* p0) => DentalKernel.Get<uint>(p0, "GroupSize");
	internal static void akbn(global::veltezo.connectorProfile* p0, bool p1) => DentalKernel.Set(p0, "HonourPontics", p1);
	internal static bool akbo(global::veltezo.connectorProfile* p0) => DentalKernel.Get<bool>(p0, "HonourPontics");
	internal static void akbq(global::veltezo.connectorProfile* p0, int p1) => DentalKernel.Set(p0, "CutDepthPercentage", p1);
	internal static int akbr(global::veltezo.connectorProfile* p0) => DentalKernel.Get<int>(p0, "CutDepthPercentage");
	internal static void akbs(global::veltezo.connectorProfile* p0, double p1) => DentalKernel.Set(p0, "CutSafetyDistToPart", p1);
	internal static double akbt(global::veltezo.connectorProfile* p0) => DentalKernel.Get<double>(p0, "CutSafetyDistToPart");
	internal static void akbu(global::veltezo.connectorProfile* p0, bool p1) => DentalKernel.Set(p0, "UseForScrewchannel", p1);
	internal static bool akbv(global::veltezo.connectorProfile* p0) => DentalKernel.Get<bool>(p0, "UseForScrewchannel");
	internal static bool akbw(global::veltezo.connectorProfile* p0) => DentalKernel.Failure<bool>();
	internal static void akbz(global::veltezo.connectorGenerationLowerDentureProfile* p0, int p1) => DentalKernel.Set(p0, "ShapeType", p1);
	internal static int akca(global::veltezo.connectorGenerationLowerDentureProfile* p0) => DentalKernel.Get<int>(p0, "ShapeType");
	internal static void akcb(global::veltezo.connectorGenerationLowerDentureProfile* p0, double p1) => DentalKernel.Set(p0, "Width", p1);
	internal static double akcc(global::veltezo.connectorGenerationLowerDentureProfile* p0) => DentalKernel.Get<double>(p0, "Width");
	internal static void akcf(global::veltezo.connectorGenerationLowerDentureProfile* p0, double p1) => DentalKernel.Set(p0, "Size", p1);
	internal static double akcg(global::veltezo.connectorGenerationLowerDentureProfile* p0) => DentalKernel.Get<double>(p0, "Size");
	internal static void akch(global::veltezo.connectorGenerationLowerDentureProfile* p0, double p1) => DentalKernel.Set(p0, "DistToPrep", p1);
	internal static double akci(global::veltezo.connectorGenerationLowerDentureProfile* p0) => DentalKernel.Get<double>(p0, "DistToPrep");
	internal static void akcj(global::veltezo.connectorGenerationLowerDentureProfile* p0, bool p1) => DentalKernel.Set(p0, "PinBelowEmergenceProfile", p1);
	internal static bool akck(global::veltezo.connectorGenerationLowerDentureProfile* p0) => DentalKernel.Get<bool>(p0, "PinBelowEmergenceProfile");
	internal static void akcl(global::veltezo.connectorGenerationLowerDentureProfile* p0, bool p1) => DentalKernel.Set(p0, "IgnoreEquator", p1);
	internal static bool akcm(global::veltezo.connectorGenerationLowerDentureProfile* p0) => DentalKernel.Get<bool>(p0, "IgnoreEquator");
	internal static void akcn(global::veltezo.connectorGenerationLowerDentureProfile* p0, uint p1) => DentalKernel.Set(p0, "GroupSizeInner", p1);
	internal static uint akco(global::veltezo.connectorGenerationLowerDentureProfile* p0) => DentalKernel.Get<uint>(p0, "GroupSizeInner");
	internal static void akcp(global::veltezo.connectorGenerationLowerDentureProfile* p0, uint p1) => DentalKernel.Set(p0, "GroupSize", p1);
	internal static uint akcq(global::veltezo.connectorGenerationLowerDentureProfile* p0) => DentalKernel.Get<uint>(p0, "GroupSize");
	internal static void akcr(global::veltezo.connectorGenerationLowerDentureProfile* p0, double p1) => DentalKernel.Set(p0, "PinDistanceInner", p1);
	internal static double akcs(global::veltezo.connectorGenerationLowerDentureProfile* p0) => DentalKernel.Get<double>(p0, "PinDistanceInner");
	internal static void akct(global::veltezo.connectorGenerationLowerDentureProfile* p0, double p1) => DentalKernel.Set(p0, "PinDistance", p1);
	internal static double akcu(global::veltezo.connectorGenerationLowerDentureProfile* p0) => DentalKernel.Get<double>(p0, "PinDistance");
	internal static void akcv(global::veltezo.connectorGenerationLowerDentureProfile* p0, int p1) => DentalKernel.Set(p0, "StrategyType", p1);
	internal static int akcw(global::veltezo.connectorGenerationLowerDentureProfile* p0) => DentalKernel.Get<int>(p0, "StrategyType");
	internal static void akcx(global::veltezo.connectorGenerationUpperDentureProfile* p0, int p1) => DentalKernel.Set(p0, "ShapeType", p1);
	internal static int akcy(global::veltezo.connectorGenerationUpperDentureProfile* p0) => DentalKernel.Get<int>(p0, "ShapeType");
	internal static void akcz(global::veltezo.connectorGenerationUpperDentureProfile* p0, double p1) => DentalKernel.Set(p0, "Width", p1);
	internal static double akda(global::veltezo.connectorGenerationUpperDentureProfile* p0) => DentalKernel.Get<double>(p0, "Width");
	internal static void akdd(global::veltezo.connectorGenerationUpperDentureProfile* p0, double p1) => DentalKernel.Set(p0, "Size", p1);
	internal static double akde(global::veltezo.connectorGenerationUpperDentureProfile* p0) => DentalKernel.Get<double>(p0, "Size");
	internal static void akdf(global::veltezo.connectorGenerationUpperDentureProfile* p0, double p1) => DentalKernel.Set(p0, "DistToPrep", p1);
	internal static double akdg(global::veltezo.connectorGenerationUpperDentureProfile* p0) => DentalKernel.Get<double>(p0, "DistToPrep");
	internal static void akdh(global::veltezo.connectorGenerationUpperDentureProfile* p0, bool p1) => DentalKernel.Set(p0, "PinBelowEmergenceProfile", p1);
	internal static bool akdi(global::veltezo.connectorGenerationUpperDentureProfile* p0) => DentalKernel.Get<bool>(p0, "PinBelowEmergenceProfile");
	internal static void akdj(global::veltezo.connectorGenerationUpperDentureProfile* p0, bool p1) => DentalKernel.Set(p0, "IgnoreEquator", p1);
	internal static bool akdk(global::veltezo.connectorGenerationUpperDentureProfile* p0) => DentalKernel.Get<bool>(p0, "IgnoreEquator");
	internal static void akdl(global::veltezo.connectorGenerationUpperDentureProfile* p0, uint p1) => DentalKernel.Set(p0, "GroupSize", p1);
	internal static uint akdm(global::veltezo.connectorGenerationUpperDentureProfile* p0) => DentalKernel.Get<uint>(p0, "GroupSize");
	internal static void akdn(global::veltezo.connectorGenerationUpperDentureProfile* p0, double p1) => DentalKernel.Set(p0, "PinDistance", p1);
	internal static double akdo(global::veltezo.connectorGenerationUpperDentureProfile* p0) => DentalKernel.Get<double>(p0, "PinDistance");
	internal static void akdp(global::veltezo.connectorGenerationUpperDentureProfile* p0, int p1) => DentalKernel.Set(p0, "StrategyType", p1);
	internal static int akdq(global::veltezo.connectorGenerationUpperDentureProfile* p0) => DentalKernel.Get<int>(p0, "StrategyType");
	internal static void akdx(global::veltezo.blankModelSelectControl* p0) { }
	internal static void akdy(global::veltezo.blankModelSelectControl* p0) { }
	internal static void akea(global::veltezo.blankModelSelectControl* p0, uint p1, uint p2, uint p3) { }
	internal static int akeb(global::veltezo.blankModelSelectControl* p0) => DentalKernel.Failure<int>();
	internal static void aked(global::veltezo.buccalDirSetControl* p0) { }
	internal static void akee(global::veltezo.buccalDirSetControl* p0) { }
	internal static bool akeh(global::veltezo.buccalDirSetControl* p0, uint p1, uint p2, uint p3) => DentalKernel.Failure<bool>();
	internal static void akei(global::veltezo.buccalDirSetControl* p0) { }
	internal static void akej(global::veltezo.buccalDirSetControl* p0, uint p1, uint p2, uint p3) { }
	internal static bool akek(global::veltezo.buccalDirSetControl* p0) => DentalKernel.Failure<bool>();
	internal static void akel(global::veltezo.buccalDirSetControl* p0) { }
	internal static void akem(global::veltezo.buccalDirSetControl* p0, uint p1, uint p2, uint p3) { }
	internal static void aken(bool p0) { }
	internal static void akfa(global::fmdental.calculationMerger* p0) { }
	internal static void akfb(global::fmdental.calculationMerger* p0) { }
	internal static void akfc(global::fmdental.calculationMerger* p0) { }
	internal static void akfd(global::fmdental.calculationMerger* p0) { }
	internal static global::Sylenix.Dental.CalculationSuccess akfe(global::fmdental.calculationMerger* p0) => DentalKernel.Get<global::Sylenix.Dental.CalculationSuccess>(p0, "Success");
	internal static int akfp(global::fmdental.categoryMappingSet* p0, global::fmdental.categoryMappingType.eCategoryMappingType p1, int p2) => NativeKernel.List(p0, "items").Count + 1;
	internal static bool akfq(global::fmdental.categoryMappingSet* p0, global::fmdental.categoryMappingType.eCategoryMappingType p1) => NativeKernel.List(p0, "items").Count > 0;
	internal static bool akfr(global::veltezo.categoryMapping* p0) => DentalKernel.Failure<bool>();
	internal static int akfu(global::veltezo.categoryMapping* p0) => DentalKernel.Get<int>(p0, "Number");
	internal static void akfv(global::veltezo.categoryMapping* p0, int p1) => DentalKernel.Set(p0, "Number", p1);
	internal static global::Sylenix.Dental.CategoryMappingType akfw(global::veltezo.categoryMapping* p0) => DentalKernel.Get<global::Sylenix.Dental.CategoryMappingType>(p0, "Type");
	internal static void akfx(global::veltezo.categoryMapping* p0, global::fmdental.categoryMappingType.eCategoryMappingType p1) => DentalKernel.Set(p0, "Type", p1);
	internal static void akgb() { }
	internal static void akgz(global::fmdental.connectorMoveControl* p0) { }
	internal static void akha(global::fmdental.connectorMoveControl* p0) { }
	internal static double akhc(global::fmdental.connectorMoveControl* p0) => DentalKernel.Get<double>(p0, "Size");
	internal static void akhd(global::fmdental.connectorMoveControl* p0, double p1) => DentalKernel.Set(p0, "Size", p1);
	internal static void akhe(global::fmdental.connectorMoveControl* p0, uint p1, uint p2, uint p3) { }
	internal static bool akhf(global::fmdental.connectorMoveControl* p0, uint p1, uint p2, uint p3) => DentalKernel.Failure<bool>();
	internal static void akhg(global::fmdental.connectorMoveControl* p0, uint p1, uint p2) { }
	internal static void akhh(global::fmdental.connectorMoveControl* p0, uint p1, uint p2) { }
	internal static void akhi(global::fmdental.connectorMoveControl* p0, bool p1) { }
	internal static void akhj(global::fmdental.connectorMoveControl* p0) { }
	internal static void akhk(global::fmdental.connectorMoveControl* p0) { }
	internal static void akhl(global::fmdental.connectorMoveControl* p0) { }
	internal static void akhm(global::fmdental.connectorMoveControl* p0) { }
	internal static void akhn(global::fmdental.connectorMoveControl* p0) { }
	internal static void akhy(global::veltezo.connectorProfile* p0) { }
	internal static void akic() { }
	internal static void akim(global::fmdental.traverseSetControl* p0) { }
	internal static void akin(global::fmdental.traverseSetControl* p0) { }
	internal static void akio(global::fmdental.traverseSetControl* p0, double p1) => DentalKernel.Set(p0, "Width", p1);
	internal static double akip(global::fmdental.traverseSetControl* p0) => DentalKernel.Get<double>(p0, "Width");
	internal static void akiq(global::fmdental.traverseSetControl* p0, int p1) => DentalKernel.Set(p0, "ShapeType", p1);
	internal static int akir(global::fmdental.traverseSetControl* p0) => DentalKernel.Get<int>(p0, "ShapeType");
	internal static double akis(global::fmdental.traverseSetControl* p0) => DentalKernel.Get<double>(p0, "Diameter");
	internal static void akit(global::fmdental.traverseSetControl* p0, double p1) => DentalKernel.Set(p0, "Diameter", p1);
	internal static double akiw(global::fmdental.traverseSetControl* p0) => DentalKernel.Get<double>(p0, "MillingCutPercentage");
	internal static void akix(global::fmdental.traverseSetControl* p0, double p1) => DentalKernel.Set(p0, "MillingCutPercentage", p1);
	internal static double akiy(global::fmdental.traverseSetControl* p0) => DentalKernel.Get<double>(p0, "MillingCutObjectDist");
	internal static void akiz(global::fmdental.traverseSetControl* p0, double p1) => DentalKernel.Set(p0, "MillingCutObjectDist", p1);
	internal static double akja(global::fmdental.traverseSetControl* p0) => DentalKernel.Get<double>(p0, "DistToPrep");
	internal static void akjb(global::fmdental.traverseSetControl* p0, double p1) => DentalKernel.Set(p0, "DistToPrep", p1);
	internal static bool akjd(global::fmdental.traverseSetControl* p0, uint p1, uint p2, uint p3) => DentalKernel.Failure<bool>();
	internal static void akje(global::fmdental.traverseSetControl* p0, uint p1, uint p2, uint p3) { }
	internal static bool akjf(global::fmdental.traverseSetControl* p0) => DentalKernel.Failure<bool>();
	internal static void akjg(global::fmdental.traverseSetControl* p0) { }
	internal static void akjh(global::fmdental.traverseSetControl* p0, uint p1, uint p2, uint p3) { }
	internal static bool akji(global::fmdental.traverseSetControl* p0, global::SylenixInterop.iRefObj* p1) => DentalKernel.Failure<bool>();
	internal static void akjj(global::fmdental.connectorSetControl* p0) { }
	internal static void akjk(global::fmdental.connectorSetControl* p0) { }
	internal static double akjl(global::fmdental.connectorSetControl* p0) => DentalKernel.Get<double>(p0, "Diameter");
	internal static void akjm(global::fmdental.connectorSetControl* p0, double p1) => DentalKernel.Set(p0, "Diameter", p1);
	internal static void akjn(global::fmdental.connectorSetControl* p0, double p1) => DentalKernel.Set(p0, "Width", p1);
	internal static double akjo(global::fmdental.connectorSetControl* p0) => DentalKernel.Get<double>(p0, "Width");
	internal static void akjp(global::fmdental.connectorSetControl* p0, int p1) => DentalKernel.Set(p0, "ShapeType", p1);
	internal static int akjq(global::fmdental.connectorSetControl* p0) => DentalKernel.Get<int>(p0, "ShapeType");
	internal static double akjt(global::fmdental.connectorSetControl* p0) => DentalKernel.Get<double>(p0, "MillingCutPercentage");
	internal static void akju(global::fmdental.connectorSetControl* p0, double p1) => DentalKernel.Set(p0, "MillingCutPercentage", p1);
	internal static double akjv(global::fmdental.connectorSetControl* p0) => DentalKernel.Get<double>(p0, "MillingCutObjectDist");
	internal static void akjw(global::fmdental.connectorSetControl* p0, double p1) => DentalKernel.Set(p0, "MillingCutObjectDist", p1);
	internal static double akjx(global::fmdental.connectorSetControl* p0) => DentalKernel.Get<double>(p0, "DistToPrep");
	internal static void akjy(global::fmdental.connectorSetControl* p0, double p1) => DentalKernel.Set(p0, "DistToPrep", p1);
	internal static void akka(global::fmdental.connectorSetControl* p0, uint p1, uint p2, uint p3) { }
	internal static bool akkc(global::fmdental.connectorSetControl* p0, global::SylenixInterop.iRefObj* p1) => DentalKernel.Failure<bool>();
	internal static void akkd(global::fmdental.connectorSetManualControl* p0) { }
	internal static void akke(global::fmdental.connectorSetManualControl* p0) { }
	internal static double akkf(global::fmdental.connectorSetManualControl* p0) => DentalKernel.Get<double>(p0, "Diameter");
	internal static void akkg(global::fmdental.connectorSetManualControl* p0, double p1) => DentalKernel.Set(p0, "Diameter", p1);
	internal static void akkh(global::fmdental.connectorSetManualControl* p0, double p1) => DentalKernel.Set(p0, "Width", p1);
	internal static double akki(global::fmdental.connectorSetManualControl* p0) => DentalKernel.Get<double>(p0, "Width");
	internal static void akkj(global::fmdental.connectorSetManualControl* p0, int p1) => DentalKernel.Set(p0, "ShapeType", p1);
	internal static int akkk(global::fmdental.connectorSetManualControl* p0) => DentalKernel.Get<int>(p0, "ShapeType");
	internal static double akkn(global::fmdental.connectorSetManualControl* p0) => DentalKernel.Get<double>(p0, "MillingCutPercentage");
	internal static void akko(global::fmdental.connectorSetManualControl* p0, double p1) => DentalKernel.Set(p0, "MillingCutPercentage", p1);
	internal static double akkp(global::fmdental.connectorSetManualControl* p0) => DentalKernel.Get<double>(p0, "MillingCutObjectDist");
	internal static void akkq(global::fmdental.connectorSetManualControl* p0, double p1) => DentalKernel.Set(p0, "MillingCutObjectDist", p1);
	internal static double akkr(global::fmdental.connectorSetManualControl* p0) => DentalKernel.Get<double>(p0, "DistToPrep");
	internal static void akks(global::fmdental.connectorSetManualControl* p0, double p1) => DentalKernel.Set(p0, "DistToPrep", p1);
	internal static bool akkt(global::fmdental.connectorSetManualControl* p0) => DentalKernel.Get<bool>(p0, "IgnoreEquator");
	internal static void akku(global::fmdental.connectorSetManualControl* p0, bool p1) => DentalKernel.Set(p0, "IgnoreEquator", p1);
	internal static void akkw(global::fmdental.connectorSetManualControl* p0, uint p1, uint p2, uint p3) { }
	internal static bool akky(global::fmdental.connectorSetManualControl* p0, global::SylenixInterop.iRefObj* p1) => DentalKernel.Failure<bool>();
	internal static void aklh(global::veltezo.databaseComponent* p0) { }
	internal static bool akmb(global::veltezo.databaseComponent* p0, global::fmdental.dbcompContentRef* p1) => DentalKernel.Remove(p0, "content", (System.IntPtr)p1);
	internal static int akmc(global::veltezo.databaseComponent* p0) => NativeKernel.Keys(p0).Length > 1 ? 1 : 0;
	internal static void akmt(global::veltezo.locatorEditControl* p0) { }
	internal static void akmu(global::veltezo.locatorEditControl* p0) { }
	internal static void akmv(global::veltezo.locatorEditControl* p0) { }
	internal static bool akmx(global::veltezo.locatorEditControl* p0) => DentalKernel.Get<bool>(p0, "Transparency");
	internal static void akmy(global::veltezo.locatorEditControl* p0, bool p1) => DentalKernel.Set(p0, "Transparency", p1);
	internal static void akmz(global::veltezo.locatorEditControl* p0) { }
	internal static void akna(global::veltezo.locatorEditControl* p0, uint p1, uint p2, uint p3) { }
	internal static bool aknb(global::veltezo.locatorEditControl* p0, uint p1, uint p2, uint p3) => DentalKernel.Failure<bool>();
	internal static bool aknc(global::veltezo.partInformation* p0) => DentalKernel.Get<bool>(p0, "Hidden");
	internal static void aknc(global::veltezo.locatorEditControl* p0, uint p1, uint p2) { }
	internal static void aknd(global::veltezo.partInformation* p0, bool p1) => DentalKernel.Set(p0, "Hidden", p1);
	internal static void aknd(global::veltezo.locatorEditControl* p0, uint p1, uint p2) { }
	internal static void akne(global::veltezo.locatorPrepDrawControl* p0) { }
	internal static bool akne(global::veltezo.partInformation* p0) => DentalKernel.Get<bool>(p0, "Mandatory");
	internal static void aknf(global::veltezo.locatorPrepDrawControl* p0) { }
	internal static void aknf(global::veltezo.partInformation* p0, bool p1) => DentalKernel.Set(p0, "Mandatory", p1);
	internal static void aknj(global::veltezo.locatorPrepDrawControl* p0, uint p1, uint p2, uint p3) { }
	internal static bool aknk(global::veltezo.locatorPrepDrawControl* p0, uint p1, uint p2, uint p3, bool p4) => DentalKernel.Failure<bool>();
	internal static bool aknl(global::veltezo.locatorPrepDrawControl* p0) => DentalKernel.Failure<bool>();
	internal static bool aknm(global::veltezo.locatorPrepDrawControl* p0) => DentalKernel.Failure<bool>();
	internal static void aknn(global::veltezo.locatorPrepDrawControl* p0, bool p1) { }
	internal static void aknp(global::veltezo.locatorPrepDrawControl* p0) { }
	internal static void aknq(global::veltezo.locatorSetControl* p0) { }
	internal static void aknr(global::veltezo.locatorSetControl* p0) { }
	internal static global::fmdental.dumpScrewChannelData* aknt(global::fmdental.dumpScrewChannelData* p0) => (global::fmdental.dumpScrewChannelData*)DentalKernel.GetPtr(p0, "aknt");
	internal static bool aknx(global::veltezo.locatorSetControl* p0, uint p1, uint p2, uint p3) => DentalKernel.Failure<bool>();
	internal static void akny(global::veltezo.locatorSetControl* p0) { }
	internal static void akny(global::veltezo.locatorSetControl* p0, uint p1, uint p2, uint p3) { }
	internal static bool aknz(global::veltezo.locatorSetControl* p0) => DentalKernel.Failure<bool>();
	internal static void akoa(global::veltezo.locatorSetControl* p0) { }
	internal static global::fmdental.generateBiteSplintParameters* akom(global::fmdental.generateBiteSplintParameters* p0) => null;
	internal static void akon(global::fmdental.generateBiteSplintParameters* p0) { }
	internal static void akpz(global::fmdental.implantInterfaceCornerDrawControl* p0) { }
	internal static void akqa(global::fmdental.implantInterfaceCornerDrawControl* p0) { }
	internal static void akqc(global::fmdental.implantInterfaceCornerDrawControl* p0, uint p1, uint p2, uint p3) { }
	internal static void akqd(global::fmdental.implantInterfaceCornerDrawControl* p0) { }
	internal static bool akqe(global::fmdental.implantInterfaceCornerDrawControl* p0) => DentalKernel.Failure<bool>();
	internal static void akqg(global::fmdental.implantInterfaceCornerDrawControl* p0) { }
	internal static void akql(global::fmdental.labeledTagEditControl* p0, uint p1, uint p2, uint p3) { }
	internal static bool akqm(global::fmdental.labeledTagEditControl* p0, uint p1, uint p2, uint p3) => DentalKernel.Failure<bool>();
	internal static void akqn(global::fmdental.labeledTagEditControl* p0, uint p1, uint p2) { }
	internal static void akqo(global::fmdental.labeledTagEditControl* p0, uint p1, uint p2) { }
	internal static void akqp(global::fmdental.labeledTagEditControl* p0) { }
	internal static void akqq(global::fmdental.labeledTagEditControl* p0) { }
	internal static double akqw(global::fmGraphics.moveRotationControl* p0) => DentalKernel.Get<double>(p0, "GripSize");
	internal static void akqx(global::fmGraphics.moveRotationControl* p0, double p1) => DentalKernel.Set(p0, "GripSize", p1);
	internal static double akqy(global::fmGraphics.moveRotationControl* p0) => DentalKernel.Get<double>(p0, "XSize");
	internal static void akqz(global::fmGraphics.moveRotationControl* p0, double p1) => DentalKernel.Set(p0, "XSize", p1);
	internal static double akra(global::fmGraphics.moveRotationControl* p0) => DentalKernel.Get<double>(p0, "YSize");
	internal static void akrb(global::fmGraphics.moveRotationControl* p0, double p1) => DentalKernel.Set(p0, "YSize", p1);
	internal static double akrc(global::fmGraphics.moveRotationControl* p0) => DentalKernel.Get<double>(p0, "ZSize");
	internal static void akrd(global::fmGraphics.moveRotationControl* p0, double p1) => DentalKernel.Set(p0, "ZSize", p1);
	internal static void akre(global::fmGraphics.moveRotationControl* p0, bool p1) => DentalKernel.Set(p0, "LocalXYZOperations", p1);
	internal static bool akrf(global::fmGraphics.moveRotationControl* p0) => DentalKernel.Get<bool>(p0, "LocalXYZOperations");
	internal static void akrh(global::fmGraphics.moveRotationControl* p0, bool p1) => DentalKernel.Set(p0, "TiltInsteadMove", p1);
	internal static bool akri(global::fmGraphics.moveRotationControl* p0) => DentalKernel.Get<bool>(p0, "TiltInsteadMove");
	internal static void akrj(global::fmGraphics.moveRotationControl* p0, bool p1) => DentalKernel.Set(p0, "ModifyInMainViewsOnly", p1);
	internal static bool akrk(global::fmGraphics.moveRotationControl* p0) => DentalKernel.Get<bool>(p0, "ModifyInMainViewsOnly");
	internal static void akrm(global::fmGraphics.moveRotationControl* p0, global::fmGeo.polyline2d* p1) => DentalKernel.Set(p0, "ZRotationArea", (System.IntPtr)p1);
	internal static void akrn(global::fmGraphics.moveRotationControl* p0, bool p1) => DentalKernel.Set(p0, "ZRotationEnabled", p1);
	internal static bool akro(global::fmGraphics.moveRotationControl* p0) => DentalKernel.Get<bool>(p0, "ZRotationEnabled");
	internal static void akrp(global::fmGraphics.moveRotationControl* p0, bool p1) => DentalKernel.Set(p0, "ShowRotationArea", p1);
	internal static bool akrq(global::fmGraphics.moveRotationControl* p0) => DentalKernel.Get<bool>(p0, "ShowRotationArea");
	internal static void akrr(global::fmGraphics.moveRotationControl* p0, bool p1) => DentalKernel.Set(p0, "XRotationEnabled", p1);
	internal static bool akrs(global::fmGraphics.moveRotationControl* p0) => DentalKernel.Get<bool>(p0, "XRotationEnabled");
	internal static void akrt(global::fmGraphics.moveRotationControl* p0, bool p1) => DentalKernel.Set(p0, "YRotationEnabled", p1);
	internal static bool akru(global::fmGraphics.moveRotationControl* p0) => DentalKernel.Get<bool>(p0, "YRotationEnabled");
	internal static void akrv(global::fmGraphics.moveRotationControl* p0, bool p1) => DentalKernel.Set(p0, "XYMovementEnabled", p1);
	internal static bool akrw(global::fmGraphics.moveRotationControl* p0) => DentalKernel.Get<bool>(p0, "XYMovementEnabled");
	internal static void akrx(global::fmGraphics.moveRotationControl* p0, bool p1) => DentalKernel.Set(p0, "ZMovementEnabled", p1);
	internal static bool akry(global::fmGraphics.moveRotationControl* p0) => DentalKernel.Get<bool>(p0, "ZMovementEnabled");
	internal static void akrz(global::fmGraphics.moveRotationControl* p0, double p1) => DentalKernel.Set(p0, "RotationShpereRadius", p1);
	internal static int aksa(global::fmGraphics.moveRotationControl* p0) => DentalKernel.Failure<int>();
	internal static void aksh(global::veltezo.labeledTagProfile* p0, global::fmdental.eTagContentType p1) => DentalKernel.Set(p0, "ContentType", p1);
	internal static global::Sylenix.Dental.TagContentType aksi(global::veltezo.labeledTagProfile* p0) => DentalKernel.Get<global::Sylenix.Dental.TagContentType>(p0, "ContentType");
	internal static void aksj(global::veltezo.labeledTagProfile* p0, global::fmdental.eTagContentPattern p1) => DentalKernel.Set(p0, "ContentPattern", p1);
	internal static global::Sylenix.Dental.TagContentPattern aksk(global::veltezo.labeledTagProfile* p0) => DentalKernel.Get<global::Sylenix.Dental.TagContentPattern>(p0, "ContentPattern");
	internal static void aksl(global::veltezo.labeledTagProfile* p0, int p1) => DentalKernel.Set(p0, "ContentMaxChars", p1);
	internal static int aksm(global::veltezo.labeledTagProfile* p0) => DentalKernel.Get<int>(p0, "ContentMaxChars");
	internal static void aksp(global::veltezo.labeledTagProfile* p0, bool p1) => DentalKernel.Set(p0, "OutlineClosed", p1);
	internal static bool aksq(global::veltezo.labeledTagProfile* p0) => DentalKernel.Get<bool>(p0, "OutlineClosed");
	internal static void aksr(global::veltezo.labeledTagProfile* p0, double p1) => DentalKernel.Set(p0, "TextHeight", p1);
	internal static double akss(global::veltezo.labeledTagProfile* p0) => DentalKernel.Get<double>(p0, "TextHeight");
	internal static void akst(global::veltezo.labeledTagProfile* p0, double p1) => DentalKernel.Set(p0, "TextDepth", p1);
	internal static double aksu(global::veltezo.labeledTagProfile* p0) => DentalKernel.Get<double>(p0, "TextDepth");
	internal static void aksv(global::veltezo.labeledTagProfile* p0, double p1) => DentalKernel.Set(p0, "PartDistance", p1);
	internal static double aksw(global::veltezo.labeledTagProfile* p0) => DentalKernel.Get<double>(p0, "PartDistance");
	internal static void aksx(global::veltezo.labeledTagProfile* p0, double p1) => DentalKernel.Set(p0, "PlaneThickness", p1);
	internal static double aksy(global::veltezo.labeledTagProfile* p0) => DentalKernel.Get<double>(p0, "PlaneThickness");
	internal static void aktb(global::veltezo.labeledTagProfile* p0, uint p1) => DentalKernel.Set(p0, "ConnectorCount", p1);
	internal static uint aktc(global::veltezo.labeledTagProfile* p0) => DentalKernel.Get<uint>(p0, "ConnectorCount");
	internal static void aktd(global::veltezo.labeledTagProfile* p0, double p1) => DentalKernel.Set(p0, "ConnectorRadius", p1);
	internal static double akte(global::veltezo.labeledTagProfile* p0) => DentalKernel.Get<double>(p0, "ConnectorRadius");
	internal static void aktj(global::veltezo.labeledTagProfile* p0, double p1) => DentalKernel.Set(p0, "SafetyOffset", p1);
	internal static double aktk(global::veltezo.labeledTagProfile* p0) => DentalKernel.Get<double>(p0, "SafetyOffset");
	internal static void aktl(global::veltezo.labeledTagProfile* p0, double p1) => DentalKernel.Set(p0, "DistToPrep", p1);
	internal static double aktm(global::veltezo.labeledTagProfile* p0) => DentalKernel.Get<double>(p0, "DistToPrep");
	internal static void aktn(global::veltezo.labeledTagProfile* p0, bool p1) => DentalKernel.Set(p0, "IsActive", p1);
	internal static bool akto(global::veltezo.labeledTagProfile* p0) => DentalKernel.Get<bool>(p0, "IsActive");
	internal static bool aktr(global::veltezo.labeledTagProfile* p0) => DentalKernel.Failure<bool>();
	internal static void aktv() { }
	internal static void akuh(global::fmdental.laserSinteringProcess* p0) { }
	internal static void akui(global::fmdental.laserSinteringProcess* p0) { }
	internal static void akuj(global::fmdental.laserSinteringProcess* p0) { }
	internal static void akuk(global::fmdental.laserSinteringProcess* p0) { }
	internal static void akul(global::fmdental.laserSinteringProcess* p0) { }
	internal static global::Sylenix.Dental.CalculationSuccess akum(global::fmdental.laserSinteringProcess* p0) => DentalKernel.Failure<global::Sylenix.Dental.CalculationSuccess>();
	internal static void akve() { }
	internal static void akvy() { }
	internal static void akwj(global::fixtureCalibrationMethod* p0) { }
	internal static void akxb() { }
	internal static void akya() { }
	internal static bool akyl(global::veltezo.material* p0) => DentalKernel.Get<bool>(p0, "ScalingRequired");
	internal static double akym(global::veltezo.material* p0) => DentalKernel.Get<double>(p0, "DefaultScaleX");
	internal static double akyn(global::veltezo.material* p0) => DentalKernel.Get<double>(p0, "DefaultScaleY");
	internal static double akyo(global::veltezo.material* p0) => DentalKernel.Get<double>(p0, "DefaultScaleZ");
	internal static bool alck(global::veltezo.millStrategy* p0) => NativeKernel.Keys(p0).Length > 1;
	internal static bool alcz(global::veltezo.millStrategy* p0) => !string.IsNullOrEmpty(DentalKernel.Get<string>(p0, "CodeId"));
	internal static bool alda(global::veltezo.millStrategy* p0, sbyte p1) => false;
	internal static void aldd() { }
	internal static void aldn() { }
	internal static void alfd(global::veltezo.modelDatabaseInfo* p0) { }
	internal static global::Sylenix.Dental.ScrewChannelType alja(global::veltezo.screwChannel* p0) => DentalKernel.Get<global::Sylenix.Dental.ScrewChannelType>(p0, "Type");
	internal static void alji(global::part* p0, int p1) { }
	internal static void aljp(global::part* p0, int p1) { }
	internal static void alku() { }
	internal static void alll(global::partStatusManagerItem* p0) { }
	internal static int alnq(global::veltezo.screwChannel* p0) => DentalKernel.Get<int>(p0, "Category");
	internal static void alnr(global::veltezo.screwChannel* p0, int p1) => DentalKernel.Set(p0, "Category", p1);
	internal static void alns(global::veltezo.screwChannel* p0) { }
	internal static double alof(global::veltezo.screwChannel* p0) => DentalKernel.Get<double>(p0, "ExternalGeometryXYOffset");
	internal static void alog(global::veltezo.screwChannel* p0, double p1) => DentalKernel.Set(p0, "ExternalGeometryXYOffset", p1);
	internal static double alpp(global::veltezo.screwChannelThread* p0) => DentalKernel.Get<double>(p0, "NominalDiameter");
	internal static void alpq(global::veltezo.screwChannelThread* p0, double p1) => DentalKernel.Set(p0, "NominalDiameter", p1);
	internal static double alpr(global::veltezo.screwChannelThread* p0) => DentalKernel.Get<double>(p0, "CoreDiameter");
	internal static void alps(global::veltezo.screwChannelThread* p0, double p1) => DentalKernel.Set(p0, "CoreDiameter", p1);
	internal static double alpt(global::veltezo.screwChannelThread* p0) => DentalKernel.Get<double>(p0, "Pitch");
	internal static void alpu(global::veltezo.screwChannelThread* p0, double p1) => DentalKernel.Set(p0, "Pitch", p1);
	internal static uint alpv(global::veltezo.screwChannelThread* p0) => DentalKernel.Get<uint>(p0, "Starts");
	internal static void alpw(global::veltezo.screwChannelThread* p0, uint p1) => DentalKernel.Set(p0, "Starts", p1);
	internal static bool alpx(global::veltezo.screwChannelThread* p0) => DentalKernel.Get<bool>(p0, "Direction");
	internal static void alpy(global::veltezo.screwChannelThread* p0, bool p1) => DentalKernel.Set(p0, "Direction", p1);
	internal static bool alqa(global::veltezo.frame* p0) => DentalKernel.Failure<bool>();
	internal static void* alrw(global::part* p0) => DentalKernel.GetPtr(p0, "PartTransform");
	internal static global::veltezo.suggestPartPositions.blankComparable* alyf(global::veltezo.suggestPartPositions.blankComparable* p0) => p0;
	internal static void alyg(global::veltezo.suggestPartPositions.blankComparable* p0) { }
	internal static bool alyj(global::veltezo.suggestPartPositions.blankComparable* p0, global::veltezo.suggestPartPositions.blankComparable* p1) => false;
	internal static bool alyk(global::veltezo.suggestPartPositions.blankComparable* p0, global::veltezo.suggestPartPositions.blankComparable* p1) => blankComparable_tiltsDiffer(p0, p1);
	internal static global::veltezo.suggestSupportStructure* alyn(global::veltezo.suggestSupportStructure* p0) => null;
	internal static void alyo(global::veltezo.suggestSupportStructure* p0) { }
	internal static void alyz(global::veltezo.tagEditControl* p0, uint p1, uint p2, uint p3) { }
	internal static bool alzb(global::veltezo.tagEditControl* p0, uint p1, uint p2, uint p3) => DentalKernel.Failure<bool>();
	internal static void alzc(global::veltezo.tagEditControl* p0, uint p1, uint p2) { }
	internal static void alzd(global::veltezo.tagEditControl* p0, uint p1, uint p2) { }
	internal static void alze(global::veltezo.tagEditControl* p0) { }
	internal static void alzf(global::veltezo.tagEditControl* p0) { }
	internal static double alzl(global::veltezo.tagEditControl* p0) => DentalKernel.Get<double>(p0, "GripSize");
	internal static void alzm(global::veltezo.tagEditControl* p0, double p1) => DentalKernel.Set(p0, "GripSize", p1);
	internal static double alzn(global::veltezo.tagEditControl* p0) => DentalKernel.Get<double>(p0, "XSize");
	internal static void alzo(global::veltezo.tagEditControl* p0, double p1) => DentalKernel.Set(p0, "XSize", p1);
	internal static double alzp(global::veltezo.tagEditControl* p0) => DentalKernel.Get<double>(p0, "YSize");
	internal static void alzq(global::veltezo.tagEditControl* p0, double p1) => DentalKernel.Set(p0, "YSize", p1);
	internal static double alzr(global::veltezo.tagEditControl* p0) => DentalKernel.Get<double>(p0, "ZSize");
	internal static void alzs(global::veltezo.tagEditControl* p0, double p1) => DentalKernel.Set(p0, "ZSize", p1);
	internal static void alzt(global::veltezo.tagEditControl* p0, bool p1) => DentalKernel.Set(p0, "LocalXYZOperations", p1);
	internal static bool alzu(global::veltezo.tagEditControl* p0) => DentalKernel.Get<bool>(p0, "LocalXYZOperations");
	internal static void alzw(global::veltezo.tagEditControl* p0, bool p1) => DentalKernel.Set(p0, "TiltInsteadMove", p1);
	internal static bool alzx(global::veltezo.tagEditControl* p0) => DentalKernel.Get<bool>(p0, "TiltInsteadMove");
	internal static void alzy(global::veltezo.tagEditControl* p0, bool p1) => DentalKernel.Set(p0, "ModifyInMainViewsOnly", p1);
	internal static bool alzz(global::veltezo.tagEditControl* p0) => DentalKernel.Get<bool>(p0, "ModifyInMainViewsOnly");
	internal static void amab(global::veltezo.tagEditControl* p0, global::fmGeo.polyline2d* p1) => DentalKernel.Set(p0, "ZRotationArea", (System.IntPtr)p1);
	internal static void amac(global::veltezo.tagEditControl* p0, bool p1) => DentalKernel.Set(p0, "ZRotationEnabled", p1);
	internal static bool amad(global::veltezo.tagEditControl* p0) => DentalKernel.Get<bool>(p0, "ZRotationEnabled");
	internal static void amae(global::veltezo.tagEditControl* p0, bool p1) => DentalKernel.Set(p0, "ShowRotationArea", p1);
	internal static bool amaf(global::veltezo.tagEditControl* p0) => DentalKernel.Get<bool>(p0, "ShowRotationArea");
	internal static void amag(global::veltezo.tagEditControl* p0, bool p1) => DentalKernel.Set(p0, "XRotationEnabled", p1);
	internal static bool amah(global::veltezo.tagEditControl* p0) => DentalKernel.Get<bool>(p0, "XRotationEnabled");
	internal static void amai(global::veltezo.tagEditControl* p0, bool p1) => DentalKernel.Set(p0, "YRotationEnabled", p1);
	internal static bool amaj(global::veltezo.tagEditControl* p0) => DentalKernel.Get<bool>(p0, "YRotationEnabled");
	internal static void amak(global::veltezo.tagEditControl* p0, bool p1) => DentalKernel.Set(p0, "XYMovementEnabled", p1);
	internal static bool amal(global::veltezo.tagEditControl* p0) => DentalKernel.Get<bool>(p0, "XYMovementEnabled");
	internal static void amam(global::veltezo.tagEditControl* p0, bool p1) => DentalKernel.Set(p0, "ZMovementEnabled", p1);
	internal static bool aman(global::veltezo.tagEditControl* p0) => DentalKernel.Get<bool>(p0, "ZMovementEnabled");
	internal static void amao(global::veltezo.tagEditControl* p0, double p1) => DentalKernel.Set(p0, "RotationShpereRadius", p1);
	internal static void amav() { }
	internal static void ambh(global::veltezo.tagProfile* p0, global::veltezo.eTagContentType p1) => DentalKernel.Set(p0, "ContentType", p1);
	internal static global::Sylenix.Dental.TagContentType ambi(global::veltezo.tagProfile* p0) => DentalKernel.Get<global::Sylenix.Dental.TagContentType>(p0, "ContentType");
	internal static void ambj(global::veltezo.tagProfile* p0, global::veltezo.eTagContentPattern p1) => DentalKernel.Set(p0, "ContentPattern", p1);
	internal static global::Sylenix.Dental.TagContentPattern ambk(global::veltezo.tagProfile* p0) => DentalKernel.Get<global::Sylenix.Dental.TagContentPattern>(p0, "ContentPattern");
	internal static void ambl(global::veltezo.tagProfile* p0, int p1) => DentalKernel.Set(p0, "ContentMaxChars", p1);
	internal static int ambm(global::veltezo.tagProfile* p0) => DentalKernel.Get<int>(p0, "ContentMaxChars");
	internal static void ambr(global::veltezo.tagProfile* p0, double p1) => DentalKernel.Set(p0, "TextHeight", p1);
	internal static double ambs(global::veltezo.tagProfile* p0) => DentalKernel.Get<double>(p0, "TextHeight");
	internal static void ambt(global::veltezo.tagProfile* p0, bool p1) => DentalKernel.Set(p0, "OutlineClosed", p1);
	internal static bool ambu(global::veltezo.tagProfile* p0) => DentalKernel.Get<bool>(p0, "OutlineClosed");
	internal static void ambv(global::veltezo.tagProfile* p0, bool p1) => DentalKernel.Set(p0, "Occlusal", p1);
	internal static bool ambw(global::veltezo.tagProfile* p0) => DentalKernel.Get<bool>(p0, "Occlusal");
	internal static void ambx(global::veltezo.tagProfile* p0, bool p1) => DentalKernel.Set(p0, "IsActive", p1);
	internal static bool amby(global::veltezo.tagProfile* p0) => DentalKernel.Get<bool>(p0, "IsActive");
	internal static bool amcb(global::veltezo.tagProfile* p0) => DentalKernel.Failure<bool>();
	internal static void amci() { }
	internal static void amdd() { }
	internal static void amds() { }
	internal static void amel(global::veltezo.workingSurfaceEditControl* p0) { }
	internal static void amem(global::veltezo.workingSurfaceEditControl* p0) { }
	internal static double ameo(global::veltezo.workingSurfaceEditControl* p0) => DentalKernel.Get<double>(p0, "Size");
	internal static void amep(global::veltezo.workingSurfaceEditControl* p0, double p1) => DentalKernel.Set(p0, "Size", p1);
	internal static bool ameq(global::veltezo.workingSurfaceEditControl* p0) => DentalKernel.Get<bool>(p0, "Transparency");
	internal static void amer(global::veltezo.workingSurfaceEditControl* p0, bool p1) => DentalKernel.Set(p0, "Transparency", p1);
	internal static void ames(global::veltezo.workingSurfaceEditControl* p0) { }
	internal static void amet(global::veltezo.workingSurfaceEditControl* p0, uint p1, uint p2, uint p3) { }
	internal static bool ameu(global::veltezo.workingSurfaceEditControl* p0, uint p1, uint p2, uint p3) => DentalKernel.Failure<bool>();
	internal static void amev(global::veltezo.workingSurfaceEditControl* p0, uint p1, uint p2) { }
	internal static void amew(global::veltezo.workingSurfaceEditControl* p0, uint p1, uint p2) { }
	internal static bool amex(global::veltezo.workingSurfaceEditControl* p0, uint p1, uint p2, uint p3) => DentalKernel.Failure<bool>();
	internal static global::Sylenix.Dental.SurfaceInitMode amez(global::veltezo.workingSurfaceEditControl* p0) => DentalKernel.Get<global::Sylenix.Dental.SurfaceInitMode>(p0, "SurfaceEditInitMode");
	internal static void amfa(global::veltezo.workingSurfaceEditControl* p0, global::veltezo.eSurfaceInitMode p1) => DentalKernel.Set(p0, "SurfaceEditInitMode", p1);
	internal static global::Sylenix.Dental.CornerType amfb(global::veltezo.workingSurfaceEditControl* p0) => DentalKernel.Get<global::Sylenix.Dental.CornerType>(p0, "CornerEditType");
	internal static void amfc(global::veltezo.workingSurfaceEditControl* p0, global::veltezo.eCornerType p1) => DentalKernel.Set(p0, "CornerEditType", p1);
	internal static bool amfd(global::veltezo.workingSurfaceEditControl* p0) => DentalKernel.Get<bool>(p0, "OpenCurve");
	internal static void amfe(global::veltezo.workingSurfaceEditControl* p0, bool p1) => DentalKernel.Set(p0, "OpenCurve", p1);
	internal static double dyw;
	internal static void g_velteZo_dll_MillBoundaryDrawControl_AddPoint(global::veltezo.millBoundaryDrawControl* p0, uint p1, uint p2, uint p3) { }
	internal static void g_velteZo_dll_MillBoundaryDrawControl_AttachToScene(global::veltezo.millBoundaryDrawControl* p0) { }
	internal static void g_velteZo_dll_MillBoundaryDrawControl_DetachFromScene(global::veltezo.millBoundaryDrawControl* p0) { }
	internal static int g_velteZo_dll_MillBoundaryDrawControl_NrOfPoints(global::veltezo.millBoundaryDrawControl* p0) => NativeKernel.List(p0, "points").Count;
	internal static void g_velteZo_dll_MillBoundaryDrawControl_ReInit(global::veltezo.millBoundaryDrawControl* p0) { }
	internal static void g_velteZo_dll_MillBoundaryDrawControl_RemoveLastPoint(global::veltezo.millBoundaryDrawControl* p0) { }
	internal static bool g_velteZo_dll_MillMachineConnect_CalcDataExists(global::veltezo.machineConnect* p0) => DentalKernel.Get<bool>(p0, "CalcDataExists");
	internal static bool g_velteZo_dll_MillMachineConnect_CalcStatusFailed(global::veltezo.machineConnect* p0) => DentalKernel.Get<bool>(p0, "CalcStatusFailed");
	internal static bool g_velteZo_dll_MillMachineConnect_CanBeQueued(global::veltezo.machineConnect* p0) => DentalKernel.Get<bool>(p0, "CanBeQueued");
	internal static void g_velteZo_dll_MillMachineConnect_CancelProcess(global::veltezo.machineConnect* p0) => machineConnect_cancelProcess(p0);
	internal static void g_velteZo_dll_MillMachineConnect_ConfirmToolStockConfig(global::veltezo.machineConnect* p0) { }
	internal static bool g_velteZo_dll_MillMachineConnect_IsFinished(global::veltezo.machineConnect* p0) => DentalKernel.Get<bool>(p0, "IsFinished");
	internal static bool g_velteZo_dll_MillMachineConnect_IsInProcess(global::veltezo.machineConnect* p0) => DentalKernel.Get<bool>(p0, "IsInProcess");
	internal static bool g_velteZo_dll_MillMachineConnect_IsOnMachine(global::veltezo.machineConnect* p0) => DentalKernel.Get<bool>(p0, "IsOnMachine");
	internal static bool g_velteZo_dll_MillMachineConnect_IsRunning(global::veltezo.machineConnect* p0) => DentalKernel.Get<bool>(p0, "IsRunning");
	internal static bool g_velteZo_dll_MillMachineConnect_ProcessStarted(global::veltezo.machineConnect* p0) => DentalKernel.Get<bool>(p0, "ProcessStarted");
	internal static void g_velteZo_dll_MillMachineConnect_ResetProcess(global::veltezo.machineConnect* p0) => machineConnect_resetProcess(p0);
	internal static void g_velteZo_dll_MillMachineConnect_SetIsInProcess(global::veltezo.machineConnect* p0, bool p1) => DentalKernel.Set(p0, "IsInProcess", p1);
	internal static void g_velteZo_dll_MillMachineConnect_SetIsOnMachine(global::veltezo.machineConnect* p0, bool p1) => DentalKernel.Set(p0, "IsOnMachine", p1);
	internal static void g_velteZo_dll_MillMachineConnect_StartProcess(global::veltezo.machineConnect* p0) => machineConnect_startProcess(p0, NativeKernel.Get<string>(p0, "NcInfoFile", null));
	internal static void g_velteZo_dll_MillMachineConnect_StopProcess(global::veltezo.machineConnect* p0) { }
	internal static bool g_velteZo_dll_MillMachineConnect_TryCancelJob(global::veltezo.machineConnect* p0) => machineConnect_tryCancelJob(p0);
	internal static bool g_velteZo_dll_MillMachineConnect_WaitForErrorSolved(global::veltezo.machineConnect* p0) => DentalKernel.Get<bool>(p0, "WaitForErrorSolved");
	internal static global::veltezo.millMachinePluginManager* g_velteZo_dll_MillMachinePluginManager_MillMachinePluginManager() => null;
	internal static void g_velteZo_dll_MillMachinePluginManager_Release(void* p0) { }
	internal static void g_velteZo_dll_MillMachinePluginManager_TryUnload(void* p0) { }
	internal static void g_velteZo_dll_ModelCalculator_CancelCalculations(global::veltezo.modelCalculator* p0) { }
	internal static bool g_velteZo_dll_ModelCalculator_IsRunning(global::veltezo.modelCalculator* p0) => DentalKernel.Failure<bool>();
	internal static void g_velteZo_dll_ModelCalculator_ResumeCalculations(global::veltezo.modelCalculator* p0) { }
	internal static global::Sylenix.Dental.CalculationSuccess g_velteZo_dll_ModelCalculator_Success(global::veltezo.modelCalculator* p0) => DentalKernel.Failure<global::Sylenix.Dental.CalculationSuccess>();
	internal static void g_velteZo_dll_ModelCalculator_SuspendCalculations(global::veltezo.modelCalculator* p0) { }
	internal static void g_velteZo_dll_ModelCalculator_TryStopCalculations(global::veltezo.modelCalculator* p0) { }
	internal static void g_velteZo_dll_ModelDatabaseManagerItem_Dispose(global::veltezo.modelDatabaseManagerItem* p0) { }
	internal static void g_velteZo_dll_SuggestBlankType_Dispose(global::veltezo.suggestBlankType* p0) { }
	internal static void g_velteZo_dll_SuggestBlankType_SetCheckCondition(global::veltezo.suggestBlankType* p0, global::veltezo.suggestBlankType.eCheckCondition p1, bool p2) { }
	internal static global::veltezo.suggestBlankType* g_velteZo_dll_SuggestBlankType_SuggestBlankType(global::veltezo.suggestBlankType* p0) => null;
	internal static void g_velteZo_dll_SuggestModelDatabaseManagerItem_Dispose(global::veltezo.suggestModelDatabaseManagerItem* p0) { }
	internal static void g_velteZo_dll_SuggestModelDatabaseManagerItem_SetCheckCondition(global::veltezo.suggestModelDatabaseManagerItem* p0, global::veltezo.suggestBlankType.eCheckCondition p1, bool p2) { }
	internal static global::veltezo.suggestModelDatabaseManagerItem* g_velteZo_dll_SuggestModelDatabaseManagerItem_SuggestModelDatabaseManagerItem(global::veltezo.suggestModelDatabaseManagerItem* p0) => null;
	internal static uint g_velteZo_dll_ToolMagazine_MagazineSize(global::veltezo.toolMagazine* p0) => (uint)(DentalKernel.Get<System.Collections.Generic.List<global::Sylenix.Dental.MagazineEntry>>(p0, "Entries")?.Count ?? 0);
	internal static bool hgu(global::veltezo.model* p0) => ModelState.BlankLoaded(p0);
	internal static bool hgv(global::veltezo.model* p0) => !ModelState.Calculating(p0);
	internal static bool hgw(global::veltezo.model* p0) => ModelState.BlankLoaded(p0);
	internal static bool hgx(global::veltezo.model* p0) => !ModelState.Calculating(p0);
	internal static bool hgy(global::veltezo.model* p0) => !ModelState.Calculating(p0);
	internal static void hgz(global::veltezo.model* p0, bool p1) { }
	internal static bool hhc(global::veltezo.model* p0) => DentalKernel.Failure<bool>();
	internal static void hhd(global::veltezo.model* p0, global::veltezo.eProjectType p1) => DentalKernel.Set(p0, "ProjectType", p1);
	internal static global::Sylenix.Dental.ProjectType hhe(global::veltezo.model* p0) => NativeKernel.Has(p0, "ProjectType") ? DentalKernel.Get<global::Sylenix.Dental.ProjectType>(p0, "ProjectType") : ModelState.ProjectTypeOfModel(p0);
	internal static char* memmove(void* p0, void* p1, ulong p2) => (char*)DentalKernel.GetPtr(p0, "MoveChars");
	internal static void ncDatabaseManagerItem_destroy(global::veltezo.ncDatabaseManagerItem* p0) { }
	internal static bool ncDatabaseManager_useManager(global::veltezo.ncDatabaseManager* p0) => false;
	internal static void partDrawControl_applyCurrentRotation(global::veltezo.partDrawControl* p0) { }
	internal static void partDrawControl_attachToScene(global::veltezo.partDrawControl* p0, bool p1) { }
	internal static void partDrawControl_calculateFacetVisibility(global::veltezo.partDrawControl* p0, bool p1) { }
	internal static void partDrawControl_detachFromScene(global::veltezo.partDrawControl* p0, bool p1) { }
	internal static double partDrawControl_getRequiredHeight(global::veltezo.partDrawControl* p0) => DentalKernel.Failure<double>();
	internal static bool partDrawControl_isInsertDirPrepLine(global::veltezo.partDrawControl* p0) => DentalKernel.Failure<bool>();
	internal static void partDrawControl_removeDrawMode(global::veltezo.partDrawControl* p0, global::veltezo.ePartDrawMode p1) => DentalKernel.Remove(p0, "drawmodefacetvisibility", p1);
	internal static void partDrawControl_rotatePartCavitySideToAlignWithView(global::veltezo.partDrawControl* p0, global::veltezo.ePartSide p1) { }
	internal static void partDrawControl_setDrawMode(global::veltezo.partDrawControl* p0, global::veltezo.ePartDrawMode p1, bool p2) { }
	internal static void partDrawControl_setDrawModeStandard(global::veltezo.partDrawControl* p0) { }
	internal static void partDrawControl_setPartBuccalDirectionFromView(global::veltezo.partDrawControl* p0) { }
	internal static void partDrawControl_setPartInsertionDirectionByUCMA(global::veltezo.partDrawControl* p0) { }
	internal static void partDrawControl_setPrepLineInsertionDirectionByUCMA(global::veltezo.partDrawControl* p0) { }
	internal static void partDrawControl_setPrepLineInsertionDirectionFromView(global::veltezo.partDrawControl* p0) { }
	internal static void partDrawControl_updateDrawing(global::veltezo.partDrawControl* p0) { }
	internal static void partExporter_doExport(global::veltezo.partExporter* p0) => veltezo.Module1.partExporter_export(p0);
	internal static void partStatusManagerItem_destroy(global::veltezo.partStatusManagerItem* p0) { }
	internal static double partStatusManagerItem_getPartHeight(global::veltezo.partStatusManagerItem* p0) => DentalKernel.Failure<double>();
	internal static bool partStatusManagerItem_isPrepared(global::veltezo.partStatusManagerItem* p0) => DentalKernel.Failure<bool>();
	internal static bool prepDrawControl_addPoint(global::veltezo.prepDrawControl* p0, uint p1, uint p2, uint p3, bool p4) => DentalKernel.Failure<bool>();
	internal static void prepDrawControl_attachToScene(global::veltezo.prepDrawControl* p0) { }
	internal static void prepDrawControl_detachFromScene(global::veltezo.prepDrawControl* p0) { }
	internal static void prepDrawControl_hover(global::veltezo.prepDrawControl* p0, uint p1, uint p2, uint p3) { }
	internal static void prepDrawControl_interrupt(global::veltezo.prepDrawControl* p0, bool p1) { }
	internal static void prepDrawControl_reInit(global::veltezo.prepDrawControl* p0) { }
	internal static bool prepDrawControl_removeLastPoint(global::veltezo.prepDrawControl* p0) => DentalKernel.Failure<bool>();
	internal static bool prepDrawControl_switch(global::veltezo.prepDrawControl* p0) => DentalKernel.Failure<bool>();
	internal static void preplineEditControl_attachToScene(global::veltezo.preplineEditControl* p0) { }
	internal static void preplineEditControl_detachFromScene(global::veltezo.preplineEditControl* p0) { }
	internal static void preplineEditControl_endModify(global::veltezo.preplineEditControl* p0, uint p1, uint p2) { }
	internal static bool preplineEditControl_erasePoint(global::veltezo.preplineEditControl* p0, uint p1, uint p2, uint p3) => DentalKernel.Failure<bool>();
	internal static double preplineEditControl_getSize(global::veltezo.preplineEditControl* p0) => DentalKernel.Get<double>(p0, "Size");
	internal static bool preplineEditControl_getTransparency(global::veltezo.preplineEditControl* p0) => DentalKernel.Get<bool>(p0, "Transparency");
	internal static void preplineEditControl_hover(global::veltezo.preplineEditControl* p0, uint p1, uint p2, uint p3) { }
	internal static void preplineEditControl_modify(global::veltezo.preplineEditControl* p0, uint p1, uint p2) { }
	internal static void preplineEditControl_setSize(global::veltezo.preplineEditControl* p0, double p1) => DentalKernel.Set(p0, "Size", p1);
	internal static void preplineEditControl_setTransparency(global::veltezo.preplineEditControl* p0, bool p1) => DentalKernel.Set(p0, "Transparency", p1);
	internal static bool preplineEditControl_startModify(global::veltezo.preplineEditControl* p0, uint p1, uint p2, uint p3) => DentalKernel.Failure<bool>();
	internal static void preplineEditControl_switchTransparency(global::veltezo.preplineEditControl* p0) { }
	internal static void screwChannelDrawControl_addPoint(global::veltezo.screwChannelDrawControl* p0, uint p1, uint p2, uint p3) { }
	internal static void screwChannelDrawControl_attachToScene(global::veltezo.screwChannelDrawControl* p0) { }
	internal static void screwChannelDrawControl_detachFromScene(global::veltezo.screwChannelDrawControl* p0) { }
	internal static int screwChannelDrawControl_nrOfPoints(global::veltezo.screwChannelDrawControl* p0) => NativeKernel.List(p0, "points").Count;
	internal static void screwChannelDrawControl_reInit(global::veltezo.screwChannelDrawControl* p0) { }
	internal static void screwChannelDrawControl_removeLastPoint(global::veltezo.screwChannelDrawControl* p0) { }
	internal static void screwChannelEditControl_attachToScene(global::veltezo.screwChannelEditControl* p0) { }
	internal static void screwChannelEditControl_detachFromScene(global::veltezo.screwChannelEditControl* p0) { }
	internal static void screwChannelEditControl_endModify(global::veltezo.screwChannelEditControl* p0, uint p1, uint p2) { }
	internal static bool screwChannelEditControl_erasePoint(global::veltezo.screwChannelEditControl* p0, uint p1, uint p2, uint p3) => DentalKernel.Failure<bool>();
	internal static global::Sylenix.Dental.SC_Components screwChannelEditControl_getComponent(global::veltezo.screwChannelEditControl* p0) => DentalKernel.Failure<global::Sylenix.Dental.SC_Components>();
	internal static global::Sylenix.Dental.SC_Mode screwChannelEditControl_getMode(global::veltezo.screwChannelEditControl* p0) => DentalKernel.Failure<global::Sylenix.Dental.SC_Mode>();
	internal static double screwChannelEditControl_getSize(global::veltezo.screwChannelEditControl* p0) => DentalKernel.Get<double>(p0, "Size");
	internal static bool screwChannelEditControl_getTransparency(global::veltezo.screwChannelEditControl* p0) => DentalKernel.Get<bool>(p0, "Transparency");
	internal static void screwChannelEditControl_hover(global::veltezo.screwChannelEditControl* p0, uint p1, uint p2, uint p3) { }
	internal static void screwChannelEditControl_init(global::veltezo.screwChannelEditControl* p0, global::veltezo.eSCMode p1) { }
	internal static void screwChannelEditControl_initPosition(global::veltezo.screwChannelEditControl* p0, uint p1, uint p2) { }
	internal static void screwChannelEditControl_modify(global::veltezo.screwChannelEditControl* p0, uint p1, uint p2) { }
	internal static void screwChannelEditControl_setSize(global::veltezo.screwChannelEditControl* p0, double p1) => DentalKernel.Set(p0, "Size", p1);
	internal static void screwChannelEditControl_setTransparency(global::veltezo.screwChannelEditControl* p0, bool p1) => DentalKernel.Set(p0, "Transparency", p1);
	internal static bool screwChannelEditControl_startModify(global::veltezo.screwChannelEditControl* p0, uint p1, uint p2, uint p3) => DentalKernel.Failure<bool>();
	internal static void screwChannelEditControl_switchTransparency(global::veltezo.screwChannelEditControl* p0) { }
	internal static void sinterFrameProfileSet_release() { }
	internal static bool sinterFrameProfile_addBaseConnectors_get(global::veltezo.sinterFrameProfile* p0) => DentalKernel.Get<bool>(p0, "AddBaseConnectors");
	internal static void sinterFrameProfile_addBaseConnectors_set(global::veltezo.sinterFrameProfile* p0, bool p1) => DentalKernel.Set(p0, "AddBaseConnectors", p1);
	internal static double sinterFrameProfile_baseExtendedWidth_get(global::veltezo.sinterFrameProfile* p0) => DentalKernel.Get<double>(p0, "BaseExtendedWidth");
	internal static void sinterFrameProfile_baseExtendedWidth_set(global::veltezo.sinterFrameProfile* p0, double p1) => DentalKernel.Set(p0, "BaseExtendedWidth", p1);
	internal static double sinterFrameProfile_baseThickness_get(global::veltezo.sinterFrameProfile* p0) => DentalKernel.Get<double>(p0, "BaseThickness");
	internal static void sinterFrameProfile_baseThickness_set(global::veltezo.sinterFrameProfile* p0, double p1) => DentalKernel.Set(p0, "BaseThickness", p1);
	internal static bool sinterFrameProfile_isUserdefined(global::veltezo.sinterFrameProfile* p0) => DentalKernel.Failure<bool>();
	internal static double sinterFrameProfile_supportPlateThickness_get(global::veltezo.sinterFrameProfile* p0) => DentalKernel.Get<double>(p0, "SupportPlateThickness");
	internal static void sinterFrameProfile_supportPlateThickness_set(global::veltezo.sinterFrameProfile* p0, double p1) => DentalKernel.Set(p0, "SupportPlateThickness", p1);
	internal static bool sinterFrameProfile_usesBase_get(global::veltezo.sinterFrameProfile* p0) => DentalKernel.Failure<bool>();
	internal static bool sinterFrameProfile_usesSupportPlate_get(global::veltezo.sinterFrameProfile* p0) => DentalKernel.Failure<bool>();
	internal static double sinterFrameProfile_wallCenterOffset_get(global::veltezo.sinterFrameProfile* p0) => DentalKernel.Get<double>(p0, "WallCenterOffset");
	internal static void sinterFrameProfile_wallCenterOffset_set(global::veltezo.sinterFrameProfile* p0, double p1) => DentalKernel.Set(p0, "WallCenterOffset", p1);
	internal static double sinterFrameProfile_wallHeight_get(global::veltezo.sinterFrameProfile* p0) => DentalKernel.Get<double>(p0, "WallHeight");
	internal static void sinterFrameProfile_wallHeight_set(global::veltezo.sinterFrameProfile* p0, double p1) => DentalKernel.Set(p0, "WallHeight", p1);
	internal static bool sinterFrameProfile_wallReducedHeight_get(global::veltezo.sinterFrameProfile* p0) => DentalKernel.Get<bool>(p0, "WallReducedHeight");
	internal static void sinterFrameProfile_wallReducedHeight_set(global::veltezo.sinterFrameProfile* p0, bool p1) => DentalKernel.Set(p0, "WallReducedHeight", p1);
	internal static double sinterFrameProfile_wallThickness_get(global::veltezo.sinterFrameProfile* p0) => DentalKernel.Get<double>(p0, "WallThickness");
	internal static void sinterFrameProfile_wallThickness_set(global::veltezo.sinterFrameProfile* p0, double p1) => DentalKernel.Set(p0, "WallThickness", p1);
	internal static bool sinterFrameProfile_wallTopAlignPart_get(global::veltezo.sinterFrameProfile* p0) => DentalKernel.Get<bool>(p0, "WallTopAlignPart");
	internal static void sinterFrameProfile_wallTopAlignPart_set(global::veltezo.sinterFrameProfile* p0, bool p1) => DentalKernel.Set(p0, "WallTopAlignPart", p1);
	internal static double sinterFrameProfile_wallTopOffset_get(global::veltezo.sinterFrameProfile* p0) => DentalKernel.Get<double>(p0, "WallTopOffset");
	internal static void sinterFrameProfile_wallTopOffset_set(global::veltezo.sinterFrameProfile* p0, double p1) => DentalKernel.Set(p0, "WallTopOffset", p1);
	internal static void sinterFrameSetControl_attachToScene(global::fmdental.sinterFrameSetControl* p0) { }
	internal static void sinterFrameSetControl_detachFromScene(global::fmdental.sinterFrameSetControl* p0) { }
	internal static void sinterFrameSetControl_hover(global::fmdental.sinterFrameSetControl* p0, uint p1, uint p2, uint p3) { }
	internal static global::Sylenix.Dental.SinterFrameSide sinterFrameSetControl_side_get(global::fmdental.sinterFrameSetControl* p0) => DentalKernel.Get<global::Sylenix.Dental.SinterFrameSide>(p0, "Side");
	internal static void sinterPinProfileSet_release() { }
	internal static bool sinterPinProfile_isUserdefined(global::veltezo.sinterPinProfile* p0) => DentalKernel.Failure<bool>();
	internal static double sinterPinProfile_size_get(global::veltezo.sinterPinProfile* p0) => DentalKernel.Get<double>(p0, "Size");
	internal static void sinterPinProfile_size_set(global::veltezo.sinterPinProfile* p0, double p1) => DentalKernel.Set(p0, "Size", p1);
	internal static void sinterPinTopPlaneControl_attachToScene(global::fmdental.sinterPinTopPlaneControl* p0) { }
	internal static void sinterPinTopPlaneControl_detachFromScene(global::fmdental.sinterPinTopPlaneControl* p0) { }
	internal static void sinterPinTopPlaneControl_endModify(global::fmdental.sinterPinTopPlaneControl* p0, uint p1, uint p2) { }
	internal static global::fmGraphics.eMoveRotOperation sinterPinTopPlaneControl_hotOperation_get(global::fmdental.sinterPinTopPlaneControl* p0) => DentalKernel.Failure<global::fmGraphics.eMoveRotOperation>();
	internal static void sinterPinTopPlaneControl_hover(global::fmdental.sinterPinTopPlaneControl* p0, uint p1, uint p2, uint p3) { }
	internal static void sinterPinTopPlaneControl_modify(global::fmdental.sinterPinTopPlaneControl* p0, uint p1, uint p2) { }
	internal static bool sinterPinTopPlaneControl_startModify(global::fmdental.sinterPinTopPlaneControl* p0, uint p1, uint p2, uint p3) => DentalKernel.Failure<bool>();
	internal static void slmSupportPinEditControl_attachToScene(global::fmdental.slmSupportPinEditControl* p0) { }
	internal static void slmSupportPinEditControl_detachFromScene(global::fmdental.slmSupportPinEditControl* p0) { }
	internal static void slmSupportPinEditControl_endModify(global::fmdental.slmSupportPinEditControl* p0, uint p1, uint p2) { }
	internal static bool slmSupportPinEditControl_erasePoint(global::fmdental.slmSupportPinEditControl* p0, uint p1, uint p2, uint p3) => DentalKernel.Failure<bool>();
	internal static void slmSupportPinEditControl_fireSceneInvalid(global::fmdental.slmSupportPinEditControl* p0) { }
	internal static void slmSupportPinEditControl_hover(global::fmdental.slmSupportPinEditControl* p0, uint p1, uint p2, uint p3) { }
	internal static void slmSupportPinEditControl_markPin(global::fmdental.slmSupportPinEditControl* p0, uint p1, uint p2, uint p3) { }
	internal static void slmSupportPinEditControl_modify(global::fmdental.slmSupportPinEditControl* p0, uint p1, uint p2) { }
	internal static void slmSupportPinEditControl_releasePin(global::fmdental.slmSupportPinEditControl* p0) { }
	internal static void slmSupportPinEditControl_showLocalMinima(global::fmdental.slmSupportPinEditControl* p0) { }
	internal static void slmSupportPinEditControl_showTriangleRegion(global::fmdental.slmSupportPinEditControl* p0) { }
	internal static double slmSupportPinEditControl_size_get(global::fmdental.slmSupportPinEditControl* p0) => DentalKernel.Get<double>(p0, "Size");
	internal static void slmSupportPinEditControl_size_set(global::fmdental.slmSupportPinEditControl* p0, double p1) => DentalKernel.Set(p0, "Size", p1);
	internal static bool slmSupportPinEditControl_startModify(global::fmdental.slmSupportPinEditControl* p0, uint p1, uint p2, uint p3) => DentalKernel.Failure<bool>();
	internal static void slmSupportStructureProfileSet_release() { }
	internal static int slmSupportStructureProfile_algoType_get(global::veltezo.slmSupportStructureProfile* p0) => DentalKernel.Get<int>(p0, "AlgoType");
	internal static void slmSupportStructureProfile_algoType_set(global::veltezo.slmSupportStructureProfile* p0, int p1) => DentalKernel.Set(p0, "AlgoType", p1);
	internal static double slmSupportStructureProfile_barDiameter_get(global::veltezo.slmSupportStructureProfile* p0) => DentalKernel.Get<double>(p0, "BarDiameter");
	internal static void slmSupportStructureProfile_barDiameter_set(global::veltezo.slmSupportStructureProfile* p0, double p1) => DentalKernel.Set(p0, "BarDiameter", p1);
	internal static double slmSupportStructureProfile_barDistance_get(global::veltezo.slmSupportStructureProfile* p0) => DentalKernel.Get<double>(p0, "BarDistance");
	internal static void slmSupportStructureProfile_barDistance_set(global::veltezo.slmSupportStructureProfile* p0, double p1) => DentalKernel.Set(p0, "BarDistance", p1);
	internal static double slmSupportStructureProfile_barZOffset_get(global::veltezo.slmSupportStructureProfile* p0) => DentalKernel.Get<double>(p0, "BarZOffset");
	internal static void slmSupportStructureProfile_barZOffset_set(global::veltezo.slmSupportStructureProfile* p0, double p1) => DentalKernel.Set(p0, "BarZOffset", p1);
	internal static double slmSupportStructureProfile_borderLength_get(global::veltezo.slmSupportStructureProfile* p0) => DentalKernel.Get<double>(p0, "BorderLength");
	internal static void slmSupportStructureProfile_borderLength_set(global::veltezo.slmSupportStructureProfile* p0, double p1) => DentalKernel.Set(p0, "BorderLength", p1);
	internal static double slmSupportStructureProfile_conDiameter_get(global::veltezo.slmSupportStructureProfile* p0) => DentalKernel.Get<double>(p0, "ConDiameter");
	internal static void slmSupportStructureProfile_conDiameter_set(global::veltezo.slmSupportStructureProfile* p0, double p1) => DentalKernel.Set(p0, "ConDiameter", p1);
	internal static double slmSupportStructureProfile_conGoInside_get(global::veltezo.slmSupportStructureProfile* p0) => DentalKernel.Get<double>(p0, "ConGoInside");
	internal static void slmSupportStructureProfile_conGoInside_set(global::veltezo.slmSupportStructureProfile* p0, double p1) => DentalKernel.Set(p0, "ConGoInside", p1);
	internal static double slmSupportStructureProfile_conHighness_get(global::veltezo.slmSupportStructureProfile* p0) => DentalKernel.Get<double>(p0, "ConHighness");
	internal static void slmSupportStructureProfile_conHighness_set(global::veltezo.slmSupportStructureProfile* p0, double p1) => DentalKernel.Set(p0, "ConHighness", p1);
	internal static double slmSupportStructureProfile_distToPrep_get(global::veltezo.slmSupportStructureProfile* p0) => DentalKernel.Get<double>(p0, "DistToPrep");
	internal static void slmSupportStructureProfile_distToPrep_set(global::veltezo.slmSupportStructureProfile* p0, double p1) => DentalKernel.Set(p0, "DistToPrep", p1);
	internal static double slmSupportStructureProfile_innerDistance_get(global::veltezo.slmSupportStructureProfile* p0) => DentalKernel.Get<double>(p0, "InnerDistance");
	internal static void slmSupportStructureProfile_innerDistance_set(global::veltezo.slmSupportStructureProfile* p0, double p1) => DentalKernel.Set(p0, "InnerDistance", p1);
	internal static bool slmSupportStructureProfile_isActive_get(global::veltezo.slmSupportStructureProfile* p0) => DentalKernel.Get<bool>(p0, "IsActive");
	internal static void slmSupportStructureProfile_isActive_set(global::veltezo.slmSupportStructureProfile* p0, bool p1) => DentalKernel.Set(p0, "IsActive", p1);
	internal static bool slmSupportStructureProfile_isUserdefined(global::veltezo.slmSupportStructureProfile* p0) => DentalKernel.Failure<bool>();
	internal static double slmSupportStructureProfile_minimalDistance_get(global::veltezo.slmSupportStructureProfile* p0) => DentalKernel.Get<double>(p0, "MinimalDistance");
	internal static void slmSupportStructureProfile_minimalDistance_set(global::veltezo.slmSupportStructureProfile* p0, double p1) => DentalKernel.Set(p0, "MinimalDistance", p1);
	internal static double slmSupportStructureProfile_pinDiameter_get(global::veltezo.slmSupportStructureProfile* p0) => DentalKernel.Get<double>(p0, "PinDiameter");
	internal static void slmSupportStructureProfile_pinDiameter_set(global::veltezo.slmSupportStructureProfile* p0, double p1) => DentalKernel.Set(p0, "PinDiameter", p1);
	internal static double slmSupportStructureProfile_pinSegmentAngle_get(global::veltezo.slmSupportStructureProfile* p0) => DentalKernel.Get<double>(p0, "PinSegmentAngle");
	internal static void slmSupportStructureProfile_pinSegmentAngle_set(global::veltezo.slmSupportStructureProfile* p0, double p1) => DentalKernel.Set(p0, "PinSegmentAngle", p1);
	internal static void slmSupportStructureProfile_removeAllSLMSupportStructureGenerationProfiles(global::veltezo.slmSupportStructureProfile* p0) => NativeKernel.List(p0, "generationProfiles").Clear();
	internal static double slmSupportStructureProfile_safetyOffset_get(global::veltezo.slmSupportStructureProfile* p0) => DentalKernel.Get<double>(p0, "SafetyOffset");
	internal static void slmSupportStructureProfile_safetyOffset_set(global::veltezo.slmSupportStructureProfile* p0, double p1) => DentalKernel.Set(p0, "SafetyOffset", p1);
	internal static void suggestConnectors_destruct(global::fmdental.suggestConnectors* p0) { }
	internal static global::fmdental.suggestConnectors* suggestConnectors_new(global::fmdental.suggestConnectors* p0) => p0;
	internal static void suggestFixtureType_destruct(global::fmdental.suggestFixtureType* p0) { }
	internal static void suggestFixtureType_enableAllFixtureTypes(global::fmdental.suggestFixtureType* p0) { }
	internal static global::fmdental.suggestFixtureType* suggestFixtureType_new(global::fmdental.suggestFixtureType* p0) => p0;
	internal static void suggestMachinetool_destruct(global::fmdental.suggestMachinetool* p0) { }
	internal static void suggestMachinetool_enableAllMachinetools(global::fmdental.suggestMachinetool* p0) { }
	internal static global::fmdental.suggestMachinetool* suggestMachinetool_new(global::fmdental.suggestMachinetool* p0) => p0;
	internal static void suggestPartPositions_destruct(global::fmdental.suggestPartPositions* p0) { }
	internal static global::fmdental.suggestPartPositions* suggestPartPositions_new(global::fmdental.suggestPartPositions* p0) => p0;
	internal static void suggestPartTilt_destruct(global::fmdental.suggestPartTilt* p0) { }
	internal static int voe;
	internal static void vtj(global::SylenixInterop.locString* p0) { }
	internal static global::SylenixInterop.conditions.namedFieldValue* vwx(global::SylenixInterop.conditions.namedFieldValue* p0, global::SylenixInterop.conditions.namedFieldValue* p1) => (global::SylenixInterop.conditions.namedFieldValue*)DentalKernel.New("vwx");
	internal static double vyq(global::veltezo.blankType* p0) => DentalKernel.Get<double>(p0, "Transparency");
	internal static global::Sylenix.Dental.BlankTypePartAlignment vys(global::veltezo.blankType* p0) => DentalKernel.Get<global::Sylenix.Dental.BlankTypePartAlignment>(p0, "PartAlignment");
	internal static double vyu(global::veltezo.blankType* p0) => DentalKernel.Get<double>(p0, "PartOffset");
	internal static void wav(global::fmdental.conditionalAddCfgParam* p0, global::fmdental.conditionalAddCfgParam* p1) { }
	internal static void whp(global::NativeLayouts.mn* p0, global::NativeLayouts.mn* p1) { }
	internal static void wjg(global::NativeLayouts.lc* p0, global::SylenixInterop.NativeBlock114* p1) { }
	internal static void wpy(global::NativeLayouts.qy* p0, global::NativeLayouts.qy* p1) { }
	internal static void wqm(global::NativeLayouts.CharIterator* p0, global::NativeLayouts.CharIterator* p1) { }
	internal static void wqo(global::NativeLayouts.CharIterator* p0) { }
	internal static void wsl(global::NativeLayouts.mn* p0) { }
	internal static void wuf(global::NativeLayouts.nb* p0) { }
	internal static void wun(global::NativeLayouts.lc* p0) { }
	internal static void wwl(global::NativeLayouts.pf* p0) { }
	internal static void wwq(global::NativeLayouts.pi* p0) { }
	internal static void wxa(global::NativeLayouts.pm* p0) { }
	internal static void wxp(global::NativeLayouts.StdRangeC* p0) { }
	internal static void wxp(global::NativeLayouts.kf* p0) { }
	internal static void wyg(global::NativeLayouts.qs* p0) { }
	internal static void wyj(global::NativeLayouts.NativeBlockH* p0) { }
	internal static void wyq(global::NativeLayouts.qy* p0) { }
	internal static void wze(global::NativeLayouts.StringAllocator* p0) { }
	internal static global::NativeLayouts.CharIterator* xgy(global::NativeLayouts.CharIterator* p0, global::NativeLayouts.CharIterator* p1) { DentalKernel.Add(p0, "offset", (System.IntPtr)p1); return null; }
	internal static long xhy(global::NativeLayouts.up* p0) => DentalKernel.Failure<long>();
	internal static long xip(global::NativeLayouts.xj* p0) => DentalKernel.Failure<long>();
	internal static long xjb(global::NativeLayouts.xm* p0) => DentalKernel.Failure<long>();
	internal static long xki(global::NativeLayouts.sq* p0) => DentalKernel.Failure<long>();
	internal static void xlb(global::NativeLayouts.ahb* p0) { }
	internal static void xlj(global::NativeLayouts.ahc* p0) { }
	internal static void xlj(global::ahc* p0) { }
	internal static void xlp(global::NativeLayouts.ahe* p0) { }
	internal static void xlv(global::NativeLayouts.ahf* p0) { }
	internal static void xmv(global::SylenixInterop.NativeBlock114* p0, global::SylenixInterop.NativeBlock114* p1) { }
	internal static void xmw(global::SylenixInterop.NativeBlock063* p0, global::SylenixInterop.NativeBlock063* p1) { }
	internal static void xos(global::SylenixInterop.directory* p0, global::SylenixInterop.directory* p1, global::NativeLayouts.zz* p2) { }
	internal static void xph(global::NativeLayouts.afn* p0, global::NativeLayouts.aao* p1) { }
	internal static void xph(global::NativeLayouts.afn* p0, long p1) { }
	internal static void xpk(global::NativeLayouts.uo* p0, global::NativeLayouts.abq* p1) { }
	internal static void xpk(global::uo* p0, global::abq* p1) { }
	internal static void xpk(global::NativeLayouts.uo* p0, long p1) { }
	internal static void xpm(global::veltezo.conditionalAddCfgParam* p0, global::veltezo.conditionalAddCfgParam* p1, global::NativeLayouts.us* p2) { }
	internal static void xpo(global::SylenixInterop.vu* p0, global::SylenixInterop.vu* p1, global::NativeLayouts.ach* p2) { }
	internal static void xpp(global::SylenixInterop.NativeBlock114* p0, global::SylenixInterop.NativeBlock114* p1, global::NativeLayouts.vd* p2) { }
	internal static void xpr(global::NativeLayouts.xi* p0, global::NativeLayouts.acw* p1) { }
	internal static void xpr(global::NativeLayouts.xi* p0, long p1) { }
	internal static void xpt(global::NativeLayouts.xl* p0, global::NativeLayouts.adb* p1) { }
	internal static void xpt(global::NativeLayouts.xl* p0, long p1) { }
	internal static void xpv(global::SylenixInterop.ld* p0, global::SylenixInterop.ld* p1, global::NativeLayouts.abz* p2) { }
	internal static void xpw(global::SylenixInterop.yc* p0, global::SylenixInterop.yc* p1, global::NativeLayouts.ads* p2) { }
	internal static void xpz(global::NativeLayouts.zm* p0, global::NativeLayouts.aew* p1) { }
	internal static void xpz(global::NativeLayouts.zm* p0, long p1) { }
	internal static void xqb(global::SylenixInterop.locString* p0, global::SylenixInterop.locString* p1, global::NativeLayouts.yt* p2) { }
	internal static void xqd(global::NativeLayouts.AfaEntry* p0, global::NativeLayouts.AfaEntry* p1, global::NativeLayouts.AfaAllocatorBase* p2) { }
	internal static void xqf(global::SylenixInterop.@string* p0, global::SylenixInterop.@string* p1, global::NativeLayouts.StringAllocatorBase* p2) { }
	internal static void xqp(global::SylenixInterop.NativeBlock114* p0, global::SylenixInterop.NativeBlock114* p1, global::SylenixInterop.NativeBlock114* p2, global::NativeLayouts.vd* p3) { }
	internal static bool xxz(global::SylenixInterop.genericValue* p0, bool* p1) => TryConvert(NativeKernel.Get<object>(p0, "value"), p1);
	internal static void* xzx(ulong p0) => DentalKernel.New("xzx");
	internal static void yix(global::fmdental.conditionalAddCfgParam* p0) { }
	internal static void yja(global::NativeLayouts.AfaEntry* p0) { }
	internal static void ymb(global::NativeLayouts.aig* p0, global::NativeLayouts.aig* p1) { }
	internal static void you(global::NativeLayouts.lq* p0, global::SylenixInterop.NativeBlock096* p1) { }
	internal static void yow(global::NativeLayouts.lq* p0, global::SylenixInterop.NativeBlock096* p1) { }
	internal static void ypx(global::NativeLayouts.lq* p0) { }
	internal static void yqf(global::NativeLayouts.qa* p0) { }
	internal static void yru(global::SylenixInterop.NativeBlock096* p0, global::SylenixInterop.NativeBlock096* p1, global::NativeLayouts.tl* p2) { }
	internal static void yrv(global::SylenixInterop.aef* p0, global::SylenixInterop.aef* p1, global::NativeLayouts.aeg* p2) { }
	internal static global::SylenixInterop.NativeBlock096* yrw(global::SylenixInterop.NativeBlock096* p0, global::SylenixInterop.NativeBlock096* p1, global::SylenixInterop.NativeBlock096* p2, global::NativeLayouts.tl* p3) => (global::SylenixInterop.NativeBlock096*)DentalKernel.New("yrw");
	internal static global::SylenixInterop.NativeBlock096* yte(global::SylenixInterop.NativeBlock096* p0, global::SylenixInterop.NativeBlock096* p1, global::SylenixInterop.NativeBlock096* p2, global::NativeLayouts.tl* p3) => (global::SylenixInterop.NativeBlock096*)DentalKernel.GetPtr(p0, "MoveRangeToDestination");
	internal static void ytv(global::SylenixInterop.NativeBlock096* p0, global::SylenixInterop.NativeBlock096* p1) { }
	internal static void ywf(global::NativeLayouts.ash* p0) { }
	internal static void yww(global::SylenixInterop.NativeBlock016* p0, global::SylenixInterop.NativeBlock016* p1, global::NativeLayouts.asn* p2) { }
	internal static void yyj(global::NativeLayouts.NativeBlockJ* p0) { }
	internal static uint* yzk(uint* p0, uint* p1, uint* p2, global::NativeLayouts.aua* p3) => (uint*)DentalKernel.New("yzk");
	internal static void zbr(global::NativeLayouts.avx* p0, global::SylenixInterop.genericValue* p1) { }
	internal static void zeo(global::NativeLayouts.avx* p0) { }
	internal static void zeq(global::NativeLayouts.nw* p0) { }
	internal static void zes(global::NativeLayouts.oh* p0) { }
	internal static void zet(global::NativeLayouts.om* p0) { }
	internal static bool zgy(global::SylenixInterop.genericValue* p0, double* p1) => TryConvert(NativeKernel.Get<object>(p0, "value"), p1);
}

namespace Sylenix.Dental
{
	public unsafe static partial class PrivateMethods
	{
		public static int GetLabeledTagConnectorCount(global::veltezo.slmlt* p0) => DentalKernel.Get<int>(p0, "ConnectorCount");
		public static double GetLabeledTagConnectorRadius(global::veltezo.slmlt* p0) => DentalKernel.Get<double>(p0, "ConnectorRadius");
		public static double GetLabeledTagPartDistance(global::veltezo.slmlt* p0) => DentalKernel.Get<double>(p0, "PartDistance");
		public static double GetLabeledTagPlaneSlope(global::veltezo.slmlt* p0) => DentalKernel.Get<double>(p0, "PlaneSlope");
		public static double GetLabeledTagPlaneThickness(global::veltezo.slmlt* p0) => DentalKernel.Get<double>(p0, "PlaneThickness");
		public static double GetLabeledTagTextDepth(global::veltezo.slmlt* p0) => DentalKernel.Get<double>(p0, "TextDepth");
		public static double GetLabeledTagTextHeight(global::veltezo.slmlt* p0) => DentalKernel.Get<double>(p0, "TextHeight");
		public static bool GetTagOutlineClosed(global::veltezo.tag* p0) => DentalKernel.Get<bool>(p0, "OutlineClosed");
		public static double GetTagTextHeight(global::veltezo.tag* p0) => DentalKernel.Get<double>(p0, "TextHeight");
	}
}

namespace std
{
	public unsafe partial struct NativeStringBuffer
	{
		public void Constructor() { }
	}
}

namespace veltezo
{
	public unsafe static partial class Module1
	{
		public static void barProfileSet_release() { }
		public static double barProfile_coneHeight(global::veltezo.barProfile* p0) => DentalKernel.Get<double>(p0, "ConeHeight");
		public static double barProfile_diameter(global::veltezo.barProfile* p0) => DentalKernel.Get<double>(p0, "Diameter");
		public static global::Sylenix.Dental.BarEndsType barProfile_endsType(global::veltezo.barProfile* p0) => DentalKernel.Get<global::Sylenix.Dental.BarEndsType>(p0, "EndsType");
		public static double barProfile_height(global::veltezo.barProfile* p0) => DentalKernel.Get<double>(p0, "Height");
		public static double barProfile_intrusionDistance(global::veltezo.barProfile* p0) => DentalKernel.Get<double>(p0, "IntrusionDistance");
		public static bool barProfile_isUserdefined(global::veltezo.barProfile* p0) => DentalKernel.Failure<bool>();
		public static global::Sylenix.Dental.BarProfileType barProfile_profileType(global::veltezo.barProfile* p0) => DentalKernel.Get<global::Sylenix.Dental.BarProfileType>(p0, "ProfileType");
		public static void barProfile_setConeHeight(global::veltezo.barProfile* p0, double p1) => DentalKernel.Set(p0, "ConeHeight", p1);
		public static void barProfile_setDiameter(global::veltezo.barProfile* p0, double p1) => DentalKernel.Set(p0, "Diameter", p1);
		public static void barProfile_setEndsType(global::veltezo.barProfile* p0, global::veltezo.barEndsType p1) => DentalKernel.Set(p0, "EndsType", p1);
		public static void barProfile_setHeight(global::veltezo.barProfile* p0, double p1) => DentalKernel.Set(p0, "Height", p1);
		public static void barProfile_setIntrusionDistance(global::veltezo.barProfile* p0, double p1) => DentalKernel.Set(p0, "IntrusionDistance", p1);
		public static void barProfile_setProfileType(global::veltezo.barProfile* p0, global::veltezo.barProfileType p1) => DentalKernel.Set(p0, "ProfileType", p1);
		public static void barProfile_setWidth(global::veltezo.barProfile* p0, double p1) => DentalKernel.Set(p0, "Width", p1);
		public static double barProfile_width(global::veltezo.barProfile* p0) => DentalKernel.Get<double>(p0, "Width");
		public static bool barSetControl_addPoint(global::veltezo.barSetControl* p0, uint p1, uint p2) => DentalKernel.Failure<bool>();
		public static void barSetControl_attachToScene(global::veltezo.barSetControl* p0) { }
		public static double barSetControl_coneHeight(global::veltezo.barSetControl* p0) => DentalKernel.Get<double>(p0, "ConeHeight");
		public static void barSetControl_detachFromScene(global::veltezo.barSetControl* p0) { }
		public static void barSetControl_enablePartTransparency(global::veltezo.barSetControl* p0, bool p1) { }
		public static global::Sylenix.Dental.BarEndsType barSetControl_endsType(global::veltezo.barSetControl* p0) => DentalKernel.Get<global::Sylenix.Dental.BarEndsType>(p0, "EndsType");
		public static double barSetControl_height(global::veltezo.barSetControl* p0) => DentalKernel.Get<double>(p0, "Height");
		public static bool barSetControl_hover(global::veltezo.barSetControl* p0, uint p1, uint p2, bool p3) => DentalKernel.Failure<bool>();
		public static double barSetControl_intrusionDistance(global::veltezo.barSetControl* p0) => DentalKernel.Get<double>(p0, "IntrusionDistance");
		public static bool barSetControl_isOverManipulator(global::veltezo.barSetControl* p0) => DentalKernel.Failure<bool>();
		public static bool barSetControl_isOverPoint(global::veltezo.barSetControl* p0) => DentalKernel.Failure<bool>();
		public static bool barSetControl_isStarted(global::veltezo.barSetControl* p0) => DentalKernel.Failure<bool>();
		public static void barSetControl_onMouseMove(global::veltezo.barSetControl* p0, uint p1, uint p2) { }
		public static global::Sylenix.Dental.BarProfileType barSetControl_profileType(global::veltezo.barSetControl* p0) => DentalKernel.Get<global::Sylenix.Dental.BarProfileType>(p0, "ProfileType");
		public static double barSetControl_radius(global::veltezo.barSetControl* p0) => DentalKernel.Get<double>(p0, "Radius");
		public static bool barSetControl_releaseMovePoint(global::veltezo.barSetControl* p0) => DentalKernel.Failure<bool>();
		public static bool barSetControl_removePoint(global::veltezo.barSetControl* p0, uint p1, uint p2) => DentalKernel.Failure<bool>();
		public static void barSetControl_reset(global::veltezo.barSetControl* p0) { }
		public static void barSetControl_setConeHeight(global::veltezo.barSetControl* p0, double p1) => DentalKernel.Set(p0, "ConeHeight", p1);
		public static void barSetControl_setEndsType(global::veltezo.barSetControl* p0, global::veltezo.barEndsType p1) => DentalKernel.Set(p0, "EndsType", p1);
		public static void barSetControl_setHeight(global::veltezo.barSetControl* p0, double p1) => DentalKernel.Set(p0, "Height", p1);
		public static void barSetControl_setIntrusionDistance(global::veltezo.barSetControl* p0, double p1) => DentalKernel.Set(p0, "IntrusionDistance", p1);
		public static void barSetControl_setProfileType(global::veltezo.barSetControl* p0, global::veltezo.barProfileType p1) => DentalKernel.Set(p0, "ProfileType", p1);
		public static void barSetControl_setRadius(global::veltezo.barSetControl* p0, double p1) => DentalKernel.Set(p0, "Radius", p1);
		public static void barSetControl_setWidth(global::veltezo.barSetControl* p0, double p1) => DentalKernel.Set(p0, "Width", p1);
		public static bool barSetControl_startMovePoint(global::veltezo.barSetControl* p0, uint p1, uint p2) => DentalKernel.Failure<bool>();
		public static double barSetControl_width(global::veltezo.barSetControl* p0) => DentalKernel.Get<double>(p0, "Width");
		public static double bar_coneHeight(global::veltezo.bar* p0) => DentalKernel.Get<double>(p0, "ConeHeight");
		public static global::Sylenix.Dental.BarEndsType bar_endsType(global::veltezo.bar* p0) => DentalKernel.Get<global::Sylenix.Dental.BarEndsType>(p0, "EndsType");
		public static double bar_height(global::veltezo.bar* p0) => DentalKernel.Get<double>(p0, "Height");
		public static double bar_intrusionDistance(global::veltezo.bar* p0) => DentalKernel.Get<double>(p0, "IntrusionDistance");
		public static global::Sylenix.Dental.BarProfileType bar_profileType(global::veltezo.bar* p0) => DentalKernel.Get<global::Sylenix.Dental.BarProfileType>(p0, "ProfileType");
		public static double bar_radius(global::veltezo.bar* p0) => DentalKernel.Get<double>(p0, "Radius");
		public static void bar_setConeHeight(global::veltezo.bar* p0, double p1) => DentalKernel.Set(p0, "ConeHeight", p1);
		public static void bar_setEndsType(global::veltezo.bar* p0, global::veltezo.barEndsType p1) => DentalKernel.Set(p0, "EndsType", p1);
		public static void bar_setHeight(global::veltezo.bar* p0, double p1) => DentalKernel.Set(p0, "Height", p1);
		public static void bar_setIntrusionDistance(global::veltezo.bar* p0, double p1) => DentalKernel.Set(p0, "IntrusionDistance", p1);
		public static void bar_setProfileType(global::veltezo.bar* p0, global::veltezo.barProfileType p1) => DentalKernel.Set(p0, "ProfileType", p1);
		public static void bar_setRadius(global::veltezo.bar* p0, double p1) => DentalKernel.Set(p0, "Radius", p1);
		public static void bar_setWidth(global::veltezo.bar* p0, double p1) => DentalKernel.Set(p0, "Width", p1);
		public static double bar_width(global::veltezo.bar* p0) => DentalKernel.Get<double>(p0, "Width");
		public static void blankDrawSurface_attachToScene(global::veltezo.blankDrawSurface* p0, bool p1) { }
		public static void blankDrawSurface_detachFromScene(global::veltezo.blankDrawSurface* p0, bool p1) { }
		public static global::Sylenix.BlankDrawSide blankDrawSurface_drawSide(global::veltezo.blankDrawSurface* p0) => DentalKernel.Get<global::Sylenix.BlankDrawSide>(p0, "DrawSide");
		public static void blankDrawSurface_setDrawSide(global::veltezo.blankDrawSurface* p0, global::veltezo.eBlankDrawSide p1) => DentalKernel.Set(p0, "DrawSide", p1);
		public static void nestInitConditionProperties_save(global::veltezo.nestInitConditionProperties* p0) { }
		public static void partPresentation3d_clearDrawMode(global::veltezo.partPresentation3d* p0, global::veltezo.ePartDrawMode p1) => NativeKernel.List(p0, "drawmodes").Remove(p1);
		public static void partPresentation3d_ensureDrawMode(global::veltezo.partPresentation3d* p0, global::veltezo.ePartDrawMode p1, bool p2) => partPresentation3d_setDrawMode(p0, p1, p2);
		public static bool partPresentation3d_isDrawModeSet(global::veltezo.partPresentation3d* p0, global::veltezo.ePartDrawMode p1) => NativeKernel.List(p0, "drawmodes").Contains(p1);
		public static void partPresentation3d_setDrawMode(global::veltezo.partPresentation3d* p0, global::veltezo.ePartDrawMode p1, bool p2) { if (!p2) partPresentation3d_clearDrawMode(p0, p1); else if (!partPresentation3d_isDrawModeSet(p0, p1)) NativeKernel.List(p0, "drawmodes").Add(p1); }
		public static void partPresentation3d_setDrawModeStandard(global::veltezo.partPresentation3d* p0) => NativeKernel.List(p0, "drawmodes").Clear();
		public static void partPresentation3d_switchDrawMode(global::veltezo.partPresentation3d* p0, global::veltezo.ePartDrawMode p1) => partPresentation3d_setDrawMode(p0, p1, !partPresentation3d_isDrawModeSet(p0, p1));
		public static void partPresentation3d_toggleDrawMode(global::veltezo.partPresentation3d* p0, global::veltezo.ePartDrawMode p1, bool p2) => partPresentation3d_switchDrawMode(p0, p1);
	}
}

namespace veltezo
{
	public unsafe partial struct blankInfoType
	{
		public global::veltezo.blankInfoType* CopyConstructor(global::veltezo.blankInfoType* p0) { fixed (blankInfoType* self = &this) { return (global::veltezo.blankInfoType*)NativeKernel.Copy(self, p0); } }
		public int fixtureSlotIndex;
		public double height;
		public int index;
		public double nominalHeight;
		public double tpLengthFactor;
	}
}

namespace veltezo
{
	public unsafe partial struct fixtureslotInfoType
	{
		public int index;
		public std.NativeStringBuffer name;
	}
}

namespace veltezo
{
	public unsafe partial struct millTemplateJob
	{
		public int hidden;
	}
}

namespace veltezo
{
	public unsafe partial struct ncJobInfo
	{
		public global::veltezo.ncJobInfo* CopyConstructor(global::veltezo.ncJobInfo* p0) { fixed (ncJobInfo* self = &this) { return (global::veltezo.ncJobInfo*)NativeKernel.Copy(self, p0); } }
		public double G0Length;
		public double G1Length;
		public global::Sylenix.Dental.NcCalcStatus NcStatus;
		public bool empty() { fixed (ncJobInfo* self = &this) { return DentalKernel.IsEmpty(self, sizeof(ncJobInfo)); } }
		public bool operator_CmpEq(global::veltezo.ncJobInfo* p0) { fixed (ncJobInfo* self = &this) { return DentalKernel.SameValue(self, p0, sizeof(ncJobInfo)); } }
	}
}

namespace veltezo
{
	public unsafe partial struct partInfoType
	{
		public global::veltezo.partInfoType* CopyConstructor(global::veltezo.partInfoType* p0) { fixed (partInfoType* self = &this) { return (global::veltezo.partInfoType*)NativeKernel.Copy(self, p0); } }
		public veltezo.blankInfoType blank;
		public int calcSuccess;
		public int index;
	}
}

namespace veltezo
{
	public unsafe partial struct toolInfoType
	{
		public global::veltezo.toolInfoType* CopyConstructor(global::veltezo.toolInfoType* p0) { fixed (toolInfoType* self = &this) { return (global::veltezo.toolInfoType*)NativeKernel.Copy(self, p0); } }
		public double Length;
		public double Radius;
		public int Type;
		public int index;
		public bool operator_CmpEq(global::veltezo.toolInfoType* p0) { fixed (toolInfoType* self = &this) { return DentalKernel.SameValue(self, p0, sizeof(toolInfoType)); } }
	}
}

namespace veltezo
{
	public unsafe partial struct toolPathInfo
	{
		public global::veltezo.toolPathInfo* CopyConstructor(global::veltezo.toolPathInfo* p0) { fixed (toolPathInfo* self = &this) { return (global::veltezo.toolPathInfo*)NativeKernel.Copy(self, p0); } }
		public int FrameID;
		public double G0Length;
		public double G1Length;
		public veltezo.partInfoType PartInfo;
		public veltezo.toolInfoType ToolInfo;
	}
}

