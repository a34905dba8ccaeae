/*
 * Exposes a native lower denture connector generation profile the same way as the bridge-part
 * profile: each property forwards to a Module1 call on the pointer from
 * connectorGenerationLowerDentureProfile(), reading or writing the native object on every access.
 * In place of HonourPontics, it has inner and outer group sizes, pin distances and StrategyType,
 * and strParams uses StrategyType to choose which value to show.
 */
using System;
using System.Runtime.InteropServices;

namespace Sylenix.Dental
{
	public sealed partial class ConnectorGenerationLowerDentureProfile : ConnectorGenerationProfile
	{
		public unsafe int ShapeType
		{
			get
			{
				return Module1.akca(connectorGenerationLowerDentureProfile());
			}
			set
			{
				Module1.akbz(connectorGenerationLowerDentureProfile(), value);
			}
		}

		public unsafe double Width
		{
			get
			{
				return Module1.akcc(connectorGenerationLowerDentureProfile());
			}
			set
			{
				Module1.akcb(connectorGenerationLowerDentureProfile(), value);
			}
		}

		public new unsafe double Size
		{
			get
			{
				return Module1.akcg(connectorGenerationLowerDentureProfile());
			}
			set
			{
				Module1.akcf(connectorGenerationLowerDentureProfile(), value);
			}
		}

		public unsafe double DistToPrep
		{
			get
			{
				return Module1.akci(connectorGenerationLowerDentureProfile());
			}
			set
			{
				Module1.akch(connectorGenerationLowerDentureProfile(), value);
			}
		}

		public unsafe bool PinBelowEmergenceProfile
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return Module1.akck(connectorGenerationLowerDentureProfile());
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				Module1.akcj(connectorGenerationLowerDentureProfile(), value);
			}
		}

		public unsafe bool IgnoreEquator
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return Module1.akcm(connectorGenerationLowerDentureProfile());
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				Module1.akcl(connectorGenerationLowerDentureProfile(), value);
			}
		}

		/// <summary>
		/// GroupSizeInner and GroupSize are uint here, so negative counts cannot be set from .NET.
		/// </summary>
		public unsafe uint GroupSizeInner
		{
			get
			{
				return Module1.akco(connectorGenerationLowerDentureProfile());
			}
			set
			{
				Module1.akcn(connectorGenerationLowerDentureProfile(), value);
			}
		}

		public unsafe uint GroupSize
		{
			get
			{
				return Module1.akcq(connectorGenerationLowerDentureProfile());
			}
			set
			{
				Module1.akcp(connectorGenerationLowerDentureProfile(), value);
			}
		}

		public unsafe double PinDistanceInner
		{
			get
			{
				return Module1.akcs(connectorGenerationLowerDentureProfile());
			}
			set
			{
				Module1.akcr(connectorGenerationLowerDentureProfile(), value);
			}
		}

		public unsafe double PinDistance
		{
			get
			{
				return Module1.akcu(connectorGenerationLowerDentureProfile());
			}
			set
			{
				Module1.akct(connectorGenerationLowerDentureProfile(), value);
			}
		}

		public unsafe int StrategyType
		{
			get
			{
				return Module1.akcw(connectorGenerationLowerDentureProfile());
			}
			set
			{
				Module1.akcv(connectorGenerationLowerDentureProfile(), value);
			}
		}

		/// <summary>
		/// Hidden with new, so a base-typed reference returns the base strType constant instead.
		/// </summary>
		public new string strType
		{
			get { return Type.DisplayString; }
		}

		public new string strParams
		{
			get
			{
				// StrategyType 0 gives GroupSize, for example "4". StrategyType 1 gives
				// PinDistance formatted by double.ToString in the current culture, so 2.5 becomes
				// "2.5" or "2,5". Any other value gives an empty string. StrategyType may be
				// fetched from native code twice.
				if (StrategyType == 0)
				{
					return GroupSize.ToString();
				}
				else
				{
					if (StrategyType == 1)
					{
						return PinDistance.ToString();
					}
					return "";
				}
			}
		}

		public int CompareTo(object obj)
		{
			// Null and objects of other types both fail the is test and return -1.
			if (!(obj is ConnectorGenerationLowerDentureProfile))
			{
				return -1;
			}
			return string.Compare("", "");
		}
	}
}
