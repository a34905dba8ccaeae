using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Media;
using zalviNor.Converter;
using zalviNor.Utilities;

namespace zalviNor
{
    /// <summary>
    /// Application-wide values of a WPF program. Each program derives its own Globals and hands an
    /// instance in through CreateGlobalsInstance; GetInstance keeps that single instance.
    /// </summary>
    public partial class Globals
    {
        public delegate Globals CreateGlobalsInstanceHandler();
        public static event CreateGlobalsInstanceHandler CreateGlobalsInstance;

        public delegate void LanguageChangedHandler(string language);
        /// <summary>
        /// Raised after the language has been switched, so open windows translate again.
        /// </summary>
        public static event LanguageChangedHandler LanguageChangedEvent;

        private static Globals sInstance;
        protected List<Assembly> projectAssemblies = new List<Assembly>();
        private ResourceDictionary mTheme;

        /// <summary>
        /// The instance is created on first use by the program's CreateGlobalsInstance handler;
        /// null while no handler is registered.
        /// </summary>
        public static Globals GetInstance()
        {
            if (sInstance == null && CreateGlobalsInstance != null)
            {
                sInstance = CreateGlobalsInstance();
            }
            return sInstance;
        }

        protected Globals()
        {
            sInstance = this;
            // The theme holds the style, brush and image keys the programs name; it is merged into
            // the application resources so their XAML finds them.
            var app = System.Windows.Application.Current;
            if (app != null && !app.Resources.MergedDictionaries.Contains(Theme))
            {
                app.Resources.MergedDictionaries.Add(Theme);
            }
        }

        public virtual void Destroy()
        {
            var app = System.Windows.Application.Current;
            if (app != null && mTheme != null)
            {
                app.Resources.MergedDictionaries.Remove(mTheme);
            }
            if (sInstance == this)
            {
                sInstance = null;
            }
        }

        /// <summary>
        /// The zalviNor theme dictionary.
        /// </summary>
        public ResourceDictionary Theme
        {
            get
            {
                if (mTheme == null)
                {
                    mTheme = new ResourceDictionary { Source = new Uri("/zalviNor;component/Themes/Theme.xaml", UriKind.Relative) };
                }
                return mTheme;
            }
        }

        /// <summary>
        /// Looks the key up in the application resources, then in the theme; null if neither has it.
        /// </summary>
        public object GetResource(string key)
        {
            object res = System.Windows.Application.Current?.TryFindResource(key);
            if (res == null && Theme.Contains(key))
            {
                res = Theme[key];
            }
            return res;
        }

        public virtual System.Windows.Window GetMainAppWindow()
        {
            return System.Windows.Application.Current?.MainWindow;
        }

        public virtual System.Windows.Window GetActiveWindow()
        {
            var app = System.Windows.Application.Current;
            if (app == null)
            {
                return null;
            }
            return app.Windows.OfType<System.Windows.Window>().FirstOrDefault(w => w.IsActive) ?? app.MainWindow;
        }

        /// <summary>
        /// Switches the translations to the given language and tells every window.
        /// </summary>
        public virtual void LanguageChanged(string language)
        {
            MultiLanguageUtil.SetLanguage(language);
            LanguageChangedEvent?.Invoke(language);
        }

        public virtual string TranslatedAppName { get { return string.Empty; } }

        public virtual string Copyright { get { return string.Empty; } }

        public virtual ImageSource AppIcon { get { return ImageConverter.ConvertImage("app_icon.ico"); } }

        /// <summary>
        /// Image folders relative to the assembly path; a new list on every call, so derived
        /// classes may extend it.
        /// </summary>
        public virtual List<string> ImagesPath { get { return new List<string> { @"..\..\config\Images\" }; } }

        public virtual string OverlayID { get { return string.Empty; } }

        public virtual List<Assembly> ProjectAssemblies { get { return projectAssemblies; } set { projectAssemblies = value; } }

        public virtual int ZoomPercentage { get { return 100; } }

        public virtual Transform ZoomTransform { get { return Transform.Identity; } }

        public virtual string FontFamily { get { return "Segoe UI"; } }

        public virtual double Size_ImageRowHeight { get { return 24d; } }
    }
}
