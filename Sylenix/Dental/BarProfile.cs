/*
 * Presents a bar profile's type, dimensions, end type and user-defined flag as properties backed
 * by the native profile from barProfile(). Every get and set is a direct veltezo.Module1 call with
 * no managed copy. Profiles display and sort by their Name through ToString and CompareTo.
 */
using System;

namespace Sylenix.Dental
{
	#region BarProfile
	
	public sealed partial class BarProfile : Properties, IComparable
	{
		unsafe public BarProfileType ProfileType
		{
			get { return (BarProfileType)veltezo.Module1.barProfile_profileType(barProfile()); }
			set { veltezo.Module1.barProfile_setProfileType(barProfile(), (veltezo.barProfileType)value); }
		}

		unsafe public double Diameter
		{
			get { return veltezo.Module1.barProfile_diameter(barProfile()); }
			set { veltezo.Module1.barProfile_setDiameter(barProfile(), value); }
		}

		unsafe public double Width
		{
			get { return veltezo.Module1.barProfile_width(barProfile()); }
			set { veltezo.Module1.barProfile_setWidth(barProfile(), value); }
		}

		unsafe public double Height
		{
			get { return veltezo.Module1.barProfile_height(barProfile()); }
			set { veltezo.Module1.barProfile_setHeight(barProfile(), value); }
		}

		unsafe public BarEndsType EndsType
		{
			get { return (BarEndsType)veltezo.Module1.barProfile_endsType(barProfile()); }
			set { veltezo.Module1.barProfile_setEndsType(barProfile(), (veltezo.barEndsType)value); }
		}
	
		unsafe public double IntrusionDistance
		{
			get { return veltezo.Module1.barProfile_intrusionDistance(barProfile()); }
			set { veltezo.Module1.barProfile_setIntrusionDistance(barProfile(), value); }
		}

		unsafe public double ConeHeight
		{
			get { return veltezo.Module1.barProfile_coneHeight(barProfile()); }
			set { veltezo.Module1.barProfile_setConeHeight(barProfile(), value); }
		}

		/// <summary>
		/// This property is read-only, because there is no managed setter.
		/// </summary>
		unsafe public Boolean IsUserdefined 
		{
			get { return veltezo.Module1.barProfile_isUserdefined(barProfile()); }
		}

		/// <summary>
		/// Returns Name unchanged, so a profile with a null Name prints as null.
		/// </summary>
		public sealed override string ToString()
		{
			return Name;
		}

		/// -------------------------------------------------
		/// 
		/// CompareTo
		/// 
		/// Short:  IComparable.CompareTo() override: Compares the profiles by name.
		/// 
		/// Inputs: obj:	The object to test
		/// 
		/// Result: -1 if obj is not a BarProfile, else the result of the name comparison
		/// 
		public int CompareTo(Object obj)
		{
			//
			//  Check if this is a bar profile
			//
			BarProfile pObjN = obj as BarProfile;

			// A null obj also lands here, because the as-cast yields null.
			if (pObjN == null)
				return -1;
			
			// string.Compare uses the current culture and orders a null Name before any non-null
			// one. For example, comparing "Round" with "Square" gives a negative result.
			return string.Compare(Name, pObjN.Name);
		}
	}
	#endregion // BarProfile
}
