/*
 * Exposes a native single-part connector generation profile: each property gets or sets one value
 * on the object from connectorGenerationSinglePartProfile() through one Module1 call. It has a
 * single GroupSize and a single PinDistance with no inner variants, and strParams uses
 * StrategyType to choose between them.
 */
using System;
using System.Runtime.InteropServices;

namespace Sylenix.Dental
{
	public sealed partial class ConnectorGenerationSinglePartProfile : ConnectorGenerationProfile
	{
		public unsafe int ShapeType
		{
			get
			{
				return Module1.akaf(connectorGenerationSinglePartProfile());
			}
			set
			{
				Module1.akae(connectorGenerationSinglePartProfile(), value);
			}
		}

		public unsafe double Width
		{
			get
			{
				return Module1.akah(connectorGenerationSinglePartProfile());
			}
			set
			{
				Module1.akag(connectorGenerationSinglePartProfile(), value);
			}
		}

		/// <summary>
		/// Declared with new, so a base-typed reference reaches the inherited Size, not this native
		/// value.
		/// </summary>
		public new unsafe double Size
		{
			get
			{
				return Module1.akal(connectorGenerationSinglePartProfile());
			}
			set
			{
				Module1.akak(connectorGenerationSinglePartProfile(), value);
			}
		}

		public unsafe double DistToPrep
		{
			get
			{
				return Module1.akan(connectorGenerationSinglePartProfile());
			}
			set
			{
				Module1.akam(connectorGenerationSinglePartProfile(), value);
			}
		}

		public unsafe bool PinBelowEmergenceProfile
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return Module1.akap(connectorGenerationSinglePartProfile());
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				Module1.akao(connectorGenerationSinglePartProfile(), value);
			}
		}

		public unsafe bool IgnoreEquator
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return Module1.akar(connectorGenerationSinglePartProfile());
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				Module1.akaq(connectorGenerationSinglePartProfile(), value);
			}
		}

		public unsafe uint GroupSize
		{
			get
			{
				return Module1.akat(connectorGenerationSinglePartProfile());
			}
			set
			{
				Module1.akas(connectorGenerationSinglePartProfile(), value);
			}
		}

		public unsafe double PinDistance
		{
			get
			{
				return Module1.akav(connectorGenerationSinglePartProfile());
			}
			set
			{
				Module1.akau(connectorGenerationSinglePartProfile(), value);
			}
		}

		public unsafe int StrategyType
		{
			get
			{
				return Module1.akax(connectorGenerationSinglePartProfile());
			}
			set
			{
				Module1.akaw(connectorGenerationSinglePartProfile(), value);
			}
		}

		/// <summary>
		/// Hidden with new, so only a reference of this exact type yields Type.DisplayString.
		/// </summary>
		public new string strType
		{
			get { return Type.DisplayString; }
		}

		public new string strParams
		{
			get
			{
				// StrategyType 0 shows GroupSize, for example 3 as "3". StrategyType 1 shows
				// PinDistance formatted in the current culture. Any other value gives "". Each
				// test calls native code again.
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
			// Returns -1 for null and for any object that is not a
			// ConnectorGenerationSinglePartProfile.
			if (!(obj is ConnectorGenerationSinglePartProfile))
			{
				return -1;
			}
			return string.Compare("", "");
		}
	}
}
