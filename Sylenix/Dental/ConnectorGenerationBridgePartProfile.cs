/*
 * Exposes a native bridge-part connector generation profile as .NET properties. Every getter and
 * setter calls one Module1 function on the pointer from connectorGenerationBridgePartProfile(), so
 * each access reads or writes the native object and nothing is cached here. strType and strParams
 * build display text from those values, and CompareTo separates this type from other objects.
 */
using System;
using System.Runtime.InteropServices;

namespace Sylenix.Dental
{
	public sealed partial class ConnectorGenerationBridgePartProfile : ConnectorGenerationProfile
	{
		public unsafe int ShapeType
		{
			get
			{
				return Module1.ajzh(connectorGenerationBridgePartProfile());
			}
			set
			{
				Module1.ajzg(connectorGenerationBridgePartProfile(), value);
			}
		}

		public unsafe double Width
		{
			get
			{
				return Module1.ajzj(connectorGenerationBridgePartProfile());
			}
			set
			{
				Module1.ajzi(connectorGenerationBridgePartProfile(), value);
			}
		}

		/// <summary>
		/// Declared with new, so it hides an inherited Size; code that holds the object as a base
		/// type reaches the inherited member, not this native value.
		/// </summary>
		public new unsafe double Size
		{
			get
			{
				return Module1.ajzn(connectorGenerationBridgePartProfile());
			}
			set
			{
				Module1.ajzm(connectorGenerationBridgePartProfile(), value);
			}
		}

		public unsafe double DistToPrep
		{
			get
			{
				return Module1.ajzp(connectorGenerationBridgePartProfile());
			}
			set
			{
				Module1.ajzo(connectorGenerationBridgePartProfile(), value);
			}
		}

		public unsafe bool PinBelowEmergenceProfile
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return Module1.ajzr(connectorGenerationBridgePartProfile());
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				Module1.ajzq(connectorGenerationBridgePartProfile(), value);
			}
		}

		public unsafe bool IgnoreEquator
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return Module1.ajzt(connectorGenerationBridgePartProfile());
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				Module1.ajzs(connectorGenerationBridgePartProfile(), value);
			}
		}

		public unsafe bool HonourPontics
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return Module1.ajzv(connectorGenerationBridgePartProfile());
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
				Module1.ajzu(connectorGenerationBridgePartProfile(), value);
			}
		}

		public unsafe double PinDistanceInner
		{
			get
			{
				return Module1.ajzx(connectorGenerationBridgePartProfile());
			}
			set
			{
				Module1.ajzw(connectorGenerationBridgePartProfile(), value);
			}
		}

		public unsafe double PinDistanceOuter
		{
			get
			{
				return Module1.ajzz(connectorGenerationBridgePartProfile());
			}
			set
			{
				Module1.ajzy(connectorGenerationBridgePartProfile(), value);
			}
		}

		/// <summary>
		/// PinDistanceInnerS and PinDistanceOuterS are separate native values from PinDistanceInner
		/// and PinDistanceOuter, and each has its own Module1 getter and setter.
		/// </summary>
		public unsafe double PinDistanceInnerS
		{
			get
			{
				return Module1.akab(connectorGenerationBridgePartProfile());
			}
			set
			{
				Module1.akaa(connectorGenerationBridgePartProfile(), value);
			}
		}

		public unsafe double PinDistanceOuterS
		{
			get
			{
				return Module1.akad(connectorGenerationBridgePartProfile());
			}
			set
			{
				Module1.akac(connectorGenerationBridgePartProfile(), value);
			}
		}

		/// <summary>
		/// Hides the base strType; through a ConnectorGenerationProfile reference, callers get the
		/// base constant "connectorGenerationProfile" instead of Type.DisplayString.
		/// </summary>
		public new string strType
		{
			get { return Type.DisplayString; }
		}

		public new string strParams
		{
			get
			{
				// bool.ToString gives "True" or "False", so the parameter text is just the
				// HonourPontics state read from native code.
				bool honourPontics = HonourPontics;
				return honourPontics.ToString();
			}
		}

		public int CompareTo(object obj)
		{
			// The is test fails for null as well as for other types, so both cases return -1.
			if (!(obj is ConnectorGenerationBridgePartProfile))
			{
				return -1;
			}
			return string.Compare("", "");
		}
	}
}
