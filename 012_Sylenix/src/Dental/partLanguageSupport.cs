using System;
using Sylenix.Utils;

namespace Sylenix.Dental
{
  /// <summary>
  /// Gives a child object a way to reach its owner without knowing its type.
  /// </summary>
  public interface IDomainChild
  {
    object DomainParent { get;}
  }

  public enum DefaultLevel
  {
    /// <summary>
    ///  Applied to base (factory) default level
    /// </summary>
    Base = 1,

    /// <summary>
    ///  Applied to user edited default level
    /// </summary>
    User = 2
  }

  /// <summary>
  /// Values are single bits (1, 2, 4, 8), so levels can be combined, e.g. Base | User = 0x0A.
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
    User = 0x08
  }

  public enum ProjectType
  {
    None = 0,
    Milling = 1,
    Hybrid = 2,
    LaserSintering = 3
  }
  
  public enum ProjectSubType
  {
    None = 0,
    Milling = 1
  }
    
  /// <summary>
  /// Undefined is 0, the default for an unset field.
  /// </summary>
  public enum NestingLocation : int
  {
    Undefined = 0,
    Global = 1,
    Local = 2
  }

  /// <summary>
  /// Powers of two, so modes combine as flags: BoundingBox | BoundingBoxDimX = 6.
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
    AutomaticUDAs = 256
  }

  public enum Answer
  {
    Unknown = 0,
    YES = 1,
    NO = 2
  }

  /// <summary>
  /// The capitalised word appears to mark the preselected button.
  /// </summary>
  public enum Buttons
  {
    YESNo = 1,
    YesNO = 2
  }

  /// <summary>
  /// Bit values, so one area may carry several types.
  /// </summary>
  public enum UserDefAreaType
  {
    PartSpecific = 1,
    NestingSpecific = 2,
    Undercut = 4
  }

  /// <summary>
  /// None is -1, leaving 0 for FromCursor; a zero-initialised field means FromCursor, not None.
  /// </summary>
  public enum SC_Mode
  {
    None = -1,
    FromCursor = 0,
    Boundaries = 1,
    Cylinder = 2
  }
  
  public enum SC_Components
  {
    None = -1,
    OccBoundary = 0,
    CavBoundary = 1,
    Cylinder = 2
  }

  public enum CategoryMappingType
  {
    Undefined = 0,
    Coping = 1,
    UdaPartSpecific = 2,
    UdaNestingSpecific = 3,
    ImplantInterface = 4,
    Planes = 5
  }

  /// <summary>
  /// Values 1, 2 and 4 allow combining the two failure reasons.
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
  /// Bit values with a gap after Material (2, 4 and 8 unused), so conditions combine as a mask.
  /// </summary>
  public enum CheckCondition
  {
    Material = 1,
    Color = 16,
    MinHeight = 32,
    Geometry = 64,
    BlankType = 128,
    InterfacePrefab = 256,
    Fixture = 512
  }

  public enum BarProfileType
  {
    Circle = 1,
    Elliptic = 2
  }

  public enum BarEndsType
  {
    Flat = 1,
    Sphere = 2,
    Cone = 3
  }

  /// <summary>
  /// Values are not in declaration order; ExistingUnchanged is 0 and NewObject 3.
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

  /// <summary>
  /// OK is 0, so a default value reads as success, not Unknown.
  /// </summary>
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
  /// Locked is 0, so the default state is locked.
  /// </summary>
  public enum ProcessStatus
  {
    Locked = 0,
    Ready = 1,
    ReadyWithWarnings = 2,
    NotReady = 3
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
    Freehand =3
  }

  public enum SurfaceInitMode
  {
    SpanItYourself = 1,
    SelectFromUndercutArea = 2,
    AutomaticFromUndercuts = 3
  }

  public enum ScrewChannelType
  {
    ImplantInterface = 0,
    AnyHole = 1
  }

  public enum ThreadDirection
  {
    clockwise = 0,
    counterClockwise = 1
  }

  /// <summary>
  /// Bit values, so a line may belong to several types.
  /// </summary>
  public enum PrepLineType
  {
    Coping = 1,
    Onlay = 2,
    Abutmentbase = 4,
    Emergence = 8,
    UserDefArea = 16,
    Toothpocket = 32
  }

  public enum AxisId
  {
    Both = 0,
    XOnly = 1,
    YOnly = 2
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
    Placeholder = 3
  }

  public enum TagContentPattern
  {
    Prefix = 1,
    Suffix = 2
  }

  /// <summary>
  /// Value 2 is not used.
  /// </summary>
  public enum FeatureCurveType
  {
    Alveolarridge = 1,
    ArchCurve = 3
  }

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
