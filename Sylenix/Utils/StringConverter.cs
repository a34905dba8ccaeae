namespace Sylenix.Utils
{
    /// <summary>
    /// Normalises numbers typed in the UI before they are parsed.
    /// </summary>
    public sealed class StringConverter
    {
        /// <summary>
        /// Trims the text and turns both ',' and '.' into the current culture's decimal separator.
        /// </summary>
        public static string FormatUiDoubleString(string value)
        {
            if (value == null)
                return null;
            string separator = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            return value.Trim().Replace(",", separator).Replace(".", separator);
        }

        public static string FormatUiIntString(string value)
        {
            return value?.Trim();
        }
    }
}
