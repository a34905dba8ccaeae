// IDeleteable: the kernel marks a deleted object; it stays in its lists until the model drops it.

namespace Sylenix.Dental
{
	public sealed partial class Bar
	{
		/// <summary>
		/// Reads the deleted flag by handing bar_deleted the native pointer that Unmanaged()
		/// returns. Nothing is stored on the managed side, so each call asks the kernel again. The
		/// U1 attribute marks the return for marshaling as a one-byte boolean instead of the
		/// four-byte default.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public unsafe bool IsDeleted()
		{
			return veltezo.Module1.bar_deleted(this.Unmanaged());
		}

		/// <summary>
		/// Always passes true, so this method can only set the mark. No method in this file passes
		/// false to clear it again.
		/// </summary>
		public unsafe void SetDeleted()
		{
			veltezo.Module1.bar_setDeleted(this.Unmanaged(), true);
		}
	}

	public sealed partial class Connector
	{
		/// <summary>
		/// Same pair as for Bar, but each class calls its own prefixed kernel functions, here
		/// connector_deleted and connector_setDeleted, with its own pointer.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public unsafe bool IsDeleted()
		{
			return veltezo.Module1.connector_deleted(this.Unmanaged());
		}

		public unsafe void SetDeleted()
		{
			veltezo.Module1.connector_setDeleted(this.Unmanaged(), true);
		}
	}

	public partial class FeatureCurve
	{
		/// <summary>
		/// FeatureCurve is not sealed, so derived classes inherit this pair. Neither method is
		/// virtual, so a subclass can only hide them with new, and a call through a FeatureCurve
		/// reference still reaches featureCurve_deleted.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public unsafe bool IsDeleted()
		{
			return veltezo.Module1.featureCurve_deleted(this.Unmanaged());
		}

		public unsafe void SetDeleted()
		{
			// Takes no argument and returns nothing, so a caller can check that the mark took only
			// by calling IsDeleted afterwards.
			veltezo.Module1.featureCurve_setDeleted(this.Unmanaged(), true);
		}
	}

	public partial class ImplantInterfaceCorner
	{
		/// <summary>
		/// Also an unsealed class, so the inheritance rule given for FeatureCurve holds for this
		/// pair too.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public unsafe bool IsDeleted()
		{
			return veltezo.Module1.implantInterfaceCorner_deleted(this.Unmanaged());
		}

		public unsafe void SetDeleted()
		{
			veltezo.Module1.implantInterfaceCorner_setDeleted(this.Unmanaged(), true);
		}
	}

	public sealed partial class LabeledTag
	{
		/// <summary>
		/// LabeledTag is sealed, so this pair cannot be inherited or hidden.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public unsafe bool IsDeleted()
		{
			return veltezo.Module1.labeledTag_deleted(this.Unmanaged());
		}

		public unsafe void SetDeleted()
		{
			veltezo.Module1.labeledTag_setDeleted(this.Unmanaged(), true);
		}
	}

	public sealed partial class MillBoundary
	{
		/// <summary>
		/// Follows the Bar pattern through the millBoundary_ functions.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public unsafe bool IsDeleted()
		{
			return veltezo.Module1.millBoundary_deleted(this.Unmanaged());
		}

		public unsafe void SetDeleted()
		{
			veltezo.Module1.millBoundary_setDeleted(this.Unmanaged(), true);
		}
	}

	public sealed partial class NestedPart
	{
		/// <summary>
		/// NestedPart and Part below carry separate flags through separate kernel calls. Marking
		/// one wrapper here calls only its own setDeleted function.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public unsafe bool IsDeleted()
		{
			return veltezo.Module1.nestedPart_deleted(this.Unmanaged());
		}

		public unsafe void SetDeleted()
		{
			veltezo.Module1.nestedPart_setDeleted(this.Unmanaged(), true);
		}
	}

	public sealed partial class Part
	{
		/// <summary>
		/// part_deleted is asked with the Part's own pointer, not with a NestedPart's, so the two
		/// answers can be read separately.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public unsafe bool IsDeleted()
		{
			return veltezo.Module1.part_deleted(this.Unmanaged());
		}

		public unsafe void SetDeleted()
		{
			veltezo.Module1.part_setDeleted(this.Unmanaged(), true);
		}
	}

	public sealed partial class PartTag
	{
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public unsafe bool IsDeleted()
		{
			return veltezo.Module1.partTag_deleted(this.Unmanaged());
		}

		public unsafe void SetDeleted()
		{
			veltezo.Module1.partTag_setDeleted(this.Unmanaged(), true);
		}
	}

	public sealed partial class ScrewChannel
	{
		/// <summary>
		/// Marking a screw channel calls only screwChannel_setDeleted. This code does not touch the
		/// thread's flag, which has its own pair below.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public unsafe bool IsDeleted()
		{
			return veltezo.Module1.screwChannel_deleted(this.Unmanaged());
		}

		public unsafe void SetDeleted()
		{
			veltezo.Module1.screwChannel_setDeleted(this.Unmanaged(), true);
		}
	}

	public partial class ScrewChannelThread
	{
		/// <summary>
		/// ScrewChannelThread, unlike ScrewChannel, is not sealed, so its pair follows the
		/// inheritance rule given for FeatureCurve.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public unsafe bool IsDeleted()
		{
			return veltezo.Module1.screwChannelThread_deleted(this.Unmanaged());
		}

		public unsafe void SetDeleted()
		{
			veltezo.Module1.screwChannelThread_setDeleted(this.Unmanaged(), true);
		}
	}

	public sealed partial class SinterFrame
	{
		/// <summary>
		/// SinterFrame and SinterPin below each reach their own sinterFrame_ and sinterPin_
		/// functions.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public unsafe bool IsDeleted()
		{
			return veltezo.Module1.sinterFrame_deleted(this.Unmanaged());
		}

		public unsafe void SetDeleted()
		{
			veltezo.Module1.sinterFrame_setDeleted(this.Unmanaged(), true);
		}
	}

	public sealed partial class SinterPin
	{
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public unsafe bool IsDeleted()
		{
			return veltezo.Module1.sinterPin_deleted(this.Unmanaged());
		}

		public unsafe void SetDeleted()
		{
			veltezo.Module1.sinterPin_setDeleted(this.Unmanaged(), true);
		}
	}

	public sealed partial class SLMSupportStructure
	{
		/// <summary>
		/// The kernel prefix here is slmSupportStructure_, with the leading abbreviation in lower
		/// case, unlike the class name.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public unsafe bool IsDeleted()
		{
			return veltezo.Module1.slmSupportStructure_deleted(this.Unmanaged());
		}

		public unsafe void SetDeleted()
		{
			veltezo.Module1.slmSupportStructure_setDeleted(this.Unmanaged(), true);
		}
	}

	public sealed partial class UserPartType
	{
		/// <summary>
		/// UserPartType gets the same read-and-mark pair through the userPartType_ functions.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public unsafe bool IsDeleted()
		{
			return veltezo.Module1.userPartType_deleted(this.Unmanaged());
		}

		public unsafe void SetDeleted()
		{
			veltezo.Module1.userPartType_setDeleted(this.Unmanaged(), true);
		}
	}

	public partial class WorkingSurface
	{
		/// <summary>
		/// WorkingSurface is unsealed as well, so subclasses inherit this pair under the same rule
		/// as FeatureCurve.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public unsafe bool IsDeleted()
		{
			return veltezo.Module1.workingSurface_deleted(this.Unmanaged());
		}

		public unsafe void SetDeleted()
		{
			veltezo.Module1.workingSurface_setDeleted(this.Unmanaged(), true);
		}
	}
}

namespace Sylenix.Dental
{
	public sealed partial class PrepLine
	{
		/// <summary>
		/// The second namespace block extends the same namespace. PrepLine, PonticPos and Locator
		/// get the same pair through their own prefixes.
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public unsafe bool IsDeleted()
		{
			return veltezo.Module1.prepLine_deleted(this.Unmanaged());
		}

		public unsafe void SetDeleted()
		{
			veltezo.Module1.prepLine_setDeleted(this.Unmanaged(), true);
		}
	}

	public sealed partial class PonticPos
	{
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public unsafe bool IsDeleted()
		{
			return veltezo.Module1.ponticPos_deleted(this.Unmanaged());
		}

		/// <summary>
		/// As with every SetDeleted here, true is passed as a constant.
		/// </summary>
		public unsafe void SetDeleted()
		{
			veltezo.Module1.ponticPos_setDeleted(this.Unmanaged(), true);
		}
	}

	public sealed partial class Locator
	{
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public unsafe bool IsDeleted()
		{
			return veltezo.Module1.locator_deleted(this.Unmanaged());
		}

		public unsafe void SetDeleted()
		{
			// The last pair of the file, bound to locator_deleted and locator_setDeleted.
			veltezo.Module1.locator_setDeleted(this.Unmanaged(), true);
		}
	}
}
