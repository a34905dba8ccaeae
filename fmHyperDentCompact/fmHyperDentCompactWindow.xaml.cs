/*
 * Builds the Compact main window: the main toolbar and one button per wizard step fill the top
 * bar, and the buttons ask this window whether a step may be chosen and to switch to it. The
 * operation panel's width follows the view model's ControlBarSize. For the two prepare views it
 * picks the operation control by the current wizard step and keeps the view's control when it
 * already has the wanted type. Dispose removes the step-button handlers again.
 */
using System.Windows;
using System.Windows.Controls;
using alroTia.Controls;
using alroTia.UserInterface;
using fmHyperDentWPF.AppLogic;
using fmHyperDentCompact.Companion;
using fmHyperDentCompact.Controls;

namespace fmHyperDentCompact
{
    /// <summary>
    /// The Compact main window: the product's toolbars and the wizard's step buttons on top, the
    /// shown view with the operation panel of the current step, and the bottom dock.
    /// </summary>
    public partial class fmHyperDentCompactWindow : fmHyperDentWPF.fmHyperDentWPFWindow
    {
        public fmHyperDentCompactWindow()
        {
            InitializeComponent();
            Title = Globals.GetInstance()?.TranslatedAppName ?? string.Empty;

            // A missing toolbar set only leaves the toolbar out; the step buttons are still added.
            FrameworkElement toolbar = UserInterfaceBuilder.GetInstance().GetToolbarForSet("MainToolbar");
            if (toolbar != null)
                topBarPanel.Children.Add(toolbar);
            // Buttons follow the order of the manager's Steps, after the toolbar; each button's
            // DataContext is its step.
            foreach (WizardStep step in WizardStepManager.Instance.Steps)
            {
                topBarPanel.Children.Add(new WizardStepButton { DataContext = step, Content = step.Label, Margin = new Thickness(2) });
            }
            // These events are static on WizardStepButton, so every button shares them; Dispose
            // unsubscribes them so the class no longer refers to this window.
            WizardStepButton.WizardStepRequestEvent += OnWizardStepRequest;
            WizardStepButton.WizardStepCanExeEvent += OnWizardStepCanExe;

            // The view model is the explicit Source, so the binding works whatever the grid's
            // DataContext is.
            operationBaseGrid.SetBinding(WidthProperty, new System.Windows.Data.Binding(nameof(FmHyperDentCompactViewModel.ControlBarSize)) { Source = ViewModel });
            Loaded += (s, e) => ViewModel.OnLoaded();
            // The window opens on the check-up view, and the switch raises ModelViewChangedEvent
            // for its listeners.
            ModelViewHandler.Instance.UseCheckUpView();
        }

        public FmHyperDentCompactViewModel ViewModel { get; } = new FmHyperDentCompactViewModel();

        private void OnWizardStepRequest(ProgressItem item)
        {
            if (item is WizardStep step)
                WizardStepManager.Instance.SetToWizardStep(step.StepID);
        }

        private bool OnWizardStepCanExe(ProgressItem item)
        {
            // Items that are not wizard steps are always allowed; a step only when its
            // CanBeExecuted is true.
            return !(item is WizardStep step) || step.CanBeExecuted;
        }

        /// <summary>
        /// The operation panel of the current step for the view.
        /// </summary>
        protected override UIElement OnCreateOperationView(SceneView sceneView)
        {
            WizardStep step = WizardStepManager.Instance.WizardStep_Current;
            if (sceneView == ModelViewHandler.Instance.PreparePartSceneView)
            {
                // In the single-part prepare view, the two inqueue steps get the inqueue panel and
                // every other step the normal prepare panel.
                if (step is WizardStep_PrepareInqueue || step is WizardStep_PreparePartInqueue_OK)
                    return sceneView.OperationView as PrepareInqueueOperationControl ?? new PrepareInqueueOperationControl();
                return sceneView.OperationView as PrepareOperationControl ?? new PrepareOperationControl();
            }
            if (sceneView == ModelViewHandler.Instance.PrepareCollectionSceneView)
                return sceneView.OperationView as PrepareCollectionOperationControl ?? new PrepareCollectionOperationControl();
            // Other views keep their own panel; a null view gives null.
            return sceneView?.OperationView;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                WizardStepButton.WizardStepRequestEvent -= OnWizardStepRequest;
                WizardStepButton.WizardStepCanExeEvent -= OnWizardStepCanExe;
            }
            base.Dispose(disposing);
        }
    }
}
