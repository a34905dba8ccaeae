using System;
using System.Runtime.InteropServices;
using System.Drawing;

namespace Sylenix.Dental
{
	/// <summary>
	///              managed wrapper class for the C++ interface to class  veltezo::partType
	/// </summary>
	public sealed unsafe partial class PartType : IPartType, IDisposable
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public unsafe PartType(veltezo.partType* ptype)
		{
			// Only the first 16 bits of the native part type are read, so the value is never
			// negative and the type is always valid.
			mPartTypeVal = (*(ushort*)ptype);
		}

		/// <summary>
		///				This is internal constructor to allow singelton access to the partType flag's. It is not  
		///				accesible for other.
		/// </summary>
		/// <param name="val">
		///				the integer value of the partType
		/// </param>
		private PartType(int val)
		{
			mPartTypeVal = val;
		}

		/// <summary>
		///				Internal integer value, default is <code>-1</code>
		/// </summary>
		private int mPartTypeVal = -1;


		/// <summary>
		///				Constructor is hide
		/// </summary>
		private PartType()
		{
		}

		private void InstanceFinalize()
		{
		}


		/// <summary>
		///				Getter for protected value integer value of the part type
		/// </summary>
		public int TypeValue
		{
			get
			{
				return mPartTypeVal;
			}
		}

		/// <returns>a string value to decribe this predefined part type</returns>  

		public sealed override string ToString()
		{
			return LocString;
		}

		///	<remarks>
		///				There are some predefined part types a application can use. These can be used as singleton objects,
		///				no copy or clone function is available.
		///	</remarks>

		/// <summary>Return the defined part type <code>Coping</code>.
		/// </summary>

		public static PartType Coping()
		{
			// Each call returns a new instance; compare with == or Equals, never by reference.
			return new PartType(Module1.wcv());
		}

		/// <summary>Return the defined part type <code>CopingFine</code>. (outer border not convex, more) 
		/// </summary>

		public static PartType CopingFine()
		{
			return new PartType(Module1.wcw());
		}

		/// <summary>Return the defined part type <code>CopingBridge</code>.
		/// </summary>

		public static PartType CopingBridge()
		{
			return new PartType(Module1.wcx());
		}

		/// <summary>Return the defined part type <code>Crown</code>.
		/// </summary>

		public static PartType Crown()
		{
			return new PartType(Module1.wcy());
		}

		/// <summary>Return the defined part type <code>CrownBridge</code>. Indirect model must be
		/// provided. This can/should be done without model construction services
		/// by defining and setting the approriate iteratable.
		/// </summary>

		public static PartType CrownBridge()
		{
			return new PartType(Module1.wcz());
		}

		/// <summary>Return the defined part type <code>Telescope</code>. Indirect model must
		/// be provided. This can/should be done without model construction
		/// services by defining and setting the approriate iteratable.
		/// </summary>

		public static PartType Telescope()
		{
			return new PartType(Module1.wda());
		}

		/// <summary>Return the defined part type <code>TelescopeBridge</code>.
		/// </summary>

		public static PartType TelescopeBridge()
		{
			return new PartType(Module1.wdb());
		}

		/// <summary>Return the defined part type <code>SecondaryTelescope</code>.
		/// </summary>

		public static PartType SecondaryTelescope()
		{
			return new PartType(Module1.wdc());
		}

		/// <summary>Return the defined part type <code>SecondaryTelescopeBridge</code>.
		/// </summary>

		public static PartType SecondaryTelescopeBridge()
		{
			return new PartType(Module1.wdd());
		}

		/// <summary>
		/// Return the defined part type <code>Abutment</code>.
		/// </summary>

		public static PartType Abutment()
		{
			return new PartType(Module1.wde());
		}

		/// <summary>Return the defined part type <code>AbutmentCrown</code>. Indirect model
		/// must be provided. This can/should be done without model construction
		/// services by defining and setting the approriate iterrator.
		/// </summary>

		public static PartType AbutmentCrown()
		{
			return new PartType(Module1.wdf());
		}

		/// <summary>Return the defined part type <code>ReducedAbutmentCrown</code>. Indirect model
		/// must be provided. This can/should be done without model construction
		/// services by defining and setting the approriate iterrator. This
		/// AbutmentCrwon type does provide that the model's abutment border is
		/// cut off. Use this type to handle. 
		/// </summary>

		public static PartType ReducedAbutmentCrown()
		{
			return new PartType(Module1.wdg());
		}

		/// <summary>Return the defined part type <code>AbutmentBridge</code>.
		/// </summary>

		public static PartType AbutmentBridge()
		{
			return new PartType(Module1.wdh());
		}

		/// <summary>Return the defined part type <code>AbutmentCrownBridge</code>. Indirect model
		/// must be provided. This can/should be done without model construction
		/// services by defining and setting the approriate iteratable.
		/// </summary>

		public static PartType AbutmentCrownBridge()
		{
			return new PartType(Module1.wdi());
		}

		/// <summary>
		/// Return the defined part type <code>ReducedAbutmentCrownBridge</code>. Indirect 
		/// model must be provided. This can/should be done without model 
		/// construction
		/// services by defining and setting the approriate iteratable.
		/// This AbutmentCrwonBridge type does provide that the model's abutment
		/// border is cut off. Use this type to handle. 
		/// </summary>

		public static PartType ReducedAbutmentCrownBridge()
		{
			return new PartType(Module1.wdj());
		}

		/// <summary>
		/// Return the defined part type <code>Overpress</code>.
		/// </summary>

		public static PartType Overpress()
		{
			return new PartType(Module1.wdk());
		}

		/// <summary>Return the defined part type <code>Onlay</code>.
		/// </summary>

		public static PartType Onlay()
		{
			return new PartType(Module1.wdl());
		}

		/// <summary>Return the defined part type <code>OnlayCrown</code>. Indirect model must
		/// be provided. This can/should be done without model construction
		/// services by defining and setting the approriate iteratable.
		/// </summary>

		public static PartType OnlayCrown()
		{
			return new PartType(Module1.wdm());
		}

		/// <summary>Return the defined part type <code>OnlayBridge</code>.
		/// </summary>

		public static PartType OnlayBridge()
		{
			return new PartType(Module1.wdn());
		}

		/// <summary>Return the defined part type <code>OnlayCrownBridge</code>. Indirect
		/// model must be provided. This can/should be done without model
		/// construction services by defining and setting the approriate iteratable.
		/// </summary>

		public static PartType OnlayCrownBridge()
		{
			return new PartType(Module1.wdo());
		}

		/// <returns>the defined part type <code>Test</code>.
		/// </returns>

		public static PartType Test()
		{
			return new PartType(Module1.wdp());
		}

		/// <returns>the defined part type <code>Bitesplint</code>.
		/// </returns>

		public static PartType Bitesplint()
		{
			return new PartType(Module1.wdq());
		}

		/// <returns>the defined part type <code>BitesplintTooth</code>. Indirect
		/// model must be provided. This can/should be done without model
		/// construction services by defining and setting the approriate
		/// iteratable.
		/// </returns>

		public static PartType BitesplintTooth()
		{
			return new PartType(Module1.wdr());
		}

		/// <returns>the defined part type <code>Model</code>.
		/// </returns>

		public static PartType Model()
		{
			return new PartType(Module1.wds());
		}


		/// <returns>the defined part type <code>ModelStump</code>. Indirect
		/// model must be provided. This can/should be done without model
		/// construction services by defining and setting the approriate
		/// iteratable.
		/// </returns>

		public static PartType ModelStump()
		{
			return new PartType(Module1.wdt());
		}

		/// <returns>the defined part type <code>LowerDenture</code>.
		/// </returns>

		public static PartType LowerDenture()
		{
			return new PartType(Module1.wdu());
		}

		/// <returns>the defined part type <code>UpperDenture</code>.
		/// </returns>

		public static PartType UpperDenture()
		{
			return new PartType(Module1.wdv());
		}

		/// <returns>the defined part type <code>LowerPartial</code>.
		/// </returns>

		public static PartType LowerPartial()
		{
			return new PartType(Module1.wdw());
		}

		/// <returns>the defined part type <code>UpperPartial</code>.
		/// </returns>

		public static PartType UpperPartial()
		{
			return new PartType(Module1.wdx());
		}

		/// <returns>the defined part type <code>Veneer</code>.
		/// </returns>

		public static PartType Veneer()
		{
			return new PartType(Module1.wdy());
		}

		/// <returns>the defined part type <code>VeneerBridge</code>.
		/// </returns>

		public static PartType VeneerBridge()
		{
			return new PartType(Module1.wdz());
		}

		public static PartType ThimbleBridge()
		{
			return new PartType(Module1.wea());
		}

		/// <returns>the part type for the given value, or an invalid part type if the value is not valid.
		/// </returns>

		public static PartType FromPartTypeValue(int val)
		{
			// Unknown values produce a type with value -1 instead of throwing, so callers must
			// check IsValid.
			if (Module1.ajdb(val))
			{
				return new PartType(val);
			}
			else
				return new PartType(-1);
		}


		/// <summary>
		///				Comparison method
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public sealed override bool Equals(Object pOther)
		{
			PartType otherPT = pOther as PartType;
			if (otherPT == null)
				return false;
			// Equality is by integer value only; two invalid types compare equal.
			return (this.mPartTypeVal == otherPT.mPartTypeVal);
		}


		/// <summary>
		///				Comparison operator
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public static bool operator ==(PartType pt1, PartType pt2)
		{
			// If both are null, or both are same instance, return true.
			if (Object.ReferenceEquals(pt1, pt2))
			{
				return true;
			}

			// If one is null, but not both, return false.
			if (Object.ReferenceEquals(pt1, null))
			{
				return false;
			}
			if (Object.ReferenceEquals(pt2, null))
			{
				return false;
			}
			// Return true if the fields match:
			return pt1.Equals(pt2);
		}

		/// <summary>
		///				Comparison operator
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public static bool operator !=(PartType pt1, PartType pt2)
		{
			// If both are null, or both are same instance, return false.
			if (Object.ReferenceEquals(pt1, pt2))
			{
				return false;
			}
			// If one is null, but not both, return true.
			if (Object.ReferenceEquals(pt1, null))
			{
				return true;
			}
			if (Object.ReferenceEquals(pt2, null))
			{
				return true;
			}
			// Return true if the fields don't match:
			return !(pt1.Equals(pt2));
		}

		/// <summary>
		/// Gets the <code>StingID</code> used by the data base.
		/// </summary>
		public string IdentifierString
		{
			get
			{
				// StringID is defined elsewhere; BaseIdentifierString returns this same value.
				return StringID;
			}
		}

		/// <summary>
		/// Gets the <code>BaseIdentifierString</code> used by the data base.
		/// </summary>
		public string BaseIdentifierString
		{
			get
			{
				return IdentifierString;
			}
		}

		/// <summary>
		/// Gets the localized display string.
		/// </summary>
		public string DisplayString
		{
			get
			{
				return LocString;
			}
		}

		/// <summary>
		/// Gets the <code>Icon</code>.  May be null if no icon is defined.
		/// </summary>
		public Bitmap Icon
		{
			get
			{
				// Always null: no icon is defined for any part type.
				return null;
			}
		}

		/// <summary>
		///				Tells wether the constructed type is valid
		/// </summary>
		public bool IsValid
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return mPartTypeVal >= 0;
			}
		}

		/// <summary>
		/// <inheritdoc />
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public bool EqualsPartType(Object pOther)
		{
			return this.Equals(pOther);
		}

		/// <summary>
		/// <inheritdoc />
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public bool IsFromBaseType(Object pOther)
		{
			// Same as Equals, because there is no base-type hierarchy here.
			if (pOther == null)
				return false;

			PartType otherPT = pOther as PartType;
			if (otherPT != null)
				return (this.mPartTypeVal == otherPT.mPartTypeVal);

			return false;
		}

		/// <param name="disposing"></param>
		protected void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				InstanceFinalize();
			}
		}

		/// <summary>
		///				Destructor
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
	}

	/// <summary>
	/// 				Set of predefined part type objects. 
	/// </summary>

	public sealed partial class PartTypeSet
	{
		public static PartType[] AllPartTypes()
		{
			// Passes false to the overload taking a flag.
			return AllPartTypes(false);
		}
	}
}
