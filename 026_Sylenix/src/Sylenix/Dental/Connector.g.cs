namespace Sylenix.Dental
{
	/// <summary>
	/// Datensatzklasse "Sinterplattenverbiner"
	/// </summary>
	public sealed partial class Connector : DomainObject, Sylenix.Dental.IDeleteable
	{
		/// <summary>Form des Verbinders.</summary>
		public unsafe System.Int32 ShapeType
		{
			get {
				var result = Sylenix.Dental.PrivateMethods.GetConnectorShapeType( this.connector() );
				System.GC.KeepAlive( this );
				return result;
			}
		set {
				Sylenix.Dental.PrivateMethods.SetConnectorShapeType( this.connector(), value );
				System.GC.KeepAlive( this );
			}
		}
		/// <summary>Durchmesser des Verbinders[mm].</summary>
		public unsafe System.Double Diameter
		{
			get {
				var result = Sylenix.Dental.PrivateMethods.GetConnectorDiameter( this.connector() );
				System.GC.KeepAlive( this );
				return result;
			}
		set {
				Sylenix.Dental.PrivateMethods.SetConnectorDiameter( this.connector(), value );
				System.GC.KeepAlive( this );
			}
		}
		/// <summary>Breite des Verbinders[mm].</summary>
		public unsafe System.Double Width
		{
			get {
				var result = Sylenix.Dental.PrivateMethods.GetConnectorWidth( this.connector() );
				System.GC.KeepAlive( this );
				return result;
			}
		set {
				Sylenix.Dental.PrivateMethods.SetConnectorWidth( this.connector(), value );
				System.GC.KeepAlive( this );
			}
		}
		/// <summary>MillingCutPercentage des Verbinders.</summary>
		public unsafe System.Double MillingCutPercentage
		{
			get {
				var result = Sylenix.Dental.PrivateMethods.GetConnectorMillingCutPercentage( this.connector() );
				System.GC.KeepAlive( this );
				return result;
			}
		set {
				Sylenix.Dental.PrivateMethods.SetConnectorMillingCutPercentage( this.connector(), value );
				System.GC.KeepAlive( this );
			}
		}
		/// <summary>MillingCutObjectDist des Verbinders[mm].</summary>
		public unsafe System.Double MillingCutObjectDist
		{
			get {
				var result = Sylenix.Dental.PrivateMethods.GetConnectorMillingCutObjectDist( this.connector() );
				System.GC.KeepAlive( this );
				return result;
			}
		set {
				Sylenix.Dental.PrivateMethods.SetConnectorMillingCutObjectDist( this.connector(), value );
				System.GC.KeepAlive( this );
			}
		}
		/// <summary>Der Verbinder ist von der Scheibendicke abhängig.</summary>
		public unsafe System.Boolean BlankDependent
		{
			[return: System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.U1 )]
			get {
				var result = Sylenix.Dental.PrivateMethods.GetConnectorBlankDependent( this.connector() );
				System.GC.KeepAlive( this );
				return result;
			}
		[param: System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.U1 )]
			set {
				Sylenix.Dental.PrivateMethods.SetConnectorBlankDependent( this.connector(), value );
				System.GC.KeepAlive( this );
			}
		}
	}
}
