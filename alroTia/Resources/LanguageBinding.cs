using System.Windows;
using Sylenix.Utils;
using zalviNor.Converter;

namespace alroTia.Resources.Utils
{
    public static class LanguageBinding
    {
        /// <summary>
        /// Binds the property to the text, translated anew when the language changes.
        /// </summary>
        public static void SetLanguageBinding(this DependencyObject target, DependencyProperty property, LocString text)
        {
            LanguageConverter.SetLanguageBinding(target, property, text?.GetStringId() ?? string.Empty, text?.GetString() ?? string.Empty);
        }
    }
}
