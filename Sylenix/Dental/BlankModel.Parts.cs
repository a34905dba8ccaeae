using System.Collections.Generic;

namespace Sylenix.Dental
{
	/// <summary>
	/// The nested parts of a blank model are the list "parts" of the native model; its blank is
	/// kept with it. An object belongs to the part kept with it under "NestedPart".
	/// </summary>
	public sealed partial class BlankModel
	{
		public unsafe BlankModel() : base((fmdental.domainObject*)veltezo.Module1.blankModel_create())
		{
		}

		private unsafe List<object> parts()
		{
			return veltezo.Module1.blankModel_parts(model());
		}

		public NestedPart[] GetParts()
		{
			return parts().ConvertAll(p => (NestedPart)p).ToArray();
		}

		/// <summary>
		/// Nests the part on the blank; null when the blank model may not take it.
		/// </summary>
		public unsafe NestedPart AddPart(Part part)
		{
			if (part == null || model() == null)
				return null;
			NestedPart np = new NestedPart(part);
			veltezo.Module1.nestedPart_place(np.Unmanaged());
			veltezo.Module1.nestedPart_setBlankModel(np.Unmanaged(), this);
			veltezo.Module1.blankModel_addParts(model(), np);
			return np;
		}

		public unsafe void DeleteNestedPart(NestedPart nestedPart)
		{
			if (nestedPart != null)
				veltezo.Module1.blankModel_removeParts(model(), nestedPart);
		}

		public unsafe Blank GetBlank()
		{
			return veltezo.Module1.blankModel_blank(model());
		}

		public unsafe void SetBlank(Blank blank)
		{
			veltezo.Module1.blankModel_setBlank(model(), blank);
		}

		private unsafe NestedPart ownerPart(DomainObject obj)
		{
			NestedPart np = obj == null ? null : veltezo.Module1.domainObject_nestedPart(obj.Unmanaged());
			return np != null && parts().Contains(np) ? np : null;
		}

		public NestedPart FindPartOf(PrepLine prepLine)
		{
			return ownerPart(prepLine);
		}

		public NestedPart FindPartOf(FeatureCurve featureCurve)
		{
			return ownerPart(featureCurve);
		}

		public NestedPart FindPartOf(PonticPos ponticPos)
		{
			return ownerPart(ponticPos);
		}

		public NestedPart FindPartOf(Locator locator)
		{
			return ownerPart(locator);
		}

		public NestedPart FindPartOf(ScrewChannel screwChannel)
		{
			return ownerPart(screwChannel);
		}

		public unsafe ScrewChannel FindScrewChannelOf(DomainObject obj)
		{
			return obj == null ? null : veltezo.Module1.domainObject_screwChannel(obj.Unmanaged());
		}
	}

	public sealed partial class NestedPart
	{
		public unsafe NestedPart(Part part) : base((fmdental.domainObject*)veltezo.Module1.nestedPart_create())
		{
			veltezo.Module1.nestedPart_keepPart(nestedPart(), part);
		}

		/// <summary>
		/// A part whose changes are disabled, or that is deleted, is not edited.
		/// </summary>
		public unsafe bool CanEdit()
		{
			return !IsDeleted() && !veltezo.Module1.nestedPart_disableChanges(nestedPart());
		}

		public bool CanEdit(DomainObject model)
		{
			return CanEdit();
		}
	}

	public sealed partial class Part
	{
		public unsafe Part(Sylenix.Geo.Mesh3d mesh) : base((fmdental.domainObject*)veltezo.Module1.part_create())
		{
			veltezo.Module1.part_setMesh(part(), mesh);
		}

		/// <summary>
		/// The part of a mesh file: the kernel reads its mesh and keeps the file.
		/// </summary>
		public unsafe Part(string fileName) : base((fmdental.domainObject*)veltezo.Module1.part_create())
		{
			veltezo.Module1.part_load(part(), fileName);
		}

		public unsafe global::part* part()
		{
			return (global::part*)this.Unmanaged();
		}
	}

	public partial class Blank
	{
		public unsafe Blank(BlankType blankType, string name) : base((fmdental.domainObject*)veltezo.Module1.blank_create())
		{
			veltezo.Module1.blank_setBlankType(this.Unmanaged(), blankType);
			veltezo.Module1.blank_keepName(this.Unmanaged(), name);
		}
	}
}

namespace Sylenix.Dental
{
	public sealed partial class NestedPart
	{
		/// <summary>
		/// The messages the kernel reports for the part.
		/// </summary>
		public unsafe ObjectMessages Messages
		{
			get
			{
				if (nestedPart() == null)
					return null;
				fmdental.objectMessages* m = Module1.MessagesOf(nestedPart());
				return Module1.GetManagedWrapper(m) as ObjectMessages ?? new ObjectMessages(m);
			}
		}
	}
}
