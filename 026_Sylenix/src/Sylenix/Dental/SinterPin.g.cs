namespace Sylenix.Dental
{
	/// <summary>
	/// Datensatzklasse "Sinterpin".
	/// </summary>
	public sealed partial class SinterPin : DomainObject, Sylenix.Dental.IDeleteable
	{
		/// <summary>Durchmesser des Sinterpins[mm].</summary>
		public unsafe System.Double Diameter
		{
			get {
				var result = Sylenix.Dental.PrivateMethods.GetPinDiameter( this.pin() );
				System.GC.KeepAlive( this );
				return result;
			}
		set {
				Sylenix.Dental.PrivateMethods.SetPinDiameter( this.pin(), value );
				System.GC.KeepAlive( this );
			}
		}
	}
}
