// IDeleteable: the kernel marks a deleted object; it stays in its lists until the model drops it.

namespace Sylenix.Dental
{
	public sealed partial class Bar
	{
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public unsafe bool IsDeleted()
		{
			return DentalKernel.Get<bool>(this.Unmanaged(), "Deleted");
		}

		public unsafe void SetDeleted()
		{
			DentalKernel.Set(this.Unmanaged(), "Deleted", true);
		}
	}

	public sealed partial class Connector
	{
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public unsafe bool IsDeleted()
		{
			return DentalKernel.Get<bool>(this.Unmanaged(), "Deleted");
		}

		public unsafe void SetDeleted()
		{
			DentalKernel.Set(this.Unmanaged(), "Deleted", true);
		}
	}

	public partial class FeatureCurve
	{
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public unsafe bool IsDeleted()
		{
			return DentalKernel.Get<bool>(this.Unmanaged(), "Deleted");
		}

		public unsafe void SetDeleted()
		{
			DentalKernel.Set(this.Unmanaged(), "Deleted", true);
		}
	}

	public partial class ImplantInterfaceCorner
	{
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public unsafe bool IsDeleted()
		{
			return DentalKernel.Get<bool>(this.Unmanaged(), "Deleted");
		}

		public unsafe void SetDeleted()
		{
			DentalKernel.Set(this.Unmanaged(), "Deleted", true);
		}
	}

	public sealed partial class LabeledTag
	{
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public unsafe bool IsDeleted()
		{
			return DentalKernel.Get<bool>(this.Unmanaged(), "Deleted");
		}

		public unsafe void SetDeleted()
		{
			DentalKernel.Set(this.Unmanaged(), "Deleted", true);
		}
	}

	public sealed partial class MillBoundary
	{
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public unsafe bool IsDeleted()
		{
			return DentalKernel.Get<bool>(this.Unmanaged(), "Deleted");
		}

		public unsafe void SetDeleted()
		{
			DentalKernel.Set(this.Unmanaged(), "Deleted", true);
		}
	}

	public sealed partial class NestedPart
	{
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public unsafe bool IsDeleted()
		{
			return DentalKernel.Get<bool>(this.Unmanaged(), "Deleted");
		}

		public unsafe void SetDeleted()
		{
			DentalKernel.Set(this.Unmanaged(), "Deleted", true);
		}
	}

	public sealed partial class Part
	{
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public unsafe bool IsDeleted()
		{
			return DentalKernel.Get<bool>(this.Unmanaged(), "Deleted");
		}

		public unsafe void SetDeleted()
		{
			DentalKernel.Set(this.Unmanaged(), "Deleted", true);
		}
	}

	public sealed partial class PartTag
	{
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public unsafe bool IsDeleted()
		{
			return DentalKernel.Get<bool>(this.Unmanaged(), "Deleted");
		}

		public unsafe void SetDeleted()
		{
			DentalKernel.Set(this.Unmanaged(), "Deleted", true);
		}
	}

	public sealed partial class ScrewChannel
	{
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public unsafe bool IsDeleted()
		{
			return DentalKernel.Get<bool>(this.Unmanaged(), "Deleted");
		}

		public unsafe void SetDeleted()
		{
			DentalKernel.Set(this.Unmanaged(), "Deleted", true);
		}
	}

	public partial class ScrewChannelThread
	{
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public unsafe bool IsDeleted()
		{
			return DentalKernel.Get<bool>(this.Unmanaged(), "Deleted");
		}

		public unsafe void SetDeleted()
		{
			DentalKernel.Set(this.Unmanaged(), "Deleted", true);
		}
	}

	public sealed partial class SinterFrame
	{
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public unsafe bool IsDeleted()
		{
			return DentalKernel.Get<bool>(this.Unmanaged(), "Deleted");
		}

		public unsafe void SetDeleted()
		{
			DentalKernel.Set(this.Unmanaged(), "Deleted", true);
		}
	}

	public sealed partial class SinterPin
	{
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public unsafe bool IsDeleted()
		{
			return DentalKernel.Get<bool>(this.Unmanaged(), "Deleted");
		}

		public unsafe void SetDeleted()
		{
			DentalKernel.Set(this.Unmanaged(), "Deleted", true);
		}
	}

	public sealed partial class SLMSupportStructure
	{
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public unsafe bool IsDeleted()
		{
			return DentalKernel.Get<bool>(this.Unmanaged(), "Deleted");
		}

		public unsafe void SetDeleted()
		{
			DentalKernel.Set(this.Unmanaged(), "Deleted", true);
		}
	}

	public sealed partial class UserPartType
	{
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public unsafe bool IsDeleted()
		{
			return DentalKernel.Get<bool>(this.Unmanaged(), "Deleted");
		}

		public unsafe void SetDeleted()
		{
			DentalKernel.Set(this.Unmanaged(), "Deleted", true);
		}
	}

	public partial class WorkingSurface
	{
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public unsafe bool IsDeleted()
		{
			return DentalKernel.Get<bool>(this.Unmanaged(), "Deleted");
		}

		public unsafe void SetDeleted()
		{
			DentalKernel.Set(this.Unmanaged(), "Deleted", true);
		}
	}
}

namespace Sylenix.Dental
{
	public sealed partial class PrepLine
	{
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public unsafe bool IsDeleted()
		{
			return DentalKernel.Get<bool>(this.Unmanaged(), "Deleted");
		}

		public unsafe void SetDeleted()
		{
			DentalKernel.Set(this.Unmanaged(), "Deleted", true);
		}
	}

	public sealed partial class PonticPos
	{
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public unsafe bool IsDeleted()
		{
			return DentalKernel.Get<bool>(this.Unmanaged(), "Deleted");
		}

		public unsafe void SetDeleted()
		{
			DentalKernel.Set(this.Unmanaged(), "Deleted", true);
		}
	}

	public sealed partial class Locator
	{
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public unsafe bool IsDeleted()
		{
			return DentalKernel.Get<bool>(this.Unmanaged(), "Deleted");
		}

		public unsafe void SetDeleted()
		{
			DentalKernel.Set(this.Unmanaged(), "Deleted", true);
		}
	}
}
