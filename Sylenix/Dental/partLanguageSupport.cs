/*
 * Shared enums for dental project, part, nesting, blank and strategy settings, plus interfaces for
 * part types and for objects that expose a parent. Many enums give one value several names; such
 * aliases compare equal, so converting a value back to text cannot tell them apart. Some enums use
 * powers of two and can be combined as bits, while others are plain sequences.
 */
using System;
using Sylenix.Utils;

namespace Sylenix.Dental
{
  /// <summary>
  /// Lets an object expose its parent as an untyped object, which callers must cast.
  /// </summary>
  public interface IDomainChild
  {
    object DomainParent { get;}
  }

  /// <summary>
  /// No member is 0, so an uninitialized DefaultLevel field holds a value with no name; hyperDENT
  /// adds a third level after Base and User.
  /// </summary>
  public enum DefaultLevel
  {
    /// <summary>
    ///  Applied to base (factory) default level
    /// </summary>
    Base = 1,

    /// <summary>
    ///  Applied to user edited default level
    /// </summary>
    User = 2,
    LevelOne = Base,
    LevelTwo = User,
    hyperDENT = 3
  }

  /// <summary>
  /// Values are distinct bits from 0x01 to 0x40, so levels can be OR-ed, e.g. Base | User gives
  /// 0x0A; Global and Preset are aliases of All and Base.
  /// </summary>
  public enum ProfileLevel
  {
    /// <summary>
    ///  Applied to everything
    /// </summary>
    All = 0x01,

    /// <summary>
    ///  Applied to base (factory) profile level
    /// </summary>
    Base = 0x02,

    /// <summary>
    ///  Applied to variant profile level
    /// </summary>
    Variant = 0x04,

    /// <summary>
    /// Applied to user edited profiles
    /// </summary>
    User = 0x08,
    Global = All,
    Preset = Base,
    Runtime = 0x10,
    App = 0x20,
    MachineLevel = 0x40
  }

  /// <summary>
  /// Value 7 is not used: single_Article maps to Milling (1) and PT_INDIRECT_CONTOUR_CORRECTION is
  /// 8; the lower-case names alias the first four.
  /// </summary>
  public enum ProjectType
  {
    None = 0,
    Milling = 1,
    Hybrid = 2,
    LaserSintering = 3,
    unknown = None,
    milling = Milling,
    hybrid = Hybrid,
    laserSintering = LaserSintering,
    Dental = 4,
    Model = 5,
    SEGMENTED = 6,
    single_Article = Milling,
    PT_INDIRECT_CONTOUR_CORRECTION = 8
  }
  
  public enum ProjectSubType
  {
    None = 0,
    Milling = 1
  }
    
  /// <summary>
  /// Default, NONE and Undefined all mean 0, and the per-collection name aliases Local.
  /// </summary>
  public enum NestingLocation : int
  {
    Undefined = 0,
    Global = 1,
    Local = 2,
    Default = Undefined,
    NONE = Undefined,
    NESTING_LOCATION_PER_OPTIMIZATION_COLLECTION = Local
  }

  /// <summary>
  /// Bit values from 1 to 512, so draw options combine, e.g. BoundingBox | BoundingBoxDimX = 6; the
  /// PDM_ aliases reuse 32 and 256, while PDM_ColoredUDAs has its own bit.
  /// </summary>
  public enum PartDrawMode
  {
    FacetVisibility = 1,
    BoundingBox = 2,
    BoundingBoxDimX = 4,
    BoundingBoxDimY = 8,
    BoundingBoxDimZ = 16,
    ColoredFacetVisibility = 32,
    AdditionalBoundaries = 64,
    PrepLines = 128,
    AutomaticUDAs = 256,
    PDM_ColoredEngagings = ColoredFacetVisibility,
    PDM_UDAs = AutomaticUDAs,
    PDM_ColoredUDAs = 512
  }

  public enum Answer
  {
    Unknown = 0,
    YES = 1,
    NO = 2
  }

  public enum Buttons
  {
    YESNo = 1,
    YesNO = 2
  }

  /// <summary>
  /// Values 1, 2 and 4 are bits; Normal, NestingArea and Generated are aliases of them.
  /// </summary>
  public enum UserDefAreaType
  {
    PartSpecific = 1,
    NestingSpecific = 2,
    Undercut = 4,
    Normal = PartSpecific,
    NestingArea = NestingSpecific,
    Generated = Undercut
  }

  /// <summary>
  /// None is -1, leaving 0 to FromCursor, which is therefore also the value of an unset field.
  /// </summary>
  public enum SC_Mode
  {
    None = -1,
    FromCursor = 0,
    Boundaries = 1,
    Cylinder = 2,
    Boundary = Boundaries
  }
  
  public enum SC_Components
  {
    None = -1,
    OccBoundary = 0,
    CavBoundary = 1,
    Cylinder = 2,
    Invalid = None,
    Spot = OccBoundary,
    Line = CavBoundary
  }

  /// <summary>
  /// Several names share one value, e.g. Part, UserDeffinedArea and UserDefined are all 2
  /// (UdaPartSpecific); Physical through SurgicalGuidePlaneRegion continue from 6 to 12.
  /// </summary>
  public enum CategoryMappingType
  {
    Undefined = 0,
    Coping = 1,
    UdaPartSpecific = 2,
    UdaNestingSpecific = 3,
    ImplantInterface = 4,
    Planes = 5,
    None = Undefined,
    Part = UdaPartSpecific,
    Nesting = UdaNestingSpecific,
    PrepLine = Coping,
    UserDeffinedArea = UdaPartSpecific,
    NestingArea = UdaNestingSpecific,
    ScrewChannelFeature = ImplantInterface,
    ScrewChannelPlanes = Planes,
    UserDefined = UdaPartSpecific,
    Physical = 6,
    Detailed = 7,
    BridgeBlock = 8,
    Containment = 9,
    Margin = 10,
    SurgicalGuideScrewChannel = 11,
    SurgicalGuidePlaneRegion = 12
  }

  /// <summary>
  /// The non-zero values are bits 1, 2 and 4, so states can be OR-ed, e.g. 6 for both slot and
  /// screw channel problems.
  /// </summary>
  public enum NestingInfoState
  {
    None = 0,
    Success = 1,
    NoFreeBlankSlotPosition = 2,
    NotExactlyOneScrewchannel = 4
  }

  public enum frameConstrInfo
  {
    Success =0,
    DefaultError =1,
    NoBlank =2,
    TooFewElements =3,
    MillOutlineError =4,
    ParameterError =5
  }
  
  /// <summary>
  /// Bit values with 2, 4 and 8 unused; conditions can be OR-ed, e.g. Material | Color gives 17.
  /// </summary>
  public enum CheckCondition
  {
    Material = 1,
    Color = 16,
    MinHeight = 32,
    Geometry = 64,
    BlankType = 128,
    InterfacePrefab = 256,
    Fixture = 512,
    AutoSelection = 1024,
    AllowExternalFilling = 2048,
    MachineTool = 4096,
    HardwareConfiguration = 8192
  }

  public enum BarProfileType
  {
    Circle = 1,
    Elliptic = 2,
    CIRCLE = Circle,
    ELLIPTICAL = Elliptic,
    Ellipse = Elliptic,
    OMEGA = 3
  }

  public enum BarEndsType
  {
    Flat = 1,
    Sphere = 2,
    Cone = 3,
    FLAT = Flat,
    ROUND = Sphere,
    CONICAL = Cone,
    Both = 4,
    TUBE = 5,
    INTERSECTION_SCREW_CHANNEL = 6
  }

  /// <summary>
  /// Values are not in declaration order: ExistingUnchanged is 0 and thus the default, and
  /// NewObject is 3.
  /// </summary>
  public enum ImportStatus
  {
    NewObject = 3,
    ExistingUpdated = 1,
    ExistingNotUpdated = 2,
    ExistingUnchanged = 0
  }
  
  public enum ConnectorDirectionID
  {
    XPositive = 0,
    XNegative = 1,
    YPositive = 2,
    YNegative = 3
  }

  public enum NcCalcStatus
  {
    OK = 0,
    Failed = 1,
    Unknown = 2
}

  public enum FileContentType
  {
    None = 0,
    ImplantInterface = 1,
    Mdf = 2,
    LSMachine = 3,
    Fixture = 4,
    DBConfig = 5
  }

  public enum BlankModelChooseMode
  {
    LoadPartToSlot = 0,
    LoadBlankToSlot = 1,
    LoadPartToExistingBlank = 2
  }
  
  public enum PartFileStatus
  {
    NewFile = 0,
    NestedFile = 1,
    MachinedFile = 2
  }

  /// <summary>
  /// NULL is -1 and Locked is 0, so an unset field reads as Locked.
  /// </summary>
  public enum ProcessStatus
  {
    Locked = 0,
    Ready = 1,
    ReadyWithWarnings = 2,
    NotReady = 3,
    NULL = -1,
    Initialized = 4,
    NotCalculated = 5,
    Computing = 6,
    Calculated = 7,
    CalculationFailed = 8,
    Finished = 9,
    Processed = 10,
    Unprocessed = 11,
    Unprocessable = 12,
    Sculpting = 13,
    Invisible = 14
  }

  public enum BlankGeometryType
	{
		/// <summary>
		///   top view round dome shaped blank material
		/// </summary>
		Disc = 1,
		/// <summary>
		///   top view round tubular shaped blank material
		/// </summary>
		Cylinder = 2,
		/// <summary>
		///   rectangular top view shaped block material
		/// </summary>
		Box =3,
		/// <summary>
		///   user defined blank geometry defined by closed curve in construction plane and shape height in z
		/// </summary>
		Extrusion =4,
		/// <summary>
		///   user defined shape, imported via 3ds, stl or mdl, no standard frame around topview, ( material == master shape )
		/// </summary>
		Freeform =5
	}
  
  public enum MachineRestriction
  {
    No = 0,
    Yes = 1,
    Ignore = 2
  }
  

  public enum BlankTypePartAlignment
  {
    None,

    Center,

    TopEdge,

    BottomEdge
    };

  public enum CornerType
  {
    Curve = 1,
    StraightLine = 2,
    Freehand =3,
    ROUND = Curve,
    Smooth = Curve,
    SHARP = StraightLine,
    Line = StraightLine,
    FREEHAND = Freehand
  }

  /// <summary>
  /// Off is 0 and sits after the aliased values 1 to 3; AutoNew and PickNew alias 3 and 2, while
  /// PickExist is 7.
  /// </summary>
  public enum SurfaceInitMode
  {
    SpanItYourself = 1,
    SelectFromUndercutArea = 2,
    AutomaticFromUndercuts = 3,
    AUTO_UDA__FROM_UNDERCUTS = AutomaticFromUndercuts,
    AutoNew = AutomaticFromUndercuts,
    FREE_HAND = SelectFromUndercutArea,
    PickNew = SelectFromUndercutArea,
    Off = 0,
    Brush = 4,
    Scratch = 5,
    RECTANGLE = 6,
    PickExist = 7
  }

  public enum ScrewChannelType
  {
    ImplantInterface = 0,
    AnyHole = 1,
    Hole = AnyHole,
    Cavity = 2
  }

  public enum ThreadDirection
  {
    clockwise = 0,
    counterClockwise = 1,
    ThreadDirection_right = clockwise,
    ThreadDirection_left = counterClockwise
  }

  /// <summary>
  /// Bit values run from 1 to 256; Margin, MarginLine and Finish all alias Coping, and ControlArea
  /// and UNDERCUT_AREA alias UserDefArea (16).
  /// </summary>
  public enum PrepLineType
  {
    Coping = 1,
    Onlay = 2,
    Abutmentbase = 4,
    Emergence = 8,
    UserDefArea = 16,
    Toothpocket = 32,
    Margin = Coping,
    MarginLine = Coping,
    Finish = Coping,
    AbutmentBase = Abutmentbase,
    ControlArea = UserDefArea,
    UNDERCUT_AREA = UserDefArea,
    UserDefined = 64,
    Exit = 128,
    RestoSpacer = 256
  }

  /// <summary>
  /// None and Both share 0, so an unset field means both axes.
  /// </summary>
  public enum AxisId
  {
    Both = 0,
    XOnly = 1,
    YOnly = 2,
    None = Both,
    X = XOnly,
    Y = YOnly
  }

  public enum ConstructionType
  {
    Single = 0,
    Bridge
  }

  public enum TagContentType
  {
    OrderNumber = 1,
    PartName = 2,
    Placeholder = 3,
    ORDER_NUMBER = OrderNumber,
    PART_NAME = PartName
  }

  public enum TagContentPattern
  {
    Prefix = 1,
    Suffix = 2,
    PREFIX = Prefix,
    SUFFIX = Suffix
  }

  public enum FeatureCurveType
  {
    Alveolarridge = 1,
    ArchCurve = 3,
    Archcurve = ArchCurve,
    PresentCurve = 4,
    MarginLine = 5
  }

  /// <summary>
  /// Describes a part type by identifier, base identifier, display text and icon; the two
  /// comparison methods accept any object.
  /// </summary>
  public interface IPartType
  {
    string IdentifierString { get; }
    string BaseIdentifierString { get ; }
    string DisplayString { get; }
    System.Drawing.Bitmap Icon { get; }
    bool IsValid { get; }
    ConstructionType Construction { get; }
    bool EqualsPartType(Object pOther);
    bool IsFromBaseType(Object pOther);
  }

}
