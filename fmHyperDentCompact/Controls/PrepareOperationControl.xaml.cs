/*
 * Walks the view model through its prepare modes one at a time with previous and next buttons,
 * hosting the current mode's operation control in operationGrid. On load it sets the first mode by
 * calling ChangeToNextPrepareMode once and listens to the static PartTypeControl decision event,
 * which also advances. Each SelectedPrepareMode change swaps the operation control, except for the
 * "nextPart" and "checkOK" keys, which start an action instead of showing a control. The next
 * button's text and style follow NextPrepareModeItem, and the tooltips follow the previous and
 * next labels. Destroy removes the subscriptions, clears the selection and calls OnClosing.
 */
using fmHyperDentBase.Companion;
using fmHyperDentBase.Controls;
using fmHyperDentCompact.Companion;
using fmHyperDentWPF.Controls;
using fmHyperDentWPF.DataBinding;
using fmHyperDentWPF.Helpers;
using alroTia.Interaction.WPF;
using zalviNor.Interfaces;
using zalviNor.Utilities;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

namespace fmHyperDentCompact.Controls
{
    /// <summary>
    /// Interaction logic for PrepareOperationControl.xaml
    /// </summary>
    public partial class PrepareOperationControl : UserControl, IDestroyable
    {
        public PrepareOperationControl()
        {
            InitializeComponent();
          
            this.DataContext = new PrepareOperationViewModel();
            // Set in the constructor, so it is in place before OnLoaded and the first
            // ChangeToNextPrepareMode.
            ViewModel.ContinueWorkflowAfterLastPrepareMode = true;

            this.Loaded += OnLoaded;
        }

        private void OnLoaded(object sender, System.Windows.RoutedEventArgs e)
        {
            // Unsubscribing first makes this setup run only once.
            this.Loaded -= OnLoaded;
            if (ViewModel != null)
            {
                ViewModel.PropertyChanged += OnPropertyChanged;
                ViewModel.OnLoaded();
                ViewModel.OnLoadedPost();
                // Unlike the carousel control, the result of OnLoadedPost is ignored and the
                // selection is advanced once.
                ViewModel.ChangeToNextPrepareMode();
            }

            // A static event keeps this control reachable until Destroy detaches it; until then
            // decisions keep advancing this view model.
            PartTypeControl.PartTypeUserDecisionEvent += OnPartTypeUserDecision;

            AppNavigations.Instance.RegisterKeyDown(AppKeyDown);

            System.Windows.Window mainWindow = zalviNor.Globals.GetInstance().GetMainAppWindow();
            if (mainWindow != null)
            {
                mainWindow.Focus();
                mainWindow.Activate();
            }
        }

        public void Unload()
        {
            Destroy();
        }

        public PrepareOperationViewModel ViewModel
        {
            get
            {
                if (DataContext == null) return null;
                return DataContext as PrepareOperationViewModel;
            }
        }

        // Reactions on property changed events
        private void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "SelectedPrepareMode")
            {
                OnSelectedPrepareModeChanged();
            }
            else if (e.PropertyName == "PrepareModes")
            {
            }
            else if (e.PropertyName == "PreviousPrepareModeLabel")
            {
                // The tooltips always mirror the view model's current labels.
                prevModeButton.ToolTip = ViewModel.PreviousPrepareModeLabel;
            }
            else if (e.PropertyName == "NextPrepareModeLabel")
            {
                nextModeButton.ToolTip = ViewModel.NextPrepareModeLabel;
            }
            else if (e.PropertyName == "NextPrepareModeItem")
            {
                // Empty when there is no next item, which falls through to the plain Next button.
                string nextKey = ViewModel != null && ViewModel.NextPrepareModeItem != null ? ViewModel.NextPrepareModeItem.ModeKey : string.Empty;

                // next prepare mode is "next part"?
                if (!string.IsNullOrEmpty(nextKey) && nextKey == "nextPart")
                {
                    string buttonText = ViewModel != null && ViewModel.NextPrepareModeItem != null ?
                        ViewModel.NextPrepareModeItem.Label : MultiLanguageUtil.TranslateStringID("Compact_NextPart", "Next part");

                    nextModeButtonTextBlock.Text = buttonText;
                    nextModeButtonTextBlock.Foreground = zalviNor.Globals.GetInstance().GetResource("ThemeLightForegroundBrush") as Brush;
                    // "nextPart" and "checkOK" use the apply style with the item's label; every
                    // other case gets the translated "Next" and NextButtonStyle. TryFindResource
                    // returns null for a missing key, which clears the Style.
                    nextModeButton.Style = TryFindResource("NextButtonApplyStyle") as Style;
                }
                else if (!string.IsNullOrEmpty(nextKey) && nextKey == "checkOK")
                {
                    string buttonText = ViewModel != null && ViewModel.NextPrepareModeItem != null ?
                        ViewModel.NextPrepareModeItem.Label : MultiLanguageUtil.TranslateStringID("General_OK", "OK");

                    nextModeButtonTextBlock.Text = buttonText;
                    nextModeButtonTextBlock.Foreground = zalviNor.Globals.GetInstance().GetResource("ThemeLightForegroundBrush") as Brush;
                    nextModeButton.Style = TryFindResource("NextButtonApplyStyle") as Style;
                }
                else
                {
                    nextModeButtonTextBlock.Text = MultiLanguageUtil.TranslateStringID("Practicelab_Prepare_Next", "Next");
                    nextModeButtonTextBlock.Foreground = zalviNor.Globals.GetInstance().GetResource("ThemeLightForegroundBrush") as Brush;
                    nextModeButton.Style = TryFindResource("NextButtonStyle") as Style;
                }
            }
        }

        /// <summary>
        /// Also called from Destroy so the current operation control is torn down.
        /// </summary>
        public void SetNoMode()
        {
            if (ViewModel != null)
            {
                ViewModel.SelectedPrepareMode = null;
            }
        }

        // Some handlers

        private void OnPrevModeClick(object sender, System.Windows.RoutedEventArgs e)
        {
            if (ViewModel != null)
            {
                ViewModel.ChangeToPreviousPrepareMode();
            }
        }

        private void OnNextModeClick(object sender, System.Windows.RoutedEventArgs e)
        {
            if (ViewModel != null)
            {
                ViewModel.ChangeToNextPrepareMode();
            }
        }

        private void OnSelectedPrepareModeChanged()
        {
            if (operationGrid == null) return;

            // destroy old children
            Destroyable.DestroyElement(operationGrid);
            operationGrid.Children.Clear();

            // adding the new operation control 
            string selectedType = ViewModel != null && ViewModel.SelectedPrepareMode != null ? ViewModel.SelectedPrepareMode.ModeKey : string.Empty;
            // A null mode or empty key leaves the grid empty; unlike the carousel variant, no
            // FeatureDataObjects are passed to the new controls.
            if (string.IsNullOrEmpty(selectedType)) return;

            FrameworkElement operationControl = null;

            if (selectedType == "partType")
            {
                operationControl = new PartTypeControl();
            }
            else if (selectedType == "partProps")
            {
                operationControl = new PartPropertiesControl();
            }
            else if (selectedType == "mainDir")
            {
                operationControl = new MillingDirectionControl();
            }
            else if (selectedType == "occDir")
            {
                operationControl = new OcclusalDirectionControl();
            }
            else if (selectedType == "prepLine")
            {
                operationControl = new PreparationLineControl();
            }
            else if (selectedType == "pontic")
            {
                operationControl = new PonticControl();
            }
            else if (selectedType == "implantInterface")
            {
                operationControl = new ImplantInterface();
            }
            else if (selectedType == "hole")
            {
                operationControl = new HoleControl();
            }
            else if (selectedType == "featureCurve")
            {
                operationControl = new FeatureCurveControl();
            }
            else if (selectedType == "nextPart")
            {
                // "nextPart" shows no control and asks the view model for the next part straight
                // away.
                if (ViewModel != null)
                {
                    ViewModel.OnNextPart();
                }
            }
            else if (selectedType == "checkOK")
            {
                // Moves to the OK wizard step only when it is permitted and a manager exists;
                // otherwise nothing happens and the grid stays empty.
                if (WizardStep_OK.IsOkStepPermitted && WizardStepManager.Instance != null)
                {
                    WizardStepManager.Instance.SetToWizardStep(WizardStep_OK.ID);
                }
            }

            if (operationControl != null)
            {
                operationControl.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
                operationControl.VerticalAlignment = System.Windows.VerticalAlignment.Stretch;

                operationGrid.Children.Add(operationControl);
            }
        }

        /// <summary>
        /// Raised from PartTypeControl; a null decision is ignored, any other one advances to the
        /// next mode.
        /// </summary>
        private void OnPartTypeUserDecision(PartTypeItem pType) 
        {
            if(pType == null)
                return;

            if (ViewModel != null)
            {
                ViewModel.ChangeToNextPrepareMode();
            }
        }

        private void OnNextPartClick(object sender, System.Windows.RoutedEventArgs e)
        {
            if (ViewModel != null)
            {
                ViewModel.OnNextPart();
            }
        }

        private void OnCloseClick(object sender, System.Windows.RoutedEventArgs e)
        {
            if (ViewModel != null)
            {
                ViewModel.OnClose();
            }
        }

        /// <summary>
        /// Escape closes like the close button; it is marked handled only when a view model exists.
        /// </summary>
        private void AppKeyDown(KeyEventArgs e)
        {
            if (e.Handled) return;

            if (e.Key == Key.Escape)
            {
                if (ViewModel != null)
                {
                    ViewModel.OnClose();
                    e.Handled = true;
                }
            }
        }

        public void Destroy()
        {
            this.Loaded -= OnLoaded;
            PartTypeControl.PartTypeUserDecisionEvent -= OnPartTypeUserDecision;

            AppNavigations.Instance.DeregisterKeyDown(AppKeyDown);

            // Runs before PropertyChanged is detached, so if the view model raises the change, the
            // cleared selection still reaches OnSelectedPrepareModeChanged and the operation
            // control is destroyed.
            SetNoMode();

            if (ViewModel != null)
            {
                ViewModel.PropertyChanged -= OnPropertyChanged;
                ViewModel.OnClosing();
            }
        }
    }
}
