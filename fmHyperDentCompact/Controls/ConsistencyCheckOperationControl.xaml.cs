/*
 * Bottom-dock control for the consistency-check step that shows calculation messages and follows
 * the global CalculationHandler. It creates its own CalculationOperationViewModel as DataContext
 * and keeps the view model's messages-expanded flag in step with the inner calculation control. On
 * first load it hooks the handler's started and status events. Each status change becomes an
 * activation state: running when the handler is calculating or its machine connection runs, plus
 * the handler's success value. Destroy undoes the subscriptions and closes the view model.
 */
using Sylenix.Dental;
using fmHyperDentWPF.AppLogic;
using fmHyperDentWPF.Controls;
using zalviNor.Utilities;
using alroTia;
using System.Windows;
using System.Windows.Controls;

namespace fmHyperDentCompact.Controls
{
    /// <summary>
    /// Interaction logic for ConsistencyCheckOperationControl.xaml
    /// </summary>
    public sealed partial class ConsistencyCheckOperationControl : UserControl, zalviNor.Interfaces.IDestroyable
    {
        /// <summary>
        /// Set on the first Loaded so handler events are hooked only once, because Loaded fires
        /// again each time the control re-enters the visual tree.
        /// </summary>
        private bool mInitialized;

        #region Construction

        public ConsistencyCheckOperationControl()
        {
            InitializeComponent();

            this.DataContext = new CalculationOperationViewModel();

            // Copies the inner control's current state so the view model starts in step with it.
            ViewModel.IsCalcMessagesExpanded = calculationControl.IsCalcMessagesExpanded;

            calculationControl.SetExpanderLabel(MultiLanguageUtil.TranslateStringID("General_Messages", "Messages"));
            calculationControl.IsNavigationShown = false;
            
            CalculationControl.CalcMessagesExpanded += OnCalcMessagesExpanded;

            Loaded += OnLoaded;
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            if (!mInitialized)
            {
                mInitialized = true;
                ConnectToProcessingEvents();                
            }

            // Runs on every Loaded, unlike the one-time hookup above.
            ViewModel?.OnLoaded();
        }
        #endregion

        #region Methods

        public void Unload()
        {
            Destroy();
        }

        #region Properties

        /// <summary>
        /// Null if the DataContext is not a CalculationOperationViewModel.
        /// </summary>
        public CalculationOperationViewModel ViewModel => this.DataContext as CalculationOperationViewModel;

        #endregion

        private void OnCalcMessagesExpanded(object sender, bool isExpanded)
        {
            ViewModel.IsCalcMessagesExpanded = isExpanded;
        }

        public void SetIsExpanded(bool isExpanded)
        {
            if (calculationControl != null)
                calculationControl.IsCalcMessagesExpanded = isExpanded;
        }

        private void ConnectToProcessingEvents()
        {
            CalculationHandler calcHandler = CalculationHandler.Instance;
            if (calcHandler != null)
            {
                calcHandler.CalculationStatusChangedEvent += OnCalculationStatusChanged;
                calcHandler.CalculationStartedEvent += OnCalculationStarted;

                // Covers a calculation that began before this control loaded: a running
                // calculation or a set calculation path marks the view model as started.
                if (calcHandler.IsCalculating() || !string.IsNullOrEmpty(calcHandler.CalculationPath))
                    ViewModel.SetCalculationStarted();
            }            
        }

        private void DisconnectFromProcessingEvents()
        {
            CalculationHandler calcHandler = CalculationHandler.Instance;
            if (calcHandler != null)
            {
                calcHandler.CalculationStatusChangedEvent -= OnCalculationStatusChanged;
                calcHandler.CalculationStartedEvent -= OnCalculationStarted;
            }            
        }

        private void OnCalculationStatusChanged(CalculationStatus calcStatus)
        {
            CheckActivation();
        }

        private void OnCalculationStarted()
        {
            ViewModel?.SetCalculationStarted();
        }

        private void CheckActivation()
        {
            bool isCalculationProcessRunning = false;
            CalculationSuccess calcSuccess = CalculationSuccess.Unknown;

            CalculationHandler calcHandler = CalculationHandler.Instance;
            if (calcHandler != null)
            {
                if (calcHandler.IsCalculating())
                    isCalculationProcessRunning = true;

                calcSuccess = calcHandler.Success;

                // Either check alone makes the process count as running; Success is read whether
                // or not a calculation is running.
                if (calcHandler.MachineConnect != null && calcHandler.MachineConnect.IsRunning)
                    isCalculationProcessRunning = true;
            }

            SetActivation(isCalculationProcessRunning, calcSuccess);
        }

        private void SetActivation(bool isProcessActive, CalculationSuccess calcSuccess)
        {
            ViewModel?.SetActivation(isProcessActive, calcSuccess);
        }
        /// <summary>
        /// Removes the handlers attached in the constructor and on load, so the CalculationHandler
        /// no longer calls into this control.
        /// </summary>
        public void Destroy()
        {
            Loaded -= OnLoaded;

            CalculationControl.CalcMessagesExpanded -= OnCalcMessagesExpanded;

            ViewModel?.OnClosing();
            
            DisconnectFromProcessingEvents();
        }

        #endregion
    }
}
