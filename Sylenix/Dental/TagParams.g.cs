namespace Sylenix.Dental
{
	/// <summary>
	/// Parameter für einen velteZo.net TagGenerator.
	/// </summary>
	public sealed class TagParams
	{
		private System.String mFontType;
		private System.Double mTextHeight;
		private System.Boolean mOutlineClosed;
		private System.String mText;
		private System.Boolean mOcclusal;
		public TagParams()
		{
		}
		/// <summary>Schriftart, z. B. "Arial".</summary>
		public System.String FontType
		{
			get {
				return this.mFontType;
			}
			set {
				this.mFontType = value;
			}
		}
		/// <summary>Texthöhe, in [mm].</summary>
		public System.Double TextHeight
		{
			get {
				return this.mTextHeight;
			}
			set {
				this.mTextHeight = value;
			}
		}
		/// <summary>Die Umrisse sind immer geschlossen, z.B. d, p, e. Eine spezielle Behandlung bekommt der Buchstabe I, so wird ein
		/// künstlicher Abschluss an den ersten Schnitt gesetzt.</summary>
		public System.Boolean OutlineClosed
		{
			[return: System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.U1 )]
			get {
				return  this.mOutlineClosed;
			}
		[param: System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.U1 )]
			set {
				this.mOutlineClosed = value;
			}
		}
		/// <summary>Auszeichnungstext.</summary>
		public System.String Text
		{
			get {
				return this.mText;
			}
			set {
				this.mText = value;
			}
		}
		/// <summary>Einige Zahnkronen haben okklusale Gravuren.</summary>
		public System.Boolean Occlusal
		{
			[return: System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.U1 )]
			get {
				return  this.mOcclusal;
			}
		[param: System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.U1 )]
			set {
				this.mOcclusal = value;
			}
		}
	}
}
