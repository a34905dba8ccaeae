/*
 * A WPF button bound to a ProgressItem (one wizard step) that reports clicks through a static
 * event and keeps its enabled state in line with the step and with running commands. When the data
 * context is set, it swaps the step's image for a 48-pixel variant and starts listening to the
 * step's property changes. On each CommandManager.RequerySuggested it turns itself off while a
 * CommandHandler command is current, unless the step allows that, and otherwise asks the static
 * WizardStepCanExeEvent. Dispose detaches these handlers and calls Destroy on the step.
 */
using fmInterfaceBase.Commands;
using zalviNor.DataBinding;
using zalviNor.Image;
using zalviNor.Utilities;
using InfoBox;
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace alroTia.Controls
{
    /// <summary>
    /// Interaction logic for WizardStepButton.xaml
    /// </summary>
    public partial class WizardStepButton : Button
    {
        /// <summary>
        /// Makes Dispose(bool) do its work only once, whether it is reached from Dispose() or from
        /// the finalizer.
        /// </summary>
        private bool disposed = false;

        public delegate void WizardStepRequestHandler(ProgressItem progressItem);
        /// <summary>
        /// Static, so a single subscriber receives clicks from every step button, identified by the
        /// ProgressItem passed in.
        /// </summary>
        public static event WizardStepRequestHandler WizardStepRequestEvent;

        public delegate bool WizardStepCanExeHandler(ProgressItem progressItem);
        /// <summary>
        /// Its return value sets IsEnabled; with several handlers, C# delegate invocation returns
        /// only the last handler's result.
        /// </summary>
        public static event WizardStepCanExeHandler WizardStepCanExeEvent;

        public WizardStepButton()
        {
            InitializeComponent();

            try
            {
                object resource = FindResource("LightButtonStyle");
                if (resource != null)
                {
                    this.Style = (Style)resource;
                }
            }
            catch (Exception)
            {
                // resource not found... keeping Button default syle
            }

            this.DataContextChanged += OnDataContextChanged;
            this.Click += OnClick;
            // Unhooked again in Dispose(true).
            CommandManager.RequerySuggested += OnRequerySuggested;
        }

        /// <summary>
        /// Null whenever DataContext is not a ProgressItem, so every handler checks for null first.
        /// </summary>
        private ProgressItem ViewModel
        {
            get
            {
                if (DataContext == null)
                {
                    return null;
                }

                return DataContext as ProgressItem;
            }
        }

        private void OnClick(object sender, RoutedEventArgs e)
        {
            // With no step or no subscriber, a click does nothing.
            if (ViewModel != null && WizardStepRequestEvent != null)
            {
                WizardStepRequestEvent(ViewModel);
            }
        }

        private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (ViewModel != null)
            {
                ViewModel.ImageSrc = GetScaledIcon(ViewModel.ImageSrc);
            }

            if (ViewModel != null)
            {
                ViewModel.PropertyChanged += OnPropertyChanged;
            }
        }

        private void OnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (ViewModel == null)
            {
                return;
            }

            // Only IsEnabled is copied from the step; other property changes are ignored.
            if (e.PropertyName == "IsEnabled")
            {
                this.IsEnabled = ViewModel.IsEnabled;
            }
        }

        private void OnRequerySuggested(object sender, EventArgs e)
        {
            // A button whose step is disabled is left as it is here; only an IsEnabled change on
            // the step, handled in OnPropertyChanged, turns it back on.
            if (ViewModel != null && !ViewModel.IsEnabled) return;

            bool bCanExe = true;

            // Example: a command is current and EnabledDuringCommands is false, so bCanExe becomes
            // false and WizardStepCanExeEvent is not asked.
            if (ViewModel == null || ViewModel.EnabledDuringCommands == false)
            {
                CommandHandler commandHandler = CommandHandler.GetInstance();
                if (commandHandler != null && commandHandler.CurrentCommand != null)
                {
                    bCanExe = false;
                }
            }

            if (bCanExe && WizardStepCanExeEvent != null)
            {
                bCanExe = WizardStepCanExeEvent(ViewModel);
            }

            // With no current command and no subscriber, bCanExe stays true and the button is
            // enabled.
            this.IsEnabled = bCanExe;
        }

        public string GetScaledIcon(string origImageName)
        {
            if (string.IsNullOrEmpty(origImageName))
            {
                return string.Empty;
            }

            int preferedWidth = 48;

            try // find the correctly named image with the exact dimensions we need
            {
                int imageSize = preferedWidth;
                // Example: for "next" the lookup asks for "next_48" under the images path; an
                // empty result keeps "next".
                string newImageName = ImageHandler.GetOverlayImageName(Globals.GetInstance().ImagesPath, origImageName + string.Format("_{0}", imageSize));
                if (string.IsNullOrEmpty(newImageName))
                {
                    return origImageName;
                }

                return newImageName;
            }
            catch (Exception exc)
            {
                // On any failure the error is shown to the user and the original name is returned
                // below.
                CustomMessageBox.ShowMessageBox(exc.Message, new object[] { MultiLanguageUtil.TranslateStringID("Msg_Title_Error", "Error"), InformationBoxButtons.OK, InformationBoxIcon.Error });
            }
            return origImageName;
        }

        ~WizardStepButton()
        {
            // Called from the finalizer with false, so only the flag is set and no handlers or
            // step objects are touched.
            Dispose(false);
        }

        public virtual void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                    DataContextChanged -= OnDataContextChanged;
                    this.Click -= OnClick;
                    CommandManager.RequerySuggested -= OnRequerySuggested;

                    // Detaches from the step and calls Destroy on it, ending its use together with
                    // the button.
                    if (ViewModel != null)
                    {
                        ViewModel.PropertyChanged -= OnPropertyChanged;
                        ViewModel.Destroy();
                    }
                }
                disposed = true;
            }
        }
    }
}
