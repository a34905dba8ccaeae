namespace Sylenix.Dental
{
	/// <summary>
	/// Datensatzklasse "Sinterrahmen"
	/// </summary>
	public sealed partial class SinterFrame : DomainObject, Sylenix.Dental.IDeleteable
	{
		/// <summary>
		/// Wechselt die Einbauseite des Teils in den Sinterrahmen
		/// (im Gegensatz zum mittleren Druck)
		/// </summary>
		[return: System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.U1 )]
		public unsafe System.Boolean SwitchBaseSide()
		{
			var result = Sylenix.Dental.PrivateMethods.FrameSwitchBaseSide( this.frame() );
			System.GC.KeepAlive( this );
			return result;
		}
		/// <summary>Sinterrahmentyp benutzt eine reduzierte Höhe.</summary>
		public unsafe System.Boolean UsesReducedHeight
		{
			[return: System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.U1 )]
			get {
				var result = Sylenix.Dental.PrivateMethods.GetFrameUsesReducedHeight( this.frame() );
				System.GC.KeepAlive( this );
				return result;
			}
		}
		/// <summary>Wandhöhe des Sinterrahmens, in [mm].</summary>
		public unsafe System.Double WallHeight
		{
			get {
				var result = Sylenix.Dental.PrivateMethods.GetFrameWallHeight( this.frame() );
				System.GC.KeepAlive( this );
				return result;
			}
		set {
				Sylenix.Dental.PrivateMethods.SetFrameWallHeight( this.frame(), value );
				System.GC.KeepAlive( this );
			}
		}
		/// <summary>Verwendet für den Wandoberseiten-Offset die Teilhöhe (sonst: max. Teilhöhe).</summary>
		public unsafe System.Boolean WallTopAlignPart
		{
			[return: System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.U1 )]
			get {
				var result = Sylenix.Dental.PrivateMethods.GetFrameWallTopAlignPart( this.frame() );
				System.GC.KeepAlive( this );
				return result;
			}
		[param: System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.U1 )]
			set {
				Sylenix.Dental.PrivateMethods.SetFrameWallTopAlignPart( this.frame(), value );
				System.GC.KeepAlive( this );
			}
		}
		/// <summary>Zusätzlicher Offset für das Wandende.</summary>
		public unsafe System.Double WallTopOffset
		{
			get {
				var result = Sylenix.Dental.PrivateMethods.GetFrameWallTopOffset( this.frame() );
				System.GC.KeepAlive( this );
				return result;
			}
		set {
				Sylenix.Dental.PrivateMethods.SetFrameWallTopOffset( this.frame(), value );
				System.GC.KeepAlive( this );
			}
		}
		/// <summary>Vorverschiebung des Wandmittelpunktes nach aussen</summary>
		public unsafe System.Double WallCenterOffset
		{
			get {
				var result = Sylenix.Dental.PrivateMethods.GetFrameWallCenterOffset( this.frame() );
				System.GC.KeepAlive( this );
				return result;
			}
		set {
				Sylenix.Dental.PrivateMethods.SetFrameWallCenterOffset( this.frame(), value );
				System.GC.KeepAlive( this );
			}
		}
		/// <summary>WallThickness des Sinterrahmens, in [mm].</summary>
		public unsafe System.Double WallThickness
		{
			get {
				var result = Sylenix.Dental.PrivateMethods.GetFrameWallThickness( this.frame() );
				System.GC.KeepAlive( this );
				return result;
			}
		set {
				Sylenix.Dental.PrivateMethods.SetFrameWallThickness( this.frame(), value );
				System.GC.KeepAlive( this );
			}
		}
		/// <summary>Einbauschiene wird verwendet.</summary>
		public unsafe System.Boolean UsesBase
		{
			[return: System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.U1 )]
			get {
				var result = Sylenix.Dental.PrivateMethods.GetFrameUsesBase( this.frame() );
				System.GC.KeepAlive( this );
				return result;
			}
		}
		/// <summary>Dicke der Einbauschiene des Sinterrahmens, in [mm].</summary>
		public unsafe System.Double BaseThickness
		{
			get {
				var result = Sylenix.Dental.PrivateMethods.GetFrameBaseThickness( this.frame() );
				System.GC.KeepAlive( this );
				return result;
			}
		set {
				Sylenix.Dental.PrivateMethods.SetFrameBaseThickness( this.frame(), value );
				System.GC.KeepAlive( this );
			}
		}
		/// <summary>Breite, um welche die Einbauschiene des Sinterrahmens bis in die Innenwand verlaengert wird. [mm]</summary>
		public unsafe System.Double BaseExtendedWidth
		{
			get {
				var result = Sylenix.Dental.PrivateMethods.GetFrameBaseExtendedWidth( this.frame() );
				System.GC.KeepAlive( this );
				return result;
			}
		set {
				Sylenix.Dental.PrivateMethods.SetFrameBaseExtendedWidth( this.frame(), value );
				System.GC.KeepAlive( this );
			}
		}
		/// <summary>Parameter für die Stützplatte des Sinterrahmens benutzen.</summary>
		public unsafe System.Boolean UsesSupportPlate
		{
			[return: System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.U1 )]
			get {
				var result = Sylenix.Dental.PrivateMethods.GetFrameUsesSupportPlate( this.frame() );
				System.GC.KeepAlive( this );
				return result;
			}
		}
		/// <summary>Dicke der Stützplatte des Sinterrahmens, in [mm].</summary>
		public unsafe System.Double SupportPlateThickness
		{
			get {
				var result = Sylenix.Dental.PrivateMethods.GetFrameSupportPlateThickness( this.frame() );
				System.GC.KeepAlive( this );
				return result;
			}
		set {
				Sylenix.Dental.PrivateMethods.SetFrameSupportPlateThickness( this.frame(), value );
				System.GC.KeepAlive( this );
			}
		}
		/// <summary>Der Offset auf der z-Achse relativ zum Bottom der Stützplatte. [mm]</summary>
		public unsafe System.Double SupportPlateCenterOffset
		{
			get {
				var result = Sylenix.Dental.PrivateMethods.GetFrameSupportPlateCenterOffset( this.frame() );
				System.GC.KeepAlive( this );
				return result;
			}
		}
		/// <summary>Sind extra Verbinder für die Sinterplatte?.</summary>
		public unsafe System.Boolean AddBaseConnectors
		{
			[return: System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.U1 )]
			get {
				var result = Sylenix.Dental.PrivateMethods.GetFrameAddBaseConnectors( this.frame() );
				System.GC.KeepAlive( this );
				return result;
			}
		[param: System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.U1 )]
			set {
				Sylenix.Dental.PrivateMethods.SetFrameAddBaseConnectors( this.frame(), value );
				System.GC.KeepAlive( this );
			}
		}
		/// <summary>
		/// Methode zum Neuberechnen des Sinterrahmens nach einer
		/// Aenderung eines Parameters (WandHoehe, WandDicke, WandVariante,
		/// WandTopVariante, IsHalfPinRing, WallCenterOffset, WallTopMaxOffset)
		/// </summary>
		public unsafe void ParameterChanged()
		{
			Sylenix.Dental.PrivateMethods.FrameParameterChanged( this.frame() );
			System.GC.KeepAlive( this );
		}
	}
}
