/*
 * Exposes a bar's dimensions and types as properties that read and write the native bar directly
 * through veltezo.Module1 with the pointer from bar(). Nothing is cached in managed fields, so
 * every get reflects the current native state.
 */
using Sylenix.Utils;


namespace Sylenix.Dental
{
	#region Bar

	public sealed partial class Bar : DomainObject, IDeleteable
	{
		unsafe public double Radius
		{
			get { return veltezo.Module1.bar_radius(bar()); }
			set { veltezo.Module1.bar_setRadius(bar(), value); }
		}
		unsafe public double Width
		{
			get { return veltezo.Module1.bar_width(bar()); }
			set { veltezo.Module1.bar_setWidth(bar(), value); }
		}

		unsafe public double Height
		{
			get { return veltezo.Module1.bar_height(bar()); }
			set { veltezo.Module1.bar_setHeight(bar(), value); }
		}
		unsafe public double ConeHeight
		{
			get { return veltezo.Module1.bar_coneHeight(bar()); }
			set { veltezo.Module1.bar_setConeHeight(bar(), value); }
		}
		unsafe public double IntrusionDistance
		{
			get { return veltezo.Module1.bar_intrusionDistance(bar()); }
			set { veltezo.Module1.bar_setIntrusionDistance(bar(), value); }
		}

		unsafe public BarEndsType EndsType
		{
			// The casts convert by numeric value, so BarEndsType and veltezo.barEndsType must keep
			// identical numbering, and the profile type below follows the same rule.
			get { return (BarEndsType)veltezo.Module1.bar_endsType(bar()); }
			set { veltezo.Module1.bar_setEndsType(bar(), (veltezo.barEndsType)value); }
		}

		unsafe public BarProfileType ProfileType
		{
			get { return (BarProfileType)veltezo.Module1.bar_profileType(bar()); }
			set { veltezo.Module1.bar_setProfileType(bar(), (veltezo.barProfileType)value); }
		}
	}

	#endregion // Bar
}
