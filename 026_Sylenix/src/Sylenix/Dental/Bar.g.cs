namespace Sylenix.Dental
{
	/// <summary>
	/// Datensatzklasse "Sinterplattenbar"
	/// </summary>
	public sealed partial class Bar : DomainObject, Sylenix.Dental.IDeleteable
	{
		/// <summary>Radius des Sinterstabs[mm].</summary>
		public unsafe System.Double Radius
		{
			get {
				var result = Sylenix.Dental.PrivateMethods.GetBarRadius( this.bar() );
				System.GC.KeepAlive( this );
				return result;
			}
		set {
				Sylenix.Dental.PrivateMethods.SetBarRadius( this.bar(), value );
				System.GC.KeepAlive( this );
			}
		}
		/// <summary>Width des Sinterstabs[mm].</summary>
		public unsafe System.Double Width
		{
			get {
				var result = Sylenix.Dental.PrivateMethods.GetBarWidth( this.bar() );
				System.GC.KeepAlive( this );
				return result;
			}
		set {
				Sylenix.Dental.PrivateMethods.SetBarWidth( this.bar(), value );
				System.GC.KeepAlive( this );
			}
		}
		/// <summary>Höhe des Sinterstabs[mm].</summary>
		public unsafe System.Double Height
		{
			get {
				var result = Sylenix.Dental.PrivateMethods.GetBarHeight( this.bar() );
				System.GC.KeepAlive( this );
				return result;
			}
		set {
				Sylenix.Dental.PrivateMethods.SetBarHeight( this.bar(), value );
				System.GC.KeepAlive( this );
			}
		}
		/// <summary>Konushoehe des Sinterstabs[mm].</summary>
		public unsafe System.Double ConeHeight
		{
			get {
				var result = Sylenix.Dental.PrivateMethods.GetBarConeHeight( this.bar() );
				System.GC.KeepAlive( this );
				return result;
			}
		set {
				Sylenix.Dental.PrivateMethods.SetBarConeHeight( this.bar(), value );
				System.GC.KeepAlive( this );
			}
		}
		/// <summary>Einbringungenentfernung des Sinterstabs[mm].</summary>
		public unsafe System.Double IntrusionDistance
		{
			get {
				var result = Sylenix.Dental.PrivateMethods.GetBarIntrusionDistance( this.bar() );
				System.GC.KeepAlive( this );
				return result;
			}
		set {
				Sylenix.Dental.PrivateMethods.SetBarIntrusionDistance( this.bar(), value );
				System.GC.KeepAlive( this );
			}
		}
		/// <summary>Typ des Sinterstabs.</summary>
		public unsafe BarEndsType EndsType
		{
			get {
				var result = Sylenix.Dental.PrivateMethods.GetBarEndsType( this.bar() );
				System.GC.KeepAlive( this );
				return ( BarEndsType ) result;
			}
		set {
				Sylenix.Dental.PrivateMethods.SetBarEndsType( this.bar(), ( veltezo.barEndsType ) value );
				System.GC.KeepAlive( this );
			}
		}
		/// <summary>Bar profileType des Sinterstabs.</summary>
		public unsafe BarProfileType ProfileType
		{
			get {
				var result = Sylenix.Dental.PrivateMethods.GetBarProfileType( this.bar() );
				System.GC.KeepAlive( this );
				return ( BarProfileType ) result;
			}
		set {
				Sylenix.Dental.PrivateMethods.SetBarProfileType( this.bar(), ( veltezo.barProfileType ) value );
				System.GC.KeepAlive( this );
			}
		}
	}
}
