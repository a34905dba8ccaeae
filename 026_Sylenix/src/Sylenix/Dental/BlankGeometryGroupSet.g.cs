namespace Sylenix.Dental
{
	/// <summary>
	/// Eine Behaelterklasse für BlankGeometryGroup
	/// </summary>
	public sealed class BlankGeometryGroupSet : System.IDisposable
	{
		private unsafe veltezo.blankGeometryGroupSet* mpInstance;
		private unsafe void ReleaseInstance()
		{
			if ( this.mpInstance != null ) {
				this.mpInstance = null;
				Sylenix.Dental.PrivateMethods.DeleteBlankGeometryGroupSet();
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
