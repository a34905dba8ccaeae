/*
 * Wraps the database's catalogue objects around native pointers, reading and writing each value
 * through Module1 by its property name. Set lists come from DatabaseObjects.All, which collects
 * the native objects of the type's name, wraps each by its native class and drops those that do
 * not wrap as the requested type. Links to groups and profiles store an ID text that is resolved
 * with DbFind. Observer-holding classes keep the native observer pointer from AddObserver and
 * later hand it back to RemoveObserver.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using Sylenix.DentalBase;
using Sylenix.Geo;

namespace Sylenix.DentalDB
{
	// The catalogue objects of the database: constructors over a native object, names, group
	// links and the sets' lists.

	public sealed partial class Material
	{
		/// <summary>
		/// DatabaseObjects.Wrap creates wrappers by reflection with a single IntPtr argument and
		/// includes non-public constructors. Constructors of this shape, like this one, are what
		/// let Wrap build the object.
		/// </summary>
		internal unsafe Material(IntPtr p) : base((fmdental.propertyObject*)p)
		{
		}

		/// <summary>
		/// Casts the pointer from Unmanaged to the native material type that the helpers below pass
		/// to Module1.
		/// </summary>
		private unsafe mellanor.material* material() => (mellanor.material*)this.Unmanaged();

		/// <summary>
		/// Each helper moves one named value of the native material. The string is the native
		/// property name, so changing it changes which value is read or written.
		/// </summary>
		private unsafe void SetScalingRequiredNative(bool value) => global::Module1.SetObjectValue(material(), "ScalingRequired", value);
		private unsafe double GetDefaultScaleXNative() => global::Module1.GetObjectValue<double>(material(), "DefaultScaleX");
		private unsafe void SetDefaultScaleXNative(double value) => global::Module1.SetObjectValue(material(), "DefaultScaleX", value);
		private unsafe double GetDefaultScaleYNative() => global::Module1.GetObjectValue<double>(material(), "DefaultScaleY");
		private unsafe void SetDefaultScaleYNative(double value) => global::Module1.SetObjectValue(material(), "DefaultScaleY", value);
		private unsafe double GetDefaultScaleZNative() => global::Module1.GetObjectValue<double>(material(), "DefaultScaleZ");
		private unsafe void SetDefaultScaleZNative(double value) => global::Module1.SetObjectValue(material(), "DefaultScaleZ", value);
		private unsafe void SetScalingFixNative(bool value) => global::Module1.SetObjectValue(material(), "ScalingFix", value);
		private unsafe void SetToolpathLengthFactorNative(double value) => global::Module1.SetObjectValue(material(), "ToolpathLengthFactor", value);

		/// <summary>
		/// The material group (a material) this material belongs to; null when none.
		/// </summary>
		public unsafe Material BelongsToGroup => DatabaseObjects.Wrap(global::Module1.DbFind("Material", global::Module1.GetObjectText(material(), "BelongsToGroup"))) as Material;
	}

	public sealed partial class MaterialSet
	{
		private void DeleteMaterialSetNative()
		{
		}

		/// <summary>
		/// typeof(Material).Name selects the native objects named "Material". Any object whose
		/// native class does not wrap as a Material is left out.
		/// </summary>
		public Material[] GetAll() => DatabaseObjects.All<Material>();
	}

	public sealed partial class BlankGeometry
	{
		internal unsafe BlankGeometry(IntPtr p) : base((fmdental.propertyObject*)p)
		{
		}

		/// <summary>
		/// Reads the stored group ID and looks it up among "BlankGeometryGroup" objects. If nothing
		/// is found, DbFind gives IntPtr.Zero and Wrap returns null, so the property is null.
		/// </summary>
		public unsafe BlankGeometryGroup BelongsToGroup => DatabaseObjects.Wrap(global::Module1.DbFind("BlankGeometryGroup", global::Module1.GetObjectText(blankGeometry(), "BelongsToGroup"))) as BlankGeometryGroup;
	}

	public sealed partial class BlankGeometryGroup
	{
		internal unsafe BlankGeometryGroup(IntPtr p) : base((fmdental.propertyObject*)p)
		{
		}
	}

	public sealed partial class BlankGeometrySet
	{
		/// <summary>
		/// Every BlankGeometry the database holds, in the order Module1.DbObjects returns them.
		/// </summary>
		public BlankGeometry[] GetAll() => DatabaseObjects.All<BlankGeometry>();
	}

	public sealed partial class BlankType
	{
		internal unsafe BlankType(IntPtr p) : base((fmdental.propertyObject*)p)
		{
		}
	}

	public sealed partial class Tool
	{
		internal unsafe Tool(IntPtr p) : base((fmdental.propertyObject*)p)
		{
		}
	}

	public sealed partial class ToolSet
	{
		/// <summary>
		/// The tools at the magazine position; a position below 0 (-10) takes every tool.
		/// </summary>
		public unsafe Tool[] GetAll(int position)
		{
			// "Position" is read from each tool on every call. With position 3, only tools whose
			// stored position is 3 are returned, and 0 matches only position 0.
			return DatabaseObjects.All<Tool>().Where(t => position < 0 || global::Module1.GetObjectValue<int>(t.tool(), "Position") == position).ToArray();
		}
	}

	public sealed partial class FixtureType
	{
		/// <summary>
		/// Unlike most catalogue wrappers, this one is built on a domainObject base.
		/// </summary>
		internal unsafe FixtureType(IntPtr p) : base((fmdental.domainObject*)p)
		{
		}

		public unsafe string Name => global::Module1.GetObjectText(this.fixtureType(), "Name");
	}

	public sealed partial class FixtureAdjust
	{
		/// <summary>
		/// The calibration methods the fixture type's slots are measured with.
		/// </summary>
		private unsafe void InitializeCalibrations()
		{
			// mFixType must be set before this runs. One calibration method is made per native
			// child, in the order DbChildren gives them.
			this.mCalibrationCollection = global::Module1.DbChildren(this.mFixType.fixtureType(), "FixtureCalibrationMethod")
				.Select(p => new FixtureCalibrationMethod((mellanor.fixtureCalibrationMethod*)p)).ToArray();
			// The selection is null when the fixture type has no calibration methods.
			this.mSelectedCalibration = this.mCalibrationCollection.FirstOrDefault();
			// Rebuilds the slot adjustments after the calibrations are set up.
			this.InitializeAdjustments();
		}

		/// <summary>
		/// One adjustment per slot of the fixture type, at its origin.
		/// </summary>
		private unsafe void InitializeAdjustments()
		{
			// SlotIdx comes from the slot's stored "Index", not from its place in the list. For
			// example, a child with Index 2 and X, Y, Z of 1.5, 0, -3 gives slot 2 with origin
			// (1.5, 0, -3).
			this.mSlotAdjustCollection = global::Module1.DbChildren(this.mFixType.fixtureType(), "FixtureSlotInfo").Select((p, i) => new SlotAdjust
			{
				SlotIdx = global::Module1.GetObjectValue<int>((void*)p, "Index"),
				Origin = new Point3d(global::Module1.GetObjectValue<double>((void*)p, "X"), global::Module1.GetObjectValue<double>((void*)p, "Y"), global::Module1.GetObjectValue<double>((void*)p, "Z"))
			}).ToArray();
		}
	}

	public sealed partial class MagazineEntry
	{
		public string Name { get; set; }
		public int Position { get; set; }
		public int Id { get; set; }
		public int Type { get; set; }
		public double Radius { get; set; }
		public double Length { get; set; }
		/// <summary>
		/// MaxLifeTime and MaxLifeTimeMinutes are separate properties, so setting one does not
		/// update the other; the same holds for WorkTime and WorkTimeMinutes.
		/// </summary>
		public TimeSpan MaxLifeTime { get; set; }
		public TimeSpan WorkTime { get; set; }
		public uint MaxLifeTimeMinutes { get; set; }
		public uint WorkTimeMinutes { get; set; }
	}

	public sealed partial class ToolMagazine
	{
		/// <summary>
		/// Read from the native object on every access, so a renamed magazine shows its new name at
		/// once.
		/// </summary>
		public unsafe string Name => global::Module1.GetObjectText(this.toolMagazine(), "Name");
	}

	public sealed partial class MillStrategyJob
	{
		public unsafe string Name => global::Module1.GetObjectText(this.Unmanaged(), "Name");
	}

	public sealed partial class LSMachineType
	{
		public unsafe string Name => global::Module1.GetObjectText(this.lsMachineType(), "Name");
	}

	public sealed partial class MillStrategy
	{
		internal unsafe MillStrategy(IntPtr p) : base((fmdental.domainObject*)p)
		{
		}

		/// <summary>
		/// The handler is cleared first so that checkObserverRequired sees no handler and removes
		/// the observer. In the reverse order the observer would stay registered.
		/// </summary>
		private unsafe void release()
		{
			this.mpPropinfoChanged = null;
			this.checkObserverRequired();
		}

		/// <summary>
		/// Registers this wrapper as the native observer and keeps the returned pointer, which is
		/// needed to remove it later.
		/// </summary>
		private unsafe void setupObserver()
		{
			this.mpObserver = (millstrategyObserver*)global::Module1.AddObserver(this.Unmanaged(), this);
		}

		/// <summary>
		/// The observer is kept while a handler exists. Setting the pointer to null makes repeated
		/// calls do nothing.
		/// </summary>
		private unsafe void checkObserverRequired()
		{
			if (this.mpPropinfoChanged != null || this.mpObserver == null)
				return;
			global::Module1.RemoveObserver(this.Unmanaged(), this.mpObserver);
			this.mpObserver = null;
		}

		/// <summary>
		/// True when the strategy's values are those of the profile it was made from.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool IsEqualToBaseProfile([MarshalAs(UnmanagedType.U1)] bool ignoreLocalOnly)
		{
			// The base profile is found by the strategy's "BaseProfile" ID. A missing profile
			// returns false without any comparison.
			IntPtr profile = global::Module1.DbFind("MillStrategyProfile", global::Module1.GetObjectText(millStrategy(), "BaseProfile"));
			return profile != IntPtr.Zero && global::Module1.HaveEqualValues(millStrategy(), (void*)profile, ignoreLocalOnly);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool IsEqualToStrategy(MillStrategy otherStrat, [MarshalAs(UnmanagedType.U1)] bool ignoreLocalOnly)
		{
			// A null strategy gives false without calling native code.
			return otherStrat != null && global::Module1.HaveEqualValues(millStrategy(), otherStrat.millStrategy(), ignoreLocalOnly);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool IsValid() => global::Module1.IsMillStrategyValid(millStrategy());

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool IsCodeProtected() => global::Module1.IsMillStrategyCodeProtected(millStrategy());

		/// <summary>
		/// Only the low 8 bits of the character reach native code.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool IsLicensed([MarshalAs(UnmanagedType.U2)] char licenseChar) => global::Module1.IsMillStrategyLicensed(millStrategy(), (sbyte)licenseChar);
	}

	public sealed partial class MillStrategyProfile
	{
		/// <summary>
		/// Casts the IntPtr to the native profile pointer and chains to the pointer constructor.
		/// </summary>
		internal unsafe MillStrategyProfile(IntPtr p) : this((NativeObjects.NativeMillProfile*)p)
		{
		}

		private unsafe void setMillStrategyProfile(NativeObjects.NativeMillProfile* p)
		{
			this.SetUnmanaged((valmebex.iRefObj*)p);
		}

		public unsafe string Name => global::Module1.GetObjectText(this.Unmanaged(), "Name");

		private unsafe void setupObserver()
		{
			// Keeps the observer pointer so that checkObserverRequired can remove it.
			this.mpNamedProfileObserver = (namedProfileInitializedObserver*)global::Module1.AddObserver(this.Unmanaged(), this);
		}

		/// <summary>
		/// Unlike MillStrategy, this checks no handler and removes the observer whenever one is
		/// registered.
		/// </summary>
		private unsafe void checkObserverRequired()
		{
			if (this.mpNamedProfileObserver == null)
				return;
			global::Module1.RemoveObserver(this.Unmanaged(), this.mpNamedProfileObserver);
			this.mpNamedProfileObserver = null;
		}

		/// <summary>
		/// Gives the strategy the profile's values (with byJobName only those of the strategy's job).
		/// </summary>
		public unsafe void AssignOverridden(MillStrategy strategy, [MarshalAs(UnmanagedType.U1)] bool byJobName, [MarshalAs(UnmanagedType.U1)] bool overwrite)
		{
			// With byJobName set, the strategy's and the profile's "Job" texts must be equal;
			// otherwise, or when strategy is null, nothing is assigned and no error is raised.
			if (strategy != null && (!byJobName || global::Module1.GetObjectText(strategy.millStrategy(), "Job") == global::Module1.GetObjectText(this.Unmanaged(), "Job")))
				global::Module1.AssignValues(strategy.millStrategy(), this.Unmanaged(), overwrite);
		}
	}

	public sealed partial class MillStrategyProfileSet
	{
		/// <summary>
		/// The profiles of the level; with a base profile only those derived from it.
		/// </summary>
		public unsafe MillStrategyProfile[] GetAll(ProfileLevel level, MillStrategyProfile baseProfile)
		{
			// Without a base profile, baseId stays null and only the level is filtered.
			string baseId = baseProfile == null ? null : global::Module1.GetObjectText(baseProfile.Unmanaged(), "ID");
			// Level is compared as the enum's int value. With a level of value 2 and baseId "P1",
			// only profiles with Level 2 and BaseProfile "P1" are kept.
			return DatabaseObjects.All<MillStrategyProfile>().Where(p =>
				global::Module1.GetObjectValue<int>(p.Unmanaged(), "Level") == (int)level &&
				(baseId == null || global::Module1.GetObjectText(p.Unmanaged(), "BaseProfile") == baseId)).ToArray();
		}
	}

	public sealed partial class MillTemplateType
	{
		/// <summary>
		/// Part dependent exactly when the stored type value maps to a valid PartType.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public bool IsPartDependent() => this.GetPartType().IsValid;

		public PartType GetPartType() => PartType.FromPartTypeValue((int)this.mTypeVal);
	}

	public sealed partial class ObjectInfo
	{
		private unsafe void ReleaseInstance()
		{
			// Only drops the pointer; nothing native is called here.
			this.mpInstance = null;
		}
	}

	public sealed partial class UserPartType
	{
		internal unsafe UserPartType(IntPtr p) : base((fmdental.propertyObject*)p)
		{
		}

		public unsafe string InternName => global::Module1.GetObjectText(this.userPartType(), "InternName");

		public unsafe string LocalName => global::Module1.GetObjectText(this.userPartType(), "LocalName");

		public unsafe PartType BaseType
		{
			get
			{
				int value = global::Module1.GetObjectValue<int>(this.userPartType(), "BaseType");
				// A stored value of 0 or less means no base type and gives null.
				return value > 0 ? PartType.FromPartTypeValue(value) : null;
			}
		}

		/// <summary>
		/// The icon file the user gave the part type; null when it has none.
		/// </summary>
		public unsafe System.Drawing.Bitmap UserIcon
		{
			get
			{
				string file = global::Module1.GetObjectText(this.userPartType(), "IconFile");
				// A missing file gives null rather than an exception. Each read creates a new
				// Bitmap, which the caller owns and must dispose.
				return string.IsNullOrEmpty(file) || !System.IO.File.Exists(file) ? null : new System.Drawing.Bitmap(file);
			}
		}
	}

	public sealed partial class ConnectorGenerationBridgePartProfile
	{
		/// <summary>
		/// The stored int "PartType" is converted on every read; the other profile classes below do
		/// the same.
		/// </summary>
		public unsafe PartType Type => PartType.FromPartTypeValue(global::Module1.GetObjectValue<int>(this.Unmanaged(), "PartType"));
	}

	public sealed partial class ConnectorGenerationLowerDentureProfile
	{
		public unsafe PartType Type => PartType.FromPartTypeValue(global::Module1.GetObjectValue<int>(this.Unmanaged(), "PartType"));
	}

	public sealed partial class ConnectorGenerationUpperDentureProfile
	{
		public unsafe PartType Type => PartType.FromPartTypeValue(global::Module1.GetObjectValue<int>(this.Unmanaged(), "PartType"));
	}

	public sealed partial class ConnectorGenerationSinglePartProfile
	{
		public unsafe PartType Type => PartType.FromPartTypeValue(global::Module1.GetObjectValue<int>(this.Unmanaged(), "PartType"));
	}

	public sealed partial class SLMSupportStructureGenerationSinglePartProfile
	{
		public unsafe PartType Type => PartType.FromPartTypeValue(global::Module1.GetObjectValue<int>(this.Unmanaged(), "PartType"));

		/// <summary>
		/// Read from the native profile each time as a double.
		/// </summary>
		public unsafe double SafetyOffset => global::Module1.GetObjectValue<double>(this.Unmanaged(), "SafetyOffset");
	}
}
