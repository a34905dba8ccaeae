namespace Sylenix.Dental
{
	/// <summary>
	/// Dentale Blockmaterialgruppe.
	/// Hier koennen beliebige Blockmaterialien nach verschiedenen Kriterien wie z. B. nach Kiefer, WK, Farbe geordnet zusammengefasst werden.
	/// </summary>
	public sealed partial class BlankGeometryGroup : Properties, System.IComparable
	{
		/// <summary>Teil ist benutzerdefiniert</summary>
		public unsafe System.Boolean IsUserdefined
		{
			[return: System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.U1 )]
			get {
				var result = Sylenix.Dental.PrivateMethods.GetBlankGeometryGroupIsUserdefined( this.blankGeometryGroup() );
				System.GC.KeepAlive( this );
				return result;
			}
		}
		/// <summary>Alle Rohlinggeometrien dieser Gruppe. Diese Liste kann z. B. in einer ComboBox dargestellt werden.</summary>
		public System.Collections.Generic.List<BlankGeometry> BlankGeometries
		{
			get {
				System.Collections.Generic.List<BlankGeometry> ret = new System.Collections.Generic.List<BlankGeometry>();
				BlankGeometry[] geometries = new BlankGeometrySet().GetAll();
				if ( geometries != null ) {
					foreach ( BlankGeometry geometry in geometries ) {
						if ( geometry != null && this.CompareTo( geometry ) != 0 && geometry.BelongsToGroup != null && this.CompareTo( geometry.BelongsToGroup ) == 0 ) {
							ret.Add( geometry );
						}
					}
				}
				return ret;
			}
		}
		/// <summary>
		/// Name als String
		/// </summary>
		public override sealed System.String ToString()
		{
			return this.Name;
		}
		[return: System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.U1 )]
		public override sealed System.Boolean Equals( System.Object obj )
		{
			return this.CompareTo( obj ) == 0;
		}
		/// <summary>
		/// Hash Code.
		/// Enspricht dem Hash des Namens
		/// </summary>
		public override sealed System.Int32 GetHashCode()
		{
			return this.Name.GetHashCode();
		}
		/// <summary>
		/// Alphabetisches Vergleichen, basiert auf dem Namen.
		/// </summary>
		public override sealed System.Int32 CompareTo( System.Object obj )
		{
			BlankGeometryGroup geometryGroup = obj as BlankGeometryGroup;
			if ( geometryGroup == null ) {
				return -1;
			}
			return System.String.Compare( this.Name, geometryGroup.Name );
		}
	}
}
