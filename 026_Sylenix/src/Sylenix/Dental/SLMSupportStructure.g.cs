namespace Sylenix.Dental
{
	/// <summary>
	/// Datensatzklasse "SLM support structure".
	/// </summary>
	public sealed partial class SLMSupportStructure : DomainObject, Sylenix.Dental.IDeleteable
	{
		/// <summary>Durchmesser des SLM Stabs[mm].</summary>
		public unsafe System.Double PinDiameter
		{
			get {
				var result = Sylenix.Dental.PrivateMethods.GetSupportStructurePinDiameter( this.slmss() );
				System.GC.KeepAlive( this );
				return result;
			}
		}
		/// <summary>Durchmesser des kegelförmigen Endes des SLM Stabs[mm].</summary>
		public unsafe System.Double ConDiameter
		{
			get {
				var result = Sylenix.Dental.PrivateMethods.GetSupportStructureConDiameter( this.slmss() );
				System.GC.KeepAlive( this );
				return result;
			}
		}
		/// <summary>Höhe des kegelförmigen Endes des SLM Stabs[mm].</summary>
		public unsafe System.Double ConHighness
		{
			get {
				var result = Sylenix.Dental.PrivateMethods.GetSupportStructureConHighness( this.slmss() );
				System.GC.KeepAlive( this );
				return result;
			}
		}
		/// <summary>ConGoInnside des SLM Stabs[mm].</summary>
		public unsafe System.Double ConGoInside
		{
			get {
				var result = Sylenix.Dental.PrivateMethods.GetSupportStructureConGoInside( this.slmss() );
				System.GC.KeepAlive( this );
				return result;
			}
		}
		/// <summary>Durchmesser des SLM Stabs[mm].</summary>
		public unsafe System.Double BarDiameter
		{
			get {
				var result = Sylenix.Dental.PrivateMethods.GetSupportStructureBarDiameter( this.slmss() );
				System.GC.KeepAlive( this );
				return result;
			}
		}
		/// <summary>Distanz zwischen zwei Stäben der SLM Struktur[mm].</summary>
		public unsafe System.Double BarDistance
		{
			get {
				var result = Sylenix.Dental.PrivateMethods.GetSupportStructureBarDistance( this.slmss() );
				System.GC.KeepAlive( this );
				return result;
			}
		}
		/// <summary>Höhenabweichung pro Zeile des SLM Stabs[mm].</summary>
		public unsafe System.Double BarZOffset
		{
			get {
				var result = Sylenix.Dental.PrivateMethods.GetSupportStructureBarZOffset( this.slmss() );
				System.GC.KeepAlive( this );
				return result;
			}
		}
		/// <summary>Winkelabweichung pro Pin auf der x/y-Ebene [rad].</summary>
		public unsafe System.Double PinSegmentAngle
		{
			get {
				var result = Sylenix.Dental.PrivateMethods.GetSupportStructurePinSegmentAngle( this.slmss() );
				System.GC.KeepAlive( this );
				return result;
			}
		}
	}
}
