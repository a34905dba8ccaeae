// Values callers read and set on the wrappers; the kernel keeps them under the property's name.

namespace Sylenix.Dental
{
	public partial class Bar
	{
		/// <summary>
		/// Each read asks the kernel again through bar_angle, using the handle from Unmanaged().
		/// The wrapper keeps no copy, so a read after the setter returns whatever the kernel then
		/// holds.
		/// </summary>
		public unsafe double Angle
		{
			get { return veltezo.Module1.bar_angle(this.Unmanaged()); }
			// The angle goes to the kernel exactly as given. This wrapper does no range check,
			// rounding or unit conversion.
			set { veltezo.Module1.bar_setAngle(this.Unmanaged(), value); }
		}

		/// <summary>
		/// The NestedPart is looked up in the kernel on every read. There is no setter, so the link
		/// cannot be changed through this wrapper.
		/// </summary>
		public unsafe NestedPart NestedPart
		{
			get { return veltezo.Module1.bar_nestedPart(this.Unmanaged()); }
		}
	}

	public partial class BarProfile
	{
		/// <summary>
		/// This follows the same get/set pattern as Bar.Angle, but through the barProfile_
		/// functions instead of the bar_ ones.
		/// </summary>
		public unsafe double Angle
		{
			get { return veltezo.Module1.barProfile_angle(this.Unmanaged()); }
			set { veltezo.Module1.barProfile_setAngle(this.Unmanaged(), value); }
		}

		/// <summary>
		/// Setting Mat hands the Material wrapper straight to the kernel. The getter returns
		/// whatever Material object the kernel gives back.
		/// </summary>
		public unsafe Material Mat
		{
			get { return veltezo.Module1.barProfile_mat(this.Unmanaged()); }
			set { veltezo.Module1.barProfile_setMat(this.Unmanaged(), value); }
		}
	}

	public partial class BarSetControl
	{
		/// <summary>
		/// Control wrappers pass their mpControl field directly instead of calling Unmanaged(), so
		/// each call works on whatever that field holds at the moment.
		/// </summary>
		public unsafe double Angle
		{
			get { return veltezo.Module1.barSetControl_angle(this.mpControl); }
			set { veltezo.Module1.barSetControl_setAngle(this.mpControl, value); }
		}
	}

	public partial class Blank
	{
		/// <summary>
		/// Every Blank property is read-only here. Box, material, scalings and type all come fresh
		/// from the kernel on each read.
		/// </summary>
		public unsafe Sylenix.Geo.BoundingBox3d BoundingBox
		{
			get { return veltezo.Module1.blank_boundingBox(this.Unmanaged()); }
		}

		public unsafe Material Mat
		{
			get { return veltezo.Module1.blank_mat(this.Unmanaged()); }
		}

		/// <summary>
		/// The three axis scalings are three separate kernel calls, so reading X, Y and Z costs
		/// three round trips and gives no single snapshot.
		/// </summary>
		public unsafe double ScalingX
		{
			get { return veltezo.Module1.blank_scalingX(this.Unmanaged()); }
		}

		public unsafe double ScalingY
		{
			get { return veltezo.Module1.blank_scalingY(this.Unmanaged()); }
		}

		public unsafe double ScalingZ
		{
			get { return veltezo.Module1.blank_scalingZ(this.Unmanaged()); }
		}

		/// <summary>
		/// The returned BlankType has its own ColorScheme, Geom, ID and Mat properties, each of
		/// which makes a further kernel call.
		/// </summary>
		public unsafe BlankType Type
		{
			get { return veltezo.Module1.blank_type(this.Unmanaged()); }
		}
	}

	public partial class BlankColorScheme
	{
		/// <summary>
		/// This is reported by the kernel and is read-only; nothing in this wrapper changes it.
		/// </summary>
		public unsafe bool IsLocalOnly
		{
			get { return veltezo.Module1.blankColorScheme_isLocalOnly(this.Unmanaged()); }
		}
	}

	public partial class BlankColorSchemeLayer
	{
		/// <summary>
		/// ColorLayer carries this same top/bottom pair plus a Height for drawing lists. This
		/// kernel layer exposes no height here.
		/// </summary>
		public unsafe Sylenix.Utils.RgbColor BottomColor
		{
			get { return veltezo.Module1.blankColorSchemeLayer_bottomColor(this.Unmanaged()); }
			// The top and bottom colours are written by two independent kernel calls. Between
			// setting one and the other, the layer holds a new colour on one side only.
			set { veltezo.Module1.blankColorSchemeLayer_setBottomColor(this.Unmanaged(), value); }
		}

		public unsafe Sylenix.Utils.RgbColor TopColor
		{
			get { return veltezo.Module1.blankColorSchemeLayer_topColor(this.Unmanaged()); }
			set { veltezo.Module1.blankColorSchemeLayer_setTopColor(this.Unmanaged(), value); }
		}
	}

	public partial class BlankGeometry
	{
		/// <summary>
		/// The ID is a string from the kernel, read on each access. BlankType and Material expose
		/// their own separate ID reads.
		/// </summary>
		public unsafe string ID
		{
			get { return veltezo.Module1.blankGeometry_iD(this.Unmanaged()); }
		}

		public unsafe bool IsSingleElementBlank
		{
			get { return veltezo.Module1.blankGeometry_isSingleElementBlank(this.Unmanaged()); }
		}
	}

	public partial class BlankInfoType
	{
		/// <summary>
		/// Info wrappers read through their mpInfo field rather than Unmanaged(), the same as
		/// ModelDatabaseManagerItem, NcDatabaseManagerItem and ToolInfoType.
		/// </summary>
		public unsafe string Name
		{
			get { return veltezo.Module1.blankInfoType_name(this.mpInfo); }
		}
	}

	public partial class BlankType
	{
		/// <summary>
		/// The color scheme, geometry, ID and material of a blank type are all read-only here.
		/// </summary>
		public unsafe BlankColorScheme ColorScheme
		{
			get { return veltezo.Module1.blankType_colorScheme(this.Unmanaged()); }
		}

		public unsafe BlankGeometry Geom
		{
			get { return veltezo.Module1.blankType_geom(this.Unmanaged()); }
		}

		public unsafe string ID
		{
			get { return veltezo.Module1.blankType_iD(this.Unmanaged()); }
		}

		/// <summary>
		/// Blank.Mat and BlankType.Mat call different kernel functions, blank_mat and
		/// blankType_mat.
		/// </summary>
		public unsafe Material Mat
		{
			get { return veltezo.Module1.blankType_mat(this.Unmanaged()); }
		}
	}

	public partial class CategoryMapping
	{
		public unsafe bool IsLocalOnly
		{
			get { return veltezo.Module1.categoryMapping_isLocalOnly(this.Unmanaged()); }
		}
	}

	public partial class Color
	{
		/// <summary>
		/// The kernel returns the colour as a single int. This wrapper does not split it into
		/// channels.
		/// </summary>
		public unsafe int ColorValue
		{
			get { return veltezo.Module1.color_colorValue(this.Unmanaged()); }
		}
	}

	public partial class Connector
	{
		/// <summary>
		/// AnchorPos and EndPos are read-only points, while Angle and ConnectedWith can be set.
		/// </summary>
		public unsafe Sylenix.Geo.Point3d AnchorPos
		{
			get { return veltezo.Module1.connector_anchorPos(this.Unmanaged()); }
		}

		public unsafe double Angle
		{
			get { return veltezo.Module1.connector_angle(this.Unmanaged()); }
			set { veltezo.Module1.connector_setAngle(this.Unmanaged(), value); }
		}

		public unsafe Sylenix.Geo.BoundingBox3d BoundingBox
		{
			get { return veltezo.Module1.connector_boundingBox(this.Unmanaged()); }
		}

		/// <summary>
		/// The setter forwards the given Connector as it is. There is no check here that it differs
		/// from this connector or that it is free.
		/// </summary>
		public unsafe Connector ConnectedWith
		{
			get { return veltezo.Module1.connector_connectedWith(this.Unmanaged()); }
			set { veltezo.Module1.connector_setConnectedWith(this.Unmanaged(), value); }
		}

		public unsafe Sylenix.Geo.Point3d EndPos
		{
			get { return veltezo.Module1.connector_endPos(this.Unmanaged()); }
		}

		public unsafe NestedPart NestedPart
		{
			get { return veltezo.Module1.connector_nestedPart(this.Unmanaged()); }
		}
	}

	public partial class ConnectorGenerationBridgePartProfile
	{
		/// <summary>
		/// Each of the four connector-generation profiles returns its angle as a read-only decimal,
		/// whereas bar, connector, control and pin angles are double. Any conversion between the
		/// two is left to the caller.
		/// </summary>
		public unsafe decimal Angle
		{
			get { return veltezo.Module1.connectorGenerationBridgePartProfile_angle(this.Unmanaged()); }
		}
	}

	public partial class ConnectorGenerationLowerDentureProfile
	{
		public unsafe decimal Angle
		{
			get { return veltezo.Module1.connectorGenerationLowerDentureProfile_angle(this.Unmanaged()); }
		}
	}

	public partial class ConnectorGenerationSinglePartProfile
	{
		public unsafe decimal Angle
		{
			get { return veltezo.Module1.connectorGenerationSinglePartProfile_angle(this.Unmanaged()); }
		}
	}

	public partial class ConnectorGenerationUpperDentureProfile
	{
		public unsafe decimal Angle
		{
			get { return veltezo.Module1.connectorGenerationUpperDentureProfile_angle(this.Unmanaged()); }
		}
	}

	public partial class ConnectorProfile
	{
		/// <summary>
		/// The same class also has a Material property backed by connectorProfile_material and
		/// connectorProfile_setMaterial. That property and this Mat go through different kernel
		/// functions.
		/// </summary>
		public unsafe Material Mat
		{
			get { return veltezo.Module1.connectorProfile_mat(this.Unmanaged()); }
			set { veltezo.Module1.connectorProfile_setMat(this.Unmanaged(), value); }
		}
	}

	public partial class ConnectorSetManualControl
	{
		/// <summary>
		/// This works like BarSetControl.Angle: it reads and writes through mpControl with no
		/// conversion.
		/// </summary>
		public unsafe double Angle
		{
			get { return veltezo.Module1.connectorSetManualControl_angle(this.mpControl); }
			set { veltezo.Module1.connectorSetManualControl_setAngle(this.mpControl, value); }
		}
	}

	public partial class FeatureCurve
	{
		/// <summary>
		/// The curve, its bounding box and its type are each separate read-only kernel queries.
		/// </summary>
		public unsafe Sylenix.Geo.BoundingBox3d BoundingBox
		{
			get { return veltezo.Module1.featureCurve_boundingBox(this.Unmanaged()); }
		}

		public unsafe Sylenix.Geo.Polyline3d Curve
		{
			get { return veltezo.Module1.featureCurve_curve(this.Unmanaged()); }
		}

		public unsafe FeatureCurveType Type
		{
			get { return veltezo.Module1.featureCurve_type(this.Unmanaged()); }
		}
	}

	public partial class Fixture
	{
		/// <summary>
		/// The slot count is reached through the returned FixtureType, so reading it costs two
		/// kernel calls.
		/// </summary>
		public unsafe FixtureType Type
		{
			get { return veltezo.Module1.fixture_type(this.Unmanaged()); }
		}
	}

	public partial class FixtureType
	{
		public unsafe int SlotCount
		{
			get { return veltezo.Module1.fixtureType_slotCount(this.Unmanaged()); }
		}
	}

	public partial class ImplantInterfaceCorner
	{
		public unsafe Sylenix.Geo.BoundingBox3d BoundingBox
		{
			get { return veltezo.Module1.implantInterfaceCorner_boundingBox(this.Unmanaged()); }
		}

		/// <summary>
		/// The ID is a string read on each access, with no setter.
		/// </summary>
		public unsafe string ID
		{
			get { return veltezo.Module1.implantInterfaceCorner_iD(this.Unmanaged()); }
		}
	}

	public partial class LabeledTag
	{
		public unsafe Sylenix.Geo.BoundingBox3d BoundingBox
		{
			get { return veltezo.Module1.labeledTag_boundingBox(this.Unmanaged()); }
		}

		public unsafe NestedPart NestedPart
		{
			get { return veltezo.Module1.labeledTag_nestedPart(this.Unmanaged()); }
		}
	}

	public partial class LabeledTagProfile
	{
		/// <summary>
		/// Each of the five profile values is its own getter/setter pair. Changing several of them
		/// means several independent kernel writes.
		/// </summary>
		public unsafe double ConnectorSlope
		{
			get { return veltezo.Module1.labeledTagProfile_connectorSlope(this.Unmanaged()); }
			set { veltezo.Module1.labeledTagProfile_setConnectorSlope(this.Unmanaged(), value); }
		}

		/// <summary>
		/// The font name string is passed to the kernel unchanged. This wrapper does no validation.
		/// </summary>
		public unsafe string FontType
		{
			get { return veltezo.Module1.labeledTagProfile_fontType(this.Unmanaged()); }
			set { veltezo.Module1.labeledTagProfile_setFontType(this.Unmanaged(), value); }
		}

		public unsafe Material Mat
		{
			get { return veltezo.Module1.labeledTagProfile_mat(this.Unmanaged()); }
			set { veltezo.Module1.labeledTagProfile_setMat(this.Unmanaged(), value); }
		}

		/// <summary>
		/// MaxAngle and PlaneSlope are doubles, forwarded as given with no range check.
		/// </summary>
		public unsafe double MaxAngle
		{
			get { return veltezo.Module1.labeledTagProfile_maxAngle(this.Unmanaged()); }
			set { veltezo.Module1.labeledTagProfile_setMaxAngle(this.Unmanaged(), value); }
		}

		public unsafe double PlaneSlope
		{
			get { return veltezo.Module1.labeledTagProfile_planeSlope(this.Unmanaged()); }
			set { veltezo.Module1.labeledTagProfile_setPlaneSlope(this.Unmanaged(), value); }
		}
	}

	public partial class Machinetool
	{
		/// <summary>
		/// MillStrategyProfileSet.GetAll compares a profile's machine tool with == against the
		/// Machinetool object it is given, not against this ID.
		/// </summary>
		public unsafe string ID
		{
			get { return veltezo.Module1.machinetool_iD(this.Unmanaged()); }
		}

		/// <summary>
		/// There is no setter. The property hands back the Properties object the kernel returns.
		/// </summary>
		public unsafe Properties Properties
		{
			get { return veltezo.Module1.machinetool_properties(this.Unmanaged()); }
		}
	}

	public partial class Material
	{
		/// <summary>
		/// MillStrategyProfileSet.GetAll matches materials by comparing this ID string, while
		/// ConnectorProfileSet.GetAll(Material) compares Material objects with ==.
		/// </summary>
		public unsafe string ID
		{
			get { return veltezo.Module1.material_iD(this.Unmanaged()); }
		}

		/// <summary>
		/// This is read-only and reported by the kernel for the material.
		/// </summary>
		public unsafe bool IsAGroup
		{
			get { return veltezo.Module1.material_isAGroup(this.Unmanaged()); }
		}
	}

	public partial class MillBoundary
	{
		/// <summary>
		/// The boundary type is a free string, forwarded to the kernel as given.
		/// </summary>
		public unsafe string BoundaryType
		{
			get { return veltezo.Module1.millBoundary_boundaryType(this.Unmanaged()); }
			set { veltezo.Module1.millBoundary_setBoundaryType(this.Unmanaged(), value); }
		}

		public unsafe Sylenix.Geo.BoundingBox3d BoundingBox
		{
			get { return veltezo.Module1.millBoundary_boundingBox(this.Unmanaged()); }
		}

		/// <summary>
		/// Like Machinetool.Properties, this returns the kernel's Properties object and has no
		/// setter.
		/// </summary>
		public unsafe Properties CommonProperties
		{
			get { return veltezo.Module1.millBoundary_commonProperties(this.Unmanaged()); }
		}

		public unsafe string ID
		{
			get { return veltezo.Module1.millBoundary_iD(this.Unmanaged()); }
		}
	}

	public partial class MillMachineAPI
	{
		/// <summary>
		/// The version string and the machine count are read from the kernel on every access.
		/// </summary>
		public unsafe string APIVersion
		{
			get { return veltezo.Module1.millMachineAPI_aPIVersion(this.Unmanaged()); }
		}

		public unsafe int MachineCount
		{
			get { return veltezo.Module1.millMachineAPI_machineCount(this.Unmanaged()); }
		}
	}

	public partial class MillMachineConnect
	{
		public unsafe string MachineName
		{
			get { return veltezo.Module1.millMachineConnect_machineName(this.Unmanaged()); }
		}

		/// <summary>
		/// The process, the machine name and the overall job time are separate read-only queries.
		/// </summary>
		public unsafe MillMachineProcess MachineProcess
		{
			get { return veltezo.Module1.millMachineConnect_machineProcess(this.Unmanaged()); }
		}

		/// <summary>
		/// The overall time is returned as a TimeSpan value, so the caller receives a copy.
		/// </summary>
		public unsafe System.TimeSpan TimeJobsOverall
		{
			get { return veltezo.Module1.millMachineConnect_timeJobsOverall(this.Unmanaged()); }
		}
	}

	public partial class MillStrategy
	{
		/// <summary>
		/// A strategy's base profile is a MillStrategyProfile, whose own BaseProfile leads on to
		/// further profiles.
		/// </summary>
		public unsafe MillStrategyProfile BaseProfile
		{
			get { return veltezo.Module1.millStrategy_baseProfile(this.Unmanaged()); }
		}

		public unsafe string ID
		{
			get { return veltezo.Module1.millStrategy_iD(this.Unmanaged()); }
		}
	}

	public partial class MillStrategyJob
	{
		public unsafe string ID
		{
			get { return veltezo.Module1.millStrategyJob_iD(this.Unmanaged()); }
		}
	}

	public partial class MillStrategyProfile
	{
		/// <summary>
		/// Because this returns the same type, calling it repeatedly walks from profile to base
		/// profile.
		/// </summary>
		public unsafe MillStrategyProfile BaseProfile
		{
			get { return veltezo.Module1.millStrategyProfile_baseProfile(this.Unmanaged()); }
		}

		public unsafe string ID
		{
			get { return veltezo.Module1.millStrategyProfile_iD(this.Unmanaged()); }
		}

		/// <summary>
		/// The filter comes from millStrategyProfile_materialFilter. MillStrategyProfileSet.GetAll
		/// reads materials through a different call, profile_material.
		/// </summary>
		public unsafe Material MaterialFilter
		{
			get { return veltezo.Module1.millStrategyProfile_materialFilter(this.Unmanaged()); }
		}

		public unsafe MillStrategy MillingStrategyForAssign
		{
			get { return veltezo.Module1.millStrategyProfile_millingStrategyForAssign(this.Unmanaged()); }
		}
	}

	public partial class ModelDatabaseManagerItem
	{
		/// <summary>
		/// The database file path string is read through mpInfo.
		/// </summary>
		public unsafe string DatabaseFile
		{
			get { return veltezo.Module1.modelDatabaseManagerItem_databaseFile(this.mpInfo); }
		}
	}

	public partial class NcDatabaseManagerItem
	{
		/// <summary>
		/// The date and time come back as a DateTime value, so changing the result does not affect
		/// the kernel.
		/// </summary>
		public unsafe System.DateTime DateTime
		{
			get { return veltezo.Module1.ncDatabaseManagerItem_dateTime(this.mpInfo); }
		}

		public unsafe string EntryFile
		{
			get { return veltezo.Module1.ncDatabaseManagerItem_entryFile(this.mpInfo); }
		}

		/// <summary>
		/// This is the only virtual property in the class, so a subclass can replace the kernel
		/// read.
		/// </summary>
		public virtual unsafe string MachinetoolName
		{
			get { return veltezo.Module1.ncDatabaseManagerItem_machinetoolName(this.mpInfo); }
		}

		public unsafe string NcInfoFile
		{
			get { return veltezo.Module1.ncDatabaseManagerItem_ncInfoFile(this.mpInfo); }
		}
	}

	public partial class NestedPart
	{
		public unsafe Sylenix.Geo.BoundingBox3d BoundingBox
		{
			get { return veltezo.Module1.nestedPart_boundingBox(this.Unmanaged()); }
		}

		public unsafe Sylenix.Geo.Polyline2d ConnectorsOutline
		{
			get { return veltezo.Module1.nestedPart_connectorsOutline(this.Unmanaged()); }
		}

		/// <summary>
		/// DeleteAllowed and the other Allowed and Show flags are only reported. None of the
		/// setters in this class consult them.
		/// </summary>
		public unsafe bool DeleteAllowed
		{
			get { return veltezo.Module1.nestedPart_deleteAllowed(this.Unmanaged()); }
		}

		public unsafe MillStrategy MillStrategy
		{
			get { return veltezo.Module1.nestedPart_millStrategy(this.Unmanaged()); }
		}

		public unsafe BlankModel Model
		{
			get { return veltezo.Module1.nestedPart_model(this.Unmanaged()); }
		}

		public unsafe bool MoveAllowed
		{
			get { return veltezo.Module1.nestedPart_moveAllowed(this.Unmanaged()); }
		}

		/// <summary>
		/// Each transformation is a separate read-only kernel query. The wrapper does not combine
		/// the matrices itself.
		/// </summary>
		public unsafe Sylenix.Geo.Matrix3d NestedPartToWorldTransformation
		{
			get { return veltezo.Module1.nestedPart_nestedPartToWorldTransformation(this.Unmanaged()); }
		}

		/// <summary>
		/// Setting the nesting transformation passes the matrix to the kernel unchanged.
		/// TiltTransformation is written by its own separate call.
		/// </summary>
		public unsafe Sylenix.Geo.Matrix3d NestingTransformation
		{
			get { return veltezo.Module1.nestedPart_nestingTransformation(this.Unmanaged()); }
			set { veltezo.Module1.nestedPart_setNestingTransformation(this.Unmanaged(), value); }
		}

		public unsafe Sylenix.Geo.Matrix3d PartToNestedPartTransformation
		{
			get { return veltezo.Module1.nestedPart_partToNestedPartTransformation(this.Unmanaged()); }
		}

		public unsafe Sylenix.Geo.Matrix3d PartToWorldTransformation
		{
			get { return veltezo.Module1.nestedPart_partToWorldTransformation(this.Unmanaged()); }
		}

		/// <summary>
		/// The returned SinterFrame has a NestedPart property of its own.
		/// </summary>
		public unsafe SinterFrame SFrame
		{
			get { return veltezo.Module1.nestedPart_sFrame(this.Unmanaged()); }
		}

		public unsafe bool SetConnectorsAllowed
		{
			get { return veltezo.Module1.nestedPart_setConnectorsAllowed(this.Unmanaged()); }
		}

		public unsafe bool SetMainDirAllowed
		{
			get { return veltezo.Module1.nestedPart_setMainDirAllowed(this.Unmanaged()); }
		}

		public unsafe bool SetTemplateAllowed
		{
			get { return veltezo.Module1.nestedPart_setTemplateAllowed(this.Unmanaged()); }
		}

		public unsafe bool ShowInBrowser
		{
			get { return veltezo.Module1.nestedPart_showInBrowser(this.Unmanaged()); }
		}

		public unsafe bool ShowOnReport
		{
			get { return veltezo.Module1.nestedPart_showOnReport(this.Unmanaged()); }
		}

		public unsafe bool TiltAllowed
		{
			get { return veltezo.Module1.nestedPart_tiltAllowed(this.Unmanaged()); }
		}

		public unsafe Sylenix.Geo.Matrix3d TiltTransformation
		{
			get { return veltezo.Module1.nestedPart_tiltTransformation(this.Unmanaged()); }
			set { veltezo.Module1.nestedPart_setTiltTransformation(this.Unmanaged(), value); }
		}

		/// <summary>
		/// The tool path folder string is read-only here.
		/// </summary>
		public unsafe string ToolPathFolder
		{
			get { return veltezo.Module1.nestedPart_toolPathFolder(this.Unmanaged()); }
		}
	}

	public partial class NestedPartPresentation
	{
		/// <summary>
		/// The two matrices come from two separate kernel calls. Neither is derived from the other
		/// in this code.
		/// </summary>
		public unsafe Sylenix.Geo.Matrix3d ObjectToWorldTransformation
		{
			get { return veltezo.Module1.nestedPartPresentation_objectToWorldTransformation(this.Unmanaged()); }
		}

		public unsafe Sylenix.Geo.Matrix3d WorldToObjectTransformation
		{
			get { return veltezo.Module1.nestedPartPresentation_worldToObjectTransformation(this.Unmanaged()); }
		}
	}

	public partial class Part
	{
		/// <summary>
		/// BaseTransformation, IntendedColor, IntendedMaterial, Name and OcclusalInsertionDirection
		/// can be set. The mesh, messages and file details are read-only.
		/// </summary>
		public unsafe Sylenix.Geo.Matrix3d BaseTransformation
		{
			get { return veltezo.Module1.part_baseTransformation(this.Unmanaged()); }
			set { veltezo.Module1.part_setBaseTransformation(this.Unmanaged(), value); }
		}

		/// <summary>
		/// The intended colour is a string, not a Color object, and is forwarded to the kernel
		/// unchanged.
		/// </summary>
		public unsafe string IntendedColor
		{
			get { return veltezo.Module1.part_intendedColor(this.Unmanaged()); }
			set { veltezo.Module1.part_setIntendedColor(this.Unmanaged(), value); }
		}

		public unsafe Material IntendedMaterial
		{
			get { return veltezo.Module1.part_intendedMaterial(this.Unmanaged()); }
			set { veltezo.Module1.part_setIntendedMaterial(this.Unmanaged(), value); }
		}

		/// <summary>
		/// This Mesh3d is the type MeshAnalyse.AnalyseMesh accepts.
		/// </summary>
		public unsafe Sylenix.Geo.Mesh3d Mesh
		{
			get { return veltezo.Module1.part_mesh(this.Unmanaged()); }
		}

		public unsafe ObjectMessages Messages
		{
			get { return veltezo.Module1.part_messages(this.Unmanaged()); }
		}

		/// <summary>
		/// ModelFilename and ModelPath are two independent kernel reads.
		/// </summary>
		public unsafe string ModelFilename
		{
			get { return veltezo.Module1.part_modelFilename(this.Unmanaged()); }
		}

		public unsafe string ModelPath
		{
			get { return veltezo.Module1.part_modelPath(this.Unmanaged()); }
		}

		public unsafe string Name
		{
			get { return veltezo.Module1.part_name(this.Unmanaged()); }
			set { veltezo.Module1.part_setName(this.Unmanaged(), value); }
		}

		/// <summary>
		/// The direction vector is handed over as given, with no normalisation in the wrapper.
		/// </summary>
		public unsafe Sylenix.Geo.Vector3d OcclusalInsertionDirection
		{
			get { return veltezo.Module1.part_occlusalInsertionDirection(this.Unmanaged()); }
			set { veltezo.Module1.part_setOcclusalInsertionDirection(this.Unmanaged(), value); }
		}

		/// <summary>
		/// There is no setter. The property hands back the kernel's Properties object.
		/// </summary>
		public unsafe Properties UserProperties
		{
			get { return veltezo.Module1.part_userProperties(this.Unmanaged()); }
		}
	}

	public partial class PartTag
	{
		public unsafe NestedPart NestedPart
		{
			get { return veltezo.Module1.partTag_nestedPart(this.Unmanaged()); }
		}
	}

	public partial class PonticPos
	{
		public unsafe Sylenix.Geo.BoundingBox3d BoundingBox
		{
			get { return veltezo.Module1.ponticPos_boundingBox(this.Unmanaged()); }
		}
	}

	public partial class PrepLine
	{
		/// <summary>
		/// Area is read without consulting HasArea, so callers that need to know whether an area
		/// exists check HasArea themselves.
		/// </summary>
		public unsafe double Area
		{
			get { return veltezo.Module1.prepLine_area(this.Unmanaged()); }
		}

		public unsafe Sylenix.Geo.BoundingBox3d BoundingBox
		{
			get { return veltezo.Module1.prepLine_boundingBox(this.Unmanaged()); }
		}

		public unsafe Sylenix.Geo.Polyline3d Curve
		{
			get { return veltezo.Module1.prepLine_curve(this.Unmanaged()); }
		}

		public unsafe bool HasArea
		{
			get { return veltezo.Module1.prepLine_hasArea(this.Unmanaged()); }
		}

		/// <summary>
		/// MaxDepth likewise does not consult HasMaxDepth. The flag and the value are separate
		/// kernel calls.
		/// </summary>
		public unsafe bool HasMaxDepth
		{
			get { return veltezo.Module1.prepLine_hasMaxDepth(this.Unmanaged()); }
		}

		public unsafe double MaxDepth
		{
			get { return veltezo.Module1.prepLine_maxDepth(this.Unmanaged()); }
		}
	}

	public partial class Presentation
	{
		public unsafe Sylenix.Geo.BoundingBox3d BoundingBox
		{
			get { return veltezo.Module1.presentation_boundingBox(this.Unmanaged()); }
		}

		/// <summary>
		/// The drawables come back as an array from the kernel on each read.
		/// </summary>
		public unsafe Sylenix.Graphics.Drawable[] Drawables
		{
			get { return veltezo.Module1.presentation_drawables(this.Unmanaged()); }
		}

		public unsafe Sylenix.Geo.Matrix3d ObjectToWorldTransformation
		{
			get { return veltezo.Module1.presentation_objectToWorldTransformation(this.Unmanaged()); }
		}

		public unsafe Sylenix.Geo.Matrix3d WorldToObjectTransformation
		{
			get { return veltezo.Module1.presentation_worldToObjectTransformation(this.Unmanaged()); }
		}
	}

	public partial class SLMSupportStructure
	{
		public unsafe Sylenix.Geo.BoundingBox3d BoundingBox
		{
			get { return veltezo.Module1.slmSupportStructure_boundingBox(this.Unmanaged()); }
		}

		public unsafe NestedPart NestedPart
		{
			get { return veltezo.Module1.slmSupportStructure_nestedPart(this.Unmanaged()); }
		}
	}

	public partial class SLMSupportStructureProfile
	{
		public unsafe Material Mat
		{
			get { return veltezo.Module1.slmSupportStructureProfile_mat(this.Unmanaged()); }
			set { veltezo.Module1.slmSupportStructureProfile_setMat(this.Unmanaged(), value); }
		}

		/// <summary>
		/// Like Mat, the maximum angle is forwarded as given with no range check.
		/// </summary>
		public unsafe double MaximumAngle
		{
			get { return veltezo.Module1.slmSupportStructureProfile_maximumAngle(this.Unmanaged()); }
			set { veltezo.Module1.slmSupportStructureProfile_setMaximumAngle(this.Unmanaged(), value); }
		}
	}

	public partial class ScrewChannel
	{
		/// <summary>
		/// The extra hints come back as a string array, separate from the single NameHint.
		/// </summary>
		public unsafe string[] AdditionalNameHints
		{
			get { return veltezo.Module1.screwChannel_additionalNameHints(this.Unmanaged()); }
		}

		public unsafe Sylenix.Geo.BoundingBox3d BoundingBox
		{
			get { return veltezo.Module1.screwChannel_boundingBox(this.Unmanaged()); }
		}

		/// <summary>
		/// The setter passes a Part wrapper to the kernel as it is.
		/// </summary>
		public unsafe Part ExternalGeometry
		{
			get { return veltezo.Module1.screwChannel_externalGeometry(this.Unmanaged()); }
			set { veltezo.Module1.screwChannel_setExternalGeometry(this.Unmanaged(), value); }
		}

		public unsafe string ID
		{
			get { return veltezo.Module1.screwChannel_iD(this.Unmanaged()); }
		}

		/// <summary>
		/// MainAxis and OccAxis are two separate read-only vectors.
		/// </summary>
		public unsafe Sylenix.Geo.Vector3d MainAxis
		{
			get { return veltezo.Module1.screwChannel_mainAxis(this.Unmanaged()); }
		}

		public unsafe string NameHint
		{
			get { return veltezo.Module1.screwChannel_nameHint(this.Unmanaged()); }
		}

		public unsafe Sylenix.Geo.Vector3d OccAxis
		{
			get { return veltezo.Module1.screwChannel_occAxis(this.Unmanaged()); }
		}
	}

	public partial class ScrewChannelDataUIAccess
	{
		/// <summary>
		/// This is the only property in this class that calls the kernel directly. It uses the
		/// handle from mScrewChannel.screwChannel().
		/// </summary>
		public unsafe bool IsSingleDiameterScrewChannel
		{
			get { return veltezo.Module1.screwChannel_isSingleDiameter(mScrewChannel.screwChannel()); }
		}

		/// <summary>
		/// The remaining properties delegate to mScrewChannel, so their behaviour is whatever that
		/// object's own properties do.
		/// </summary>
		public double MaxRadius
		{
			get { return mScrewChannel.MaxRadius; }
		}

		public double MinRadius
		{
			get { return mScrewChannel.MinRadius; }
		}

		public double NominalMaxDiameter
		{
			get { return mScrewChannel.NominalMaxDiameter; }
			// Only the diameter can be set here. The matching Modified flag is read-only and comes
			// from mScrewChannel.
			set { mScrewChannel.NominalMaxDiameter = value; }
		}

		public bool NominalMaxDiameterModified
		{
			get { return mScrewChannel.NominalMaxDiameterModified; }
		}

		public double NominalMinDiameter
		{
			get { return mScrewChannel.NominalMinDiameter; }
			set { mScrewChannel.NominalMinDiameter = value; }
		}

		public bool NominalMinDiameterModified
		{
			get { return mScrewChannel.NominalMinDiameterModified; }
		}
	}

	public partial class ScrewChannelEditControl
	{
		/// <summary>
		/// The angulation is read-only and comes through mpControl.
		/// </summary>
		public unsafe double Angulation
		{
			get { return veltezo.Module1.screwChannelEditControl_angulation(this.mpControl); }
		}
	}

	public partial class SinterFrame
	{
		public unsafe Sylenix.Geo.BoundingBox3d BoundingBox
		{
			get { return veltezo.Module1.sinterFrame_boundingBox(this.Unmanaged()); }
		}

		public unsafe NestedPart NestedPart
		{
			get { return veltezo.Module1.sinterFrame_nestedPart(this.Unmanaged()); }
		}
	}

	public partial class SinterFrameProfile
	{
		public unsafe Material Mat
		{
			get { return veltezo.Module1.sinterFrameProfile_mat(this.Unmanaged()); }
			set { veltezo.Module1.sinterFrameProfile_setMat(this.Unmanaged(), value); }
		}
	}

	public partial class SinterPin
	{
		/// <summary>
		/// The angle can be set, while the pin's position and its pin-to-world matrix are
		/// read-only.
		/// </summary>
		public unsafe double Angle
		{
			get { return veltezo.Module1.sinterPin_angle(this.Unmanaged()); }
			set { veltezo.Module1.sinterPin_setAngle(this.Unmanaged(), value); }
		}

		public unsafe Sylenix.Geo.BoundingBox3d BoundingBox
		{
			get { return veltezo.Module1.sinterPin_boundingBox(this.Unmanaged()); }
		}

		public unsafe NestedPart NestedPart
		{
			get { return veltezo.Module1.sinterPin_nestedPart(this.Unmanaged()); }
		}

		public unsafe Sylenix.Geo.Matrix3d PinToWorldTrafo
		{
			get { return veltezo.Module1.sinterPin_pinToWorldTrafo(this.Unmanaged()); }
		}

		public unsafe Sylenix.Geo.Point3d Position
		{
			get { return veltezo.Module1.sinterPin_position(this.Unmanaged()); }
		}
	}

	public partial class ToolInfoType
	{
		/// <summary>
		/// This ID is an int, unlike the string IDs of the other wrappers.
		/// </summary>
		public unsafe int ID
		{
			get { return veltezo.Module1.toolInfoType_iD(this.mpInfo); }
		}
	}

	public partial class ToolMagazine
	{
		/// <summary>
		/// The entries come back as a List from the kernel call.
		/// </summary>
		public unsafe System.Collections.Generic.List<MagazineEntry> Entries
		{
			get { return veltezo.Module1.toolMagazine_entries(this.Unmanaged()); }
		}
	}

	public partial class WorkingSurface
	{
		/// <summary>
		/// The normal, point and spline are written by separate kernel calls. After setting the
		/// normal but not yet the point, the surface holds a mix of new and old values.
		/// </summary>
		public unsafe Sylenix.Geo.Vector3d PlaneNormal
		{
			get { return veltezo.Module1.workingSurface_planeNormal(this.Unmanaged()); }
			set { veltezo.Module1.workingSurface_setPlaneNormal(this.Unmanaged(), value); }
		}

		public unsafe Sylenix.Geo.Point3d PlanePoint
		{
			get { return veltezo.Module1.workingSurface_planePoint(this.Unmanaged()); }
			set { veltezo.Module1.workingSurface_setPlanePoint(this.Unmanaged(), value); }
		}

		public unsafe Sylenix.Geo.Spline2d Spline
		{
			get { return veltezo.Module1.workingSurface_spline(this.Unmanaged()); }
			set { veltezo.Module1.workingSurface_setSpline(this.Unmanaged(), value); }
		}
	}

	public partial class WorkingSurfaceEditControl
	{
		/// <summary>
		/// The returned WorkingSurface can then be changed through its own setters.
		/// </summary>
		public unsafe WorkingSurface Surface
		{
			get { return veltezo.Module1.workingSurfaceEditControl_surface(this.mpControl); }
		}
	}
}
