using System;
using Microsoft.Win32;

namespace landaRex
{
    public static partial class RegistryKeyExtensions
    {
        /// <summary>
        /// Deletes the value; false when it is missing or cannot be deleted.
        /// </summary>
        public static bool TryDeleteValue(this RegistryKey key, string name)
        {
            try
            {
                key.DeleteValue(name, true);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
