using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Input;
using System.Windows.Interop;

namespace zalviNor.Window
{
    /// <summary>
    /// Base window of the WPF programs: program icon and font from Globals, Escape closes, the
    /// closing question (ClosingProcess), translation on language change and access to the window
    /// procedure.
    /// </summary>
    public partial class ExtendedWindow : System.Windows.Window
    {
        public delegate void ExtendedWindowLoadedHandler(ExtendedWindow sender);

        /// <summary>
        /// Raised when any ExtendedWindow has loaded.
        /// </summary>
        public static event ExtendedWindowLoadedHandler ExtendedWindowLoadedEvent;

        public ExtendedWindow()
        {
            var globals = Globals.GetInstance();
            if (globals != null)
            {
                Icon = globals.AppIcon;
                FontFamily = new System.Windows.Media.FontFamily(globals.FontFamily);
            }
            PreviewKeyDown += ExtendedWindow_PreviewKeyDown;
            PreviewKeyUp += ExtendedWindow_PreviewKeyUp;
            Loaded += OnExtendedWindowLoaded;
            Globals.LanguageChangedEvent += OnGlobalsLanguageChanged;
        }

        /// <summary>
        /// Shows the window modally in front of the owner.
        /// </summary>
        public bool? ShowDialog(System.Windows.Window owner)
        {
            if (owner != null && owner != this && owner.IsLoaded)
            {
                Owner = owner;
                WindowStartupLocation = WindowStartupLocation.CenterOwner;
            }
            return ShowDialog();
        }

        /// <summary>
        /// Whether Escape closes the window.
        /// </summary>
        protected virtual bool SupportCloseOnEsc { get { return true; } }

        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);
            (PresentationSource.FromVisual(this) as HwndSource)?.AddHook(WindowProc);
        }

        /// <summary>
        /// The window procedure; overrides handle messages and call the base.
        /// </summary>
        protected virtual IntPtr WindowProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            return IntPtr.Zero;
        }

        protected virtual void ExtendedWindow_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Escape && SupportCloseOnEsc && !e.Handled)
            {
                e.Handled = true;
                Close();
            }
        }

        protected virtual void ExtendedWindow_PreviewKeyUp(object sender, KeyEventArgs e)
        {
        }

        /// <summary>
        /// Called after the language has changed; windows translate their texts again here.
        /// </summary>
        protected virtual void OnLanguageChanged()
        {
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
            if (!e.Cancel && !ClosingProcess())
            {
                e.Cancel = true;
            }
        }

        protected override void OnClosed(EventArgs e)
        {
            Globals.LanguageChangedEvent -= OnGlobalsLanguageChanged;
            base.OnClosed(e);
        }

        /// <summary>
        /// Asks whether the window may close (ShowFormClosingDialog) and closes its contents; false
        /// keeps the window open.
        /// </summary>
        public virtual bool ClosingProcess()
        {
            if (!ShowFormClosingDialog())
            {
                return false;
            }
            CloseAllContents();
            return true;
        }

        protected virtual bool ShowFormClosingDialog()
        {
            return true;
        }

        protected virtual void CloseAllContents()
        {
        }

        private void OnExtendedWindowLoaded(object sender, RoutedEventArgs e)
        {
            ExtendedWindowLoadedEvent?.Invoke(this);
        }

        private void OnGlobalsLanguageChanged(string language)
        {
            OnLanguageChanged();
        }
    }
}
