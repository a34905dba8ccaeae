namespace fmHyperDent.AppLogic
{
	/// <summary>
	/// Stellt ein Item dar, welches leer gerendert wird.
	/// Wird benutzt beim item separator.
	/// </summary>
	public sealed class EmptyItem
	{
		/// <summary>
		/// Konstruktor.
		/// </summary>
		public EmptyItem()
		{
		}

		/// <summary>
		/// Gets the string representation of this object.
		/// </summary>
		/// <returns>The string representation.</returns>
		public override string ToString()
		{
			// Renders as a single dash so a separator entry in a list still shows a visible,
			// non-empty text.
			return "-";
		}

	}//end class EmptyItem
}//end namespace
