/*
 * Binds a dependency property to a translated text that refreshes when the language changes.
 * SetLanguageBinding binds the property to the Language of one shared source, through a converter
 * that carries the string ID and default text. When Globals raises its language event, the source
 * notifies Language and the binding runs Convert again. Convert ignores the bound value and
 * translates the stored ID anew.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using zalviNor.Utilities;

namespace zalviNor.Converter
{
    /// <summary>
    /// Binds a property to the translation of a string ID; the binding is refreshed when the
    /// language changes (Globals.LanguageChanged).
    /// </summary>
    public class LanguageConverter : IValueConverter
    {
        private readonly string mStringID;
        private readonly string mDefaultText;

        public LanguageConverter(string stringID, string defaultText)
        {
            mStringID = stringID;
            mDefaultText = defaultText;
        }

        public static void SetLanguageBinding(DependencyObject target, DependencyProperty property, string stringID, string defaultText)
        {
            // OneWay, since ConvertBack throws; each call gets its own converter holding its ID
            // and default.
            var binding = new Binding(nameof(LanguageSource.Language))
            {
                Source = LanguageSource.Instance,
                Converter = new LanguageConverter(stringID, defaultText),
                Mode = BindingMode.OneWay
            };
            BindingOperations.SetBinding(target, property, binding);
        }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The bound value, the language name, only triggers the call and is not used.
            return MultiLanguageUtil.TranslateStringID(mStringID, mDefaultText);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Binding source whose Language changes with Globals.LanguageChanged.
        /// </summary>
        private sealed class LanguageSource : DataBinding.NotifyPropertyChangedBase
        {
            /// <summary>
            /// A static readonly field, so the constructor runs once and makes a single event
            /// subscription shared by all bindings.
            /// </summary>
            public static readonly LanguageSource Instance = new LanguageSource();

            private LanguageSource()
            {
                // The handler ignores the language passed and raises PropertyChanged for Language,
                // which every binding on Instance listens to.
                Globals.LanguageChangedEvent += language => NotifyPropertyChanged(nameof(Language));
            }

            public string Language { get { return MultiLanguageUtil.SelectedLanguage.EnglishName; } }
        }
    }
}
