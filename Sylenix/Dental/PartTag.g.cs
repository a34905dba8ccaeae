namespace Sylenix.Dental
{
	/// <summary>
	/// Datensatzklasse "Teilmarkierung" - Gravuren auf dem Teil (z. B. für Referenzstandardmarker)
	/// </summary>
	public sealed partial class PartTag : DomainObject, Sylenix.Dental.IDeleteable
	{
		/// <summary>Die Umrisse der Markierung sind immer geschlossen.</summary>
		public unsafe System.Boolean OutlineClosed
		{
			[return: System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.U1 )]
			get {
				var result = Sylenix.Dental.PrivateMethods.GetTagOutlineClosed( this.tag() );
				System.GC.KeepAlive( this );
				return result;
			}
		}
		/// <summary>Texthöhe der Gravur.</summary>
		public unsafe System.Double TextHeight
		{
			get {
				var result = Sylenix.Dental.PrivateMethods.GetTagTextHeight( this.tag() );
				System.GC.KeepAlive( this );
				return result;
			}
		}
	}
}
