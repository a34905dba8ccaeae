/*
 * Exposes one native upper denture connector profile as properties. Each numeric and flag property
 * calls its own kernel accessor with the pointer from connectorGenerationUpperDentureProfile(); no
 * field holds a value here, so every read goes to the kernel. strType and strParams build display
 * text from those properties, and CompareTo gives list order.
 */
using System;
using System.Runtime.InteropServices;

namespace Sylenix.Dental
{
	public sealed partial class ConnectorGenerationUpperDentureProfile : ConnectorGenerationProfile
	{
		/// <summary>
		/// Upper denture variant, with the same members and strParams rule as the single part
		/// profile, each backed by its own native accessor.
		/// </summary>
		public unsafe int ShapeType
		{
			get
			{
				return Module1.akcy(connectorGenerationUpperDentureProfile());
			}
			set
			{
				Module1.akcx(connectorGenerationUpperDentureProfile(), value);
			}
		}

		public unsafe double Width
		{
			get
			{
				return Module1.akda(connectorGenerationUpperDentureProfile());
			}
			set
			{
				Module1.akcz(connectorGenerationUpperDentureProfile(), value);
			}
		}

		/// <summary>
		/// Declared new, so it hides any inherited Size; a call through a
		/// ConnectorGenerationProfile reference does not reach this property.
		/// </summary>
		public new unsafe double Size
		{
			get
			{
				return Module1.akde(connectorGenerationUpperDentureProfile());
			}
			set
			{
				Module1.akdd(connectorGenerationUpperDentureProfile(), value);
			}
		}

		public unsafe double DistToPrep
		{
			get
			{
				return Module1.akdg(connectorGenerationUpperDentureProfile());
			}
			set
			{
				Module1.akdf(connectorGenerationUpperDentureProfile(), value);
			}
		}

		public unsafe bool PinBelowEmergenceProfile
		{
			// U1 passes the flag across the native boundary as a one-byte value.
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return Module1.akdi(connectorGenerationUpperDentureProfile());
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				Module1.akdh(connectorGenerationUpperDentureProfile(), value);
			}
		}

		public unsafe bool IgnoreEquator
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return Module1.akdk(connectorGenerationUpperDentureProfile());
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				Module1.akdj(connectorGenerationUpperDentureProfile(), value);
			}
		}

		public unsafe uint GroupSize
		{
			get
			{
				return Module1.akdm(connectorGenerationUpperDentureProfile());
			}
			set
			{
				Module1.akdl(connectorGenerationUpperDentureProfile(), value);
			}
		}

		public unsafe double PinDistance
		{
			get
			{
				return Module1.akdo(connectorGenerationUpperDentureProfile());
			}
			set
			{
				Module1.akdn(connectorGenerationUpperDentureProfile(), value);
			}
		}

		public unsafe int StrategyType
		{
			get
			{
				return Module1.akdq(connectorGenerationUpperDentureProfile());
			}
			set
			{
				Module1.akdp(connectorGenerationUpperDentureProfile(), value);
			}
		}

		/// <summary>
		/// Through a ConnectorGenerationProfile reference the base strType still answers, giving
		/// "connectorGenerationProfile".
		/// </summary>
		public new string strType
		{
			get { return Type.DisplayString; }
		}

		/// <summary>
		/// Strategy 0 shows GroupSize and 1 shows PinDistance; any other value gives an empty
		/// string.
		/// </summary>
		public new string strParams
		{
			get
			{
				// StrategyType is a native read and may be read twice per call. For example,
				// StrategyType 0 with GroupSize 4 gives "4".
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

		/// <summary>
		/// Any other type gives -1, and two upper denture profiles always compare equal.
		/// </summary>
		public int CompareTo(object obj)
		{
			if (!(obj is ConnectorGenerationUpperDentureProfile))
			{
				return -1;
			}
			// string.Compare("", "") is 0, so two upper denture profiles tie and a sort keeps no
			// order among them.
			return string.Compare("", "");
		}
	}
}
