/*
 * Hosts the part preparation wizard. A PrepareOperationViewModel, set as DataContext, holds the
 * current prepare mode, and each change of SelectedPrepareMode swaps the grid's content for that
 * mode's control. Two mode keys run actions instead of showing a panel: nextPart asks for the next
 * part and checkOK completes the wizard. The view model's WizardCompleted event moves the step
 * manager to the step that confirms the preparation. The constructor subscribes to the static
 * PartTypeControl event and Destroy removes that subscription; a static event keeps a reference to
 * its handlers, and so to this control.
 */
using System.Windows;
using System.Windows.Controls;
using fmHyperDentWPF.Controls;
using fmHyperDentWPF.DataBinding;
using rallaRix.Companion;
using zalviNor.Interfaces;
using zalviNor.Utilities;

namespace rallaRix.Controls
{
    /// <summary>
    /// Prepares the loaded parts before they go into the blank: the parts go through their
    /// prepare modes (previous/next), each mode with its panel; after the last mode the wizard
    /// goes on to the step that confirms the preparation.
    /// </summary>
    public sealed class PrepareInqueueOperationControl : UserControl, IDestroyable
    {
        /// <summary>
        /// Shows the label of the current mode, and is empty when there is no mode.
        /// </summary>
        private readonly TextBlock mModeLabel = new TextBlock { FontWeight = FontWeights.Bold, Margin = new Thickness(5) };
        /// <summary>
        /// Holds at most one mode control, since it is emptied before each add.
        /// </summary>
        private readonly Grid mOperationGrid = new Grid();

        public PrepareInqueueOperationControl()
        {
            // ViewModel reads this object back from DataContext, so a different DataContext would
            // make ViewModel null.
            DataContext = new PrepareOperationViewModel { ContinueWorkflowAfterLastPrepareMode = true, StartWithAutomaticWizard = true };
            var buttons = new StackPanel { Orientation = Orientation.Horizontal, HorizontalAlignment = HorizontalAlignment.Center };
            var previous = new Button { Content = MultiLanguageUtil.TranslateStringID("Practicelab_Prepare_Previous", "Previous"), Margin = new Thickness(5) };
            var next = new Button { Content = MultiLanguageUtil.TranslateStringID("Practicelab_Prepare_Next", "Next"), Margin = new Thickness(5) };
            // The buttons only ask the view model to change mode. The new panel appears through
            // OnPropertyChanged.
            previous.Click += (s, e) => ViewModel.ChangeToPreviousPrepareMode();
            next.Click += (s, e) => ViewModel.ChangeToNextPrepareMode();
            buttons.Children.Add(previous);
            buttons.Children.Add(next);
            var panel = new StackPanel();
            panel.Children.Add(mModeLabel);
            panel.Children.Add(buttons);
            panel.Children.Add(mOperationGrid);
            Content = panel;
            ViewModel.PropertyChanged += OnPropertyChanged;
            ViewModel.WizardCompleted += OnWizardCompleted;
            PartTypeControl.PartTypeUserDecisionEvent += OnPartTypeUserDecision;
            // The view model starts on Loaded, after all handlers above are attached, so its first
            // mode change is seen.
            Loaded += (s, e) => ViewModel.OnLoaded();
        }

        public PrepareOperationViewModel ViewModel { get { return DataContext as PrepareOperationViewModel; } }

        private void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Only changes of the selected mode matter, and every other property change is
            // ignored.
            if (e.PropertyName != nameof(PrepareOperationViewModel.SelectedPrepareMode))
                return;
            // The old control goes through DestroyElement before the grid is emptied.
            Destroyable.DestroyElement(mOperationGrid);
            mOperationGrid.Children.Clear();
            PrepareModeItem mode = ViewModel.SelectedPrepareMode;
            mModeLabel.Text = mode?.Label ?? string.Empty;
            // For nextPart and checkOK the grid stays empty. A null mode gives an empty label, and
            // since CreateModeControl returns null for it, an empty grid as well.
            switch (mode?.ModeKey)
            {
                case "nextPart":
                    ViewModel.OnNextPart();
                    return;
                case "checkOK":
                    ViewModel.CompleteWizard();
                    return;
            }
            UIElement control = CreateModeControl(mode?.ModeKey);
            if (control != null)
                mOperationGrid.Children.Add(control);
        }

        /// <summary>
        /// Builds a new panel for a mode key. Unknown or null keys give null.
        /// </summary>
        private static UIElement CreateModeControl(string modeKey)
        {
            switch (modeKey)
            {
                case "partType": return new PartTypeControl();
                case "partProps": return new PartPropertiesControl();
                case "mainDir": return new MillingDirectionControl();
                case "occDir": return new OcclusalDirectionControl();
                case "prepLine": return new PreparationLineControl();
                case "pontic": return new PonticControl();
                case "implantInterface": return new ImplantInterface();
                case "hole": return new HoleControl();
                case "featureCurve": return new FeatureCurveControl();
                default: return null;
            }
        }

        /// <summary>
        /// The chosen part type is not passed on; the view model is only told that a decision was
        /// made.
        /// </summary>
        private void OnPartTypeUserDecision(PartTypeItem partType)
        {
            ViewModel.OnPartTypeDecision();
        }

        /// <summary>
        /// Hands control back to the wizard by jumping to the step that confirms the preparation.
        /// </summary>
        private void OnWizardCompleted(PrepareOperationViewModel sender)
        {
            WizardStepManager.Instance.SetToWizardStep(WizardStep_PreparePartInqueue_OK.ID);
        }

        /// <summary>
        /// Removes the three subscriptions made in the constructor, then tells the view model that
        /// the panel is closing.
        /// </summary>
        public void Destroy()
        {
            ViewModel.PropertyChanged -= OnPropertyChanged;
            ViewModel.WizardCompleted -= OnWizardCompleted;
            PartTypeControl.PartTypeUserDecisionEvent -= OnPartTypeUserDecision;
            ViewModel.OnClosing();
        }
    }
}
