/*
 * Stand-in for the native functions the Sylenix.DentalDB wrappers call (041's Module1 names and
 * the flat mellanor.NativeApi functions). Own code over NativeKernel/DentalKernel and the
 * catalogue store of DatabaseKernel.cs: a getter returns the value kept on the native object
 * under the wrapper's property name, a setter keeps it; sets are the database's lists. The
 * licence answers refuse.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using Sylenix.DentalDB;

internal unsafe partial class Module1
{
	// Property getters and setters of the database objects
	internal static int pqe(void* p) => DentalKernel.Get<int>(p, "ShapeType");
	internal static void pqd(void* p, int value) => DentalKernel.Set(p, "ShapeType", value);
	internal static double pqg(void* p) => DentalKernel.Get<double>(p, "Width");
	internal static void pqf(void* p, double value) => DentalKernel.Set(p, "Width", value);
	internal static double pqk(void* p) => DentalKernel.Get<double>(p, "Size");
	internal static void pqj(void* p, double value) => DentalKernel.Set(p, "Size", value);
	internal static double pqm(void* p) => DentalKernel.Get<double>(p, "DistToPrep");
	internal static void pql(void* p, double value) => DentalKernel.Set(p, "DistToPrep", value);
	internal static bool pqo(void* p) => DentalKernel.Get<bool>(p, "PinBelowEmergenceProfile");
	internal static void pqn(void* p, bool value) => DentalKernel.Set(p, "PinBelowEmergenceProfile", value);
	internal static bool pqq(void* p) => DentalKernel.Get<bool>(p, "IgnoreEquator");
	internal static void pqp(void* p, bool value) => DentalKernel.Set(p, "IgnoreEquator", value);
	internal static bool pqs(void* p) => DentalKernel.Get<bool>(p, "HonourPontics");
	internal static void pqr(void* p, bool value) => DentalKernel.Set(p, "HonourPontics", value);
	internal static double pqu(void* p) => DentalKernel.Get<double>(p, "PinDistanceInner");
	internal static void pqt(void* p, double value) => DentalKernel.Set(p, "PinDistanceInner", value);
	internal static double pqw(void* p) => DentalKernel.Get<double>(p, "PinDistanceOuter");
	internal static void pqv(void* p, double value) => DentalKernel.Set(p, "PinDistanceOuter", value);
	internal static double pqy(void* p) => DentalKernel.Get<double>(p, "PinDistanceInnerS");
	internal static void pqx(void* p, double value) => DentalKernel.Set(p, "PinDistanceInnerS", value);
	internal static double pra(void* p) => DentalKernel.Get<double>(p, "PinDistanceOuterS");
	internal static void pqz(void* p, double value) => DentalKernel.Set(p, "PinDistanceOuterS", value);
	internal static int psc(void* p) => DentalKernel.Get<int>(p, "ShapeType");
	internal static void psb(void* p, int value) => DentalKernel.Set(p, "ShapeType", value);
	internal static double pse(void* p) => DentalKernel.Get<double>(p, "Width");
	internal static void psd(void* p, double value) => DentalKernel.Set(p, "Width", value);
	internal static double psi(void* p) => DentalKernel.Get<double>(p, "Size");
	internal static void psh(void* p, double value) => DentalKernel.Set(p, "Size", value);
	internal static double psk(void* p) => DentalKernel.Get<double>(p, "DistToPrep");
	internal static void psj(void* p, double value) => DentalKernel.Set(p, "DistToPrep", value);
	internal static bool psm(void* p) => DentalKernel.Get<bool>(p, "PinBelowEmergenceProfile");
	internal static void psl(void* p, bool value) => DentalKernel.Set(p, "PinBelowEmergenceProfile", value);
	internal static bool pso(void* p) => DentalKernel.Get<bool>(p, "IgnoreEquator");
	internal static void psn(void* p, bool value) => DentalKernel.Set(p, "IgnoreEquator", value);
	internal static uint psq(void* p) => DentalKernel.Get<uint>(p, "GroupSizeInner");
	internal static void psp(void* p, uint value) => DentalKernel.Set(p, "GroupSizeInner", value);
	internal static uint pss(void* p) => DentalKernel.Get<uint>(p, "GroupSize");
	internal static void psr(void* p, uint value) => DentalKernel.Set(p, "GroupSize", value);
	internal static double psu(void* p) => DentalKernel.Get<double>(p, "PinDistanceInner");
	internal static void pst(void* p, double value) => DentalKernel.Set(p, "PinDistanceInner", value);
	internal static double psw(void* p) => DentalKernel.Get<double>(p, "PinDistance");
	internal static void psv(void* p, double value) => DentalKernel.Set(p, "PinDistance", value);
	internal static int psy(void* p) => DentalKernel.Get<int>(p, "StrategyType");
	internal static void psx(void* p, int value) => DentalKernel.Set(p, "StrategyType", value);
	internal static int ptb(void* p) => DentalKernel.Get<int>(p, "ShapeType");
	internal static void pta(void* p, int value) => DentalKernel.Set(p, "ShapeType", value);
	internal static double ptd(void* p) => DentalKernel.Get<double>(p, "Width");
	internal static void ptc(void* p, double value) => DentalKernel.Set(p, "Width", value);
	internal static double pth(void* p) => DentalKernel.Get<double>(p, "Size");
	internal static void ptg(void* p, double value) => DentalKernel.Set(p, "Size", value);
	internal static double ptj(void* p) => DentalKernel.Get<double>(p, "DistToPrep");
	internal static void pti(void* p, double value) => DentalKernel.Set(p, "DistToPrep", value);
	internal static bool ptl(void* p) => DentalKernel.Get<bool>(p, "PinBelowEmergenceProfile");
	internal static void ptk(void* p, bool value) => DentalKernel.Set(p, "PinBelowEmergenceProfile", value);
	internal static bool ptn(void* p) => DentalKernel.Get<bool>(p, "IgnoreEquator");
	internal static void ptm(void* p, bool value) => DentalKernel.Set(p, "IgnoreEquator", value);
	internal static uint ptp(void* p) => DentalKernel.Get<uint>(p, "GroupSize");
	internal static void pto(void* p, uint value) => DentalKernel.Set(p, "GroupSize", value);
	internal static double pts(void* p) => DentalKernel.Get<double>(p, "PinDistance");
	internal static void ptq(void* p, double value) => DentalKernel.Set(p, "PinDistance", value);
	internal static int ptu(void* p) => DentalKernel.Get<int>(p, "StrategyType");
	internal static void ptt(void* p, int value) => DentalKernel.Set(p, "StrategyType", value);
	internal static bool pvh(void* p) => DentalKernel.Get<bool>(p, "IsUserdefined");
	internal static int puk(void* p) => DentalKernel.Get<int>(p, "ShapeType");
	internal static void puj(void* p, int value) => DentalKernel.Set(p, "ShapeType", value);
	internal static double puo(void* p) => DentalKernel.Get<double>(p, "Size");
	internal static void pun(void* p, double value) => DentalKernel.Set(p, "Size", value);
	internal static double puq(void* p) => DentalKernel.Get<double>(p, "Width");
	internal static void pup(void* p, double value) => DentalKernel.Set(p, "Width", value);
	internal static double pus(void* p) => DentalKernel.Get<double>(p, "DistToPrep");
	internal static void pur(void* p, double value) => DentalKernel.Set(p, "DistToPrep", value);
	internal static bool puu(void* p) => DentalKernel.Get<bool>(p, "IgnoreEquator");
	internal static void put(void* p, bool value) => DentalKernel.Set(p, "IgnoreEquator", value);
	internal static uint puw(void* p) => DentalKernel.Get<uint>(p, "GroupSize");
	internal static void puv(void* p, int value) => DentalKernel.Set(p, "GroupSize", value);
	internal static bool puy(void* p) => DentalKernel.Get<bool>(p, "HonourPontics");
	internal static void pux(void* p, bool value) => DentalKernel.Set(p, "HonourPontics", value);
	internal static int pvc(void* p) => DentalKernel.Get<int>(p, "CutDepthPercentage");
	internal static void pvb(void* p, int value) => DentalKernel.Set(p, "CutDepthPercentage", value);
	internal static double pve(void* p) => DentalKernel.Get<double>(p, "CutSafetyDistToPart");
	internal static void pvd(void* p, double value) => DentalKernel.Set(p, "CutSafetyDistToPart", value);
	internal static bool pvg(void* p) => DentalKernel.Get<bool>(p, "UseForScrewchannel");
	internal static void pvf(void* p, bool value) => DentalKernel.Set(p, "UseForScrewchannel", value);
	internal static int prd(void* p) => DentalKernel.Get<int>(p, "ShapeType");
	internal static void prc(void* p, int value) => DentalKernel.Set(p, "ShapeType", value);
	internal static double prf(void* p) => DentalKernel.Get<double>(p, "Width");
	internal static void pre(void* p, double value) => DentalKernel.Set(p, "Width", value);
	internal static double prj(void* p) => DentalKernel.Get<double>(p, "Size");
	internal static void pri(void* p, double value) => DentalKernel.Set(p, "Size", value);
	internal static double prl(void* p) => DentalKernel.Get<double>(p, "DistToPrep");
	internal static void prk(void* p, double value) => DentalKernel.Set(p, "DistToPrep", value);
	internal static bool prn(void* p) => DentalKernel.Get<bool>(p, "PinBelowEmergenceProfile");
	internal static void prm(void* p, bool value) => DentalKernel.Set(p, "PinBelowEmergenceProfile", value);
	internal static bool prp(void* p) => DentalKernel.Get<bool>(p, "IgnoreEquator");
	internal static void pro(void* p, bool value) => DentalKernel.Set(p, "IgnoreEquator", value);
	internal static uint prr(void* p) => DentalKernel.Get<uint>(p, "GroupSize");
	internal static void prq(void* p, uint value) => DentalKernel.Set(p, "GroupSize", value);
	internal static double prt(void* p) => DentalKernel.Get<double>(p, "PinDistance");
	internal static void prs(void* p, double value) => DentalKernel.Set(p, "PinDistance", value);
	internal static int prv(void* p) => DentalKernel.Get<int>(p, "StrategyType");
	internal static void pru(void* p, int value) => DentalKernel.Set(p, "StrategyType", value);
	internal static bool ppb(void* p) => DentalKernel.Get<bool>(p, "IsUserdefined");
	internal static int ppf(void* p) => DentalKernel.Get<int>(p, "Number");
	internal static void ppg(void* p, int value) => DentalKernel.Set(p, "Number", value);
	internal static mellanor.categoryMappingType.eCategoryMappingType pph(void* p) => DentalKernel.Get<mellanor.categoryMappingType.eCategoryMappingType>(p, "Type");
	internal static void ppi(void* p, mellanor.categoryMappingType.eCategoryMappingType value) => DentalKernel.Set(p, "Type", value);
	internal static uint qtn(void* p) => DentalKernel.Get<uint>(p, "MagazineSize");
	internal static bool pnu(void* p) => DentalKernel.Get<bool>(p, "IsUserdefined");
	internal static double knm(void* p) => DentalKernel.Get<double>(p, "Transparency");
	internal static mellanor.eBlankTypePartAlignment.eBlankTypePartAlignment kno(void* p) => DentalKernel.Get<mellanor.eBlankTypePartAlignment.eBlankTypePartAlignment>(p, "PartAlignment");
	internal static double knq(void* p) => DentalKernel.Get<double>(p, "PartOffset");
	internal static double poe(void* p) => DentalKernel.Get<double>(p, "UsableHeight");
	internal static ulong qhe(void* p) => DentalKernel.Get<ulong>(p, "NrOfSlots");
	internal static double qox(void* p) => DentalKernel.Get<double>(p, "Size");
	internal static void qow(void* p, double value) => DentalKernel.Set(p, "Size", value);
	internal static bool qpa(void* p) => DentalKernel.Get<bool>(p, "IsUserdefined");
	internal static mellanor.eTagContentType qqe(void* p) => DentalKernel.Get<mellanor.eTagContentType>(p, "ContentType");
	internal static void qqd(void* p, mellanor.eTagContentType value) => DentalKernel.Set(p, "ContentType", value);
	internal static mellanor.eTagContentPattern qqg(void* p) => DentalKernel.Get<mellanor.eTagContentPattern>(p, "ContentPattern");
	internal static void qqf(void* p, mellanor.eTagContentPattern value) => DentalKernel.Set(p, "ContentPattern", value);
	internal static int qqi(void* p) => DentalKernel.Get<int>(p, "ContentMaxChars");
	internal static void qqh(void* p, int value) => DentalKernel.Set(p, "ContentMaxChars", value);
	internal static double qqo(void* p) => DentalKernel.Get<double>(p, "TextHeight");
	internal static void qqn(void* p, double value) => DentalKernel.Set(p, "TextHeight", value);
	internal static bool qqq(void* p) => DentalKernel.Get<bool>(p, "OutlineClosed");
	internal static void qqp(void* p, bool value) => DentalKernel.Set(p, "OutlineClosed", value);
	internal static bool qqs(void* p) => DentalKernel.Get<bool>(p, "Occlusal");
	internal static void qqr(void* p, bool value) => DentalKernel.Set(p, "Occlusal", value);
	internal static bool qqu(void* p) => DentalKernel.Get<bool>(p, "IsActive");
	internal static void qqt(void* p, bool value) => DentalKernel.Set(p, "IsActive", value);
	internal static bool qqx(void* p) => DentalKernel.Get<bool>(p, "IsUserdefined");
	internal static bool pmq(void* p) => DentalKernel.Get<bool>(p, "IsUserdefined");
	internal static double pli(void* p) => DentalKernel.Get<double>(p, "DiameterTolerance");
	internal static void plh(void* p, double value) => DentalKernel.Set(p, "DiameterTolerance", value);
	internal static double plk(void* p) => DentalKernel.Get<double>(p, "HeightTolerance");
	internal static void plj(void* p, double value) => DentalKernel.Set(p, "HeightTolerance", value);
	internal static double pls(void* p) => DentalKernel.Get<double>(p, "DepthTolerance");
	internal static void plr(void* p, double value) => DentalKernel.Set(p, "DepthTolerance", value);
	internal static double plo(void* p) => DentalKernel.Get<double>(p, "WidthTolerance");
	internal static void pln(void* p, double value) => DentalKernel.Set(p, "WidthTolerance", value);
	internal static double plm(void* p) => DentalKernel.Get<double>(p, "ShoulderHeightTolerance");
	internal static void pll(void* p, double value) => DentalKernel.Set(p, "ShoulderHeightTolerance", value);
	internal static double plq(void* p) => DentalKernel.Get<double>(p, "ShoulderWidthTolerance");
	internal static void plp(void* p, double value) => DentalKernel.Set(p, "ShoulderWidthTolerance", value);
	internal static double pmd(void* p) => DentalKernel.Get<double>(p, "Width");
	internal static double pmf(void* p) => DentalKernel.Get<double>(p, "Depth");
	internal static double pmb(void* p) => DentalKernel.Get<double>(p, "Height");
	internal static double pma(void* p) => DentalKernel.Get<double>(p, "Diameter");
	internal static double pme(void* p) => DentalKernel.Get<double>(p, "ShoulderWidth");
	internal static double pmc(void* p) => DentalKernel.Get<double>(p, "ShoulderHeight");
	internal static mellanor.eBlankGeometryType plz(void* p) => DentalKernel.Get<mellanor.eBlankGeometryType>(p, "Type");
	internal static bool pmo(void* p) => DentalKernel.Get<bool>(p, "ImplantPositionDataValid");
	internal static uint pmj(void* p) => DentalKernel.Get<bool>(p, "HasDiscreteSlots") ? 1u : 0u;
	internal static double pmp(void* p) => DentalKernel.Get<double>(p, "ScrewHoleOccDiameter");
	internal static bool nfq(void* p) => DentalKernel.Get<bool>(p, "IsLocalOnly");
	internal static bool pmt(void* p) => DentalKernel.Get<bool>(p, "IsUserdefined");
	internal static bool qjo(void* p) => DentalKernel.Get<bool>(p, "Hidden");
	internal static void qjp(void* p, bool value) => DentalKernel.Set(p, "Hidden", value);
	internal static bool qjq(void* p) => DentalKernel.Get<bool>(p, "Mandatory");
	internal static void qjr(void* p, bool value) => DentalKernel.Set(p, "Mandatory", value);

	// The predefined part types (the database's part type table)
	internal static int kzx() => DatabaseKernel.PartTypeValue("Coping");
	internal static int kzy() => DatabaseKernel.PartTypeValue("CopingFine");
	internal static int kzz() => DatabaseKernel.PartTypeValue("CopingBridge");
	internal static int laa() => DatabaseKernel.PartTypeValue("Crown");
	internal static int lab() => DatabaseKernel.PartTypeValue("CrownBridge");
	internal static int lac() => DatabaseKernel.PartTypeValue("Telescope");
	internal static int lad() => DatabaseKernel.PartTypeValue("Abutment");
	internal static int lae() => DatabaseKernel.PartTypeValue("AbutmentCrown");
	internal static int laf() => DatabaseKernel.PartTypeValue("AbutmentBridge");
	internal static int lag() => DatabaseKernel.PartTypeValue("AbutmentCrownBridge");
	internal static int lah() => DatabaseKernel.PartTypeValue("Overpress");
	internal static int lai() => DatabaseKernel.PartTypeValue("Onlay");
	internal static int laj() => DatabaseKernel.PartTypeValue("OnlayCrown");
	internal static int lak() => DatabaseKernel.PartTypeValue("OnlayBridge");
	internal static int lal() => DatabaseKernel.PartTypeValue("OnlayCrownBridge");
	internal static int lam() => DatabaseKernel.PartTypeValue("Test");
	internal static int lan() => DatabaseKernel.PartTypeValue("Bitesplint");
	internal static int lao() => DatabaseKernel.PartTypeValue("Model");
	internal static int lap() => DatabaseKernel.PartTypeValue("ModelStump");
	internal static int laq() => DatabaseKernel.PartTypeValue("LowerDenture");
	internal static int lar() => DatabaseKernel.PartTypeValue("UpperDenture");
	internal static int las() => DatabaseKernel.PartTypeValue("LowerPartial");
	internal static int lat() => DatabaseKernel.PartTypeValue("UpperPartial");
	internal static int lau() => DatabaseKernel.PartTypeValue("Veneer");
	internal static int lav() => DatabaseKernel.PartTypeValue("VeneerBridge");
	internal static int law() => DatabaseKernel.PartTypeValue("ThimbleBridge");
	internal static int lax() => DatabaseKernel.PartTypeValue("PostAndCore");
	internal static int lay() => DatabaseKernel.PartTypeValue("ReducedSuprastructure");
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool puc(int value) => DatabaseKernel.PartTypeStringID(value) != null;
	internal static string PartTypeStringID(int value) => DatabaseKernel.PartTypeStringID(value);
	internal static string PartTypeLocString(int value) => DatabaseKernel.PartTypeLocString(value);

	// Releasing a set: the database keeps its objects
	internal static void pvu() { }
	internal static void qsm() { }
	internal static void qiq() { }
	internal static void qjw() { }
	internal static void qpr() { }
	internal static void qna() { }
	internal static void qre() { }
	internal static void pks() { }
	internal static void qpf() { }
	internal static void pnl() { }
	internal static void qsc() { }
	internal static void qoc() { }
	internal static void pmy() { }
	internal static void nir(void* map, void* node) { }

	internal static void mtq(void* buffer)
	{
		for (int i = 0; i < 16; i++)
			((byte*)buffer)[i] = 0;
	}
	internal static void tdo(void* target, void* source) => NativeKernel.Copy(target, source);

	// Application
	internal static void qgi(void* app) => DatabaseKernel.SetDefaultDbFolders();
	internal static void qgk(void* app)
	{
		DatabaseKernel.Preload();
		NativeKernel.Notify(app, "databaseLoaded");
	}
	internal static void qgl(void* app) => DatabaseKernel.CancelPreload = true;

	// Blank types and geometries
	internal static double pof(void* p, mellanor.eBlankGeometrySizeType size) => DentalKernel.Get<double>(p, size == mellanor.eBlankGeometrySizeType.eInner ? "Height" : "OuterHeight");
	internal static void plt(void* p, double diameter, double height, double shoulderWidth, double shoulderHeight)
	{
		DentalKernel.Set(p, "Type", (int)BlankGeometryType.Disc);
		DentalKernel.Set(p, "Diameter", diameter);
		DentalKernel.Set(p, "Height", height);
		DentalKernel.Set(p, "ShoulderWidth", shoulderWidth);
		DentalKernel.Set(p, "ShoulderHeight", shoulderHeight);
	}
	internal static void plu(void* p, double diameter, double height)
	{
		DentalKernel.Set(p, "Type", (int)BlankGeometryType.Cylinder);
		DentalKernel.Set(p, "Diameter", diameter);
		DentalKernel.Set(p, "Height", height);
	}
	internal static void plv(void* p, double width, double depth, double height)
	{
		DentalKernel.Set(p, "Type", (int)BlankGeometryType.Box);
		DentalKernel.Set(p, "Width", width);
		DentalKernel.Set(p, "Depth", depth);
		DentalKernel.Set(p, "Height", height);
	}

	// Category mappings: the numbers given to one mapping type
	internal static int poz(void* set, mellanor.categoryMappingType.eCategoryMappingType type, int startingFrom)
	{
		HashSet<int> used = new HashSet<int>(DatabaseKernel.Objects("CategoryMapping").Where(m => DentalKernel.Get<int>((void*)m, "Type") == (int)type).Select(m => DentalKernel.Get<int>((void*)m, "Number")));
		int n = startingFrom;
		while (used.Contains(n))
			n++;
		return n;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool ppa(void* set, mellanor.categoryMappingType.eCategoryMappingType type) => DatabaseKernel.Objects("CategoryMapping").Any(m => DentalKernel.Get<int>((void*)m, "Type") == (int)type);

	// A connector profile's generation profiles are its sub-objects
	internal static void RemoveAllConnectorGenerationProfiles(void* profile)
	{
		foreach (IntPtr child in NativeKernel.List(profile, "children").Cast<IntPtr>().Where(c => (DatabaseKernel.ClassOf((void*)c) ?? string.Empty).StartsWith("ConnectorGeneration")).ToList())
			DentalKernel.Remove(profile, "children", child);
	}

	// Fixture calibration methods are copied by value
	internal static mellanor.fixtureCalibrationMethod* qhb(void* memory, mellanor.fixtureCalibrationMethod* source) => (mellanor.fixtureCalibrationMethod*)NativeKernel.Copy(memory, source);
	internal static void qhc(void* method) { }

	// Licences: no fixture or strategy is licensed; protected ones stay protected, a strategy where it carries a code
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool qhp(void* fixtureType) => true;
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool qhq(void* fixtureType) => false;
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsMillStrategyCodeProtected(void* strategy) => !string.IsNullOrEmpty(DentalKernel.Get<string>(strategy, "CodeId"));
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsMillStrategyLicensed(void* strategy, sbyte licenseChar) => false;
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool qjb(void* strategy) => !string.IsNullOrEmpty(DentalKernel.Get<string>(strategy, "Password"));
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool qix(void* strategy) => DentalKernel.Get<bool>(strategy, "IsLocalOnly");
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsMillStrategyValid(void* strategy) => !string.IsNullOrEmpty(DentalKernel.Get<string>(strategy, "ID"));

	// Property bags of objects that keep their values on the native object
	internal static string[] GetPropertyNames(void* p) => DatabaseKernel.PropertyNames(p);
	internal static Sylenix.Dental.PropertyInfo GetPropertyInfo(void* p, string name) => null;
	internal static object GetPropertyValue(void* p, string name) => NativeKernel.Get<object>(p, name);
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool SetPropertyValue(void* p, string name, object value)
	{
		if (p == null)
			return false;
		DentalKernel.Set(p, name, value);
		return true;
	}
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsObjectDeleted(void* p) => DentalKernel.Get<bool>(p, "Deleted");
	internal static void SetObjectDeleted(void* p) => DentalKernel.Set(p, "Deleted", true);
}

namespace mellanor
{
		public static unsafe partial class NativeApi
	{
		public static int slmSupportStructureProfile_getAlgoType(void* p) => DentalKernel.Get<int>(p, "AlgoType");
		public static void slmSupportStructureProfile_setAlgoType(void* p, int value) => DentalKernel.Set(p, "AlgoType", value);
		public static double slmSupportStructureProfile_getPinDiameter(void* p) => DentalKernel.Get<double>(p, "PinDiameter");
		public static void slmSupportStructureProfile_setPinDiameter(void* p, double value) => DentalKernel.Set(p, "PinDiameter", value);
		public static double slmSupportStructureProfile_getConDiameter(void* p) => DentalKernel.Get<double>(p, "ConDiameter");
		public static void slmSupportStructureProfile_setConDiameter(void* p, double value) => DentalKernel.Set(p, "ConDiameter", value);
		public static double slmSupportStructureProfile_getConHighness(void* p) => DentalKernel.Get<double>(p, "ConHighness");
		public static void slmSupportStructureProfile_setConHighness(void* p, double value) => DentalKernel.Set(p, "ConHighness", value);
		public static double slmSupportStructureProfile_getConGoInside(void* p) => DentalKernel.Get<double>(p, "ConGoInside");
		public static void slmSupportStructureProfile_setConGoInside(void* p, double value) => DentalKernel.Set(p, "ConGoInside", value);
		public static double slmSupportStructureProfile_getBarDiameter(void* p) => DentalKernel.Get<double>(p, "BarDiameter");
		public static void slmSupportStructureProfile_setBarDiameter(void* p, double value) => DentalKernel.Set(p, "BarDiameter", value);
		public static double slmSupportStructureProfile_getBarDistance(void* p) => DentalKernel.Get<double>(p, "BarDistance");
		public static void slmSupportStructureProfile_setBarDistance(void* p, double value) => DentalKernel.Set(p, "BarDistance", value);
		public static double slmSupportStructureProfile_getBarZOffset(void* p) => DentalKernel.Get<double>(p, "BarZOffset");
		public static void slmSupportStructureProfile_setBarZOffset(void* p, double value) => DentalKernel.Set(p, "BarZOffset", value);
		public static double slmSupportStructureProfile_getBorderLength(void* p) => DentalKernel.Get<double>(p, "BorderLength");
		public static void slmSupportStructureProfile_setBorderLength(void* p, double value) => DentalKernel.Set(p, "BorderLength", value);
		public static double slmSupportStructureProfile_getSafetyOffset(void* p) => DentalKernel.Get<double>(p, "SafetyOffset");
		public static void slmSupportStructureProfile_setSafetyOffset(void* p, double value) => DentalKernel.Set(p, "SafetyOffset", value);
		public static double slmSupportStructureProfile_getInnerDistance(void* p) => DentalKernel.Get<double>(p, "InnerDistance");
		public static void slmSupportStructureProfile_setInnerDistance(void* p, double value) => DentalKernel.Set(p, "InnerDistance", value);
		public static double slmSupportStructureProfile_getMinimalDistance(void* p) => DentalKernel.Get<double>(p, "MinimalDistance");
		public static void slmSupportStructureProfile_setMinimalDistance(void* p, double value) => DentalKernel.Set(p, "MinimalDistance", value);
		public static double slmSupportStructureProfile_getDistToPrep(void* p) => DentalKernel.Get<double>(p, "DistToPrep");
		public static void slmSupportStructureProfile_setDistToPrep(void* p, double value) => DentalKernel.Set(p, "DistToPrep", value);
		public static double slmSupportStructureProfile_getPinSegmentAngle(void* p) => DentalKernel.Get<double>(p, "PinSegmentAngle");
		public static void slmSupportStructureProfile_setPinSegmentAngle(void* p, double value) => DentalKernel.Set(p, "PinSegmentAngle", value);
		public static bool slmSupportStructureProfile_isActive(void* p) => DentalKernel.Get<bool>(p, "IsActive");
		public static void slmSupportStructureProfile_setIsActive(void* p, bool value) => DentalKernel.Set(p, "IsActive", value);
		public static bool slmSupportStructureProfile_isUserdefined(void* p) => DentalKernel.Get<bool>(p, "IsUserdefined");
		public static bool sinterFrameProfile_isWallReducedHeight(void* p) => DentalKernel.Get<bool>(p, "WallReducedHeight");
		public static void sinterFrameProfile_setWallReducedHeight(void* p, bool value) => DentalKernel.Set(p, "WallReducedHeight", value);
		public static double sinterFrameProfile_getWallHeight(void* p) => DentalKernel.Get<double>(p, "WallHeight");
		public static void sinterFrameProfile_setWallHeight(void* p, double value) => DentalKernel.Set(p, "WallHeight", value);
		public static bool sinterFrameProfile_isWallTopAlignPart(void* p) => DentalKernel.Get<bool>(p, "WallTopAlignPart");
		public static void sinterFrameProfile_setWallTopAlignPart(void* p, bool value) => DentalKernel.Set(p, "WallTopAlignPart", value);
		public static double sinterFrameProfile_getWallTopOffset(void* p) => DentalKernel.Get<double>(p, "WallTopOffset");
		public static void sinterFrameProfile_setWallTopOffset(void* p, double value) => DentalKernel.Set(p, "WallTopOffset", value);
		public static double sinterFrameProfile_getWallCenterOffset(void* p) => DentalKernel.Get<double>(p, "WallCenterOffset");
		public static void sinterFrameProfile_setWallCenterOffset(void* p, double value) => DentalKernel.Set(p, "WallCenterOffset", value);
		public static double sinterFrameProfile_getWallThickness(void* p) => DentalKernel.Get<double>(p, "WallThickness");
		public static void sinterFrameProfile_setWallThickness(void* p, double value) => DentalKernel.Set(p, "WallThickness", value);
		public static double sinterFrameProfile_getBaseThickness(void* p) => DentalKernel.Get<double>(p, "BaseThickness");
		public static void sinterFrameProfile_setBaseThickness(void* p, double value) => DentalKernel.Set(p, "BaseThickness", value);
		public static double sinterFrameProfile_getBaseExtendedWidth(void* p) => DentalKernel.Get<double>(p, "BaseExtendedWidth");
		public static void sinterFrameProfile_setBaseExtendedWidth(void* p, double value) => DentalKernel.Set(p, "BaseExtendedWidth", value);
		public static double sinterFrameProfile_getSupportPlateThickness(void* p) => DentalKernel.Get<double>(p, "SupportPlateThickness");
		public static void sinterFrameProfile_setSupportPlateThickness(void* p, double value) => DentalKernel.Set(p, "SupportPlateThickness", value);
		public static bool sinterFrameProfile_getAddBaseConnectors(void* p) => DentalKernel.Get<bool>(p, "AddBaseConnectors");
		public static void sinterFrameProfile_setAddBaseConnectors(void* p, bool value) => DentalKernel.Set(p, "AddBaseConnectors", value);
		// A frame uses a base, a support plate, where the profile gives it a thickness
		public static bool sinterFrameProfile_usesBase(void* p) => DentalKernel.Get<double>(p, "BaseThickness") > 0.0;
		public static bool sinterFrameProfile_usesSupportPlate(void* p) => DentalKernel.Get<double>(p, "SupportPlateThickness") > 0.0;
		public static bool sinterFrameProfile_isUserdefined(void* p) => DentalKernel.Get<bool>(p, "IsUserdefined");
		public static mellanor.eTagContentType labeledTagProfile_getContentType(void* p) => DentalKernel.Get<mellanor.eTagContentType>(p, "ContentType");
		public static void labeledTagProfile_setContentType(void* p, mellanor.eTagContentType value) => DentalKernel.Set(p, "ContentType", value);
		public static mellanor.eTagContentPattern labeledTagProfile_getContentPattern(void* p) => DentalKernel.Get<mellanor.eTagContentPattern>(p, "ContentPattern");
		public static void labeledTagProfile_setContentPattern(void* p, mellanor.eTagContentPattern value) => DentalKernel.Set(p, "ContentPattern", value);
		public static int labeledTagProfile_getContentMaxChars(void* p) => DentalKernel.Get<int>(p, "ContentMaxChars");
		public static void labeledTagProfile_setContentMaxChars(void* p, int value) => DentalKernel.Set(p, "ContentMaxChars", value);
		public static bool labeledTagProfile_getOutlineClosed(void* p) => DentalKernel.Get<bool>(p, "OutlineClosed");
		public static void labeledTagProfile_setOutlineClosed(void* p, bool value) => DentalKernel.Set(p, "OutlineClosed", value);
		public static double labeledTagProfile_getLabelTextHeight(void* p) => DentalKernel.Get<double>(p, "TextHeight");
		public static void labeledTagProfile_setLabelTextHeight(void* p, double value) => DentalKernel.Set(p, "TextHeight", value);
		public static double labeledTagProfile_getLabelDepth(void* p) => DentalKernel.Get<double>(p, "TextDepth");
		public static void labeledTagProfile_setLabelDepth(void* p, double value) => DentalKernel.Set(p, "TextDepth", value);
		public static double labeledTagProfile_getPartDistance(void* p) => DentalKernel.Get<double>(p, "PartDistance");
		public static void labeledTagProfile_setPartDistance(void* p, double value) => DentalKernel.Set(p, "PartDistance", value);
		public static double labeledTagProfile_getPlaneThickness(void* p) => DentalKernel.Get<double>(p, "PlaneThickness");
		public static void labeledTagProfile_setPlaneThickness(void* p, double value) => DentalKernel.Set(p, "PlaneThickness", value);
		public static uint labeledTagProfile_getConnectorCount(void* p) => DentalKernel.Get<uint>(p, "ConnectorCount");
		public static void labeledTagProfile_setConnectorCount(void* p, uint value) => DentalKernel.Set(p, "ConnectorCount", value);
		public static double labeledTagProfile_getConRadius(void* p) => DentalKernel.Get<double>(p, "ConnectorRadius");
		public static void labeledTagProfile_setConRadius(void* p, double value) => DentalKernel.Set(p, "ConnectorRadius", value);
		public static double labeledTagProfile_getSafetyOffset(void* p) => DentalKernel.Get<double>(p, "SafetyOffset");
		public static void labeledTagProfile_setSafetyOffset(void* p, double value) => DentalKernel.Set(p, "SafetyOffset", value);
		public static double labeledTagProfile_getTagsDistToPrep(void* p) => DentalKernel.Get<double>(p, "DistToPrep");
		public static void labeledTagProfile_setTagsDistToPrep(void* p, double value) => DentalKernel.Set(p, "DistToPrep", value);
		public static bool labeledTagProfile_isActive(void* p) => DentalKernel.Get<bool>(p, "IsActive");
		public static void labeledTagProfile_setIsActive(void* p, bool value) => DentalKernel.Set(p, "IsActive", value);
		public static bool labeledTagProfile_isUserdefined(void* p) => DentalKernel.Get<bool>(p, "IsUserdefined");
		// The model extension depth is computed by the kernel for its machine type
		public static double lsMachineType_getModelExtDepth(void* p) => DentalKernel.Failure<double>();
		public static double lsMachineType_getTransparency(void* p) => DentalKernel.Get<double>(p, "Transparency");

		public static ulong lsMachineType_countExcludeAreas(void* p) => (ulong)NativeKernel.List(p, "ExcludeAreas").Count;
		public static void slmSupportStructureProfileSetRelease() { }
		public static void sinterFrameProfileSetRelease() { }
		public static void lsMachineTypePropertiesSetRelease() { }
		public static void labeledTagProfileSetRelease() { }

		// Database components
		public static void dbcomp_ensureShortcutValid(void* component) => DatabaseKernel.EnsureShortcutValid(component);
		[return: MarshalAs(UnmanagedType.U1)]
		public static bool dbcomp_removeContent(void* component, dbcompContentRef* contentRef) => DentalKernel.Remove(component, "children", (IntPtr)contentRef);
		public static long dbcomp_getConstContentsFirst(void* component) => DatabaseKernel.ContentRefs(component).FirstOrDefault().ToInt64();
	}
}

internal unsafe partial class Module1
{
	internal static void* @new(ulong size) => NativeKernel.Alloc(size);
	internal static void delete(void* p, ulong size) => NativeKernel.Free(p);

	// The values of a database object by property name
	internal static T GetObjectValue<T>(void* p, string name) => DentalKernel.Get<T>(p, name);
	internal static void SetObjectValue(void* p, string name, object value) => DentalKernel.Set(p, name, value);
	internal static string GetObjectText(void* p, string name) => p == null ? null : CatalogueDatabase.Text(p, name);

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool HaveEqualValues(void* a, void* b, bool ignoreLocalOnly)
	{
		string[] skip = { "ID", "Name", "BaseProfile", "Level", ignoreLocalOnly ? "IsLocalOnly" : null };
		Func<IntPtr, string> values = p => string.Join(";", CatalogueObject.From(string.Empty, (void*)p).Values.Where(kv => !skip.Contains(kv.Key)).OrderBy(kv => kv.Key).Select(kv => kv.Key + "=" + CatalogueDatabase.Format(kv.Value)));
		return values((IntPtr)a) == values((IntPtr)b);
	}

	internal static void AssignValues(void* target, void* source, bool overwrite)
	{
		foreach (KeyValuePair<string, object> kv in CatalogueObject.From(string.Empty, source).Values)
		{
			if (kv.Key != "ID" && kv.Key != "Name" && kv.Key != "Level" && (overwrite || !NativeKernel.Has(target, kv.Key)))
				DentalKernel.Set(target, kv.Key, kv.Value);
		}
	}

	// Observers: the target is called back when the object reports (NativeKernel.Notify)
	internal static void* AddObserver(void* subject, object target)
	{
		void* observer = NativeKernel.Alloc(8UL);
		NativeKernel.Observe(subject, observer, target);
		return observer;
	}

	internal static void RemoveObserver(void* subject, void* observer)
	{
		NativeKernel.Unobserve(subject, observer);
		NativeKernel.Free(observer);
	}

	// The database's objects (DatabaseKernel)
	internal static string DbClassOf(IntPtr p) => DatabaseKernel.ClassOf((void*)p);
	internal static IntPtr[] DbObjects(string className) => DatabaseKernel.Objects(className).ToArray();
	internal static IntPtr DbFind(string className, string id) => string.IsNullOrEmpty(id) ? IntPtr.Zero : (IntPtr)DatabaseKernel.Find(className, id);
	internal static void DbRemove(void* p) => DatabaseKernel.Remove(p);
	internal static void DbSave(string className) => DatabaseKernel.Save(className);
	internal static IntPtr[] DbChildren(void* p, string className) => DatabaseKernel.Children(p, className).ToArray();
	internal static string MachineToolsPath() => System.IO.Path.Combine(System.IO.Path.GetDirectoryName(DatabaseKernel.Folder.TrimEnd('/', '\\')), "Mdf");
	internal static string EncryptPassword(string password) => DatabaseKernel.EncryptPassword(password);

	// Release passwords open components for a release: licence data, refused (none)
	internal static string[] GetReleasePasswords(void* component) => new string[0];

	// .hddbcomp packages
	internal static void ExportObjects(string file, IntPtr[] objects) => DatabaseKernel.Export(file, objects);
	internal static KeyValuePair<IntPtr, ImportStatus>[] ImportObjects(string[] files, bool keepExisting, Action<int> progress) => DatabaseKernel.Import(files, keepExisting, progress).ToArray();
}
