/*
 * Declares the shared vocabulary for the dental code: enums for blanks, parts, machines,
 * calculations and nesting, the delegate signatures used for events and callbacks, a table of
 * message strings, and two small interfaces. Nothing here runs logic; other code passes these
 * values between components and raises events through these delegates. Some enums are bit sets
 * whose members each occupy a distinct power of two, while the rest are plain ordinals. Some enums
 * start at 1, so their zero default matches no member. Booleans in the delegate and interface
 * signatures are marshalled as a single byte for native interop.
 */
namespace Sylenix
{
    /// <summary>
    /// The numbering differs from BlankSide, where Top is 0 and Bottom is 1, so converting between
    /// the two by integer value shifts the meaning. For example, BlankSide.Bottom (1) cast to
    /// BlankDrawSide gives Top. A zero-initialised field of this type holds 0, which names no
    /// member.
    /// </summary>
    public enum BlankDrawSide : int
    {
        Top = 1,
        Bottom = 2,
    }
}
namespace Sylenix.Dental
{
    using Sylenix.Utils;
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Unknown is 0, so an uninitialised Answer, or a QuestionOutputHandler result that sets
    /// nothing, reads as Unknown rather than YES or NO.
    /// </summary>
    public enum Answer
    {
        Unknown = 0,
        YES = 1,
        NO = 2,
    }

    public enum AxisId
    {
        Both = 0,
        XOnly = 1,
        YOnly = 2,
    }

    public enum BarEndsType
    {
        Flat = 1,
        Sphere = 2,
        Cone = 3,
    }

    public enum BarProfileType
    {
        Circle = 1,
        Elliptic = 2,
    }

    /// <summary>
    /// This enum and BatchCalcStatus share the name Deleted, but the numbers differ (3 here, 2
    /// there), so map them by meaning, not by cast.
    /// </summary>
    public enum BatchCalcDecision
    {
        Calculated = 0,
        NotCalculated = 1,
        KeepLocked = 2,
        Deleted = 3,
    }

    public enum BatchCalcStatus
    {
        Exists = 0,
        Missing = 1,
        Deleted = 2,
    }

    public enum BlankGeometryType
    {
        Disc = 1,
        Cylinder = 2,
        Box = 3,
        Extrusion = 4,
        Freeform = 5,
    }

    public enum BlankModelChooseMode
    {
        LoadPartToSlot = 0,
        LoadBlankToSlot = 1,
        LoadPartToExistingBlank = 2,
    }

    /// <summary>
    /// This side enum is zero-based, unlike BlankDrawSide and PartSide's neighbour enums that start
    /// at 1, so default(BlankSide) is Top.
    /// </summary>
    public enum BlankSide
    {
        Top = 0,
        Bottom = 1,
    }

    public enum BlankTypePartAlignment
    {
        None = 0,
        Center = 1,
        TopEdge = 2,
        BottomEdge = 3,
    }

    public enum Buttons
    {
        YESNo = 1,
        YesNO = 2,
    }

    /// <summary>
    /// This enum has the same names and numbers as MergerStatus, so a cast between them keeps the
    /// meaning. MachineConnect uses different numbers for Started through Ended (4 to 8), so a cast
    /// from this enum to MachineConnect would not keep it.
    /// </summary>
    public enum CalculationStatus
    {
        Initializing = 0,
        Started = 1,
        Suspended = 2,
        Resumed = 3,
        Ended = 4,
    }

    public delegate void CalculationStatusChangedHandler(object pSender, CalculationStatus __unnamed001);

    public enum CalculationSuccess
    {
        None = 0,
        Partial = 1,
        Complete = 2,
    }

    public enum CategoryMappingType
    {
        Undefined = 0,
        Coping = 1,
        Abutmentbase = 2,
        UdaPartSpecific = 3,
        UdaNestingSpecific = 4,
        ImplantInterface = 5,
        Planes = 6,
        Locator = 7,
    }

    public delegate void ChangedHandler(object pSender);

    /// <summary>
    /// Members are distinct bits, so several conditions can be ORed into one value. For example,
    /// Material | Geometry is 65. The bits from 2 to 8 are unused, and no member is 0, so an empty
    /// set has no name.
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
    }

    public delegate void ClearedHandler(object pSender);

    public enum ConnectorDirectionID
    {
        XPositive = 0,
        XNegative = 1,
        YPositive = 2,
        YNegative = 3,
    }

    public enum ConstructionType
    {
        Single = 0,
        Bridge = 1,
    }

    public enum CornerType
    {
        Curve = 1,
        StraightLine = 2,
        Freehand = 3,
    }

    public enum DefaultLevel
    {
        Base = 1,
        User = 2,
    }

    public enum FeatureCurveType
    {
        Alveolarridge = 1,
        ArchCurve = 3,
    }

    public enum FileContentType
    {
        None = 0,
        ImplantInterface = 1,
        Mdf = 2,
        LSMachine = 3,
        Fixture = 4,
        DBConfig = 5,
    }

    /// <summary>
    /// Members are declared out of numeric order. ExistingUnchanged is 0 and therefore the default,
    /// and NewObject is the highest value at 3. Code that compares these numerically must use the
    /// numbers, not the declaration order.
    /// </summary>
    public enum ImportStatus
    {
        NewObject = 3,
        ExistingUpdated = 1,
        ExistingNotUpdated = 2,
        ExistingUnchanged = 0,
    }

    /// <summary>
    /// Unknown is 0 and is therefore the default before any status is reported.
    /// MachineStatusChangedHandler carries this enum, not MachineState.
    /// </summary>
    public enum MachineConnect
    {
        Unknown = 0,
        WaitingForData = 1,
        Error = 2,
        ErrorFatal = 3,
        Started = 4,
        Paused = 5,
        Suspended = 6,
        Resumed = 7,
        Ended = 8,
        Cancelled = 9,
    }

    public delegate void MachineDataChangedHandler(object sender);

    /// <summary>
    /// Apart from Unknown and Succeed, each member is a single bit from 16 up to 8388608, so
    /// several errors can be combined with OR. Succeed is 0, which is also the empty set, so a
    /// result with no bits set reads as Succeed.
    /// </summary>
    public enum MachineError
    {
        /// <summary>
        /// This is int.MinValue, the sign bit alone. It sets no error bit, and it makes any value
        /// that includes it negative, so a check such as value &gt; 0 treats it as no error.
        /// </summary>
        Unknown = -2147483648,
        Succeed = 0,
        VPanelNotRunning = 16,
        AlreadyOpenedSubWindow = 32,
        InvalidOpenSettingsWindow = 64,
        MachineNotFound = 128,
        MachineNotConnected = 256,
        MillingBurNotFound = 512,
        StockerOutOfRange = 1024,
        ProgressNotDisplayed = 2048,
        StateLocked = 4096,
        Paused = 8192,
        SystemError = 16384,
        DataBufferEmpty = 32768,
        CommandExecuted = 65536,
        JobCanceled = 131072,
        MenuOperated = 262144,
        MotorOperating = 524288,
        FatalError = 1048576,
        Sleeping = 2097152,
        Spindle = 4194304,
        Cover = 8388608,
    }

    /// <summary>
    /// Elapsed and remaining time are TimeSpan values. The completion percentage is unsigned, so it
    /// can never be negative.
    /// </summary>
    public delegate void MachineProgressChangedHandler(object sender, string message, string jobName, int partIdx, TimeSpan timePassed, TimeSpan timeRemain, uint percComplete);

    public enum MachineRestriction
    {
        No = 0,
        Yes = 1,
        Ignore = 2,
    }

    public enum MachineState
    {
        Unknown = 0,
        Initializing = 1,
        WaitingForData = 2,
        Milling = 3,
        Error = 4,
    }

    /// <summary>
    /// The names repeat MachineError's bit flags, but at different positions. StateLocked is 16
    /// here and 4096 there, and Spindle is 65536 here and 4194304 there, so no single shift
    /// converts one to the other; translate by member. No member is 0, and the bits for 16384 and
    /// 32768 are unused.
    /// </summary>
    public enum MachineStatus
    {
        StateLocked = 16,
        Paused = 32,
        SystemError = 64,
        DataBufferEmpty = 128,
        CommandExecuted = 256,
        JobCanceled = 512,
        MenuOperated = 1024,
        MotorOperating = 2048,
        FatalError = 4096,
        Sleeping = 8192,
        Spindle = 65536,
        Cover = 131072,
    }

    public delegate void MachineStatusChangedHandler(object sender, MachineConnect status);

    public delegate void MachinesAddedHandler(object sender, List<string> machines);
    public delegate void MachinesRemovedHandler(object sender, List<string> machines);
    public enum MergerStatus
    {
        Initializing = 0,
        Started = 1,
        Suspended = 2,
        Resumed = 3,
        Ended = 4,
    }

    public delegate void MergerStatusChangedHandler(object pSender, MergerStatus __unnamed001);

    /// <summary>
    /// Both booleans are marshalled as one byte (UnmanagedType.U1), so a native caller must pass 0
    /// or 1 in a single byte, not a four-byte BOOL.
    /// </summary>
    public delegate void MessageOutputHandler(object pSender, string message, [MarshalAs(UnmanagedType.U1)] bool overwrite, [MarshalAs(UnmanagedType.U1)] bool serious);

    /// <summary>
    /// None of these static strings has an initializer, so each stays null until some code assigns
    /// it. Readers should allow for null. The prefixes group the messages by the area that reports
    /// them: part, nested part, nesting controller, mill strategy and environment.
    /// </summary>
    public static class MessageTypes
    {
        public static string Part_InvalidType;

        public static string Part_MissingMarginlines;

        public static string Part_MissingAbutmentbases;

        public static string Part_InvalidMarginlines;

        public static string Part_InvalidPartDirection;

        public static string Part_MissingScrewchannels;

        public static string Part_InvalidScrewchannels;

        public static string NestedPart_MissingPart;

        public static string NestedPart_MissingOcclusalDir;

        public static string NestedPart_MissingArchcurve;

        public static string NestedPart_TiltingNotLicensed;

        public static string NestedPart_SfNotLic;

        public static string NestedPart_MissingStrategy;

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

        public static string NestingController_PartMesh_isOriented;

        public static string NestingController_PartMesh_isConnected;

        public static string NestingController_PartMesh_isClosed;

        public static string NestingController_PartMesh_isInvalid;

        public static string NestingController_PartMesh_isSingular;

        public static string NestingController_PartMesh_hasPreciseDuplicates;

        public static string NestingController_PartMesh_hasEpsilonDuplicates;

        public static string NestingController_PartMesh_hasSelfIntersections;

        public static string NestingController_PartMesh_isInclusion;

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

        public static string Environment_MachineNotSet;

        public static string Environment_FixtureNotSet;

        public static string Environment_BlankNotSet;

        public static string Environment_LS_LSMachineNotSet;

        public static string Environment_LS_MachineNotSet;

        public static string Environment_LS_FixtureNotSet;

        public static string Environment_LS_BlankNotSet;

        public static string Environment_NoPartSelected;

        public static string Environment_NoUncalculatedPartSelected;

        public static string Environment_PartLocked;

        public static string Environment_SinglePartCalculationForced;

        public static string Environment_CalculationAlreadyRunning;
    }


    /// <summary>
    /// finalEvent is a one-byte marshalled flag; statusfile is passed as a plain string alongside
    /// it.
    /// </summary>
    public delegate void NCCalculationStatusChangedHandler(object pSender,
        [MarshalAs(UnmanagedType.U1)] bool finalEvent, string statusfile);

    public delegate void NamedProfileObjectInitializedHandler(object sender);

    public enum NcCalcStatus
    {
        OK = 0,
        Failed = 1,
        Unknown = 2,
    }

    /// <summary>
    /// Success and the two failure reasons are separate bits, so a result can carry more than one
    /// reason at once. None (0) means no bits are set.
    /// </summary>
    public enum NestingInfoState
    {
        None = 0,
        Success = 1,
        NoFreeBlankSlotPosition = 2,
        NotExactlyOneScrewchannel = 4,
    }

    public enum NestingLocation
    {
        Undefined = 0,
        Global = 1,
        Local = 2,
    }

    public delegate void NestingMessageOutputHandler(object pSender, string message);

    public delegate void NestingResultOutputHandler(object pSender, double totalSheetArea, double totalCutArea, int totalPartsNested);

    public enum NestingStatus
    {
        Started = 0,
        Failure = 1,
        Ended = 2,
    }

    public delegate void NestingStatusChangedHandler(object pSender, NestingStatus __unnamed001);

    public delegate void OnProgressCallbackDelegate(object obj, int __unnamed001);

    /// <summary>
    /// Each drawing option is its own bit, from 1 to 256, so a draw mode can combine several
    /// options. For example, FacetVisibility | BoundingBox is 3. There is no zero member for "draw
    /// nothing".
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
        FacetVisibilityInsideCavities = 256,
    }

    public enum PartFileStatus
    {
        NewFile = 0,
        NestedFile = 1,
        MachinedFile = 2,
    }

    public enum PartSide
    {
        Cavity = 0,
        Occlusal = 1,
    }

    /// <summary>
    /// Equality and base-type checks take object rather than IPartType, so implementations must
    /// handle arguments of other types. The bool results are marshalled as one byte.
    /// </summary>
    public interface IPartType
    {
        string IdentifierString { get; }
        string BaseIdentifierString { get; }
        string DisplayString { get; }
        Bitmap Icon { get; }
        bool IsValid { [return: MarshalAs(UnmanagedType.U1)] get; }
        ConstructionType Construction { get; }
        [return: MarshalAs(UnmanagedType.U1)]
        bool EqualsPartType(object pOther);
        [return: MarshalAs(UnmanagedType.U1)]
        bool IsFromBaseType(object pOther);
    }

    /// <summary>
    /// Line kinds are single bits from 1 to 32, so one value can name several kinds of prep line
    /// together.
    /// </summary>
    public enum PrepLineType
    {
        Coping = 1,
        Onlay = 2,
        Abutmentbase = 4,
        Emergence = 8,
        UserDefArea = 16,
        Toothpocket = 32,
    }

    public enum ProcessStatus
    {
        Locked = 0,
        Ready = 1,
        ReadyWithWarnings = 2,
        NotReady = 3,
    }

    /// <summary>
    /// All is its own bit (1) and not the union of the others. Base | Variant | User is 14, so code
    /// testing for All must check that bit rather than compare with the combined value.
    /// </summary>
    public enum ProfileLevel
    {
        All = 1,
        Base = 2,
        Variant = 4,
        User = 8,
    }

    /// <summary>
    /// nth and all give a position out of a total. The colour argument is paired with a one-byte
    /// flag that says whether to use it.
    /// </summary>
    public delegate void ProgressOutputHandler(object pSender, int nth, int all, [MarshalAs(UnmanagedType.U1)] bool useColor, RgbColor color);

    public enum ProjectSubType
    {
        None = 0,
        Milling = 1,
    }

    public enum ProjectType
    {
        None = 0,
        Milling = 1,
        Hybrid = 2,
        LaserSintering = 3,
    }

    public delegate Answer QuestionOutputHandler(object pSender, string message, Buttons __unnamed002);

    /// <summary>
    /// None is -1, so default(SC_Components) is 0, which is OccBoundary, not None. Fields must be
    /// set to None explicitly.
    /// </summary>
    public enum SC_Components
    {
        None = -1,
        OccBoundary = 0,
        CavBoundary = 1,
        Cylinder = 2,
    }

    /// <summary>
    /// SC_Mode follows the same pattern: the zero default is FromCursor, and None must be assigned
    /// explicitly.
    /// </summary>
    public enum SC_Mode
    {
        None = -1,
        FromCursor = 0,
        Boundaries = 1,
        Cylinder = 2,
    }

    public enum ScrewChannelType
    {
        ImplantInterface = 0,
        AnyHole = 1,
    }

    public enum SinterFrameSide
    {
        NotSpecified = 0,
        Left = 1,
        Right = 2,
    }

    public enum SurfaceInitMode
    {
        SpanItYourself = 1,
        SelectFromUndercutArea = 2,
        AutomaticFromUndercuts = 3,
    }

    /// <summary>
    /// Success is 0 and each failure has its own ordinal, so any non-zero value means frame
    /// construction did not succeed.
    /// </summary>
    public enum frameConstrInfo
    {
        Success = 0,
        DefaultError = 1,
        NoBlank = 2,
        TooFewElements = 3,
        MillOutlineError = 4,
        ParameterError = 5,
    }

    public interface IDomainChild
    {
        object DomainParent { get; }
    }

    public enum TagContentPattern
    {
        Prefix = 1,
        Suffix = 2,
    }

    public enum TagContentType
    {
        OrderNumber = 1,
        PartName = 2,
        Placeholder = 3,
    }

    public enum ThreadDirection
    {
        clockwise = 0,
        counterClockwise = 1,
    }

    /// <summary>
    /// The area types are single bits (1, 2 and 4), so a value can mark an area as more than one
    /// type at once.
    /// </summary>
    public enum UserDefAreaType
    {
        PartSpecific = 1,
        NestingSpecific = 2,
        Undercut = 4,
    }
}
