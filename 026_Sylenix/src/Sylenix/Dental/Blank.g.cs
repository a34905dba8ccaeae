namespace Sylenix.Dental
{
	/// <summary>
	/// Datensatzklasse "Dentalscheibe". Diese Klasse bildet eine Scheibe ab,
	/// die mindestens Teil eines Schleif- oder Sinterprojekts ist.
	/// </summary>
	public sealed class Blank : DomainObject
	{
		/// <summary>Name des Objektes als String.</summary>
		public System.String DisplayName
		{
			get {
				return this.Name.Replace( "$$G", "G" );
			}
		}
	}
}
