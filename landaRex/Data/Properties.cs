using System;
using System.Collections.Generic;

namespace landaRex.Data
{
    /// <summary>
    /// A program's settings as name/value pairs. Set raises PropertyChangedEvent when a value
    /// changes, so a settings file can follow every change.
    /// </summary>
    public class Properties : Dictionary<string, string>
    {
        public delegate void PropertyChangedHandler(string field, string value);

        public event PropertyChangedHandler PropertyChangedEvent;

        public Properties()
        {
        }

        public Properties(Properties properties) : base(properties)
        {
        }

        /// <summary>
        /// The value of the field, or null when it is not set.
        /// </summary>
        public string Get(string field)
        {
            string value;
            return field != null && TryGetValue(field, out value) ? value : null;
        }

        public void Set(string field, string value)
        {
            if (string.IsNullOrEmpty(field) || Get(field) == value)
                return;

            this[field] = value;
            PropertyChangedEvent?.Invoke(field, value);
        }

        /// <summary>
        /// Replaces every value with the ones of the given set; fields it lacks are removed.
        /// </summary>
        public void OverwriteProps(Properties properties)
        {
            Clear();
            if (properties == null)
                return;

            foreach (KeyValuePair<string, string> property in properties)
                Set(property.Key, property.Value);
        }
    }
}
