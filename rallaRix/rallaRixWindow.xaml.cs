/*
 * Builds the Express main window: the constructor titles it, fills the top bar with the
 * "MainToolbar" set and one WizardStepButton per wizard step, and starts in the check-up view. The
 * buttons' static events route step requests and can-execute checks to the wizard step manager
 * until Dispose unhooks them.
 */
using System.Windows;
using alroTia.Controls;
using alroTia.UserInterface;
using fmHyperDentWPF.AppLogic;
using rallaRix.Companion;
using rallaRix.Controls;

namespace rallaRix
{
    /// <summary>
    /// The Express main window: the product's toolbars and the wizard's step buttons on top, the
    /// shown view with the operation panel of the current step, and the bottom dock.
    /// </summary>
    public partial class rallaRixWindow : fmHyperDentWPF.fmHyperDentWPFWindow
    {
        public rallaRixWindow()
        {
            InitializeComponent();
            // When the globals are not this program's Globals, the as-cast in GetInstance gives
            // null and the title is empty.
            Title = Globals.GetInstance()?.TranslatedAppName ?? string.Empty;

            FrameworkElement toolbar = UserInterfaceBuilder.GetInstance().GetToolbarForSet("MainToolbar");
            if (toolbar != null)
                topBarPanel.Children.Add(toolbar);
            foreach (WizardStep step in WizardStepManager.Instance.Steps)
            {
                topBarPanel.Children.Add(new WizardStepButton { DataContext = step, Content = step.Label, Margin = new Thickness(2) });
            }
            // Both events are static, so the handlers keep this window referenced until Dispose
            // removes them.
            WizardStepButton.WizardStepRequestEvent += OnWizardStepRequest;
            WizardStepButton.WizardStepCanExeEvent += OnWizardStepCanExe;
            ModelViewHandler.Instance.UseCheckUpView();
        }

        public rallaRixViewModel ViewModel { get; } = new rallaRixViewModel();

        private void OnWizardStepRequest(ProgressItem item)
        {
            if (item is WizardStep step)
                WizardStepManager.Instance.SetToWizardStep(step.StepID);
        }

        private bool OnWizardStepCanExe(ProgressItem item)
        {
            // Items that are not wizard steps always count as executable.
            return !(item is WizardStep step) || step.CanBeExecuted;
        }

        /// <summary>
        /// The prepare view shows the panel that prepares the loaded parts.
        /// </summary>
        protected override UIElement OnCreateOperationView(SceneView sceneView)
        {
            if (sceneView == ModelViewHandler.Instance.PreparePartSceneView)
                return sceneView.OperationView as PrepareInqueueOperationControl ?? new PrepareInqueueOperationControl();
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
