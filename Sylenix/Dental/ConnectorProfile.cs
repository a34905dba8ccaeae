/*
 * Wraps a native connector profile: each property reads or writes one value through a Module1 call
 * on connectorProfile(), and IsUserdefined can only be read. ToString and CompareTo let lists show
 * and sort profiles by Name, and RemoveAllConnectorGenerationProfiles forwards to Module1.akhy.
 */
using System;
using System.Runtime.InteropServices;

namespace Sylenix.Dental
{
	public sealed partial class ConnectorProfile : Properties, IComparable
	{
		public unsafe bool IsUserdefined
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return Module1.akbw(connectorProfile());
			}
		}

		public unsafe int ShapeType
		{
			get
			{
				return Module1.akba(connectorProfile());
			}
			set
			{
				Module1.akaz(connectorProfile(), value);
			}
		}

		public unsafe double Size
		{
			get
			{
				return Module1.akbe(connectorProfile());
			}
			set
			{
				Module1.akbd(connectorProfile(), value);
			}
		}

		public unsafe double Width
		{
			get
			{
				return Module1.akbg(connectorProfile());
			}
			set
			{
				Module1.akbf(connectorProfile(), value);
			}
		}

		public unsafe double DistToPrep
		{
			get
			{
				return Module1.akbi(connectorProfile());
			}
			set
			{
				Module1.akbh(connectorProfile(), value);
			}
		}

		public unsafe bool IgnoreEquator
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return Module1.akbk(connectorProfile());
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				Module1.akbj(connectorProfile(), value);
			}
		}

		public unsafe uint GroupSize
		{
			get
			{
				// Module1 works with int here, so the value is cast between signed and unsigned.
				// In an unchecked context, a stored -1 reads back as 4294967295, and values above
				// int.MaxValue are stored as negative numbers.
				return (uint)Module1.akbm(connectorProfile());
			}
			set
			{
				Module1.akbl(connectorProfile(), (int)value);
			}
		}

		public unsafe bool HonourPontics
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return Module1.akbo(connectorProfile());
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				Module1.akbn(connectorProfile(), value);
			}
		}

		public unsafe int CutDepthPercentage
		{
			get
			{
				return Module1.akbr(connectorProfile());
			}
			set
			{
				// The value is clamped to the range 0 to 100 before it is stored: 150 stores 100,
				// -5 stores 0, and 40 stores 40.
				if (value > 100)
				{
					Module1.akbq(connectorProfile(), 100);
				}
				else if (value >= 0)
				{
					Module1.akbq(connectorProfile(), value);
				}
				else
				{
					Module1.akbq(connectorProfile(), 0);
				}
			}
		}

		public unsafe double CutSafetyDistToPart
		{
			get
			{
				return Module1.akbt(connectorProfile());
			}
			set
			{
				Module1.akbs(connectorProfile(), value);
			}
		}

		public unsafe bool UseForScrewchannel
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return Module1.akbv(connectorProfile());
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				Module1.akbu(connectorProfile(), value);
			}
		}

		/// <summary>
		/// Lets list controls and string conversions show the profile by its Name.
		/// </summary>
		public sealed override string ToString()
		{
			return Name;
		}

		public int CompareTo(object obj)
		{
			ConnectorProfile connectorProfile = obj as ConnectorProfile;
			if (connectorProfile == null)
			{
				return -1;
			}
			// Orders profiles by Name with string.Compare, which is culture-sensitive and sorts a
			// null Name before any other name. A null obj, or one that is not a ConnectorProfile,
			// gives -1.
			return string.Compare(Name, connectorProfile.Name);
		}

		public unsafe void RemoveAllConnectorGenerationProfiles()
		{
			Module1.akhy(connectorProfile());
		}
	}
}
