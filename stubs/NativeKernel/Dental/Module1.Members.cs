/*
 * Stand-in for the native kernel: the functions behind the Sylenix.Dental wrapper members whose
 * work is more than keeping one value (transactions of property objects, presentations kept per
 * scene, created objects with their values, catalogue lists, parts' placement with centring on the
 * blank and a plain nesting into the blank from the parts' and the blank's boxes), and the kernel's
 * own failure answers for what only it computes (blank codes, name rules, projections,
 * optimisations, slicing). Own code over NativeKernel and DentalKernel, beside the generated
 * Module1.Dental.cs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Sylenix.Dental;
using Sylenix.Geo;
using Sylenix.Utils;

namespace veltezo
{
	public unsafe static partial class Module1
	{
		// objects and property objects

		public static void* domainObject_create(string kind) => DentalKernel.New(kind);

		public static void properties_copy(void* dst, void* src) => NativeKernel.Copy(dst, src);

		/// <summary>
		/// The user's properties of a part: a property object made with the part's first request.
		/// </summary>
		public static Properties part_userProperties(void* p)
		{
			Properties props = DentalKernel.Get<Properties>(p, "UserProperties");
			if (props == null && p != null)
				NativeKernel.Set(p, "UserProperties", props = DomainObject.CreateNative<Properties>("userProperties"));
			return props;
		}

		/// <summary>
		/// Keeps the values as they are now, so that properties_rollbackTransaction can restore them.
		/// </summary>
		public static void properties_startTransaction(void* p)
		{
			if (p == null)
				return;
			Dictionary<string, object> saved = new Dictionary<string, object>();
			foreach (string key in NativeKernel.Keys(p))
			{
				if (key != "transaction")
					saved[key] = NativeKernel.Get<object>(p, key);
			}
			NativeKernel.Set(p, "transaction", saved);
		}

		public static void properties_commitTransaction(void* p)
		{
			if (p != null)
				NativeKernel.Remove(p, "transaction");
		}

		/// <summary>
		/// Restores the values kept by properties_startTransaction; each restored value is reported as changed.
		/// </summary>
		public static void properties_rollbackTransaction(void* p)
		{
			Dictionary<string, object> saved = p == null ? null : NativeKernel.Get<Dictionary<string, object>>(p, "transaction", null);
			if (saved == null)
				return;
			NativeKernel.Remove(p, "transaction");
			foreach (string key in new List<string>(NativeKernel.Keys(p)))
			{
				if (!saved.ContainsKey(key))
					NativeKernel.Remove(p, key);
			}
			foreach (KeyValuePair<string, object> entry in saved)
			{
				if (!Equals(NativeKernel.Get<object>(p, entry.Key), entry.Value))
					DentalKernel.Set(p, entry.Key, entry.Value);
			}
		}

		/// <summary>
		/// Sets the disabled flag of the property's info.
		/// </summary>
		public static void properties_setPropertyDisabled(void* p, string n, bool disabled)
		{
			IntPtr info = p == null ? IntPtr.Zero : NativeKernel.Get(p, "info:" + n, IntPtr.Zero);
			if (info != IntPtr.Zero)
				NativeKernel.Set((void*)info, "isDisabled", disabled);
		}

		// presentations of a scene, one per domain object

		public static Presentation modelScene_presentation(void* scene, void* obj) => NativeKernel.Get<Presentation>(scene, "presentation:" + ((IntPtr)obj).ToInt64(), null);

		public static void modelScene_setPresentation(void* scene, void* obj, Presentation presentation) => NativeKernel.Set(scene, "presentation:" + ((IntPtr)obj).ToInt64(), presentation);

		// fixture types: per slot values

		public static FixtureSlotInfo fixtureType_slotInfo(void* p, uint index) => DentalKernel.Item<FixtureSlotInfo>(p, "slotInfos", (int)index);

		public static string fixtureType_slotThumbnailFile(void* p, int slot) => DentalKernel.Get<string>(p, "SlotThumbnailFile" + slot);

		public static Matrix3d fixtureType_slotToFixture(void* p, uint slot) => matrix(CatalogueDatabase.Text(p, "SlotToFixture" + slot));

		public static void fixtureType_setSlotAdjustments(void* p, Dictionary<int, SlotAdjust> adjustments) => DentalKernel.Set(p, "SlotAdjustments", adjustments);

		// catalogues: the list "items" of the one set object of a kind

		private static List<object> items(string set) => catalogue(set);

		public static List<object> blankGeometrySet_items() => items("blankGeometrySet");
		public static List<object> lsMachineTypeSet_items() => items("lsMachineTypeSet");
		public static List<object> machinetoolSet_items() => items("machinetoolSet");
		public static List<object> materialSet_items() => items("materialSet");
		public static List<object> millStrategyProfileSet_items() => items("millStrategyProfileSet");
		public static List<object> partInformationSet_items() => items("partInformationSet");
		public static List<object> toolSet_items() => items("toolSet");
		public static List<object> userPartTypeSet_items() => items("userPartTypeSet");

		public static SLMSupportStructureParams slmSupportStructures_defaultParams() => defaultParams<SLMSupportStructureParams>("slmSupportStructures");
		public static void slmSupportStructures_setDefaultParams(SLMSupportStructureParams p) => DentalKernel.Set(DentalKernel.Singleton("slmSupportStructures"), "DefaultParams", p);
		public static LabeledTagParams labeledTags_defaultParams() => defaultParams<LabeledTagParams>("labeledTags");
		public static void labeledTags_setDefaultParams(LabeledTagParams p) => DentalKernel.Set(DentalKernel.Singleton("labeledTags"), "DefaultParams", p);

		// blanks

		public static void blank_addAdditionalData(void* p, string key, string value) => DentalKernel.Set(p, "additionalData:" + key, value);

		/// <summary>
		/// The blank code rules are the kernel's: no name asks for them.
		/// </summary>
		public static bool blank_nameValidationRequired(string blankName) => false;

		/// <summary>
		/// The scale factors coded into the blank codes (axis 0..2) are decoded by the kernel: failure.
		/// </summary>
		public static double blank_scaleFactorFromBlankCodes(string code, string name, int axis) => NativeKernel.Fail;

		public static void blankColorScheme_insertLayer(void* p, BlankColorSchemeLayer layer, int index)
		{
			List<object> layers = NativeKernel.List(p, "layers");
			if (index < 0 || index > layers.Count)
				return;
			layers.Insert(index, layer);
			DentalKernel.Raise(p, "raise_ObjectAdded", layer);
		}

		public static void millStrategyProfile_copy(void* dst, void* src) => NativeKernel.Copy(dst, src);

		/// <summary>
		/// Drops the entries whose part file no longer exists.
		/// </summary>
		public static void partStatusManager_removeAllInvalidReferences(void* p)
		{
			if (p != null)
				NativeKernel.List(p, "items").RemoveAll(i => !System.IO.File.Exists(DentalKernel.Get<string>(((Sylenix.Utils.WrappedUnmanaged)i).Unmanaged(), "FileName")));
		}

		// objects created on a part, with their values

		public static void connector_init(void* c, NestedPart part, BlankModel blankModel, Point3d anchorPos, Point3d endPos, bool userDefined, double diameter, double angle, double width, double millingCutPercentage, double millingCutObjectDist, bool blankDependent)
		{
			NativeKernel.Set(c, "NestedPart", part);
			NativeKernel.Set(c, "BlankModel", blankModel);
			NativeKernel.Set(c, "AnchorPos", anchorPos);
			NativeKernel.Set(c, "EndPos", endPos);
			NativeKernel.Set(c, "UserDefined", userDefined);
			NativeKernel.Set(c, "Diameter", diameter);
			NativeKernel.Set(c, "Angle", angle);
			NativeKernel.Set(c, "Width", width);
			NativeKernel.Set(c, "MillingCutPercentage", millingCutPercentage);
			NativeKernel.Set(c, "MillingCutObjectDist", millingCutObjectDist);
			NativeKernel.Set(c, "BlankDependent", blankDependent);
		}

		public static void partTag_init(void* t, NestedPart part, Mesh3d outline, string text, object fontType, double textHeight, bool outlineClosed, bool occlusal)
		{
			NativeKernel.Set(t, "NestedPart", part);
			NativeKernel.Set(t, "Outline", outline);
			NativeKernel.Set(t, "Text", text);
			NativeKernel.Set(t, "FontType", fontType);
			NativeKernel.Set(t, "TextHeight", textHeight);
			NativeKernel.Set(t, "OutlineClosed", outlineClosed);
			NativeKernel.Set(t, "Occlusal", occlusal);
		}

		public static void sinterFrame_init(void* f, NestedPart part, SinterFrameSide side, double wallHeight, bool wallTopAlignPart, double wallTopOffset, double wallCenterOffset, double wallThickness, double baseThickness, double baseExtendedWidth, double supportPlateThickness, bool addBaseConnectors)
		{
			NativeKernel.Set(f, "NestedPart", part);
			NativeKernel.Set(f, "Side", side);
			NativeKernel.Set(f, "WallHeight", wallHeight);
			NativeKernel.Set(f, "WallTopAlignPart", wallTopAlignPart);
			NativeKernel.Set(f, "WallTopOffset", wallTopOffset);
			NativeKernel.Set(f, "WallCenterOffset", wallCenterOffset);
			NativeKernel.Set(f, "WallThickness", wallThickness);
			NativeKernel.Set(f, "BaseThickness", baseThickness);
			NativeKernel.Set(f, "BaseExtendedWidth", baseExtendedWidth);
			NativeKernel.Set(f, "SupportPlateThickness", supportPlateThickness);
			NativeKernel.Set(f, "AddBaseConnectors", addBaseConnectors);
		}

		/// <summary>
		/// The part's sinter frame, reported to its observers as added.
		/// </summary>
		public static void nestedPart_addSinterFrame(void* p, SinterFrame frame)
		{
			DentalKernel.Set(p, "SFrame", frame);
			DentalKernel.Raise(p, "raise_ObjectAdded", frame);
		}

		public static double screwChannel_length(void* p, string key) => DentalKernel.Get<double>(p, key);

		public static Vector3d screwChannel_direction(void* p) => DentalKernel.Get<Vector3d>(p, "Direction");
	}
}

namespace veltezo
{
	/// <summary>
	/// Mill strategies and their profiles keep their values like Properties: the value of n under
	/// n, its overwrite under "overwrite:" + n, its info under "info:" + n.
	/// </summary>
	public unsafe static partial class Module1
	{
		public static Dictionary<string, object> millStrategyProfile_overwrites(void* p)
		{
			Dictionary<string, object> values = new Dictionary<string, object>();
			foreach (string key in NativeKernel.Keys(p))
			{
				if (key.StartsWith("overwrite:"))
					values[key.Substring(10)] = NativeKernel.Get<object>(p, key);
			}
			return values;
		}

		public static string[] millStrategy_propertyNames(void* p)
		{
			List<string> names = new List<string>();
			foreach (string key in NativeKernel.Keys(p))
			{
				if (key.StartsWith("info:"))
					names.Add(key.Substring(5));
			}
			return names.ToArray();
		}

		public static fmdental.propertyInfo* millStrategy_propertyInfo(void* p, string n) => p == null ? null : (fmdental.propertyInfo*)NativeKernel.Get(p, "info:" + n, IntPtr.Zero);

		public static object millStrategy_value(void* p, string n, bool overwrite)
		{
			if (overwrite && NativeKernel.Has(p, "overwrite:" + n))
				return NativeKernel.Get<object>(p, "overwrite:" + n);
			return DentalKernel.Get<object>(p, n);
		}

		public static void millStrategy_setValue(void* p, string n, object o, bool overwrite) => DentalKernel.Set(p, overwrite ? "overwrite:" + n : n, o);

		/// <summary>
		/// True when the password is the strategy's Password as its catalogue entry writes it.
		/// </summary>
		public static bool millStrategy_checkPassword(void* p, string password) => p != null && CatalogueDatabase.Text(p, "Password") == password;

		/// <summary>
		/// True when no overwritten value differs from the base profile's.
		/// </summary>
		public static bool millStrategy_overwritesEqual(void* p, void* baseProfile)
		{
			foreach (string key in NativeKernel.Keys(p))
			{
				if (key.StartsWith("overwrite:") && !Equals(NativeKernel.Get<object>(p, key), NativeKernel.Get<object>(baseProfile, key)))
					return false;
			}
			return true;
		}
	}
}

namespace veltezo
{
	public unsafe static partial class Module1
	{
		/// <summary>
		/// A channel of one diameter: its maximum and minimum radius are the same.
		/// </summary>
		public static bool screwChannel_isSingleDiameter(void* p) => global::Module1.ajhd((screwChannel*)p, false) == global::Module1.ajhe((screwChannel*)p, false, false);
	}
}

namespace veltezo
{
	public unsafe static partial class Module1
	{
		/// <summary>
		/// The undo manager's recorder: called with (object, key, old value, new value) of every value set.
		/// </summary>
		public static void undoManager_attachRecorder(Action<IntPtr, string, object, object> recorder) => DentalKernel.Changed += recorder;

		public static void undoManager_detachRecorder(Action<IntPtr, string, object, object> recorder) => DentalKernel.Changed -= recorder;

		public static void undoManager_restoreValue(void* obj, string key, object value) => DentalKernel.Set(obj, key, value);

		public static void domainModel_moveBlankmodelTo(void* model, BlankModel blankModel, uint index)
		{
			List<object> l = domainModel_blankmodels(model);
			if (!l.Remove(blankModel))
				return;
			l.Insert((int)Math.Min(index, (uint)l.Count), blankModel);
			DentalKernel.Raise(model, "raise_FieldChanged", "Blankmodels");
		}
	}
}

namespace veltezo
{
	/// <summary>
	/// What only the kernel computes or reads (case codes, projections onto the mesh, inclination
	/// and screw channel optimisation, slicing, suggestions, remaining geometry, the database's
	/// next generation): the kernel's failure answer, so the program shows its own error path.
	/// </summary>
	public unsafe static partial class Module1
	{
		public static bool blankTypeSet_getExternalTypeCodeFromCaseCode(void* p, string caseCode, ref string typeCode) => false;
		public static bool blankTypeSet_getExternalIdCodeFromCaseCode(void* p, string caseCode, ref string idCode) => false;
		public static ModelDatabase modelDatabaseManager_getNextGenModelDatabase(void* p, BlankModel blankModel) => null;
		public static bool modelDatabaseManager_updateModelDatabase(void* p, string filename) => false;
		public static bool partSaver_doSave(void* p, string filePath) => false;
		public static bool autoUDAs_calculate(void* p, NestedPart part, Matrix3d partToWorld, Matrix3d worldToObject) => false;
		public static bool blankModel_canCreateRemainigGeo(void* p) => false;
		public static BlankModel blankModel_createRemainGeoModel(void* p, string generationName) => null;
		public static PrepLine nestedPart_createProjectedPrepLine(void* p, Vector3d direction, Polyline3d polyline, PrepLineType type, bool closed, bool freeHand) => null;
		public static bool nestedPart_modifyProjectedPrepLine(void* p, Vector3d direction, Polyline3d polyline, PrepLine prepLine) => false;
		public static bool nestedPart_modifyFeatureCurve(void* p, Vector3d direction, Polyline3d polyline, FeatureCurve featureCurve) => false;
		public static bool nestedPart_modifyProjectedFeatureCurve(void* p, Vector3d direction, Polyline3d polyline, FeatureCurve featureCurve) => false;
		public static bool nestedPart_optimizeInclinationsFor(void* p, Vector3d axis) => false;
		public static bool nestedPart_minimizeAnglesWithRotationZ(void* p, double angleLimit) => false;
		public static bool nestedPart_minimizeRequiredHeight(void* p) => false;
		public static bool nestedPart_getSurfacePoint(void* p, Point3d rayOrigin, Vector3d rayDirection, out Point3d point)
		{
			point = new Point3d(0, 0, 0);
			return false;
		}
		public static bool nestedPart_resetScrewChannel(void* p, ScrewChannel screwChannel) => false;
		public static bool nestedPart_straightScrewChannel(void* p, ScrewChannel screwChannel) => false;
		public static bool nestedPart_maxDeflectionAngle(void* p, ScrewChannel screwChannel) => false;
		public static bool nestedPart_screwChannelByDeflectionParams(void* p, ScrewChannel screwChannel) => false;
		public static bool nestedPart_mergeScrewChannels(void* p, List<ScrewChannel> screwChannels) => false;
		public static bool nestedPart_invertScrewChannelDirection(void* p, List<ScrewChannel> screwChannels) => false;
		public static bool nestedPart_separateScrewChannel(void* p, List<ScrewChannel> screwChannels) => false;
		public static bool nestedPart_calcInitialDeflectionParams(void* p, ScrewChannel screwChannel) => false;
		public static bool nestedPart_sliceMesh(void* p) => false;
		public static bool screwChannel_moveExternalGeometry(void* p, ScrewChannel.MoveMode mode, double amount) => false;
		public static Polyline3d workingSurface_toPolyline(void* p, bool openCurve, double tolerance) => null;
		public static BlankType[] suggestBlankType_getPossibleBlankTypes(void* p) => null;
		public static BlankType suggestBlankType_getSuggestedBlankType(void* p) => null;
		public static bool suggestPartPositions_applyZPosSuggestion(void* p) => false;
		public static bool suggestConnectors_setAllConnectors(void* p, BlankModel blank, NestedPart[] parts, SuggestConnectorsParams parameters, List<ConnectorGenerationProfile> profiles) => false;
		public static bool suggestSupportStructure_setSupportStructures(void* p, BlankModel blank, NestedPart[] parts, SLMSupportStructureParams parameters, List<SLMSupportStructureGenerationProfile> profiles) => false;
		public static bool connectorSetManualControl_setConnectorManual(void* p, uint x, uint y, uint selSize) => false;
	}
}

namespace veltezo
{
	/// <summary>
	/// Parts and their placement: a part keeps its mesh file (read as STL), its file name and
	/// folder, its base transformation and occlusal insertion direction; a nested part places the
	/// part into the world by its nesting and tilt transformations.
	/// </summary>
	public unsafe static partial class Module1
	{
		public static bool part_load(void* p, string fileName)
		{
			NativeKernel.Set(p, "FileName", fileName);
			NativeKernel.Set(p, "ModelFilename", System.IO.Path.GetFileName(fileName));
			NativeKernel.Set(p, "ModelPath", System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(fileName)) + System.IO.Path.DirectorySeparatorChar);
			Mesh3d mesh = null;
			try
			{
				mesh = MeshLoader.Load(fileName, 0.01);
			}
			catch (Exception e) when (e is System.IO.IOException || e is UnauthorizedAccessException || e is FormatException)
			{
			}
			NativeKernel.Set(p, "Mesh", mesh);
			return mesh != null;
		}

		public static string part_modelFilename(void* p) => DentalKernel.Get<string>(p, "ModelFilename");

		public static string part_modelPath(void* p) => DentalKernel.Get<string>(p, "ModelPath");

		/// <summary>
		/// A new nested part starts at the identity placement, its part untransformed.
		/// </summary>
		public static void nestedPart_place(void* p)
		{
			NativeKernel.Set(p, "NestingTransformation", new Matrix3d());
			NativeKernel.Set(p, "TiltTransformation", new Matrix3d());
			void* part = partOf(p);
			if (part != null && DentalKernel.Get<Matrix3d>(part, "BaseTransformation") == null)
				NativeKernel.Set(part, "BaseTransformation", new Matrix3d());
			if (part != null && DentalKernel.Get<Vector3d>(part, "OcclusalInsertionDirection") == null)
				NativeKernel.Set(part, "OcclusalInsertionDirection", new Vector3d(0, 0, 0));
		}

		private static void* partOf(void* nestedPart)
		{
			Part part = DentalKernel.Get<Part>(nestedPart, "Part");
			return part == null ? null : part.Unmanaged();
		}

		private static Matrix3d orIdentity(Matrix3d m) => m ?? new Matrix3d();

		/// <summary>
		/// Part space to nested part space: the part's base transformation.
		/// </summary>
		public static Matrix3d nestedPart_partToNestedPartTransformation(void* p)
		{
			void* part = partOf(p);
			return orIdentity(part == null ? null : DentalKernel.Get<Matrix3d>(part, "BaseTransformation"));
		}

		/// <summary>
		/// Nested part space to world: the nesting transformation after the tilt.
		/// </summary>
		public static Matrix3d nestedPart_nestedPartToWorldTransformation(void* p) => orIdentity(DentalKernel.Get<Matrix3d>(p, "NestingTransformation")) * orIdentity(DentalKernel.Get<Matrix3d>(p, "TiltTransformation"));

		public static Matrix3d nestedPart_partToWorldTransformation(void* p) => nestedPart_nestedPartToWorldTransformation(p) * nestedPart_partToNestedPartTransformation(p);

		/// <summary>
		/// The box of the part's mesh placed into the world; null without a mesh.
		/// </summary>
		public static BoundingBox3d nestedPart_boundingBox(void* p)
		{
			void* part = partOf(p);
			Mesh3d mesh = part == null ? null : DentalKernel.Get<Mesh3d>(part, "Mesh");
			if (mesh == null || mesh.Empty)
				return null;
			BoundingBox3d box = new BoundingBox3d();
			foreach (Point3d[] patch in mesh.Patches)
			{
				foreach (Point3d c in patch)
					box.Grow(c);
			}
			return nestedPart_partToWorldTransformation(p) * box;
		}

		/// <summary>
		/// Turns the part by 180 degrees about the world Z axis through the centre of its box.
		/// </summary>
		public static void nestedPart_rotate180(void* p)
		{
			BoundingBox3d box = nestedPart_boundingBox(p);
			Point3d c = box == null ? new Point3d(0, 0, 0) : box.Center;
			Matrix3d turn = Matrix3d.FromAxes(new Vector3d(-1, 0, 0), new Vector3d(0, -1, 0), new Vector3d(0, 0, 1), new Point3d(2 * c.X, 2 * c.Y, 0));
			DentalKernel.Set(p, "TiltTransformation", turn * orIdentity(DentalKernel.Get<Matrix3d>(p, "TiltTransformation")));
		}

		public static void nestedPart_resetTilting(void* p) => DentalKernel.Set(p, "TiltTransformation", new Matrix3d());

		/// <summary>
		/// Moves the selected parts in the blank plane (world XY) so that the centre of their common
		/// box, taken in the frame the view matrix turns into the world, lies on the centre of the
		/// selected blank type's box. Each nesting transformation is set, so the move is undoable.
		/// </summary>
		public static bool suggestPartPositions_applyMoveToBlankCenter(void* p, Matrix3d view)
		{
			NestedPart[] parts = NativeKernel.Get<NestedPart[]>(p, "SelectedParts") ?? new NestedPart[0];
			BoundingBox3d blank = blankType_boundingBox(NativeKernel.Get<BlankType>(p, "SelectedBlankType"));
			Matrix3d toView = view.Inverse();
			BoundingBox3d box = new BoundingBox3d();
			foreach (NestedPart np in parts)
				box.Grow(toView * nestedPart_boundingBox(np.Unmanaged()));
			if (blank == null || box.IsEmpty)
				return false;
			Vector3d move = view * (toView * blank.Center - box.Center);
			Matrix3d shift = Matrix3d.FromAxes(new Vector3d(1, 0, 0), new Vector3d(0, 1, 0), new Vector3d(0, 0, 1), new Point3d(move.X, move.Y, 0));
			foreach (NestedPart np in parts)
				DentalKernel.Set(np.Unmanaged(), "NestingTransformation", shift * orIdentity(DentalKernel.Get<Matrix3d>(np.Unmanaged(), "NestingTransformation")));
			return true;
		}

		/// <summary>
		/// The plain nesting into the module's blank, from the boxes: the parts' footprints in the
		/// blank plane go side by side in rows, deepest first, a gap apart and inside the blank's
		/// outline (a disc's circle, a block's rectangle), each moved by its nesting transformation
		/// (undoable). The blank model's parts not handed in keep their place and the rows go
		/// around them, with or without onlyNewParts; deleted parts are left out. Reports Started,
		/// then the result and Ended, or a message and Failure when not all parts fit; true when
		/// all were placed.
		/// </summary>
		public static bool autonestingModule_nestParts(void* p, NestedPart[] parts, NestingLocation location, bool resetPlacement, bool onlyNewParts)
		{
			const double gap = 1.0;
			DentalKernel.Raise(p, "raise_NestingStatusChanged", NestingStatus.Started);
			BlankModel blankModel = NativeKernel.Get<BlankModel>(p, "BlankModel", null);
			Blank blank = blankModel == null ? null : blankModel_blank(blankModel.Unmanaged());
			BlankType type = blank == null ? null : blank_type(blank.Unmanaged());
			BoundingBox3d outline = blankType_boundingBox(type);
			bool disc = outline != null && DentalKernel.Get<double>(DentalKernel.Get<BlankGeometry>(type.Unmanaged(), "Geom").Unmanaged(), "Diameter") > 0;
			List<NestedPart> toPlace = (parts ?? new NestedPart[0]).Where(np => np != null && !nestedPart_deleted(np.Unmanaged())).Distinct()
				.OrderByDescending(np => nestedPart_boundingBox(np.Unmanaged())?.Depth ?? 0).ToList();
			List<BoundingBox3d> taken = new List<BoundingBox3d>();
			if (blankModel != null)
				taken.AddRange(blankModel_parts(blankModel.Unmanaged()).OfType<NestedPart>().Where(np => !toPlace.Contains(np) && !nestedPart_deleted(np.Unmanaged()))
					.Select(np => nestedPart_boundingBox(np.Unmanaged())).Where(b => b != null));
			int placed = 0;
			double area = 0, y = outline == null ? 0 : outline.Minimum.Y + gap, depth = -1, x = double.MinValue;
			foreach (NestedPart np in toPlace)
			{
				BoundingBox3d box = outline == null ? null : nestedPart_boundingBox(np.Unmanaged());
				while (box != null)
				{
					if (depth < 0)
						depth = box.Depth;
					// the row's span along X inside the outline: a chord of the disc where it is narrowest
					double cx = (outline.Minimum.X + outline.Maximum.X) / 2, r = outline.Width / 2 - gap;
					double dy = Math.Max(Math.Abs(y - (outline.Minimum.Y + outline.Maximum.Y) / 2), Math.Abs(y + depth - (outline.Minimum.Y + outline.Maximum.Y) / 2));
					double half = !disc ? r : dy < r ? Math.Sqrt(r * r - dy * dy) : -1;
					x = Math.Max(x, cx - half);
					BoundingBox3d hit = taken.FirstOrDefault(t => t.Minimum.X < x + box.Width + gap && t.Maximum.X + gap > x && t.Minimum.Y < y + box.Depth + gap && t.Maximum.Y + gap > y);
					if (hit != null)
						x = hit.Maximum.X + gap;
					else if (x + box.Width <= cx + half && y + depth <= outline.Maximum.Y - gap)
					{
						Matrix3d shift = Matrix3d.FromAxes(new Vector3d(1, 0, 0), new Vector3d(0, 1, 0), new Vector3d(0, 0, 1), new Point3d(x - box.Minimum.X, y - box.Minimum.Y, 0));
						DentalKernel.Set(np.Unmanaged(), "NestingTransformation", shift * orIdentity(DentalKernel.Get<Matrix3d>(np.Unmanaged(), "NestingTransformation")));
						taken.Add(new BoundingBox3d(new Point3d(x, y, 0), new Point3d(x + box.Width, y + box.Depth, 0)));
						x += box.Width + gap;
						area += box.Width * box.Depth;
						placed++;
						box = null;
					}
					else
					{
						// the next row; the part stays where it is when no row is left
						y += depth + gap;
						depth = box.Depth;
						x = double.MinValue;
						if (y + depth > outline.Maximum.Y - gap)
							box = null;
					}
				}
			}
			if (outline == null || placed < toPlace.Count)
			{
				DentalKernel.Raise(p, "raise_NestingMessageOutput", (toPlace.Count - placed) + " of " + toPlace.Count + " part(s) do not fit into the blank.");
				DentalKernel.Raise(p, "raise_NestingStatusChanged", NestingStatus.Failure);
				return false;
			}
			DentalKernel.Raise(p, "raise_NestingResultOutput", disc ? Math.PI * outline.Width * outline.Width / 4 : outline.Width * outline.Depth, area, placed);
			DentalKernel.Raise(p, "raise_NestingStatusChanged", NestingStatus.Ended);
			return true;
		}
	}
}
