// Values callers read and set on the wrappers; the kernel keeps them under the property's name.

namespace Sylenix.Dental
{
	public partial class Bar
	{
		public unsafe double Angle
		{
			get { return DentalKernel.Get<double>(this.Unmanaged(), "Angle"); }
			set { DentalKernel.Set(this.Unmanaged(), "Angle", value); }
		}

		public unsafe NestedPart NestedPart
		{
			get { return DentalKernel.Get<NestedPart>(this.Unmanaged(), "NestedPart"); }
		}
	}

	public partial class BarProfile
	{
		public unsafe double Angle
		{
			get { return DentalKernel.Get<double>(this.Unmanaged(), "Angle"); }
			set { DentalKernel.Set(this.Unmanaged(), "Angle", value); }
		}

		public unsafe Material Mat
		{
			get { return DentalKernel.Get<Material>(this.Unmanaged(), "Mat"); }
			set { DentalKernel.Set(this.Unmanaged(), "Mat", value); }
		}
	}

	public partial class BarSetControl
	{
		public unsafe double Angle
		{
			get { return DentalKernel.Get<double>(this.mpControl, "Angle"); }
			set { DentalKernel.Set(this.mpControl, "Angle", value); }
		}
	}

	public partial class Blank
	{
		public unsafe Sylenix.Geo.BoundingBox3d BoundingBox
		{
			get { return DentalKernel.Get<Sylenix.Geo.BoundingBox3d>(this.Unmanaged(), "BoundingBox"); }
		}

		public unsafe Material Mat
		{
			get { return DentalKernel.Get<Material>(this.Unmanaged(), "Mat"); }
		}

		public unsafe double ScalingX
		{
			get { return DentalKernel.Get<double>(this.Unmanaged(), "ScalingX"); }
		}

		public unsafe double ScalingY
		{
			get { return DentalKernel.Get<double>(this.Unmanaged(), "ScalingY"); }
		}

		public unsafe double ScalingZ
		{
			get { return DentalKernel.Get<double>(this.Unmanaged(), "ScalingZ"); }
		}

		public unsafe BlankType Type
		{
			get { return DentalKernel.Get<BlankType>(this.Unmanaged(), "Type"); }
		}
	}

	public partial class BlankColorScheme
	{
		public unsafe bool IsLocalOnly
		{
			get { return DentalKernel.Get<bool>(this.Unmanaged(), "IsLocalOnly"); }
		}
	}

	public partial class BlankColorSchemeLayer
	{
		public unsafe Sylenix.Utils.RgbColor BottomColor
		{
			get { return DentalKernel.Get<Sylenix.Utils.RgbColor>(this.Unmanaged(), "BottomColor"); }
			set { DentalKernel.Set(this.Unmanaged(), "BottomColor", value); }
		}

		public unsafe Sylenix.Utils.RgbColor TopColor
		{
			get { return DentalKernel.Get<Sylenix.Utils.RgbColor>(this.Unmanaged(), "TopColor"); }
			set { DentalKernel.Set(this.Unmanaged(), "TopColor", value); }
		}
	}

	public partial class BlankGeometry
	{
		public unsafe string ID
		{
			get { return DentalKernel.Get<string>(this.Unmanaged(), "ID"); }
		}

		public unsafe bool IsSingleElementBlank
		{
			get { return DentalKernel.Get<bool>(this.Unmanaged(), "IsSingleElementBlank"); }
		}
	}

	public partial class BlankInfoType
	{
		public unsafe string Name
		{
			get { return DentalKernel.Get<string>(this.mpInfo, "Name"); }
		}
	}

	public partial class BlankType
	{
		public unsafe BlankColorScheme ColorScheme
		{
			get { return DentalKernel.Get<BlankColorScheme>(this.Unmanaged(), "ColorScheme"); }
		}

		public unsafe BlankGeometry Geom
		{
			get { return DentalKernel.Get<BlankGeometry>(this.Unmanaged(), "Geom"); }
		}

		public unsafe string ID
		{
			get { return DentalKernel.Get<string>(this.Unmanaged(), "ID"); }
		}

		public unsafe Material Mat
		{
			get { return DentalKernel.Get<Material>(this.Unmanaged(), "Mat"); }
		}
	}

	public partial class CategoryMapping
	{
		public unsafe bool IsLocalOnly
		{
			get { return DentalKernel.Get<bool>(this.Unmanaged(), "IsLocalOnly"); }
		}
	}

	public partial class Color
	{
		public unsafe int ColorValue
		{
			get { return DentalKernel.Get<int>(this.Unmanaged(), "ColorValue"); }
		}
	}

	public partial class Connector
	{
		public unsafe Sylenix.Geo.Point3d AnchorPos
		{
			get { return DentalKernel.Get<Sylenix.Geo.Point3d>(this.Unmanaged(), "AnchorPos"); }
		}

		public unsafe double Angle
		{
			get { return DentalKernel.Get<double>(this.Unmanaged(), "Angle"); }
			set { DentalKernel.Set(this.Unmanaged(), "Angle", value); }
		}

		public unsafe Sylenix.Geo.BoundingBox3d BoundingBox
		{
			get { return DentalKernel.Get<Sylenix.Geo.BoundingBox3d>(this.Unmanaged(), "BoundingBox"); }
		}

		public unsafe Connector ConnectedWith
		{
			get { return DentalKernel.Get<Connector>(this.Unmanaged(), "ConnectedWith"); }
			set { DentalKernel.Set(this.Unmanaged(), "ConnectedWith", value); }
		}

		public unsafe Sylenix.Geo.Point3d EndPos
		{
			get { return DentalKernel.Get<Sylenix.Geo.Point3d>(this.Unmanaged(), "EndPos"); }
		}

		public unsafe NestedPart NestedPart
		{
			get { return DentalKernel.Get<NestedPart>(this.Unmanaged(), "NestedPart"); }
		}
	}

	public partial class ConnectorGenerationBridgePartProfile
	{
		public unsafe decimal Angle
		{
			get { return DentalKernel.Get<decimal>(this.Unmanaged(), "Angle"); }
		}
	}

	public partial class ConnectorGenerationLowerDentureProfile
	{
		public unsafe decimal Angle
		{
			get { return DentalKernel.Get<decimal>(this.Unmanaged(), "Angle"); }
		}
	}

	public partial class ConnectorGenerationSinglePartProfile
	{
		public unsafe decimal Angle
		{
			get { return DentalKernel.Get<decimal>(this.Unmanaged(), "Angle"); }
		}
	}

	public partial class ConnectorGenerationUpperDentureProfile
	{
		public unsafe decimal Angle
		{
			get { return DentalKernel.Get<decimal>(this.Unmanaged(), "Angle"); }
		}
	}

	public partial class ConnectorProfile
	{
		public unsafe Material Mat
		{
			get { return DentalKernel.Get<Material>(this.Unmanaged(), "Mat"); }
			set { DentalKernel.Set(this.Unmanaged(), "Mat", value); }
		}
	}

	public partial class ConnectorSetManualControl
	{
		public unsafe double Angle
		{
			get { return DentalKernel.Get<double>(this.mpControl, "Angle"); }
			set { DentalKernel.Set(this.mpControl, "Angle", value); }
		}
	}

	public partial class FeatureCurve
	{
		public unsafe Sylenix.Geo.BoundingBox3d BoundingBox
		{
			get { return DentalKernel.Get<Sylenix.Geo.BoundingBox3d>(this.Unmanaged(), "BoundingBox"); }
		}

		public unsafe Sylenix.Geo.Polyline3d Curve
		{
			get { return DentalKernel.Get<Sylenix.Geo.Polyline3d>(this.Unmanaged(), "Curve"); }
		}

		public unsafe FeatureCurveType Type
		{
			get { return DentalKernel.Get<FeatureCurveType>(this.Unmanaged(), "Type"); }
		}
	}

	public partial class Fixture
	{
		public unsafe FixtureType Type
		{
			get { return DentalKernel.Get<FixtureType>(this.Unmanaged(), "Type"); }
		}
	}

	public partial class FixtureType
	{
		public unsafe int SlotCount
		{
			get { return DentalKernel.Get<int>(this.Unmanaged(), "SlotCount"); }
		}
	}

	public partial class ImplantInterfaceCorner
	{
		public unsafe Sylenix.Geo.BoundingBox3d BoundingBox
		{
			get { return DentalKernel.Get<Sylenix.Geo.BoundingBox3d>(this.Unmanaged(), "BoundingBox"); }
		}

		public unsafe string ID
		{
			get { return DentalKernel.Get<string>(this.Unmanaged(), "ID"); }
		}
	}

	public partial class LabeledTag
	{
		public unsafe Sylenix.Geo.BoundingBox3d BoundingBox
		{
			get { return DentalKernel.Get<Sylenix.Geo.BoundingBox3d>(this.Unmanaged(), "BoundingBox"); }
		}

		public unsafe NestedPart NestedPart
		{
			get { return DentalKernel.Get<NestedPart>(this.Unmanaged(), "NestedPart"); }
		}
	}

	public partial class LabeledTagProfile
	{
		public unsafe double ConnectorSlope
		{
			get { return DentalKernel.Get<double>(this.Unmanaged(), "ConnectorSlope"); }
			set { DentalKernel.Set(this.Unmanaged(), "ConnectorSlope", value); }
		}

		public unsafe string FontType
		{
			get { return DentalKernel.Get<string>(this.Unmanaged(), "FontType"); }
			set { DentalKernel.Set(this.Unmanaged(), "FontType", value); }
		}

		public unsafe Material Mat
		{
			get { return DentalKernel.Get<Material>(this.Unmanaged(), "Mat"); }
			set { DentalKernel.Set(this.Unmanaged(), "Mat", value); }
		}

		public unsafe double MaxAngle
		{
			get { return DentalKernel.Get<double>(this.Unmanaged(), "MaxAngle"); }
			set { DentalKernel.Set(this.Unmanaged(), "MaxAngle", value); }
		}

		public unsafe double PlaneSlope
		{
			get { return DentalKernel.Get<double>(this.Unmanaged(), "PlaneSlope"); }
			set { DentalKernel.Set(this.Unmanaged(), "PlaneSlope", value); }
		}
	}

	public partial class Machinetool
	{
		public unsafe string ID
		{
			get { return DentalKernel.Get<string>(this.Unmanaged(), "ID"); }
		}

		public unsafe Properties Properties
		{
			get { return DentalKernel.Get<Properties>(this.Unmanaged(), "Properties"); }
		}
	}

	public partial class Material
	{
		public unsafe string ID
		{
			get { return DentalKernel.Get<string>(this.Unmanaged(), "ID"); }
		}

		public unsafe bool IsAGroup
		{
			get { return DentalKernel.Get<bool>(this.Unmanaged(), "IsAGroup"); }
		}
	}

	public partial class MillBoundary
	{
		public unsafe string BoundaryType
		{
			get { return DentalKernel.Get<string>(this.Unmanaged(), "BoundaryType"); }
			set { DentalKernel.Set(this.Unmanaged(), "BoundaryType", value); }
		}

		public unsafe Sylenix.Geo.BoundingBox3d BoundingBox
		{
			get { return DentalKernel.Get<Sylenix.Geo.BoundingBox3d>(this.Unmanaged(), "BoundingBox"); }
		}

		public unsafe Properties CommonProperties
		{
			get { return DentalKernel.Get<Properties>(this.Unmanaged(), "CommonProperties"); }
		}

		public unsafe string ID
		{
			get { return DentalKernel.Get<string>(this.Unmanaged(), "ID"); }
		}
	}

	public partial class MillMachineAPI
	{
		public unsafe string APIVersion
		{
			get { return DentalKernel.Get<string>(this.Unmanaged(), "APIVersion"); }
		}

		public unsafe int MachineCount
		{
			get { return DentalKernel.Get<int>(this.Unmanaged(), "MachineCount"); }
		}
	}

	public partial class MillMachineConnect
	{
		public unsafe string MachineName
		{
			get { return DentalKernel.Get<string>(this.Unmanaged(), "MachineName"); }
		}

		public unsafe MillMachineProcess MachineProcess
		{
			get { return DentalKernel.Get<MillMachineProcess>(this.Unmanaged(), "MachineProcess"); }
		}

		public unsafe System.TimeSpan TimeJobsOverall
		{
			get { return DentalKernel.Get<System.TimeSpan>(this.Unmanaged(), "TimeJobsOverall"); }
		}
	}

	public partial class MillStrategy
	{
		public unsafe MillStrategyProfile BaseProfile
		{
			get { return DentalKernel.Get<MillStrategyProfile>(this.Unmanaged(), "BaseProfile"); }
		}

		public unsafe string ID
		{
			get { return DentalKernel.Get<string>(this.Unmanaged(), "ID"); }
		}
	}

	public partial class MillStrategyJob
	{
		public unsafe string ID
		{
			get { return DentalKernel.Get<string>(this.Unmanaged(), "ID"); }
		}
	}

	public partial class MillStrategyProfile
	{
		public unsafe MillStrategyProfile BaseProfile
		{
			get { return DentalKernel.Get<MillStrategyProfile>(this.Unmanaged(), "BaseProfile"); }
		}

		public unsafe string ID
		{
			get { return DentalKernel.Get<string>(this.Unmanaged(), "ID"); }
		}

		public unsafe Material MaterialFilter
		{
			get { return DentalKernel.Get<Material>(this.Unmanaged(), "MaterialFilter"); }
		}

		public unsafe MillStrategy MillingStrategyForAssign
		{
			get { return DentalKernel.Get<MillStrategy>(this.Unmanaged(), "MillingStrategyForAssign"); }
		}
	}

	public partial class ModelDatabaseManagerItem
	{
		public unsafe string DatabaseFile
		{
			get { return DentalKernel.Get<string>(this.mpInfo, "DatabaseFile"); }
		}
	}

	public partial class NcDatabaseManagerItem
	{
		public unsafe System.DateTime DateTime
		{
			get { return DentalKernel.Get<System.DateTime>(this.mpInfo, "DateTime"); }
		}

		public unsafe string EntryFile
		{
			get { return DentalKernel.Get<string>(this.mpInfo, "EntryFile"); }
		}

		public virtual unsafe string MachinetoolName
		{
			get { return DentalKernel.Get<string>(this.mpInfo, "MachinetoolName"); }
		}

		public unsafe string NcInfoFile
		{
			get { return DentalKernel.Get<string>(this.mpInfo, "NcInfoFile"); }
		}
	}

	public partial class NestedPart
	{
		public unsafe Sylenix.Geo.BoundingBox3d BoundingBox
		{
			get { return DentalKernel.Get<Sylenix.Geo.BoundingBox3d>(this.Unmanaged(), "BoundingBox"); }
		}

		public unsafe Sylenix.Geo.Polyline2d ConnectorsOutline
		{
			get { return DentalKernel.Get<Sylenix.Geo.Polyline2d>(this.Unmanaged(), "ConnectorsOutline"); }
		}

		public unsafe bool DeleteAllowed
		{
			get { return DentalKernel.Get<bool>(this.Unmanaged(), "DeleteAllowed"); }
		}

		public unsafe MillStrategy MillStrategy
		{
			get { return DentalKernel.Get<MillStrategy>(this.Unmanaged(), "MillStrategy"); }
		}

		public unsafe BlankModel Model
		{
			get { return DentalKernel.Get<BlankModel>(this.Unmanaged(), "Model"); }
		}

		public unsafe bool MoveAllowed
		{
			get { return DentalKernel.Get<bool>(this.Unmanaged(), "MoveAllowed"); }
		}

		public unsafe Sylenix.Geo.Matrix3d NestedPartToWorldTransformation
		{
			get { return DentalKernel.Get<Sylenix.Geo.Matrix3d>(this.Unmanaged(), "NestedPartToWorldTransformation"); }
		}

		public unsafe Sylenix.Geo.Matrix3d NestingTransformation
		{
			get { return DentalKernel.Get<Sylenix.Geo.Matrix3d>(this.Unmanaged(), "NestingTransformation"); }
			set { DentalKernel.Set(this.Unmanaged(), "NestingTransformation", value); }
		}

		public unsafe Sylenix.Geo.Matrix3d PartToNestedPartTransformation
		{
			get { return DentalKernel.Get<Sylenix.Geo.Matrix3d>(this.Unmanaged(), "PartToNestedPartTransformation"); }
		}

		public unsafe Sylenix.Geo.Matrix3d PartToWorldTransformation
		{
			get { return DentalKernel.Get<Sylenix.Geo.Matrix3d>(this.Unmanaged(), "PartToWorldTransformation"); }
		}

		public unsafe SinterFrame SFrame
		{
			get { return DentalKernel.Get<SinterFrame>(this.Unmanaged(), "SFrame"); }
		}

		public unsafe bool SetConnectorsAllowed
		{
			get { return DentalKernel.Get<bool>(this.Unmanaged(), "SetConnectorsAllowed"); }
		}

		public unsafe bool SetMainDirAllowed
		{
			get { return DentalKernel.Get<bool>(this.Unmanaged(), "SetMainDirAllowed"); }
		}

		public unsafe bool SetTemplateAllowed
		{
			get { return DentalKernel.Get<bool>(this.Unmanaged(), "SetTemplateAllowed"); }
		}

		public unsafe bool ShowInBrowser
		{
			get { return DentalKernel.Get<bool>(this.Unmanaged(), "ShowInBrowser"); }
		}

		public unsafe bool ShowOnReport
		{
			get { return DentalKernel.Get<bool>(this.Unmanaged(), "ShowOnReport"); }
		}

		public unsafe bool TiltAllowed
		{
			get { return DentalKernel.Get<bool>(this.Unmanaged(), "TiltAllowed"); }
		}

		public unsafe Sylenix.Geo.Matrix3d TiltTransformation
		{
			get { return DentalKernel.Get<Sylenix.Geo.Matrix3d>(this.Unmanaged(), "TiltTransformation"); }
			set { DentalKernel.Set(this.Unmanaged(), "TiltTransformation", value); }
		}

		public unsafe string ToolPathFolder
		{
			get { return DentalKernel.Get<string>(this.Unmanaged(), "ToolPathFolder"); }
		}
	}

	public partial class NestedPartPresentation
	{
		public unsafe Sylenix.Geo.Matrix3d ObjectToWorldTransformation
		{
			get { return DentalKernel.Get<Sylenix.Geo.Matrix3d>(this.Unmanaged(), "ObjectToWorldTransformation"); }
		}

		public unsafe Sylenix.Geo.Matrix3d WorldToObjectTransformation
		{
			get { return DentalKernel.Get<Sylenix.Geo.Matrix3d>(this.Unmanaged(), "WorldToObjectTransformation"); }
		}
	}

	public partial class Part
	{
		public unsafe Sylenix.Geo.Matrix3d BaseTransformation
		{
			get { return DentalKernel.Get<Sylenix.Geo.Matrix3d>(this.Unmanaged(), "BaseTransformation"); }
			set { DentalKernel.Set(this.Unmanaged(), "BaseTransformation", value); }
		}

		public unsafe string IntendedColor
		{
			get { return DentalKernel.Get<string>(this.Unmanaged(), "IntendedColor"); }
			set { DentalKernel.Set(this.Unmanaged(), "IntendedColor", value); }
		}

		public unsafe Material IntendedMaterial
		{
			get { return DentalKernel.Get<Material>(this.Unmanaged(), "IntendedMaterial"); }
			set { DentalKernel.Set(this.Unmanaged(), "IntendedMaterial", value); }
		}

		public unsafe Sylenix.Geo.Mesh3d Mesh
		{
			get { return DentalKernel.Get<Sylenix.Geo.Mesh3d>(this.Unmanaged(), "Mesh"); }
		}

		public unsafe ObjectMessages Messages
		{
			get { return DentalKernel.Get<ObjectMessages>(this.Unmanaged(), "Messages"); }
		}

		public unsafe string ModelFilename
		{
			get { return DentalKernel.Get<string>(this.Unmanaged(), "ModelFilename"); }
		}

		public unsafe string ModelPath
		{
			get { return DentalKernel.Get<string>(this.Unmanaged(), "ModelPath"); }
		}

		public unsafe string Name
		{
			get { return DentalKernel.Get<string>(this.Unmanaged(), "Name"); }
			set { DentalKernel.Set(this.Unmanaged(), "Name", value); }
		}

		public unsafe Sylenix.Geo.Vector3d OcclusalInsertionDirection
		{
			get { return DentalKernel.Get<Sylenix.Geo.Vector3d>(this.Unmanaged(), "OcclusalInsertionDirection"); }
			set { DentalKernel.Set(this.Unmanaged(), "OcclusalInsertionDirection", value); }
		}

		public unsafe Properties UserProperties
		{
			get { return DentalKernel.Get<Properties>(this.Unmanaged(), "UserProperties"); }
		}
	}

	public partial class PartTag
	{
		public unsafe NestedPart NestedPart
		{
			get { return DentalKernel.Get<NestedPart>(this.Unmanaged(), "NestedPart"); }
		}
	}

	public partial class PonticPos
	{
		public unsafe Sylenix.Geo.BoundingBox3d BoundingBox
		{
			get { return DentalKernel.Get<Sylenix.Geo.BoundingBox3d>(this.Unmanaged(), "BoundingBox"); }
		}
	}

	public partial class PrepLine
	{
		public unsafe double Area
		{
			get { return DentalKernel.Get<double>(this.Unmanaged(), "Area"); }
		}

		public unsafe Sylenix.Geo.BoundingBox3d BoundingBox
		{
			get { return DentalKernel.Get<Sylenix.Geo.BoundingBox3d>(this.Unmanaged(), "BoundingBox"); }
		}

		public unsafe Sylenix.Geo.Polyline3d Curve
		{
			get { return DentalKernel.Get<Sylenix.Geo.Polyline3d>(this.Unmanaged(), "Curve"); }
		}

		public unsafe bool HasArea
		{
			get { return DentalKernel.Get<bool>(this.Unmanaged(), "HasArea"); }
		}

		public unsafe bool HasMaxDepth
		{
			get { return DentalKernel.Get<bool>(this.Unmanaged(), "HasMaxDepth"); }
		}

		public unsafe double MaxDepth
		{
			get { return DentalKernel.Get<double>(this.Unmanaged(), "MaxDepth"); }
		}
	}

	public partial class Presentation
	{
		public unsafe Sylenix.Geo.BoundingBox3d BoundingBox
		{
			get { return DentalKernel.Get<Sylenix.Geo.BoundingBox3d>(this.Unmanaged(), "BoundingBox"); }
		}

		public unsafe Sylenix.Graphics.Drawable[] Drawables
		{
			get { return DentalKernel.Get<Sylenix.Graphics.Drawable[]>(this.Unmanaged(), "Drawables"); }
		}

		public unsafe Sylenix.Geo.Matrix3d ObjectToWorldTransformation
		{
			get { return DentalKernel.Get<Sylenix.Geo.Matrix3d>(this.Unmanaged(), "ObjectToWorldTransformation"); }
		}

		public unsafe Sylenix.Geo.Matrix3d WorldToObjectTransformation
		{
			get { return DentalKernel.Get<Sylenix.Geo.Matrix3d>(this.Unmanaged(), "WorldToObjectTransformation"); }
		}
	}

	public partial class SLMSupportStructure
	{
		public unsafe Sylenix.Geo.BoundingBox3d BoundingBox
		{
			get { return DentalKernel.Get<Sylenix.Geo.BoundingBox3d>(this.Unmanaged(), "BoundingBox"); }
		}

		public unsafe NestedPart NestedPart
		{
			get { return DentalKernel.Get<NestedPart>(this.Unmanaged(), "NestedPart"); }
		}
	}

	public partial class SLMSupportStructureProfile
	{
		public unsafe Material Mat
		{
			get { return DentalKernel.Get<Material>(this.Unmanaged(), "Mat"); }
			set { DentalKernel.Set(this.Unmanaged(), "Mat", value); }
		}

		public unsafe double MaximumAngle
		{
			get { return DentalKernel.Get<double>(this.Unmanaged(), "MaximumAngle"); }
			set { DentalKernel.Set(this.Unmanaged(), "MaximumAngle", value); }
		}
	}

	public partial class ScrewChannel
	{
		public unsafe string[] AdditionalNameHints
		{
			get { return DentalKernel.Get<string[]>(this.Unmanaged(), "AdditionalNameHints"); }
		}

		public unsafe Sylenix.Geo.BoundingBox3d BoundingBox
		{
			get { return DentalKernel.Get<Sylenix.Geo.BoundingBox3d>(this.Unmanaged(), "BoundingBox"); }
		}

		public unsafe Part ExternalGeometry
		{
			get { return DentalKernel.Get<Part>(this.Unmanaged(), "ExternalGeometry"); }
			set { DentalKernel.Set(this.Unmanaged(), "ExternalGeometry", value); }
		}

		public unsafe string ID
		{
			get { return DentalKernel.Get<string>(this.Unmanaged(), "ID"); }
		}

		public unsafe Sylenix.Geo.Vector3d MainAxis
		{
			get { return DentalKernel.Get<Sylenix.Geo.Vector3d>(this.Unmanaged(), "MainAxis"); }
		}

		public unsafe string NameHint
		{
			get { return DentalKernel.Get<string>(this.Unmanaged(), "NameHint"); }
		}

		public unsafe Sylenix.Geo.Vector3d OccAxis
		{
			get { return DentalKernel.Get<Sylenix.Geo.Vector3d>(this.Unmanaged(), "OccAxis"); }
		}
	}

	public partial class ScrewChannelDataUIAccess
	{
		public unsafe bool IsSingleDiameterScrewChannel
		{
			get { return DentalKernel.Get<bool>(mScrewChannel.screwChannel(), "IsSingleDiameterScrewChannel"); }
		}

		public unsafe double MaxRadius
		{
			get { return DentalKernel.Get<double>(mScrewChannel.screwChannel(), "MaxRadius"); }
		}

		public unsafe double MinRadius
		{
			get { return DentalKernel.Get<double>(mScrewChannel.screwChannel(), "MinRadius"); }
		}

		public unsafe double NominalMaxDiameter
		{
			get { return DentalKernel.Get<double>(mScrewChannel.screwChannel(), "NominalMaxDiameter"); }
			set { DentalKernel.Set(mScrewChannel.screwChannel(), "NominalMaxDiameter", value); }
		}

		public unsafe bool NominalMaxDiameterModified
		{
			get { return DentalKernel.Get<bool>(mScrewChannel.screwChannel(), "NominalMaxDiameterModified"); }
		}

		public unsafe double NominalMinDiameter
		{
			get { return DentalKernel.Get<double>(mScrewChannel.screwChannel(), "NominalMinDiameter"); }
			set { DentalKernel.Set(mScrewChannel.screwChannel(), "NominalMinDiameter", value); }
		}

		public bool NominalMinDiameterModified { get; private set; }
	}

	public partial class ScrewChannelEditControl
	{
		public unsafe double Angulation
		{
			get { return DentalKernel.Get<double>(this.mpControl, "Angulation"); }
		}
	}

	public partial class SinterFrame
	{
		public unsafe Sylenix.Geo.BoundingBox3d BoundingBox
		{
			get { return DentalKernel.Get<Sylenix.Geo.BoundingBox3d>(this.Unmanaged(), "BoundingBox"); }
		}

		public unsafe NestedPart NestedPart
		{
			get { return DentalKernel.Get<NestedPart>(this.Unmanaged(), "NestedPart"); }
		}
	}

	public partial class SinterFrameProfile
	{
		public unsafe Material Mat
		{
			get { return DentalKernel.Get<Material>(this.Unmanaged(), "Mat"); }
			set { DentalKernel.Set(this.Unmanaged(), "Mat", value); }
		}
	}

	public partial class SinterPin
	{
		public unsafe double Angle
		{
			get { return DentalKernel.Get<double>(this.Unmanaged(), "Angle"); }
			set { DentalKernel.Set(this.Unmanaged(), "Angle", value); }
		}

		public unsafe Sylenix.Geo.BoundingBox3d BoundingBox
		{
			get { return DentalKernel.Get<Sylenix.Geo.BoundingBox3d>(this.Unmanaged(), "BoundingBox"); }
		}

		public unsafe NestedPart NestedPart
		{
			get { return DentalKernel.Get<NestedPart>(this.Unmanaged(), "NestedPart"); }
		}

		public unsafe Sylenix.Geo.Matrix3d PinToWorldTrafo
		{
			get { return DentalKernel.Get<Sylenix.Geo.Matrix3d>(this.Unmanaged(), "PinToWorldTrafo"); }
		}

		public unsafe Sylenix.Geo.Point3d Position
		{
			get { return DentalKernel.Get<Sylenix.Geo.Point3d>(this.Unmanaged(), "Position"); }
		}
	}

	public partial class ToolInfoType
	{
		public unsafe int ID
		{
			get { return DentalKernel.Get<int>(this.mpInfo, "ID"); }
		}
	}

	public partial class ToolMagazine
	{
		public unsafe System.Collections.Generic.List<MagazineEntry> Entries
		{
			get { return Module1.toolMagazine_entries(this.Unmanaged()); }
		}
	}

	public partial class WorkingSurface
	{
		public unsafe Sylenix.Geo.Vector3d PlaneNormal
		{
			get { return DentalKernel.Get<Sylenix.Geo.Vector3d>(this.Unmanaged(), "PlaneNormal"); }
			set { DentalKernel.Set(this.Unmanaged(), "PlaneNormal", value); }
		}

		public unsafe Sylenix.Geo.Point3d PlanePoint
		{
			get { return DentalKernel.Get<Sylenix.Geo.Point3d>(this.Unmanaged(), "PlanePoint"); }
			set { DentalKernel.Set(this.Unmanaged(), "PlanePoint", value); }
		}

		public unsafe Sylenix.Geo.Spline2d Spline
		{
			get { return DentalKernel.Get<Sylenix.Geo.Spline2d>(this.Unmanaged(), "Spline"); }
			set { DentalKernel.Set(this.Unmanaged(), "Spline", value); }
		}
	}

	public partial class WorkingSurfaceEditControl
	{
		public unsafe WorkingSurface Surface
		{
			get { return DentalKernel.Get<WorkingSurface>(this.mpControl, "Surface"); }
		}
	}
}
