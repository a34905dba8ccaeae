namespace Sylenix.Dental
{
	/// <summary>
	/// Datensatzklasse "Scheibentyp"
	/// </summary>
	public sealed partial class BlankType : Properties, System.IComparable
	{
		/// <summary>Teil ist benutzerdefiniert</summary>
		public unsafe System.Boolean IsUserdefined
		{
			[return: System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.U1 )]
			get {
				var result = Sylenix.Dental.PrivateMethods.GetBlankTypeIsUserdefined( this.blankType() );
				System.GC.KeepAlive( this );
				return result;
			}
		}
		/// <summary>Transparenz mit der Scheibe gedruckt werden soll [%].</summary>
		public unsafe System.Double Transparency
		{
			get {
				var result = Sylenix.Dental.PrivateMethods.GetBlankTypeTransparency( this.blankType() );
				System.GC.KeepAlive( this );
				return result;
			}
		}
		/// <summary>Wie das zu druckende Teil auf der Scheibe angeordnet wird.</summary>
		public unsafe BlankTypePartAlignment PartAlignment
		{
			get {
				var result = Sylenix.Dental.PrivateMethods.GetBlankTypePartAlignment( this.blankType() );
				System.GC.KeepAlive( this );
				return ( BlankTypePartAlignment ) result;
			}
		}
		/// <summary>Offset einer unteren Ausrichtung des Teils in die Scheibe [mm].</summary>
		public unsafe System.Double PartOffset
		{
			get {
				var result = Sylenix.Dental.PrivateMethods.GetBlankTypePartOffset( this.blankType() );
				System.GC.KeepAlive( this );
				return result;
			}
		}
		/// <summary>Höhe von Scheiben dieses Typs [mm].</summary>
		public unsafe System.Double Height
		{
			get {
				var result = Sylenix.Dental.PrivateMethods.GetBlankTypeSize( this.blankType(), veltezo.eBlankGeometrySizeType.FixedHeight );
				System.GC.KeepAlive( this );
				return result;
			}
		}
		/// <summary>Nutzbare Höhe von Blöcken dieses Blanktyps [mm].</summary>
		public unsafe System.Double UsableHeight
		{
			get {
				var result = Sylenix.Dental.PrivateMethods.GetBlankTypeUsableHeight( this.blankType() );
				System.GC.KeepAlive( this );
				return result;
			}
		}
		/// <summary>
		/// Name als String
		/// </summary>
		public override sealed System.String ToString()
		{
			return this.Name;
		}
		/// <summary>
		/// Alphabetisches Vergleichen, basiert auf dem Namen.
		/// </summary>
		public override sealed System.Int32 CompareTo( System.Object obj )
		{
			BlankType otherBlankType = obj as BlankType;
			if ( otherBlankType == null ) {
				return -1;
			}
			return System.String.Compare( this.Name, otherBlankType.Name );
		}
	}
}
