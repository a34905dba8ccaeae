using System.Collections.Generic;
using System.Windows;

namespace zalviNor.Utilities
{
    /// <summary>
    /// Keeps named string values in an element's Tag.
    /// </summary>
    public static class PropertyUtil
    {
        /// <summary>
        /// Stores the value under the key; a Tag that holds something else is replaced.
        /// </summary>
        public static void SetTagProperty(this FrameworkElement element, string key, string value)
        {
            var values = element.Tag as Dictionary<string, string>;
            if (values == null)
            {
                values = new Dictionary<string, string>();
                element.Tag = values;
            }
            values[key] = value;
        }

        /// <summary>
        /// The value stored under the key; null when there is none.
        /// </summary>
        public static string GetTagProperty(this FrameworkElement element, string key)
        {
            var values = element?.Tag as Dictionary<string, string>;
            if (values == null || key == null)
            {
                return null;
            }
            values.TryGetValue(key, out string value);
            return value;
        }
    }
}
