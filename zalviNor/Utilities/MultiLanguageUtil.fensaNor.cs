using Sylenix.Utils;

namespace zalviNor.Utilities
{
    public static partial class MultiLanguageUtil
    {
        /// <summary>
        /// The translation with its placeholders [p1], [p2], … replaced by the parameters in order.
        /// </summary>
        public static string TranslateStringID(string stringID, string defaultText, params object[] parameters)
        {
            using (var locString = new LocString(stringID ?? string.Empty, defaultText ?? string.Empty))
            {
                for (int i = 0; i < parameters.Length; i++)
                {
                    locString.InsertParameter("p" + (i + 1), parameters[i]?.ToString() ?? string.Empty);
                }
                return locString.GetString();
            }
        }
    }
}
