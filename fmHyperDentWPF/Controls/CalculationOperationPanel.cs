/*
 * Builds a dock panel with a translated close button docked at the bottom and the calculation
 * control filling the rest, over a new CalculationOperationViewModel as data context. The
 * constructor subscribes to the static CalcMessagesExpanded event and to the calculation handler's
 * started and status-changed events, and forwards each to the view model. Destroy, also reached
 * through Unload, removes every one of those subscriptions and then tells the view model it is
 * closing, so it must run when the panel is discarded.
 */
using System.Windows;
using System.Windows.Controls;
using fmHyperDentWPF.AppLogic;
using Sylenix.Dental;
using zalviNor.Interfaces;
using zalviNor.Utilities;

namespace fmHyperDentWPF.Controls
{
    /// <summary>
    /// The bottom-dock panel of a wizard's calculation step: the calculation's state and messages, and
    /// the button that closes the panel once no calculation runs.
    /// </summary>
    public class CalculationOperationPanel : UserControl, IDestroyable
    {
        private readonly CalculationControl mCalculationControl = new CalculationControl();

        public CalculationOperationPanel()
        {
            DataContext = new CalculationOperationViewModel();
            var panel = new DockPanel();
            var close = new Button { Content = MultiLanguageUtil.TranslateStringID("General_Close", "Close"), HorizontalAlignment = HorizontalAlignment.Right };
            // The view model is looked up through DataContext at click time, not captured when the
            // button is made.
            close.Click += (s, e) => ViewModel.Close();
            // The docked button is added before the calculation control because a DockPanel gives
            // its remaining space to its last child, so the control fills what the button leaves.
            DockPanel.SetDock(close, Dock.Bottom);
            panel.Children.Add(close);
            panel.Children.Add(mCalculationControl);
            Content = panel;
            mCalculationControl.SetExpanderLabel(MultiLanguageUtil.TranslateStringID("General_Messages", "Messages"));
            // The event is static, so it holds this panel until Destroy removes the handler.
            CalculationControl.CalcMessagesExpanded += OnCalcMessagesExpanded;
            CalculationHandler.Instance.CalculationStatusChangedEvent += OnCalculationStatusChanged;
            CalculationHandler.Instance.CalculationStartedEvent += OnCalculationStarted;
            Loaded += OnLoaded;
        }

        public CalculationOperationViewModel ViewModel { get { return DataContext as CalculationOperationViewModel; } }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            ViewModel?.OnLoaded();
        }

        private void OnCalcMessagesExpanded(object sender, bool isExpanded)
        {
            ViewModel.IsCalcMessagesExpanded = isExpanded;
        }

        private void OnCalculationStarted()
        {
            ViewModel?.SetCalculationStarted();
        }

        private void OnCalculationStatusChanged(CalculationStatus status)
        {
            CalculationHandler handler = CalculationHandler.Instance;
            // Active while a calculation runs or the machine connection runs; with no machine
            // connection only the calculation counts, e.g. not calculating and MachineConnect null
            // gives false.
            ViewModel?.SetActivation(handler.IsCalculating() || (handler.MachineConnect?.IsRunning ?? false), handler.Success);
        }

        public void SetIsExpanded(bool isExpanded)
        {
            mCalculationControl.IsCalcMessagesExpanded = isExpanded;
        }

        public void Unload()
        {
            Destroy();
        }

        public void Destroy()
        {
            // Calling Destroy a second time only repeats OnClosing, since removing handlers that
            // are already gone does nothing.
            Loaded -= OnLoaded;
            CalculationControl.CalcMessagesExpanded -= OnCalcMessagesExpanded;
            CalculationHandler.Instance.CalculationStatusChangedEvent -= OnCalculationStatusChanged;
            CalculationHandler.Instance.CalculationStartedEvent -= OnCalculationStarted;
            ViewModel?.OnClosing();
        }
    }
}
