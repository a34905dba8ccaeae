/*
 * Adds members to many partial wrapper classes over native dental-kernel objects, most of them
 * forwarding straight to veltezo.Module1 entry points with the wrapper's native pointer. New
 * native objects are made through DomainObject.CreateNative, which pairs a fresh managed wrapper
 * with a native object of a named kind. The factory methods then set values through the wrappers'
 * properties and only afterwards register the object with its owning set or part, so it is found
 * again through that owner's lists. Some getters create and store a missing child on first access
 * (scene presentations, autonesting modules, fixture type properties), so a second call returns
 * the stored one. Mill strategy defaults are kept as five-element object arrays that several
 * methods read by position.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Sylenix.Geo;
using Sylenix.Utils;

namespace Sylenix.Dental
{
	// Members the main program and its interface library call on the dental wrappers. Values
	// and lists live with the native objects, so what is created here is found again through the
	// wrappers' getters and lists; what only the kernel computes (geometry, nesting, suggestions)
	// answers with the kernel's failure return.

	public partial class DomainObject
	{
		/// <summary>
		/// A new wrapper of type T over a new native object of the given kind.
		/// </summary>
		internal static unsafe T CreateNative<T>(string kind) where T : DomainObject, new()
		{
			// The new() constraint lets the wrapper be built empty; it has no native object until
			// SetUnmanaged runs on the next line.
			T obj = new T();
			// The kind string decides which native type the kernel creates; the result is cast to
			// valmebex.iRefObj* because that is the pointer type SetUnmanaged takes.
			obj.SetUnmanaged((valmebex.iRefObj*)veltezo.Module1.domainObject_create(kind));
			return obj;
		}
	}

	public partial class Properties
	{
		/// <summary>
		/// A new property object of the same kind holding the same values.
		/// </summary>
		public unsafe Properties Clone()
		{
			// The kind is read from this object's native side so the clone is created as the same
			// native type and not a generic property object; values are copied only after
			// creation, into the already existing native object, with the new copy as the first
			// argument and this object as the second.
			Properties copy = DomainObject.CreateNative<Properties>(veltezo.Module1.properties_kind(this.Unmanaged()));
			veltezo.Module1.properties_copy(copy.Unmanaged(), this.Unmanaged());
			return copy;
		}

		/// <summary>
		/// Keeps the values as they are now, so that RollbackTransaction can restore them.
		/// </summary>
		public unsafe void StartTransaction()
		{
			// The kept state lives with the native object, not with this wrapper, so
			// StartTransaction, CommitTransaction and RollbackTransaction must all be called on
			// wrappers over the same native properties object to work together.
			veltezo.Module1.properties_startTransaction(this.Unmanaged());
		}

		public unsafe void CommitTransaction()
		{
			// Pairs with StartTransaction on the same native object; nothing is restored here.
			veltezo.Module1.properties_commitTransaction(this.Unmanaged());
		}

		/// <summary>
		/// Restores the values kept by StartTransaction; each restored value is reported as changed.
		/// </summary>
		public unsafe void RollbackTransaction()
		{
			veltezo.Module1.properties_rollbackTransaction(this.Unmanaged());
		}

		/// <summary>
		/// Sets the disabled flag of the property's info.
		/// </summary>
		public unsafe void SetPropertyDisabled(string n, [MarshalAs(UnmanagedType.U1)] bool disabled)
		{
			// The property is addressed by its name n; the flag crosses to the kernel as a
			// one-byte bool, like the other U1-marshalled flags in these wrappers.
			veltezo.Module1.properties_setPropertyDisabled(this.Unmanaged(), n, disabled);
		}

	}

	public sealed partial class PropertyInfo
	{
		/// <summary>
		/// Read from the info's key/value store under "baseRestriction"; null comes back when the
		/// key is absent, since null is the fallback given to get.
		/// </summary>
		public string BaseRestriction => this.get<string>("baseRestriction", null);

		/// <summary>
		/// Same lookup as BaseRestriction with its own key, also null when the key is missing.
		/// </summary>
		public string OverwriteEnabledRestriction => this.get<string>("overwriteEnabledRestriction", null);

		/// <summary>
		/// A value is valid when it is one of the enum items of an enum property and lies within
		/// the info's "min"/"max" where these are kept.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public bool IsAValidValue(object value)
		{
			// Null is refused before any other check, so even an info without enum items and
			// without limits returns false for it.
			if (value == null)
				return false;
			// An enum item matches either by Equals on the stored value or by comparing both as
			// strings, so an item holding the number 3 accepts both 3 and "3"; when IsEnum is
			// false this check is skipped entirely.
			if (this.IsEnum && Array.Find(this.EnumItems, e => Equals(e.Value, value) || Equals(Convert.ToString(e.Value), Convert.ToString(value))) == null)
				return false;
			// Either limit may be missing on its own; a missing limit leaves that side of the
			// range open.
			object min = this.get<object>("min", null);
			object max = this.get<object>("max", null);
			// With neither limit kept, any non-null value that passed the enum check is valid,
			// even one that is not numeric.
			if (min == null && max == null)
				return true;
			try
			{
				double v = Convert.ToDouble(value);
				// Both bounds are inclusive: with min 0 and max 10, value 10 returns true, 10.5
				// returns false, and with only max 10 kept, -5 returns true.
				return (min == null || v >= Convert.ToDouble(min)) && (max == null || v <= Convert.ToDouble(max));
			}
			catch (Exception)
			{
				// Reached when the value or one of the limits cannot be turned into a double.
				return false;
			}
		}
	}

	public partial class ModelScene
	{
		/// <summary>
		/// The presentation of a domain object in this scene: made when first asked for, untransformed,
		/// of the kind the object is drawn with, and kept with the scene.
		/// </summary>
		public unsafe Presentation GetPresentation(object obj)
		{
			// Anything that is not a DomainObject, a domain object without a native object, or a
			// scene without one returns null and creates nothing.
			DomainObject dObj = obj as DomainObject;
			if (dObj == null || dObj.Unmanaged() == null || this.Unmanaged() == null)
				return null;
			// Looks up the presentation already stored for this object's native pointer, so only
			// the first call for an object builds one.
			Presentation presentation = veltezo.Module1.modelScene_presentation(this.Unmanaged(), dObj.Unmanaged());
			if (presentation == null)
			{
				// The wrapper subtype is picked by the object's runtime type, tested in this
				// order; other domain objects get a plain Presentation.
				if (obj is NestedPart)
					presentation = new NestedPartPresentation();
				else if (obj is BlankModel)
					presentation = new BlankPresentation();
				else if (obj is ScrewChannel)
					presentation = new ScrewChannelPresentation();
				else
					presentation = new Presentation();
				// bind attaches the new native presentation before any of the setters below use
				// presentation.Unmanaged(), which would otherwise have no pointer.
				presentation.bind(veltezo.Module1.presentation_create());
				veltezo.Module1.presentation_setObject(presentation.Unmanaged(), obj);
				// Both transformations are set from freshly constructed Matrix3d values,
				// object-to-world first and world-to-object second.
				veltezo.Module1.presentation_setObjectToWorldTransformation(presentation.Unmanaged(), new Matrix3d());
				veltezo.Module1.presentation_setWorldToObjectTransformation(presentation.Unmanaged(), new Matrix3d());
				// Storing the presentation with the scene comes last, so the lookup above only
				// ever finds a presentation that has its object and both transformations set.
				veltezo.Module1.modelScene_setPresentation(this.Unmanaged(), dObj.Unmanaged(), presentation);
			}
			return presentation;
		}
	}

	public partial class Presentation
	{
		internal unsafe void bind(void* p)
		{
			// Cast to valmebex.iRefObj* because SetUnmanaged takes that pointer type; in this code
			// the pointer comes straight from a native create call.
			SetUnmanaged((valmebex.iRefObj*)p);
		}
	}

	public partial class DomainModel
	{
		/// <summary>
		/// Adds the part file to the first blank model; null without a blank model.
		/// </summary>
		public unsafe NestedPart LoadPart(string fileName, string partName, int slotPosition)
		{
			// Only the blank model at index 0 is used; CountBlankmodels is checked first so
			// GetBlankmodelAt is not called on an empty list.
			BlankModel blankModel = CountBlankmodels() > 0 ? GetBlankmodelAt(0) : null;
			// A null or empty file name returns null before any file is read.
			if (blankModel == null || string.IsNullOrEmpty(fileName))
				return null;
			Part part = new Part(fileName);
			// A Part whose Mesh is null counts as a failed load, and nothing is added to the blank
			// model.
			if (part.Mesh == null)
				return null;
			// A null partName falls back to the file name without its extension, so
			// "scans/crown.stl" gives "crown"; an empty partName is kept, since ?? only replaces
			// null.
			part.Name = partName ?? System.IO.Path.GetFileNameWithoutExtension(fileName);
			NestedPart nestedPart = blankModel.AddPart(part);
			// AddPart can return null; then the slot position is not set and null is returned to
			// the caller.
			if (nestedPart != null)
				veltezo.Module1.nestedPart_setSlotPosition(nestedPart.Unmanaged(), slotPosition);
			return nestedPart;
		}
	}

	public sealed partial class ScaleCodeManager
	{
		// A scale code is the scale factor in percent: factor 1.2345 is code 123.45.

		public static double ScaleCodeMin()
		{
			// Codes run from 100 to 150, which is scale factors 1.00 to 1.50.
			return 100.0;
		}

		public static double ScaleCodeMax()
		{
			return 150.0;
		}

		public static double ScaleCodeStep()
		{
			// A code step of 0.01 is a factor step of 0.0001, matching the two decimal places
			// reported below.
			return 0.01;
		}

		public static int ScaleCodeDecimalPlaces()
		{
			return 2;
		}

		public static double ScaleFactorToScaleCode(double factor)
		{
			// Rounding is applied to the code, not to the factor: factor 1.23456 gives 123.456,
			// rounded to 123.46. Math.Round with a digit count sends exact midpoints to the even
			// digit by default; no clamping to the min/max range is done here.
			return Math.Round(factor * 100.0, ScaleCodeDecimalPlaces());
		}

		public static double ScaleCodeToScaleFactor(double code)
		{
			// No rounding or clamping on the way back: code 123.46 gives 1.2346, and a code
			// outside 100..150 converts just the same.
			return code / 100.0;
		}
	}

	public partial class FixtureType
	{
		/// <summary>
		/// The fixture type's settings (e.g. viewRotationAxisPreference), kept with it.
		/// </summary>
		public unsafe Properties Properties
		{
			get
			{
				// A wrapper without a native object returns null instead of creating properties.
				if (this.Unmanaged() == null)
					return null;
				// Reads the properties stored with the fixture type; when none are stored yet, the
				// branch below creates them.
				Properties props = veltezo.Module1.fixtureType_properties(this.Unmanaged());
				// The assignment inside the argument both creates the "fixtureTypeProperties"
				// object and keeps it in props, so the object just stored is the one returned, and
				// later reads find it stored.
				if (props == null)
					veltezo.Module1.fixtureType_setProperties(this.Unmanaged(), props = CreateNative<Properties>("fixtureTypeProperties"));
				return props;
			}
		}

		public unsafe FixtureSlotInfo GetFixtureSlotInfo(uint index)
		{
			// index is passed straight to the kernel with no range check here.
			return veltezo.Module1.fixtureType_slotInfo(this.Unmanaged(), index);
		}

		public unsafe string SlotThumbnailFile(int slot)
		{
			// A null file name from the kernel becomes an empty string, so callers get a non-null
			// result.
			return veltezo.Module1.fixtureType_slotThumbnailFile(this.Unmanaged(), slot) ?? string.Empty;
		}

		/// <summary>
		/// The blank's displacement in the slot's frame turned into the fixture's frame.
		/// </summary>
		public unsafe Vector3d CalculateFixtureDisplacementFromBlankDisplacement(uint slot, Vector3d blankDisplacement)
		{
			Matrix3d slotToFixture = veltezo.Module1.fixtureType_slotToFixture(this.Unmanaged(), slot);
			if (blankDisplacement == null)
				return null;
			// Without a slot transformation the displacement comes back as a new vector with the
			// same X, Y and Z, so the caller's instance is not returned; otherwise the matrix is
			// applied to it.
			return slotToFixture == null ? new Vector3d(blankDisplacement.X, blankDisplacement.Y, blankDisplacement.Z) : slotToFixture * blankDisplacement;
		}
	}

	public partial class FixtureTypeSet
	{
		/// <summary>
		/// Fills slotAdjustments with the user's corrections of the fixture type and gives its
		/// overall offset; the warning is empty when all was read.
		/// </summary>
		public static unsafe void LoadUserAdjustments(FixtureType fixtureType, Dictionary<int, SlotAdjust> slotAdjustments, out FixtureAdjust fixtureAdjust, out string warningText)
		{
			// The outputs are assigned first, so every early return leaves fixtureAdjust null and
			// the warning empty.
			fixtureAdjust = null;
			warningText = string.Empty;
			if (fixtureType == null || fixtureType.Unmanaged() == null)
				return;
			// Saved adjustments are merged into the caller's dictionary by slot key: an entry for
			// the same slot is overwritten, other entries the caller already had stay. A null
			// caller dictionary or nothing saved leaves it untouched.
			Dictionary<int, SlotAdjust> saved = veltezo.Module1.fixtureType_slotAdjustments(fixtureType.Unmanaged());
			if (saved != null && slotAdjustments != null)
			{
				foreach (KeyValuePair<int, SlotAdjust> entry in saved)
					slotAdjustments[entry.Key] = entry.Value;
			}
			// Read even when no slot adjustments were saved or the caller passed no dictionary.
			fixtureAdjust = veltezo.Module1.fixtureType_fixtureAdjust(fixtureType.Unmanaged());
		}

		public static unsafe void SaveUserAdjustments(FixtureType fixtureType, Dictionary<int, SlotAdjust> slotAdjustments, FixtureAdjust fixtureAdjust)
		{
			if (fixtureType == null || fixtureType.Unmanaged() == null)
				return;
			// A new dictionary is built from the caller's one, so the stored adjustments are a
			// different dictionary object; later adds or removes on the caller's dictionary do not
			// change it. Null passes on as null.
			veltezo.Module1.fixtureType_setSlotAdjustments(fixtureType.Unmanaged(), slotAdjustments == null ? null : new Dictionary<int, SlotAdjust>(slotAdjustments));
			veltezo.Module1.fixtureType_setFixtureAdjust(fixtureType.Unmanaged(), fixtureAdjust);
		}
	}

	public partial class MachinetoolSet
	{
		public static unsafe Machinetool[] GetMachinetools()
		{
			// The kernel returns a list of objects; each element is cast, so an element of another
			// type throws InvalidCastException instead of being skipped.
			return veltezo.Module1.machinetoolSet_items().ConvertAll(o => (Machinetool)o).ToArray();
		}
	}

	public partial class LSMachineTypeSet
	{
		public static unsafe LSMachineType[] GetAll()
		{
			// Same list-and-cast conversion as GetMachinetools.
			return veltezo.Module1.lsMachineTypeSet_items().ConvertAll(o => (LSMachineType)o).ToArray();
		}
	}

	public sealed partial class MaterialSet
	{
		/// <summary>
		/// The materials offered for selection: those not marked hidden.
		/// </summary>
		public unsafe Material[] GetAllValidForSelection()
		{
			// GetAll is filtered on each material's native hidden flag; the order of GetAll is
			// kept.
			return Array.FindAll(GetAll(), m => !veltezo.Module1.material_hidden(m.Unmanaged()));
		}

		/// <summary>
		/// Whether a material carries the external (blank code) code.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool IsExternalCodeValid(string code)
		{
			// A null or empty code is rejected without asking the kernel; otherwise the first
			// material whose external code equals it under ordinal string equality makes the
			// result true, so "AB" and "ab" differ.
			return !string.IsNullOrEmpty(code) && Array.Exists(GetAll(), m => veltezo.Module1.material_externalCode(m.Unmanaged()) == code);
		}
	}

	public partial class BlankTypeSet
	{
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool GetExternalTypeCodeFromCaseCode(string caseCode, ref string typeCode)
		{
			// The kernel gets this set's native pointer and writes its answer into typeCode
			// through ref; the return value is the kernel's own result.
			return veltezo.Module1.blankTypeSet_getExternalTypeCodeFromCaseCode(this.mpInstance, caseCode, ref typeCode);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool GetExternalIdCodeFromCaseCode(string caseCode, ref string idCode)
		{
			// Same pattern as the type code lookup, writing into idCode.
			return veltezo.Module1.blankTypeSet_getExternalIdCodeFromCaseCode(this.mpInstance, caseCode, ref idCode);
		}
	}

	public partial class Blank
	{
		public unsafe void AddAdditionalData(string key, string value)
		{
			// key and value are handed on as given; how a repeated key is treated is up to the
			// kernel.
			veltezo.Module1.blank_addAdditionalData(this.Unmanaged(), key, value);
		}

		/// <summary>
		/// Whether the name must be checked against the blank code rules; the rules are the
		/// kernel's, so no name asks for it.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public static bool NameValidationRequired(string blankName)
		{
			return veltezo.Module1.blank_nameValidationRequired(blankName);
		}

		/// <summary>
		/// A blank name is saved as a file name: it must not be empty or hold characters a file
		/// name cannot.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public static bool IsBlankNameValid(string blankName)
		{
			// Names of only spaces fail IsNullOrWhiteSpace, and any character from
			// Path.GetInvalidFileNameChars fails the second test: "A1/2" is invalid, "A1-2" is
			// valid.
			return !string.IsNullOrWhiteSpace(blankName) && blankName.IndexOfAny(System.IO.Path.GetInvalidFileNameChars()) < 0;
		}

		public static double ScaleFactorXFromBlankCodes(string code, string name)
		{
			// The last argument picks the axis in the shared kernel call: 0 for X here, 1 for Y
			// and 2 for Z in the two methods below, which differ only in it.
			return veltezo.Module1.blank_scaleFactorFromBlankCodes(code, name, 0);
		}

		public static double ScaleFactorYFromBlankCodes(string code, string name)
		{
			return veltezo.Module1.blank_scaleFactorFromBlankCodes(code, name, 1);
		}

		public static double ScaleFactorZFromBlankCodes(string code, string name)
		{
			return veltezo.Module1.blank_scaleFactorFromBlankCodes(code, name, 2);
		}
	}

	public partial class BlankGeometry
	{
		public unsafe bool IsPrefabAbutmentBlank
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get { return veltezo.Module1.blankGeometry_isPrefabAbutmentBlank(this.Unmanaged()); }
		}
	}

	public partial class CategoryMappingSet
	{
		public unsafe CategoryMapping CreateNew(string name, int number, CategoryMappingType type)
		{
			// The mapping is created and filled through its property setters before it is added to
			// the set, so it enters the set with name, number and type already set.
			CategoryMapping mapping = DomainObject.CreateNative<CategoryMapping>("categoryMapping");
			mapping.Name = name;
			mapping.Number = number;
			mapping.Type = type;
			veltezo.Module1.categoryMappingSet_addItems(set(), mapping);
			return mapping;
		}
	}

	public partial class SinterFrameProfileSet
	{
		public unsafe SinterFrameProfile CreateNewSinterFrameProfile(string name, [MarshalAs(UnmanagedType.U1)] bool wallReducedHeight, double wallHeight, [MarshalAs(UnmanagedType.U1)] bool wallTopAlignPart, double wallTopOffset, double wallCenterOffset, double wallThickness, double baseThickness, double baseExtendedWidth, double supportPlateThickness, [MarshalAs(UnmanagedType.U1)] bool addBaseConnectors, Material material)
		{
			// Same create, fill, register order as the other profile factories in this document.
			SinterFrameProfile profile = DomainObject.CreateNative<SinterFrameProfile>("sinterFrameProfile");
			profile.Name = name;
			profile.WallReducedHeight = wallReducedHeight;
			profile.WallHeight = wallHeight;
			profile.WallTopAlignPart = wallTopAlignPart;
			profile.WallTopOffset = wallTopOffset;
			profile.WallCenterOffset = wallCenterOffset;
			profile.WallThickness = wallThickness;
			profile.BaseThickness = baseThickness;
			profile.BaseExtendedWidth = baseExtendedWidth;
			profile.SupportPlateThickness = supportPlateThickness;
			profile.AddBaseConnectors = addBaseConnectors;
			profile.Mat = material;
			// Besides the Mat property, the material is also handed to profile_setMaterial, before
			// the profile is added to the set.
			veltezo.Module1.profile_setMaterial(profile.Unmanaged(), material);
			veltezo.Module1.sinterFrameProfileSet_addItems(set(), profile);
			return profile;
		}
	}

	public partial class BarProfileSet
	{
		public unsafe BarProfile[] GetAll(Material material)
		{
			// Profiles are filtered by comparing each one's Mat with the material using ==; the
			// set's order is kept.
			return items().FindAll(p => p.Mat == material).ToArray();
		}

		public unsafe BarProfile CreateNewBarProfile(string name, BarProfileType profileType, double diameter, double width, double height, double angle, BarEndsType endsType, double intrusionDistance, double coneHeight, Material material)
		{
			// Created with kind "barProfile"; every value is set through the wrapper's properties
			// before the profile is registered with the set.
			BarProfile profile = DomainObject.CreateNative<BarProfile>("barProfile");
			profile.Name = name;
			profile.ProfileType = profileType;
			profile.Diameter = diameter;
			profile.Width = width;
			profile.Height = height;
			profile.Angle = angle;
			profile.EndsType = endsType;
			profile.IntrusionDistance = intrusionDistance;
			profile.ConeHeight = coneHeight;
			profile.Mat = material;
			veltezo.Module1.barProfileSet_addItems(set(), profile);
			return profile;
		}
	}

	public partial class LabeledTagProfileSet
	{
		public unsafe LabeledTagProfile CreateNewLabeledTagProfile(string name, TagContentType contentType, TagContentPattern contentPattern, int contentMaxChars, string fontType, [MarshalAs(UnmanagedType.U1)] bool outlineClosed, double textHeight, double textDepth, double partDistance, double planeThickness, double planeSlope, uint connectorCount, double connectorRadius, double connectorSlope, double maxAngle, double safetyOffset, double distToPrep, [MarshalAs(UnmanagedType.U1)] bool isActive, Material material)
		{
			// Created with kind "labeledTagProfile"; all nineteen values are set before the
			// profile is added to the set.
			LabeledTagProfile profile = DomainObject.CreateNative<LabeledTagProfile>("labeledTagProfile");
			profile.Name = name;
			profile.ContentType = contentType;
			profile.ContentPattern = contentPattern;
			profile.ContentMaxChars = contentMaxChars;
			profile.FontType = fontType;
			profile.OutlineClosed = outlineClosed;
			profile.TextHeight = textHeight;
			profile.TextDepth = textDepth;
			profile.PartDistance = partDistance;
			profile.PlaneThickness = planeThickness;
			profile.PlaneSlope = planeSlope;
			profile.ConnectorCount = connectorCount;
			profile.ConnectorRadius = connectorRadius;
			profile.ConnectorSlope = connectorSlope;
			profile.MaxAngle = maxAngle;
			profile.SafetyOffset = safetyOffset;
			profile.DistToPrep = distToPrep;
			profile.IsActive = isActive;
			profile.Mat = material;
			veltezo.Module1.labeledTagProfileSet_addItems(set(), profile);
			return profile;
		}
	}

	public partial class SLMSupportStructureProfileSet
	{
		public unsafe SLMSupportStructureProfile CreateNewSLMSupportStructureProfile(string name, [MarshalAs(UnmanagedType.U1)] bool isActive, Material material, SLMSupportStructureProfileParams parameters)
		{
			// Name, active flag and material are set whether or not parameters are given.
			SLMSupportStructureProfile profile = DomainObject.CreateNative<SLMSupportStructureProfile>("slmSupportStructureProfile");
			profile.Name = name;
			profile.IsActive = isActive;
			profile.Mat = material;
			// With null parameters every structure value keeps whatever the newly created native
			// profile starts with.
			if (parameters != null)
			{
				profile.MaximumAngle = parameters.MaximumAngle;
				profile.AlgoType = parameters.AlgoType;
				profile.PinDiameter = parameters.PinDiameter;
				profile.ConDiameter = parameters.ConDiameter;
				profile.ConHighness = parameters.ConHighness;
				profile.ConGoInside = parameters.ConGoInside;
				profile.BarDiameter = parameters.BarDiameter;
				profile.BarDistance = parameters.BarDistance;
				profile.BarZOffset = parameters.BarZOffset;
				profile.BorderLength = parameters.BorderLength;
				profile.SafetyOffset = parameters.SafetyOffset;
				profile.InnerDistance = parameters.InnerDistance;
				profile.MinimalDistance = parameters.MinimalDistance;
				profile.DistToPrep = parameters.DistToPrep;
				profile.PinSegmentAngle = parameters.PinSegmentAngle;
			}
			// Registration with the set comes last, after all values are in place.
			veltezo.Module1.slmSupportStructureProfileSet_addItems(set(), profile);
			return profile;
		}
	}

	public partial class BlankColorSchemeSet
	{
		public unsafe BlankColorScheme CreateNew(string name)
		{
			// Only the name is set; the scheme starts without layers.
			BlankColorScheme scheme = DomainObject.CreateNative<BlankColorScheme>("blankColorScheme");
			scheme.Name = name;
			veltezo.Module1.blankColorSchemeSet_addItems(set(), scheme);
			return scheme;
		}
	}

	public sealed partial class BlankColorScheme
	{
		/// <summary>
		/// A new layer, not yet in the scheme (AddLayer/InsertLayer put it there).
		/// </summary>
		public BlankColorSchemeLayer CreateNewLayer(RgbColor topColor, RgbColor bottomColor, double height)
		{
			BlankColorSchemeLayer layer = DomainObject.CreateNative<BlankColorSchemeLayer>("blankColorSchemeLayer");
			layer.TopColor = topColor;
			layer.BottomColor = bottomColor;
			layer.Height = height;
			return layer;
		}

		public unsafe void InsertLayer(BlankColorSchemeLayer layer, int index)
		{
			// A null layer is ignored; index goes to the kernel with no range check here.
			if (layer != null)
				veltezo.Module1.blankColorScheme_insertLayer(blankColorScheme(), layer, index);
		}
	}

	public sealed partial class ConnectorProfile
	{
		public unsafe ConnectorGenerationProfile[] GetAllConnectorGenerationProfiles()
		{
			// Converted by casting each element of the kernel's list, so a foreign element throws
			// InvalidCastException.
			return veltezo.Module1.connectorProfile_generationProfiles(this.Unmanaged()).ConvertAll(o => (ConnectorGenerationProfile)o).ToArray();
		}
	}

	public sealed partial class SLMSupportStructureProfile
	{
		public unsafe SLMSupportStructureGenerationProfile[] GetAllSLMSupportStructureGenerationProfiles()
		{
			// Same list-and-cast conversion as GetAllConnectorGenerationProfiles.
			return veltezo.Module1.slmSupportStructureProfile_generationProfiles(this.Unmanaged()).ConvertAll(o => (SLMSupportStructureGenerationProfile)o).ToArray();
		}
	}

	public sealed partial class SLMSupportStructures
	{
		/// <summary>
		/// The parameters new support structures are made with; the set ones once set.
		/// </summary>
		public static unsafe SLMSupportStructureParams GetDefaultParams()
		{
			// When the kernel holds no defaults, a new SLMSupportStructureParams is returned
			// without being stored, so each such call gives a separate object until
			// SetDefaultParams is called.
			return veltezo.Module1.slmSupportStructures_defaultParams() ?? new SLMSupportStructureParams();
		}

		public static unsafe void SetDefaultParams(SLMSupportStructureParams parameters)
		{
			veltezo.Module1.slmSupportStructures_setDefaultParams(parameters);
		}
	}

	public sealed partial class LabeledTags
	{
		public static unsafe LabeledTagParams GetDefaultParams()
		{
			// Same fallback as SLMSupportStructures.GetDefaultParams: a fresh unstored
			// LabeledTagParams when none are set.
			return veltezo.Module1.labeledTags_defaultParams() ?? new LabeledTagParams();
		}

		public static unsafe void SetDefaultParams(LabeledTagParams parameters)
		{
			veltezo.Module1.labeledTags_setDefaultParams(parameters);
		}
	}

	public sealed partial class ToolMagazine
	{
		public static unsafe ToolMagazine Create(string name, List<MagazineEntry> entries)
		{
			// Unlike DomainObject.CreateNative, the wrapper is built with new and bound to the
			// object from toolMagazine_create directly.
			ToolMagazine magazine = new ToolMagazine();
			magazine.SetUnmanaged((valmebex.iRefObj*)veltezo.Module1.toolMagazine_create());
			magazine.Name = name;
			// Entries are copied into a new list and a null list becomes an empty one, so the
			// magazine is given a non-null list that is not the caller's list object.
			veltezo.Module1.toolMagazine_setEntries(magazine.Unmanaged(), entries == null ? new List<MagazineEntry>() : new List<MagazineEntry>(entries));
			return magazine;
		}
	}

	public sealed partial class MillStrategyProfileSet
	{
		private static unsafe void* profiles()
		{
			// Every method of this class works on this one native set instance rather than on a
			// pointer of its own, so all MillStrategyProfileSet wrappers see the same profiles and
			// defaults.
			return veltezo.Module1.millStrategyProfileSet_instance();
		}

		public unsafe void Add(MillStrategyProfile profile)
		{
			// A null profile is ignored, and one already in the items list (found by Contains) is
			// not added a second time.
			if (profile != null && !veltezo.Module1.millStrategyProfileSet_items(profiles()).Contains(profile))
				veltezo.Module1.millStrategyProfileSet_addItems(profiles(), profile);
		}

		public unsafe void Remove(MillStrategyProfile profile)
		{
			// Defaults naming the profile are dropped first, for every level, template type,
			// material and machine tool, so no default entry is left pointing at a profile that
			// has left the set; element 4 of each entry is the profile.
			veltezo.Module1.millStrategyProfileSet_defaults(profiles()).RemoveAll(d => ((object[])d)[4] == (object)profile);
			veltezo.Module1.millStrategyProfileSet_removeItems(profiles(), profile);
		}

		/// <summary>
		/// Writes the profiles to the database they were read from.
		/// </summary>
		public unsafe void SaveChanges(ProfileLevel level)
		{
			// Saves the shared native set instance.
			veltezo.Module1.millStrategyProfileSet_save(profiles());
		}

		public void SaveUserDefaultChanges(ProfileLevel level)
		{
		}

		/// <summary>
		/// A default is kept as { level, template type, material, machine tool, profile }.
		/// </summary>
		private static bool isDefault(object entry, DefaultLevel level, MillTemplateType templateType, Material material, Machinetool machinetool, MillStrategyProfile profile)
		{
			// The cast throws if an entry is not an object[]; SetAsDefault adds five-element
			// arrays in exactly this layout.
			object[] d = (object[])entry;
			// Level is compared after a cast, template type with Equals because it is boxed,
			// material and machine tool by reference; a null profile matches any profile, which
			// SetAsDefault uses to find whatever entry it replaces.
			return (DefaultLevel)d[0] == level && Equals(d[1], templateType) && d[2] == (object)material && d[3] == (object)machinetool && (profile == null || d[4] == (object)profile);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool IsADefault(DefaultLevel level, MillTemplateType templateType, Material material, Machinetool machinetool, MillStrategyProfile profile)
		{
			// A null profile returns false here, before isDefault could treat it as a match for
			// any profile.
			return profile != null && veltezo.Module1.millStrategyProfileSet_defaults(profiles()).Exists(d => isDefault(d, level, templateType, material, machinetool, profile));
		}

		/// <summary>
		/// Makes the profile the one default for the level, template type, material and machine tool.
		/// </summary>
		public unsafe void SetAsDefault(DefaultLevel level, MillTemplateType templateType, Material material, Machinetool machinetool, MillStrategyProfile profile)
		{
			if (profile == null)
				return;
			// The returned list is changed in place and not written back here.
			List<object> defaults = veltezo.Module1.millStrategyProfileSet_defaults(profiles());
			// Removing with a null profile clears every entry for this combination, whichever
			// profile it names.
			defaults.RemoveAll(d => isDefault(d, level, templateType, material, machinetool, null));
			// Element order is level, template type, material, machine tool, profile, as isDefault
			// and the removal methods read it; after this call the given profile is the only entry
			// for the combination.
			defaults.Add(new object[] { level, templateType, material, machinetool, profile });
		}

		public unsafe void RemoveAsDefault(DefaultLevel level, MillTemplateType templateType, Material material, Machinetool machinetool, MillStrategyProfile profile)
		{
			// With a non-null profile only that profile's entry is removed; a null profile removes
			// whatever entry the combination has.
			veltezo.Module1.millStrategyProfileSet_defaults(profiles()).RemoveAll(d => isDefault(d, level, templateType, material, machinetool, profile));
		}

		/// <summary>
		/// Removes the profile as a default of the level for every template type, material and
		/// machine tool.
		/// </summary>
		public unsafe void RemoveAsDefault(DefaultLevel level, MillStrategyProfile profile)
		{
			// Unlike the five-argument overload, template type, material and machine tool are not
			// compared, so one call removes the profile from every combination at this level.
			veltezo.Module1.millStrategyProfileSet_defaults(profiles()).RemoveAll(d => (DefaultLevel)((object[])d)[0] == level && ((object[])d)[4] == (object)profile);
		}
	}

	public sealed partial class MillStrategyProfile
	{
		/// <summary>
		/// Creates no native object; the wrapper has no pointer until one is set.
		/// </summary>
		public MillStrategyProfile()
		{
		}

		public unsafe MillStrategyProfile(string name, MillStrategyProfile baseProfile, ProfileLevel level)
		{
			// The native profile is created first so the calls below have a pointer to write to.
			SetUnmanaged((valmebex.iRefObj*)veltezo.Module1.millStrategyProfile_create());
			// The base profile's values are copied before the ID, base link and level are set, so
			// those three overwrite whatever the copy brought along and the new profile never ends
			// up with the base profile's ID.
			if (baseProfile != null && baseProfile.Unmanaged() != null)
				veltezo.Module1.millStrategyProfile_copy(this.Unmanaged(), baseProfile.Unmanaged());
			// A fresh GUID in Guid.ToString()'s default 36-character form, such as a string of
			// 8-4-4-4-12 hex digits.
			veltezo.Module1.millStrategyProfile_setID(this.Unmanaged(), Guid.NewGuid().ToString());
			veltezo.Module1.millStrategyProfile_setBaseProfile(this.Unmanaged(), baseProfile);
			veltezo.Module1.millStrategyProfile_setLevel(this.Unmanaged(), level);
			// Name is set after the copy so the base profile's name does not remain.
			Name = name;
		}

		public unsafe MillStrategyProfile(string name, MillStrategyProfile baseProfile, ProfileLevel level, MillStrategy strategy) : this(name, baseProfile, level)
		{
			// The strategy is stored on the native profile before AssignOverridden runs with
			// false.
			veltezo.Module1.millStrategyProfile_setMillingStrategyForAssign(this.Unmanaged(), strategy);
			AssignOverridden(strategy, false);
		}

		/// <summary>
		/// A copy with the same values and a new ID, not in any set.
		/// </summary>
		public unsafe MillStrategyProfile Clone(MillStrategy strategy)
		{
			// Constructing the copy already gives it a fresh ID; that ID is saved here because the
			// full copy below overwrites it with this profile's ID.
			MillStrategyProfile copy = new MillStrategyProfile(Name, BaseProfile, veltezo.Module1.millStrategyProfile_level(this.Unmanaged()));
			string id = copy.ID;
			veltezo.Module1.millStrategyProfile_copy(copy.Unmanaged(), this.Unmanaged());
			// Writing the saved ID back keeps the clone distinct from this profile even though
			// every other value was copied.
			veltezo.Module1.millStrategyProfile_setID(copy.Unmanaged(), id);
			if (strategy != null)
				copy.AssignOverridden(strategy, false);
			return copy;
		}

		/// <summary>
		/// Takes over the values of the other profile, keeping this one's ID.
		/// </summary>
		public unsafe void Assign(MillStrategyProfile other, MillStrategy strategy)
		{
			// Nothing changes when other is null or either side has no native object.
			if (other == null || other.Unmanaged() == null || this.Unmanaged() == null)
				return;
			// Same ID-keeping sequence as Clone: read the ID, copy everything, write the ID back.
			string id = ID;
			veltezo.Module1.millStrategyProfile_copy(this.Unmanaged(), other.Unmanaged());
			veltezo.Module1.millStrategyProfile_setID(this.Unmanaged(), id);
			if (strategy != null)
				AssignOverridden(strategy, false);
		}

		public unsafe void RemoveAllTypeFilters()
		{
			// Clears the list the kernel returns, in place; nothing is written back here.
			veltezo.Module1.millStrategyProfile_typeFilters(this.Unmanaged()).Clear();
		}

		/// <summary>
		/// The machine tools the profile is restricted to; none when it is valid for every machine.
		/// </summary>
		public unsafe Machinetool[] GetAllMachinetoolFilters()
		{
			// Cast element by element, so a foreign element throws InvalidCastException.
			return veltezo.Module1.millStrategyProfile_machinetoolFilters(this.Unmanaged()).ConvertAll(o => (Machinetool)o).ToArray();
		}

		public unsafe void RemoveTypeFilter(MillTemplateType templateType)
		{
			// Every matching entry is removed, not only the first; Equals is needed because the
			// entries are boxed.
			veltezo.Module1.millStrategyProfile_typeFilters(this.Unmanaged()).RemoveAll(t => Equals(t, templateType));
		}
	}

	public sealed partial class MillStrategy
	{
		/// <summary>
		/// A strategy without type filters is valid for every template type.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool IsValidFor(MillTemplateType templateType)
		{
			// With filters holding types A and B, A returns true and C returns false; Equals
			// compares the boxed filter entries with the template type.
			List<object> filters = veltezo.Module1.millStrategy_typeFilters(millStrategy());
			return filters.Count == 0 || filters.Exists(t => Equals(t, templateType));
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool HasParameters()
		{
			// True when GetProperties lists at least one entry.
			return GetProperties().Length > 0;
		}

		/// <summary>
		/// Whether the password is the one that protects the strategy.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool CheckPassword(string password)
		{
			return veltezo.Module1.millStrategy_checkPassword(millStrategy(), password);
		}
	}

	public partial class MillTemplateJob
	{
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool IsValidFor(MillTemplateType templateType)
		{
			List<object> filters = veltezo.Module1.millTemplateJob_typeFilters(this.Unmanaged());
			// Same rule as MillStrategy.IsValidFor: an empty filter list accepts any type,
			// otherwise the type must be among the filters.
			return filters.Count == 0 || filters.Exists(t => Equals(t, templateType));
		}
	}

	public sealed partial class UserPartTypeSet
	{
		public unsafe UserPartType[] GetAll()
		{
			// Cast element by element from the kernel's list.
			return veltezo.Module1.userPartTypeSet_items().ConvertAll(o => (UserPartType)o).ToArray();
		}

		/// <summary>
		/// The predefined and the user's part types, sorted by their display text.
		/// </summary>
		public IPartType[] GetAllTypesSorted()
		{
			// AllPartTypes(false) gives the predefined types; the user's types are appended after
			// them before sorting.
			List<IPartType> types = new List<IPartType>(PartTypeSet.AllPartTypes(false));
			types.AddRange(GetAll());
			// Sorting uses the current culture, so the order can differ between UI languages;
			// List.Sort is not stable, so types with the same display text may come out in either
			// order.
			types.Sort((a, b) => string.Compare(a.DisplayString, b.DisplayString, StringComparison.CurrentCulture));
			return types.ToArray();
		}
	}

	public sealed partial class UserPartType
	{
		/// <summary>
		/// The predefined or user part type with the identifier; null when there is none.
		/// </summary>
		public static IPartType FromPartTypeString(string identifier)
		{
			// Predefined types are searched first with ordinal string equality, so a user type
			// sharing an identifier with a predefined type is never returned.
			IPartType type = Array.Find(PartTypeSet.AllPartTypes(false), t => t.IdentifierString == identifier);
			// A new UserPartTypeSet is created just for this search and its GetAll reads the
			// kernel's list; null results from both searches give null.
			return type ?? Array.Find(new UserPartTypeSet().GetAll(), t => t.IdentifierString == identifier);
		}
	}

	public sealed partial class PartInformationSet
	{
		public unsafe PartInformation[] GetAll()
		{
			return veltezo.Module1.partInformationSet_items().ConvertAll(o => (PartInformation)o).ToArray();
		}

		/// <summary>
		/// A new property object for the part information of one part.
		/// </summary>
		public Properties CreateDefaultPropertyObject()
		{
			// Created with kind "partInformation" and not added to any set.
			return DomainObject.CreateNative<Properties>("partInformation");
		}

		/// <summary>
		/// A property object for showing a part's information; the grid shows it read-only.
		/// </summary>
		public Properties CreateDefaultReadonlyProperties()
		{
			return CreateDefaultPropertyObject();
		}
	}

	public sealed partial class HDDBExport
	{
		/// <summary>
		/// Starts the export file; an existing file is replaced only with overwrite.
		/// </summary>
		public unsafe void OpenFile(string fileName, [MarshalAs(UnmanagedType.U1)] bool overwrite)
		{
			// Binds this wrapper to the native export object returned for the file; ExportObject
			// and CloseFile use that pointer, so OpenFile must come first.
			SetUnmanaged((valmebex.iRefObj*)veltezo.Module1.hDDBExport_openFile(fileName, overwrite));
		}

		/// <summary>
		/// Takes the object into the export file.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool ExportObject(WrappedUnmanaged obj)
		{
			// Objects are handed to the export one at a time between OpenFile and CloseFile; the
			// result is the kernel's.
			return veltezo.Module1.hDDBExport_exportObject(this.Unmanaged(), obj);
		}

		/// <summary>
		/// Writes the objects taken in to the file.
		/// </summary>
		public unsafe void CloseFile()
		{
			veltezo.Module1.hDDBExport_closeFile(this.Unmanaged());
		}
	}

	public sealed partial class ModelDatabaseManager
	{
		/// <summary>
		/// Whether the project database holds any item; the filters narrow the kernel's query,
		/// which finds nothing in an empty database.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool ContainsAnything(bool useMaterial, object material, bool useColor, bool useGeometry, object geometry, bool useHeight, double minHeight, double maxHeight, bool useFixture, object fixture, bool useName, string name, bool b12, bool b13, bool b14, bool b15, bool b16)
		{
			return GetDatabaseFiles().Length > 0;
		}

		/// <summary>
		/// The project files of the saved blanks.
		/// </summary>
		public string[] GetDatabaseFiles()
		{
			// The file list comes straight from the kernel.
			return veltezo.Module1.modelDatabaseManager_databaseFiles();
		}

		/// <summary>
		/// The next generation of the blank model's project is made by the kernel.
		/// </summary>
		public unsafe ModelDatabase GetNextGenModelDatabase(BlankModel blankModel)
		{
			return veltezo.Module1.modelDatabaseManager_getNextGenModelDatabase(this.Unmanaged(), blankModel);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool UpdateModelDatabase(string filename)
		{
			// filename names the database to update; the result is the kernel's success flag.
			return veltezo.Module1.modelDatabaseManager_updateModelDatabase(this.Unmanaged(), filename);
		}
	}

	public sealed partial class ModelDatabase
	{
		/// <summary>
		/// The info file is written by the kernel.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public static bool WriteInfoFile(BlankModel blankModel, string saveName, string originalFile)
		{
			return veltezo.Module1.modelDatabase_writeInfoFile(blankModel, saveName, originalFile);
		}
	}

	public sealed partial class ModelDatabaseInfo
	{
		public unsafe ModelDatabaseInfo(string databaseFile)
		{
			// The info object must exist before the database file is set on it; mpInfo keeps the
			// pointer ExtractThumbnail reads.
			mpInfo = (veltezo.modelDatabaseInfo*)veltezo.Module1.modelDatabaseInfo_create();
			veltezo.Module1.modelDatabaseInfo_setDatabaseFile(mpInfo, databaseFile);
		}

		/// <summary>
		/// The thumbnail is read from the project file by the kernel.
		/// </summary>
		public unsafe System.Drawing.Bitmap ExtractThumbnail()
		{
			return veltezo.Module1.modelDatabaseInfo_extractThumbnail(this.mpInfo);
		}
	}

	public partial class PartExporter
	{
		public unsafe PartExporter(BlankModel model, NestedPart part, string exportScript, string exportFolder)
		{
			// The native exporter is created first; model, part, export script and export folder
			// are then set on it in this order.
			SetUnmanaged((valmebex.iRefObj*)veltezo.Module1.partExporter_create());
			veltezo.Module1.partExporter_setModel(this.Unmanaged(), model);
			veltezo.Module1.partExporter_setPart(this.Unmanaged(), part);
			veltezo.Module1.partExporter_setExportScript(this.Unmanaged(), exportScript);
			veltezo.Module1.partExporter_setExportFolder(this.Unmanaged(), exportFolder);
		}
	}

	public sealed partial class PartSaver
	{
		private Part mpPart;

		public PartSaver(Part part) : base(true)
		{
			mpPart = part;
		}

		/// <summary>
		/// Writes the part's geometry; the file format is the kernel's.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool DoSave(string filePath)
		{
			// filePath goes to the kernel unchanged; the result is its success flag.
			return veltezo.Module1.partSaver_doSave(this.Unmanaged(), filePath);
		}
	}

	public sealed partial class PartStatusManager
	{
		/// <summary>
		/// Drops the entries whose part file no longer exists.
		/// </summary>
		public unsafe void RemoveAllInvalidReferences()
		{
			// A wrapper without a native object does nothing.
			if (this.Unmanaged() != null)
				veltezo.Module1.partStatusManager_removeAllInvalidReferences(this.Unmanaged());
		}
	}

	public sealed partial class AutoUDAs
	{
		/// <summary>
		/// The areas are found by the kernel's mesh analysis.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool Calculate(NestedPart part, Matrix3d partToWorld, Matrix3d worldToObject)
		{
			return veltezo.Module1.autoUDAs_calculate(this.Unmanaged(), part, partToWorld, worldToObject);
		}
	}

	public sealed partial class AutonestingModule
	{
		/// <summary>
		/// Nests the parts into the module's blank; the kernel reports its status, messages and
		/// result to the observers. True when all parts were placed.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool NestParts(NestedPart[] parts, NestingLocation location, [MarshalAs(UnmanagedType.U1)] bool resetPlacement, [MarshalAs(UnmanagedType.U1)] bool onlyNewParts)
		{
			// parts, location and both flags pass through unchanged, the flags as one-byte bools.
			return veltezo.Module1.autonestingModule_nestParts(this.Unmanaged(), parts, location, resetPlacement, onlyNewParts);
		}

		internal unsafe void bind(void* p)
		{
			// Same binding as Presentation.bind: the raw pointer is cast for SetUnmanaged.
			SetUnmanaged((valmebex.iRefObj*)p);
		}
	}

	public sealed partial class BlankModel
	{
		/// <summary>
		/// Takes a part of another blank model over into this one.
		/// </summary>
		public unsafe NestedPart AddNestedPart(NestedPart nestedPart)
		{
			// Returns null when no part is given or this blank model has no native model.
			if (nestedPart == null || model() == null)
				return null;
			// Contains keeps the part from being listed twice; the back-link below is set in
			// either case, so a part already listed still points to this model afterwards.
			if (!veltezo.Module1.blankModel_parts(model()).Contains(nestedPart))
				veltezo.Module1.blankModel_addParts(model(), nestedPart);
			veltezo.Module1.nestedPart_setBlankModel(nestedPart.Unmanaged(), this);
			return nestedPart;
		}

		/// <summary>
		/// Takes the part out of this blank model without deleting it.
		/// </summary>
		public unsafe void UnlinkNestedPart(NestedPart nestedPart)
		{
			// Three tests in order: the part is not null, the kernel actually removed it from this
			// model's list, and its back-link is this model; only then is the link cleared, so a
			// part that has already moved to another model keeps its link.
			if (nestedPart != null && veltezo.Module1.blankModel_removeParts(model(), nestedPart) && veltezo.Module1.nestedPart_blankModel(nestedPart.Unmanaged()) == this)
				veltezo.Module1.nestedPart_clearBlankModel(nestedPart.Unmanaged());
		}

		/// <summary>
		/// The blank model's nesting module, made when first asked for.
		/// </summary>
		public unsafe AutonestingModule GetAutonestingModule()
		{
			if (model() == null)
				return null;
			// Looks for a module stored with the native model; only the first call creates one.
			AutonestingModule module = veltezo.Module1.blankModel_autonestingModule(model());
			if (module == null)
			{
				module = new AutonestingModule();
				module.bind(veltezo.Module1.autonestingModule_create());
				// The new module is tied to this blank model before it is stored, so a later
				// lookup returns a module already linked back.
				veltezo.Module1.autonestingModule_setBlankModel(module.Unmanaged(), this);
				veltezo.Module1.blankModel_setAutonestingModule(model(), module);
			}
			return module;
		}

		/// <summary>
		/// The blank's turn about Z in whole degrees.
		/// </summary>
		public unsafe int GetBlankZRotation()
		{
			return veltezo.Module1.blankModel_blankZRotation(model());
		}

		public unsafe void SetBlankZRotation(int degrees)
		{
			// degrees is passed on as given, with no normalisation into 0..359 here.
			veltezo.Module1.blankModel_setBlankZRotation(model(), degrees);
		}

		// The remaining blank geometry is the kernel's mesh work.

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool CanCreateRemainigGeo()
		{
			return veltezo.Module1.blankModel_canCreateRemainigGeo(this.Unmanaged());
		}

		public unsafe BlankModel CreateRemainGeoModel(string generationName)
		{
			return veltezo.Module1.blankModel_createRemainGeoModel(this.Unmanaged(), generationName);
		}
	}

	public sealed partial class Part
	{
		public unsafe string CodeId()
		{
			// A missing code comes back as an empty string, so callers get a non-null result.
			return veltezo.Module1.part_codeId(part()) ?? string.Empty;
		}

		public unsafe void SetCodeId(string codeId)
		{
			veltezo.Module1.part_setCodeId(part(), codeId);
		}

		/// <summary>
		/// The part's screw channels that are implant interfaces.
		/// </summary>
		public ScrewChannel[] GetImplantInterfaces()
		{
			// Keeps only channels whose Type is ImplantInterface, in the order GetAllScrewChannels
			// returns them.
			return Array.FindAll(GetAllScrewChannels(), c => c.Type == ScrewChannelType.ImplantInterface);
		}

		public unsafe FeatureCurve[] GetFeatureCurves()
		{
			// Cast element by element from the kernel's list.
			return veltezo.Module1.part_featurecurves(part()).ConvertAll(o => (FeatureCurve)o).ToArray();
		}

		public unsafe FeatureCurve CreateFeatureCurve(Vector3d up, Polyline3d polyline, FeatureCurveType type)
		{
			// The curve is set up fully, including its link back to this part, before it is added
			// to the part's list.
			FeatureCurve curve = DomainObject.CreateNative<FeatureCurve>("featureCurve");
			veltezo.Module1.featureCurve_setUp(curve.Unmanaged(), up);
			veltezo.Module1.featureCurve_setPolyline(curve.Unmanaged(), polyline);
			veltezo.Module1.featureCurve_setType(curve.Unmanaged(), type);
			veltezo.Module1.featureCurve_setPart(curve.Unmanaged(), this);
			veltezo.Module1.part_addFeaturecurves(part(), curve);
			return curve;
		}
	}

	public sealed partial class NestedPart
	{
		/// <summary>
		/// The processing stages the program compares a part's ProcessStatus with.
		/// </summary>
		public enum ProcessState
		{
			/// <summary>
			/// NotStarted takes its value from PartProcessStatus.PRE_PRODUCTION, so a ProcessStatus
			/// compares equal to it after a cast.
			/// </summary>
			NotStarted = PartProcessStatus.PRE_PRODUCTION
		}

		public unsafe Blank Blank
		{
			get
			{
				// The blank is reached through the part's blank model; a part without a blank
				// model returns null.
				BlankModel blankModel = veltezo.Module1.nestedPart_blankModel(nestedPart());
				return blankModel == null ? null : blankModel.GetBlank();
			}
		}

		public unsafe Vector3d GetScaleCorrection()
		{
			return veltezo.Module1.nestedPart_scaleCorrection(nestedPart());
		}

		public unsafe void SetScaleCorrection(double x, double y, double z)
		{
			// The three factors are packed into one Vector3d, the same form GetScaleCorrection
			// returns.
			veltezo.Module1.nestedPart_setScaleCorrection(nestedPart(), new Vector3d(x, y, z));
		}

		public unsafe void SetToolPathsExist([MarshalAs(UnmanagedType.U1)] bool exist)
		{
			veltezo.Module1.nestedPart_setToolPathsExist(nestedPart(), exist);
		}

		public unsafe void DeleteBuccalDir()
		{
			// The direction is cleared by setting it to null, and only when one exists.
			if (veltezo.Module1.nestedPart_hasBuccalDir(nestedPart()))
				veltezo.Module1.nestedPart_setBuccalDir(nestedPart(), null);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool IsScrewChannelManipulated(ScrewChannel screwChannel)
		{
			// A null channel returns false; only the channel's own flag is read, not anything on
			// this part.
			return screwChannel != null && veltezo.Module1.screwChannel_manipulated(screwChannel.Unmanaged());
		}

		public unsafe Connector CreateSingleConnector(BlankModel blankModel, Point3d anchorPos, Point3d endPos, [MarshalAs(UnmanagedType.U1)] bool userDefined, double diameter, double angle, double width, double millingCutPercentage, double millingCutObjectDist, [MarshalAs(UnmanagedType.U1)] bool blankDependent)
		{
			// All of the connector's geometry and options go into one init call on the new native
			// connector, which is added to this part afterwards.
			Connector connector = DomainObject.CreateNative<Connector>("connector");
			veltezo.Module1.connector_init(connector.Unmanaged(), this, blankModel, anchorPos, endPos, userDefined, diameter, angle, width, millingCutPercentage, millingCutObjectDist, blankDependent);
			veltezo.Module1.nestedPart_addConnectors(nestedPart(), connector);
			return connector;
		}

		public unsafe SinterPin CreateSinterPin(Point3d position, double diameter, double angle)
		{
			// The pin is linked to this part, positioned and sized before it joins the part's
			// list.
			SinterPin pin = DomainObject.CreateNative<SinterPin>("sinterPin");
			veltezo.Module1.sinterPin_setNestedPart(pin.Unmanaged(), this);
			veltezo.Module1.sinterPin_setPosition(pin.Unmanaged(), position);
			veltezo.Module1.sinterPin_setDiameter(pin.Unmanaged(), diameter);
			veltezo.Module1.sinterPin_setAngle(pin.Unmanaged(), angle);
			veltezo.Module1.nestedPart_addSinterpins(nestedPart(), pin);
			return pin;
		}

		/// <summary>
		/// The part's tag with these values; its text outline is generated by the kernel.
		/// </summary>
		public unsafe PartTag CreateTag(TagParams parameters)
		{
			// Null parameters or empty text return null before any geometry is generated.
			if (parameters == null || string.IsNullOrEmpty(parameters.Text))
				return null;
			// The outline is generated before any tag object exists, so a null outline returns
			// null without creating a tag.
			Mesh3d outline = GeoAlgoWrapper.GenerateTextOutlines(parameters.FontType, parameters.Text, parameters.TextHeight, 0.0, parameters.OutlineClosed);
			if (outline == null)
				return null;
			PartTag tag = DomainObject.CreateNative<PartTag>("tag");
			// init gets the outline together with the text settings and the occlusal flag; the tag
			// joins the part's list only afterwards.
			veltezo.Module1.partTag_init(tag.Unmanaged(), this, outline, parameters.Text, parameters.FontType, parameters.TextHeight, parameters.OutlineClosed, parameters.Occlusal);
			veltezo.Module1.nestedPart_addTags(nestedPart(), tag);
			return tag;
		}

		/// <summary>
		/// The part's sinter frame with these values; its outline is built by the kernel.
		/// </summary>
		public unsafe SinterFrame CreateSinterFrame(SinterFrameSide side, double wallHeight, [MarshalAs(UnmanagedType.U1)] bool wallTopAlignPart, double wallTopOffset, double wallCenterOffset, double wallThickness, double baseThickness, double baseExtendedWidth, double supportPlateThickness, [MarshalAs(UnmanagedType.U1)] bool addBaseConnectors, ref int debugSegmentationIndex)
		{
			// Created, initialised with all frame values in one call, then added to the part.
			SinterFrame frame = DomainObject.CreateNative<SinterFrame>("sinterFrame");
			veltezo.Module1.sinterFrame_init(frame.Unmanaged(), this, side, wallHeight, wallTopAlignPart, wallTopOffset, wallCenterOffset, wallThickness, baseThickness, baseExtendedWidth, supportPlateThickness, addBaseConnectors);
			veltezo.Module1.nestedPart_addSinterFrame(nestedPart(), frame);
			return frame;
		}

		/// <summary>
		/// A screw channel for the prep lines, added to the part; its axis is found by the kernel.
		/// </summary>
		public unsafe ScrewChannel CreateDummyScrewChannel(List<PrepLine> prepLines)
		{
			// Without a Part, or with a null or empty prep line list, nothing is created.
			if (Part == null || prepLines == null || prepLines.Count == 0)
				return null;
			ScrewChannel channel = DomainObject.CreateNative<ScrewChannel>("screwChannel");
			veltezo.Module1.screwChannel_setNestedPart(channel.Unmanaged(), this);
			// The prep lines are handed over as a new array made from the list.
			veltezo.Module1.screwChannel_setPrepLines(channel.Unmanaged(), prepLines.ToArray());
			// The channel links to this nested part but is added to the underlying Part's screw
			// channel list, not to a list on the nested part.
			veltezo.Module1.part_addScrewchannels(Part.Unmanaged(), channel);
			return channel;
		}

		// The kernel's geometry: projections onto the mesh, inclination and screw channel
		// optimisation, slicing. Each answers with the kernel's failure.

		public unsafe PrepLine CreateProjectedPrepLine(Vector3d direction, Polyline3d polyline, PrepLineType type, [MarshalAs(UnmanagedType.U1)] bool closed, [MarshalAs(UnmanagedType.U1)] bool freeHand)
		{
			return veltezo.Module1.nestedPart_createProjectedPrepLine(this.Unmanaged(), direction, polyline, type, closed, freeHand);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool ModifyProjectedPrepLine(Vector3d direction, Polyline3d polyline, PrepLine prepLine)
		{
			return veltezo.Module1.nestedPart_modifyProjectedPrepLine(this.Unmanaged(), direction, polyline, prepLine);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool ModifyFeatureCurve(Vector3d direction, Polyline3d polyline, FeatureCurve featureCurve)
		{
			return veltezo.Module1.nestedPart_modifyFeatureCurve(this.Unmanaged(), direction, polyline, featureCurve);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool ModifyProjectedFeatureCurve(Vector3d direction, Polyline3d polyline, FeatureCurve featureCurve)
		{
			return veltezo.Module1.nestedPart_modifyProjectedFeatureCurve(this.Unmanaged(), direction, polyline, featureCurve);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool OptimizeInclinationsFor(Vector3d axis)
		{
			return veltezo.Module1.nestedPart_optimizeInclinationsFor(this.Unmanaged(), axis);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool MinimizeAnglesWithRotationZ(double angleLimit)
		{
			return veltezo.Module1.nestedPart_minimizeAnglesWithRotationZ(this.Unmanaged(), angleLimit);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool MinimizeRequiredHeight()
		{
			return veltezo.Module1.nestedPart_minimizeRequiredHeight(this.Unmanaged());
		}

		/// <summary>
		/// The point where the view ray meets the part's surface.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool GetSurfacePoint(Point3d rayOrigin, Vector3d rayDirection, out Point3d point)
		{
			// point is written by the kernel through out; the bool is the kernel's result.
			return veltezo.Module1.nestedPart_getSurfacePoint(this.Unmanaged(), rayOrigin, rayDirection, out point);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool ResetScrewChannel(ScrewChannel screwChannel)
		{
			return veltezo.Module1.nestedPart_resetScrewChannel(this.Unmanaged(), screwChannel);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool StraightScrewChannel(ScrewChannel screwChannel)
		{
			return veltezo.Module1.nestedPart_straightScrewChannel(this.Unmanaged(), screwChannel);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool MaxDeflectionAngle(ScrewChannel screwChannel)
		{
			return veltezo.Module1.nestedPart_maxDeflectionAngle(this.Unmanaged(), screwChannel);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool ScrewChannelByDeflectionParams(ScrewChannel screwChannel)
		{
			return veltezo.Module1.nestedPart_screwChannelByDeflectionParams(this.Unmanaged(), screwChannel);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool MergeScrewChannels(List<ScrewChannel> screwChannels)
		{
			return veltezo.Module1.nestedPart_mergeScrewChannels(this.Unmanaged(), screwChannels);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool InvertScrewChannelDirection(List<ScrewChannel> screwChannels)
		{
			return veltezo.Module1.nestedPart_invertScrewChannelDirection(this.Unmanaged(), screwChannels);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool SeparateScrewChannel(List<ScrewChannel> screwChannels)
		{
			return veltezo.Module1.nestedPart_separateScrewChannel(this.Unmanaged(), screwChannels);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool CalcInitialDeflectionParams(ScrewChannel screwChannel)
		{
			return veltezo.Module1.nestedPart_calcInitialDeflectionParams(this.Unmanaged(), screwChannel);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool SliceMesh()
		{
			return veltezo.Module1.nestedPart_sliceMesh(this.Unmanaged());
		}
	}

	public sealed partial class ScrewChannel
	{
		/// <summary>
		/// The channel types by the names the feature detection panel uses.
		/// </summary>
		public static class ChannelType
		{
			/// <summary>
			/// Normal holds the same value as ScrewChannelType.ImplantInterface, so comparisons
			/// with either give the same result.
			/// </summary>
			public const ScrewChannelType Normal = ScrewChannelType.ImplantInterface;
		}

		public unsafe ScrewChannelThread Thread
		{
			// Both accessors go to the native channel; the getter reads what the setter stored.
			get { return veltezo.Module1.screwChannel_thread(screwChannel()); }
			set { veltezo.Module1.screwChannel_setThread(screwChannel(), value); }
		}

		public unsafe MillBoundary[] GetAllPlaneBoundaries()
		{
			// Cast element by element from the kernel's list.
			return veltezo.Module1.screwChannel_planes(screwChannel()).ConvertAll(o => (MillBoundary)o).ToArray();
		}

		public unsafe ImplantInterfaceCorner[] GetAllCorners()
		{
			// Same list-and-cast conversion as GetAllPlaneBoundaries.
			return veltezo.Module1.screwChannel_corners(screwChannel()).ConvertAll(o => (ImplantInterfaceCorner)o).ToArray();
		}

		/// <summary>
		/// Moving the external geometry along or about the channel axis is the kernel's mesh work.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool MoveExternalGeometry(MoveMode mode, double amount)
		{
			return veltezo.Module1.screwChannel_moveExternalGeometry(this.Unmanaged(), mode, amount);
		}
	}

	public partial class MillStrategyJob
	{
		public unsafe MillTemplateJob Template
		{
			get { return veltezo.Module1.millStrategyJob_template(this.Unmanaged()); }
		}
	}

	public partial class Connector
	{
		/// <summary>
		/// A connector may be changed while its part may be.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public bool CanEdit()
		{
			// The NestedPart property is read once into a local so it is not evaluated twice.
			NestedPart part = NestedPart;
			// A deleted connector cannot be edited; one that is not deleted and has no part can
			// be, and otherwise the part's CanEdit decides.
			return !IsDeleted() && (part == null || part.CanEdit());
		}
	}

	public partial class ScrewChannelThread
	{
		public unsafe ScrewChannelThread(string name, double nominalDiameter, double coreDiameter, double pitch)
		{
			// The native thread is created first; name, nominal diameter, core diameter and pitch
			// are then set on it in that order.
			SetUnmanaged((valmebex.iRefObj*)veltezo.Module1.screwChannelThread_create());
			veltezo.Module1.screwChannelThread_keepName(this.Unmanaged(), name);
			veltezo.Module1.screwChannelThread_setNominalDiameter(this.Unmanaged(), nominalDiameter);
			veltezo.Module1.screwChannelThread_setCoreDiameter(this.Unmanaged(), coreDiameter);
			veltezo.Module1.screwChannelThread_setPitch(this.Unmanaged(), pitch);
		}
	}

	public sealed partial class ScrewChannelDataUIAccess
	{
		/// <summary>
		/// A length of the channel measured in world units: scaled by the length the transformation
		/// gives the channel's unit axis.
		/// </summary>
		private unsafe double scaled(string key, Matrix3d toWorld)
		{
			// key selects which of the channel's stored lengths is read, in the channel's own
			// units.
			double value = veltezo.Module1.screwChannel_length(mScrewChannel.screwChannel(), key);
			// A channel without a direction is treated as pointing along Z, (0, 0, 1).
			Vector3d axis = veltezo.Module1.screwChannel_direction(mScrewChannel.screwChannel()) ?? new Vector3d(0, 0, 1);
			// Without a transformation, or with a zero-length axis that cannot be normalised, the
			// unscaled value comes back.
			if (toWorld == null || axis.Length == 0)
				return value;
			// The transformed unit axis gives the scale along the channel: value 2.0 with a
			// transformation that stretches the axis to length 1.5 gives 3.0. Only stretch along
			// the axis counts, so a uniform scale and one that scales just that direction give the
			// same result.
			return value * (toWorld * axis.Normalized()).Length;
		}

		/// <summary>
		/// Each getter passes the key of the length it reports; all eight share the scaling above.
		/// </summary>
		public double GetScaledMaxDiameter(Matrix3d toWorld) => scaled("MaxDiameter", toWorld);

		public double GetScaledMinDiameter(Matrix3d toWorld) => scaled("MinDiameter", toWorld);

		public double GetScaledOccMaxDiameter(Matrix3d toWorld) => scaled("OccMaxDiameter", toWorld);

		public double GetScaledOccLength(Matrix3d toWorld) => scaled("OccLength", toWorld);

		public double GetScaledCavMaxDiameter(Matrix3d toWorld) => scaled("CavMaxDiameter", toWorld);

		public double GetScaledCavLength(Matrix3d toWorld) => scaled("CavLength", toWorld);

		public double GetScaledScrewHoleDiameter(Matrix3d toWorld) => scaled("ScrewHoleDiameter", toWorld);

		public double GetScaledScrewHoleLength(Matrix3d toWorld) => scaled("ScrewHoleLength", toWorld);
	}

	public partial class WorkingSurface
	{
		public static WorkingSurface Create()
		{
			// Created with kind "workingSurface" and not added to any part or set.
			return DomainObject.CreateNative<WorkingSurface>("workingSurface");
		}

		/// <summary>
		/// The surface's outline as a polyline: sampled by the kernel.
		/// </summary>
		public unsafe Polyline3d ToPolyline([MarshalAs(UnmanagedType.U1)] bool openCurve, double tolerance)
		{
			return veltezo.Module1.workingSurface_toPolyline(this.Unmanaged(), openCurve, tolerance);
		}
	}

	public sealed partial class SuggestBlankType
	{
		public unsafe void SetAvailableBlankTypes(BlankType[] blankTypes)
		{
			// Each setter stores one input of the suggestion on the native object;
			// GetPossibleBlankTypes and GetSuggestedBlankType read them, so the inputs should be
			// set before those calls.
			veltezo.Module1.suggestBlankType_setAvailableBlankTypes(mpSuggestBlankType, blankTypes);
		}

		public unsafe void SetSelectedParts(Part[] parts)
		{
			veltezo.Module1.suggestBlankType_setSelectedParts(mpSuggestBlankType, parts);
		}

		public unsafe void SetSelectedMachinetool(Machinetool machinetool)
		{
			veltezo.Module1.suggestBlankType_setSelectedMachinetool(mpSuggestBlankType, machinetool);
		}

		public unsafe void SetSelectedFixture(Fixture fixture, int slot)
		{
			// Fixture and slot are stored by two separate calls; the slot is set even when fixture
			// is null.
			veltezo.Module1.suggestBlankType_setSelectedFixture(mpSuggestBlankType, fixture);
			veltezo.Module1.suggestBlankType_setSelectedSlot(mpSuggestBlankType, slot);
		}

		// Which blank types fit the parts is the kernel's suggestion.

		public unsafe BlankType[] GetPossibleBlankTypes()
		{
			return veltezo.Module1.suggestBlankType_getPossibleBlankTypes(this.mpSuggestBlankType);
		}

		public unsafe BlankType GetSuggestedBlankType()
		{
			return veltezo.Module1.suggestBlankType_getSuggestedBlankType(this.mpSuggestBlankType);
		}
	}

	public sealed partial class SuggestPartPositions
	{
		public unsafe void SetSelectedBlankType(BlankType blankType)
		{
			// Inputs stored here are read by ApplyMoveToBlankCenter and ApplyZPosSuggestion, so
			// they should be set first.
			veltezo.Module1.suggestPartPositions_setSelectedBlankType(mpSuggestPartPositions, blankType);
		}

		public unsafe void SetSelectedScaleInfo(double x, double y, double z)
		{
			// The three scale values are packed into one Vector3d for the kernel.
			veltezo.Module1.suggestPartPositions_setSelectedScaleInfo(mpSuggestPartPositions, new Vector3d(x, y, z));
		}

		public unsafe void SetSelectedParts(NestedPart[] parts)
		{
			veltezo.Module1.suggestPartPositions_setSelectedParts(mpSuggestPartPositions, parts);
		}

		// The positions are the kernel's suggestion.

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool ApplyMoveToBlankCenter(Matrix3d view)
		{
			return veltezo.Module1.suggestPartPositions_applyMoveToBlankCenter(this.mpSuggestPartPositions, view);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool ApplyZPosSuggestion()
		{
			return veltezo.Module1.suggestPartPositions_applyZPosSuggestion(this.mpSuggestPartPositions);
		}
	}

	public sealed partial class SuggestConnectors
	{
		/// <summary>
		/// Deletes every connector of the parts.
		/// </summary>
		public unsafe void DelAllConnectors(BlankModel blank, NestedPart[] parts)
		{
			// A null array returns at once; null entries inside it are skipped.
			if (parts == null)
				return;
			foreach (NestedPart part in parts)
			{
				if (part == null)
					continue;
				// Each connector GetConnectors lists is removed through part_removeConnectors on
				// that part's native object.
				foreach (Connector connector in part.GetConnectors())
					veltezo.Module1.part_removeConnectors(part.Unmanaged(), connector);
			}
		}

		/// <summary>
		/// Placing connectors is the kernel's.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool SetAllConnectors(BlankModel blank, NestedPart[] parts, SuggestConnectorsParams parameters, List<ConnectorGenerationProfile> profiles)
		{
			return veltezo.Module1.suggestConnectors_setAllConnectors(this.mpSuggestConnectors, blank, parts, parameters, profiles);
		}
	}

	public sealed partial class SuggestSupportStructure
	{
		/// <summary>
		/// Placing support structures is the kernel's.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool SetSupportStructures(BlankModel blank, NestedPart[] parts, SLMSupportStructureParams parameters, List<SLMSupportStructureGenerationProfile> profiles)
		{
			return veltezo.Module1.suggestSupportStructure_setSupportStructures(this.mpSuggestSupportStructure, blank, parts, parameters, profiles);
		}
	}

	// The interaction controls: each keeps the objects it works on with its native control.

	public sealed partial class ScrewChannelEditControl
	{
		public unsafe ScrewChannelEditControl(NestedPart part, ScrewChannel screwChannel, Sylenix.Graphics.Scene scene)
		{
			// The native control is created first; part, channel and scene are then set on it in
			// this order.
			mpControl = (veltezo.screwChannelEditControl*)veltezo.Module1.screwChannelEditControl_create();
			veltezo.Module1.screwChannelEditControl_setNestedPart(mpControl, part);
			veltezo.Module1.screwChannelEditControl_setScrewChannel(mpControl, screwChannel);
			veltezo.Module1.screwChannelEditControl_setScene(mpControl, scene);
		}
	}

	public sealed partial class WorkingSurfaceEditControl
	{
		public unsafe WorkingSurfaceEditControl(WorkingSurface surface, Sylenix.Graphics.Scene scene, NestedPart part)
		{
			mpControl = (veltezo.workingSurfaceEditControl*)veltezo.Module1.workingSurfaceEditControl_create();
			veltezo.Module1.workingSurfaceEditControl_setSurface(mpControl, surface);
			veltezo.Module1.workingSurfaceEditControl_setScene(mpControl, scene);
			veltezo.Module1.workingSurfaceEditControl_setNestedPart(mpControl, part);
		}

		/// <summary>
		/// Runs the three-argument constructor first, so the curve is set on a control that already
		/// has its surface, scene and part.
		/// </summary>
		public unsafe WorkingSurfaceEditControl(WorkingSurface surface, Sylenix.Graphics.Scene scene, NestedPart part, DomainObject curve) : this(surface, scene, part)
		{
			veltezo.Module1.workingSurfaceEditControl_setCurve(mpControl, curve);
		}
	}

	public sealed partial class PreplineEditControl
	{
		public unsafe PreplineEditControl(NestedPart part, PrepLine prepLine, Sylenix.Graphics.Scene scene)
		{
			// Created, then given its part, prep line and scene in that order.
			mpControl = (veltezo.preplineEditControl*)veltezo.Module1.preplineEditControl_create();
			veltezo.Module1.preplineEditControl_setNestedPart(mpControl, part);
			veltezo.Module1.preplineEditControl_setPrepLine(mpControl, prepLine);
			veltezo.Module1.preplineEditControl_setScene(mpControl, scene);
		}
	}

	public sealed partial class BarSetControl
	{
		public unsafe BarSetControl(NestedPart part, Sylenix.Graphics.Scene scene)
		{
			// Created, then given its part and scene.
			mpControl = (veltezo.barSetControl*)veltezo.Module1.barSetControl_create();
			veltezo.Module1.barSetControl_setNestedPart(mpControl, part);
			veltezo.Module1.barSetControl_setScene(mpControl, scene);
		}
	}

	public sealed partial class BuccalDirSetControl
	{
		public unsafe BuccalDirSetControl(NestedPart part, Sylenix.Graphics.Scene scene)
		{
			mpControl = (veltezo.buccalDirSetControl*)veltezo.Module1.buccalDirSetControl_create();
			veltezo.Module1.buccalDirSetControl_setNestedPart(mpControl, part);
			veltezo.Module1.buccalDirSetControl_setScene(mpControl, scene);
		}
	}

	public sealed partial class ConnectorMoveControl
	{
		public unsafe ConnectorMoveControl(Connector connector, Sylenix.Graphics.Scene scene)
		{
			// The connector is set before the scene on the newly created native control.
			mpControl = (fmdental.connectorMoveControl*)veltezo.Module1.connectorMoveControl_create();
			veltezo.Module1.connectorMoveControl_setConnector(mpControl, connector);
			veltezo.Module1.connectorMoveControl_setScene(mpControl, scene);
		}
	}

	public sealed partial class ConnectorSetManualControl
	{
		public unsafe ConnectorSetManualControl(Sylenix.Graphics.Scene scene)
		{
			// Only the scene is set here; the connector comes later through SetConnectorManual.
			mpControl = (fmdental.connectorSetManualControl*)veltezo.Module1.connectorSetManualControl_create();
			veltezo.Module1.connectorSetManualControl_setScene(mpControl, scene);
		}

		/// <summary>
		/// Picking the connector's ends on the mesh under the cursor is the kernel's.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool SetConnectorManual(uint x, uint y, uint selSize)
		{
			// x, y and selSize pass unchanged to the kernel; the bool is its result.
			return veltezo.Module1.connectorSetManualControl_setConnectorManual(this.mpControl, x, y, selSize);
		}
	}
}
