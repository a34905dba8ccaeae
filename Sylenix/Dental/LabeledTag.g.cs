namespace Sylenix.Dental
{
	/// <summary>
	/// Datensatzklasse "Labeled Tag" - Ein Tag bestehend aus Text auf einer Plattform
	/// welche dann an einem gewünschten Teil befestigt wird.
	/// Die Parameter "PlaneThickness", "ConnectorRadius", "ConnectorCount" und "SupportOnPlane" sind
	/// für den Aufständerdruck wichtig.
	/// </summary>
	public sealed partial class LabeledTag : DomainObject, Sylenix.Dental.IDeleteable
	{
		/// <summary>Texthöhe, in[mm].</summary>
		public unsafe System.Double TextHeight
		{
			get {
				var result = Sylenix.Dental.PrivateMethods.GetLabeledTagTextHeight( this.slmlt() );
				System.GC.KeepAlive( this );
				return result;
			}
		}
		/// <summary>Texttiefe([mm]) of SLM writed text on the platform.</summary>
		public unsafe System.Double TextDepth
		{
			get {
				var result = Sylenix.Dental.PrivateMethods.GetLabeledTagTextDepth( this.slmlt() );
				System.GC.KeepAlive( this );
				return result;
			}
		}
		/// <summary>Distance of tag to dental part [mm].</summary>
		public unsafe System.Double PartDistance
		{
			get {
				var result = Sylenix.Dental.PrivateMethods.GetLabeledTagPartDistance( this.slmlt() );
				System.GC.KeepAlive( this );
				return result;
			}
		}
		/// <summary>Dicke der Plattform des Tags.</summary>
		public unsafe System.Double PlaneThickness
		{
			get {
				var result = Sylenix.Dental.PrivateMethods.GetLabeledTagPlaneThickness( this.slmlt() );
				System.GC.KeepAlive( this );
				return result;
			}
		}
		/// <summary>Der Winkel der Plattformfläche zu den Trägerstützen.</summary>
		public unsafe System.Double PlaneSlope
		{
			get {
				var result = Sylenix.Dental.PrivateMethods.GetLabeledTagPlaneSlope( this.slmlt() );
				System.GC.KeepAlive( this );
				return result;
			}
		}
		/// <summary>Die Anzahl an Trägerstützen welche die Plattform tragen.</summary>
		public unsafe System.Int32 ConnectorCount
		{
			get {
				var result = Sylenix.Dental.PrivateMethods.GetLabeledTagConnectorCount( this.slmlt() );
				System.GC.KeepAlive( this );
				return result;
			}
		}
		/// <summary>Der Radius der Trägerstutzen.</summary>
		public unsafe System.Double ConnectorRadius
		{
			get {
				var result = Sylenix.Dental.PrivateMethods.GetLabeledTagConnectorRadius( this.slmlt() );
				System.GC.KeepAlive( this );
				return result;
			}
		}
	}
}
