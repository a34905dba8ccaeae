/*
 * Holds message texts as mutable static strings, grouped by prefix: part checks, nested-part
 * checks, nesting-controller placement and mesh checks, milling strategy and licensing, and
 * environment preconditions. None of the fields has an initializer, so each is null until some
 * code assigns it, and any assignment is shared across the whole process.
 */
namespace Sylenix.Dental
{
  public static class MessageTypes
  {
    /// <summary>
    /// Text for problems found on a single part, such as its type, margin lines, direction or screw
    /// channels.
    /// </summary>
    public static string Part_InvalidType;
    public static string Part_MissingMarginlines;
    public static string Part_InvalidMarginlines;
    public static string Part_InvalidPartDirection;
    public static string Part_MissingScrewchannels;
    public static string Part_InvalidScrewchannels;

    /// <summary>
    /// Text for a nested part that lacks its part, occlusal direction, arch curve or strategy, or
    /// that uses an unlicensed feature.
    /// </summary>
    public static string NestedPart_MissingPart;
    public static string NestedPart_MissingOcclusalDir;
    public static string NestedPart_MissingArchcurve;
    public static string NestedPart_TiltingNotLicensed;
    public static string NestedPart_SfNotLic;
    public static string NestedPart_MissingStrategy;

    /// <summary>
    /// Text for placement conflicts: parts or bounds crossing each other, or lying outside the
    /// blank or fixture bound, plus range checks on angle, XY and Z.
    /// </summary>
    public static string NestingController_PartCrossPart;
    public static string NestingController_BoundCrossPart;
    public static string NestingController_PartOutsideBlank;
    public static string NestingController_PartOutsideFixtureBound;
    public static string NestingController_MbOutsideBlank;
    public static string NestingController_MillboundOutsideFixtureBound;
    public static string NestingController_ScrewChannelOutletOpeningOutsideBlank;
    public static string NestingController_ScrewChanOutOpenCrossBound;
    public static string NestingController_WScheckError;
    public static string NestingController_ConnectorOutsideBlank;
    public static string NestingController_BoundCrossConn;
    public static string NestingController_WScheckOutOfAngleRange;
    public static string NestingController_WScheckOutOfXYRange;
    public static string NestingController_WScheckOutOfZRange;
    public static string NestingController_MissingConnectors;
    public static string NestingController_MissingSupports;
    public static string NestingController_MandatoryPartInfoEmpty;

    /// <summary>
    /// Text for each mesh property checked on a part, from orientation and closedness to duplicates
    /// and self intersections.
    /// </summary>
    public static string NestingController_PartMesh_isOriented;
    public static string NestingController_PartMesh_isConnected;
    public static string NestingController_PartMesh_isClosed;
    public static string NestingController_PartMesh_isInvalid;
    public static string NestingController_PartMesh_isSingular;
    public static string NestingController_PartMesh_hasPreciseDuplicates;
    public static string NestingController_PartMesh_hasEpsilonDuplicates;
    public static string NestingController_PartMesh_hasSelfIntersections;
    public static string NestingController_PartMesh_isInclusion;
    
    /// <summary>
    /// Text for a missing or invalid tool or profile, and for strategy options that are not
    /// licensed.
    /// </summary>
    public static string MillStrategy_ProfileInvalid;
    public static string MillStrategy_MissingTool;
    public static string MillStrategy_InvalidTool;
    public static string MillStrategy_Kcx5NotSuppSeg;
    public static string MillStrategy_NotSupportedInFuture;
    public static string MillStrategy_StratNotLicensed;
    public static string MillStrategy_OptNotLicensed;
    public static string MillStrategy_ImpIntNotLicensed;
    public static string MillStrategy_PeelingNotLicensed;
    public static string MillStrategy_TemplateNotLicensed;
    public static string MillStrategy_UareasNotLicensed;
    
    /// <summary>
    /// Text for a missing machine, fixture or blank, for selection problems, and for a calculation
    /// that is already running.
    /// </summary>
    public static string Environment_MachineNotSet;
    public static string Environment_FixtureNotSet;
    public static string Environment_BlankNotSet;
    public static string Environment_NoPartSelected;
    public static string Environment_NoUncalculatedPartSelected;
    public static string Environment_PartLocked;
    public static string Environment_SinglePartCalculationForced;
    public static string Environment_CalculationAlreadyRunning;
    
  }
}
