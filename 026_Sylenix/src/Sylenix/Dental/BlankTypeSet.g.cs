namespace Sylenix.Dental
{
	/// <summary>
	/// Ein Behaeltnis aus Blanktypen, welche z. B. ein CAM-Projekt benutzt.
	/// Es referenziert nur existierende Datensaetze und haelt selbst keine,
	/// d. h. die Klasse kann nicht direkt als Datensatzgruppe verwendet werden.
	/// </summary>
	public sealed class BlankTypeSet : System.IDisposable
	{
		private unsafe veltezo.blankTypeSet* mpInstance;
		private unsafe void ReleaseInstance()
		{
			if ( this.mpInstance != null ) {
				this.mpInstance = null;
				Sylenix.Dental.PrivateMethods.DeleteBlankTypeSet();
			}
			System.GC.KeepAlive( this );
		}
		protected void Dispose( [System.Runtime.InteropServices.MarshalAs( System.Runtime.InteropServices.UnmanagedType.U1 )] System.Boolean disposing )
		{
			if ( disposing ) {
				this.ReleaseInstance();
			}
		}
		/// <summary>
		/// Gibt den von dieser Instanz belegten Speicher frei.
		/// </summary>
		public void Dispose()
		{
			this.Dispose( true );
			System.GC.SuppressFinalize( this );
		}
	}
}
