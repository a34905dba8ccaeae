using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace Sylenix.Dental
{
	public sealed partial class BlankColorSchemeLayer
	{
		public int CompareTo(object obj)
		{
			BlankColorSchemeLayer layer = obj as BlankColorSchemeLayer;
			if (layer == null)
				return -1;
			return Height.CompareTo(layer.Height);
		}
	}

	public sealed partial class BlankColorScheme
	{
		public int CompareTo(object obj)
		{
			BlankColorScheme scheme = obj as BlankColorScheme;
			if (scheme == null)
				return -1;
			return String.Compare(this.Name, scheme.Name, false);
		}
	}

	public partial class ConnectorGenerationProfile
	{
		/// <summary>
		/// The part type the generation profile is made for.
		/// </summary>
		public unsafe IPartType Type
		{
			get { return veltezo.Module1.connectorGenerationProfile_type(this.Unmanaged()); }
			set { veltezo.Module1.connectorGenerationProfile_setType(this.Unmanaged(), value); }
		}
	}

	public sealed partial class Part
	{
		public unsafe IPartType Type
		{
			get { return veltezo.Module1.part_type(part()); }
			set { veltezo.Module1.part_setType(part(), value); }
		}
	}

	public sealed partial class PartType
	{
		public ConstructionType Construction
		{
			get { return (StringID ?? string.Empty).EndsWith("Bridge") ? ConstructionType.Bridge : ConstructionType.Single; }
		}
	}

	public sealed partial class UserPartType
	{
		public string BaseIdentifierString
		{
			get { return BaseType == null ? null : BaseType.IdentifierString; }
		}

		public ConstructionType Construction
		{
			get { return BaseType == null ? ConstructionType.Single : BaseType.Construction; }
		}

		public bool IsValid
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get { return BaseType != null && BaseType.IsValid; }
		}
	}

	public sealed partial class MillTemplateType
	{
		/// <summary>
		/// A template type made for one part type carries that part type's value.
		/// </summary>
		public bool IsPartDependent()
		{
			return mTypeVal != 0xffffffff;
		}

		public PartType GetPartType()
		{
			return IsPartDependent() ? PartType.FromPartTypeValue((int)mTypeVal) : null;
		}
	}

	public sealed partial class PartInfoEntity
	{
		public unsafe NestedPart NestedPart
		{
			get { return veltezo.Module1.partInfoEntity_nestedPart(this.Unmanaged()); }
		}
	}

	public sealed partial class BlankModelComparable
	{
		/// <summary>
		/// The blank model with the parts to place; the placing is the kernel's.
		/// </summary>
		public static unsafe BlankModelComparable CreateComparableFromBlankModel(BlankModel blankModel, NestedPart[] selected)
		{
			BlankModelComparable comparable = new BlankModelComparable();
			veltezo.Module1.blankComparable_setBlankModel(comparable.mpBlankComparable, blankModel);
			veltezo.Module1.blankComparable_setParts(comparable.mpBlankComparable, selected);
			return comparable;
		}
	}

	public sealed partial class ModelDatabase
	{
		/// <summary>
		/// Writes the blank model to the project file; the file format is the kernel's.
		/// </summary>
		public unsafe void SaveModel(BlankModel model, string thumbnailFile, [MarshalAs(UnmanagedType.U1)] bool copy)
		{
			if (!Module1.SaveModelDatabase(this.Unmanaged(), model == null ? null : model.Unmanaged(), thumbnailFile, copy))
				throw new System.IO.IOException("The project could not be saved.");
		}
	}

	public sealed partial class MillStrategyProfile
	{
		/// <summary>
		/// Copies the values the profile overrides into the strategy.
		/// </summary>
		public unsafe void AssignOverridden(MillStrategy strategy, [MarshalAs(UnmanagedType.U1)] bool byJobName, [MarshalAs(UnmanagedType.U1)] bool notify)
		{
			if (strategy == null || this.Unmanaged() == null)
				return;
			foreach (KeyValuePair<string, object> entry in veltezo.Module1.millStrategyProfile_overwrites(this.Unmanaged()))
				strategy.SetValue(entry.Key, entry.Value, true, false);
		}
	}

	/// <summary>
	/// The strategy's values are kept like those of Properties: the value of n under n, its
	/// overwrite under "overwrite:" + n, its info under "info:" + n.
	/// </summary>
	public sealed partial class MillStrategy
	{
		public unsafe string[] GetProperties()
		{
			return veltezo.Module1.millStrategy_propertyNames(millStrategy());
		}

		public unsafe PropertyInfo GetInfo(string n, [MarshalAs(UnmanagedType.U1)] bool overwrite, [MarshalAs(UnmanagedType.U1)] bool inherited)
		{
			fmdental.propertyInfo* info = veltezo.Module1.millStrategy_propertyInfo(millStrategy(), n);
			return info == null ? null : new PropertyInfo(info);
		}

		public unsafe object GetValue(string n, [MarshalAs(UnmanagedType.U1)] bool overwrite, [MarshalAs(UnmanagedType.U1)] bool inherited)
		{
			return veltezo.Module1.millStrategy_value(millStrategy(), n, overwrite);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool SetValue(string n, object o, [MarshalAs(UnmanagedType.U1)] bool overwrite, [MarshalAs(UnmanagedType.U1)] bool inherited)
		{
			if (millStrategy() == null)
				return false;
			PropertyInfo info = GetInfo(n, false, false);
			if (info != null && info.IsConstant)
				return false;
			veltezo.Module1.millStrategy_setValue(millStrategy(), n, o, overwrite);
			return true;
		}

		/// <summary>
		/// True when no value differs from the base profile's; false without a base profile.
		/// </summary>
		public unsafe bool IsEqualToBaseProfile([MarshalAs(UnmanagedType.U1)] bool ignoreJobs)
		{
			MillStrategyProfile baseProfile = veltezo.Module1.millStrategy_baseProfile(millStrategy());
			if (baseProfile == null)
				return false;
			return veltezo.Module1.millStrategy_overwritesEqual(millStrategy(), baseProfile.Unmanaged());
		}

		private unsafe void setupObserver()
		{
			this.mpObserver = (millstrategyObserver*)Module1.@new(8UL);
			Module1.AttachObserver(millStrategy(), this.mpObserver, this);
		}

		private unsafe void checkObserverRequired()
		{
			if (this.mpObserver == null || this.mpPropinfoChanged != null)
				return;
			Module1.DetachObserver(millStrategy(), this.mpObserver);
			Module1.delete(this.mpObserver, 8UL);
			this.mpObserver = null;
		}
	}
}

namespace Sylenix.Dental
{
	public sealed partial class MillStrategy
	{
		/// <summary>
		/// The messages the kernel reports for the strategy.
		/// </summary>
		public unsafe ObjectMessages Messages
		{
			get
			{
				if (millStrategy() == null)
					return null;
				fmdental.objectMessages* m = Module1.MessagesOf(millStrategy());
				return Module1.GetManagedWrapper(m) as ObjectMessages ?? new ObjectMessages(m);
			}
		}
	}

	public sealed partial class ModelDatabase
	{
		/// <summary>
		/// The project database of the file; nothing is read until a model is loaded or saved.
		/// </summary>
		public unsafe ModelDatabase(string filename) : base((valmebex.iRefObj*)veltezo.Module1.modelDatabase_create(), true)
		{
			veltezo.Module1.modelDatabase_setFilename(this.Unmanaged(), filename);
		}

		public unsafe string Filename
		{
			get { return veltezo.Module1.modelDatabase_filename(this.Unmanaged()); }
		}

		/// <summary>
		/// Reads the project into the blank model (its blank and parts); false when the file is
		/// not a project.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public unsafe bool LoadModel(BlankModel model)
		{
			return model != null && veltezo.Module1.modelDatabase_load(this.Unmanaged(), model);
		}
	}
}

namespace Sylenix.Dental
{
	// Members callers use; over the kernel's values and lists.

	public sealed partial class NestedPartPresentation
	{
		public unsafe bool DrawResultMesh
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get { return veltezo.Module1.nestedPartPresentation_drawResultMesh(partPresentation3d()); }
			[param: MarshalAs(UnmanagedType.U1)]
			set { veltezo.Module1.nestedPartPresentation_setDrawResultMesh(partPresentation3d(), value); }
		}

		public unsafe double Transparency
		{
			get { return veltezo.Module1.nestedPartPresentation_transparency(partPresentation3d()); }
			set { veltezo.Module1.nestedPartPresentation_setTransparency(partPresentation3d(), value); }
		}
	}

	public sealed partial class ScrewChannel
	{
		public unsafe int CountCylinders
		{
			get { return veltezo.Module1.screwChannel_cylinders(screwChannel()).Count; }
		}

		public unsafe int PlaneCount
		{
			get { return veltezo.Module1.screwChannel_planes(screwChannel()).Count; }
		}

		public unsafe int CornerCount
		{
			get { return veltezo.Module1.screwChannel_corners(screwChannel()).Count; }
		}
	}

	public sealed partial class Part
	{
		public unsafe uint CountPrepLines()
		{
			return (uint)veltezo.Module1.part_preplines(part()).Count;
		}

		public unsafe uint CountScrewChannels()
		{
			return (uint)veltezo.Module1.part_screwchannels(part()).Count;
		}
	}

	public sealed partial class PartStatusManager
	{
		public unsafe bool PartInQueueEnabled
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get { return veltezo.Module1.partStatusManager_partInQueueEnabled(this.Unmanaged()); }
		}
	}
}

namespace Sylenix.Dental
{
	public sealed partial class MillTemplateType
	{
		/// <summary>
		/// The template type for one part type.
		/// </summary>
		public static MillTemplateType PartTypeDependent(IPartType partType)
		{
			PartType predefined = partType as PartType;
			return new MillTemplateType(predefined != null ? predefined.TypeValue : -1, partType == null ? string.Empty : partType.IdentifierString);
		}
	}

	public sealed partial class PartSaver
	{
		public PartSaver(NestedPart nestedPart) : base(true)
		{
			mpNPart = nestedPart;
		}

		/// <summary>
		/// Writes the part's autosave copy; the part file format is the kernel's.
		/// </summary>
		public unsafe bool DoAutosave()
		{
			return mpNPart != null && Module1.AutosavePart(mpNPart.Unmanaged());
		}
	}

	public sealed partial class GenerateBiteSplintParameters
	{
		/// <summary>
		/// Generates the regions of the bite splint or denture kind on the part; the geometry is
		/// the kernel's.
		/// </summary>
		public unsafe bool Generate(NestedPart nestedPart, PrepLine preSelectedPrep, string kind)
		{
			return nestedPart != null && Module1.GenerateBiteSplintRegions(nestedPart.Unmanaged(), preSelectedPrep == null ? null : preSelectedPrep.Unmanaged(), kind);
		}
	}
}
