namespace Sylenix.Utils
{
    /// <summary>
    /// A path is the full key path followed by the value name, e.g.
    /// HKEY_LOCAL_MACHINE\SOFTWARE\...\Installation\Language.
    /// </summary>
    public sealed partial class Registry
    {
        /// <summary>
        /// Null when the key or value does not exist.
        /// </summary>
        public static string RegGetValue(string path)
        {
            int slash = path.LastIndexOf('\\');
            return Microsoft.Win32.Registry.GetValue(path.Substring(0, slash), path.Substring(slash + 1), null)?.ToString();
        }

        public static void RegSetValue(string path, uint value)
        {
            int slash = path.LastIndexOf('\\');
            Microsoft.Win32.Registry.SetValue(path.Substring(0, slash), path.Substring(slash + 1), unchecked((int)value), Microsoft.Win32.RegistryValueKind.DWord);
        }
    }
}
