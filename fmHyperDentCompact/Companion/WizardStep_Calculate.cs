/*
 * Wizard step that shows a calculation operation control in the main window's bottom dock.
 * StepBegin closes any control this step or the slicing step left open, then docks a new one. The
 * control is torn down through CloseCalculationOperation or the view model's close request.
 * StepEnd ends all running commands once per begin.
 */
using fmHyperDentWPF.Commands;
using fmInterfaceBase.Commands;
using System.Windows;



namespace fmHyperDentCompact.Companion
{
    public class WizardStep_Calculate : WizardStep
    {
        #region singleton
        private static WizardStep_Calculate mInstance;
        #endregion    

        /// <summary>
        /// The docked control, or null when none is shown.
        /// </summary>
        private Controls.CalculationOperationControl mCalculationOperationControl;

        public override string StepID => ID;
        public static string ID
        {
            get { return "calculate"; }
        }

        public static WizardStep_Calculate Instance
        {
            get 
            {
                if (mInstance == null)
                {
                    mInstance = new WizardStep_Calculate();
                }
                return mInstance;
            }
        }

        private WizardStep_Calculate() : base()
        {
                   
        }

        public override bool StepEndOnPrevious => false;


        public override void StepBegin()
        {
            // Reset so StepEnd acts again after this begin.
            HasEnded = false;

            // Drops a control left from an earlier begin, so at most one is docked.
            CloseCalculationOperation();

            //make sure Slicing Operation is closed
            WizardStep_Slicing.Instance?.CloseCalculationOperation();

            fmHyperDentCompactWindow mainWindow = zalviNor.Globals.GetInstance()?.GetMainAppWindow() as fmHyperDentCompactWindow;

            mCalculationOperationControl = new Controls.CalculationOperationControl();
            // Starts expanded only when the bottom dock is in Splitter mode.
            mCalculationOperationControl.SetIsExpanded(mainWindow.ViewModel.BottomDockSizeMode == BottomDockMode.Splitter);
            // A close request from the control runs the same teardown as
            // CloseCalculationOperation.
            mCalculationOperationControl.ViewModel.CloseCalculationOperation += OnCloseCalculationOperation;

            mainWindow?.AddToBottomDock(mCalculationOperationControl);
           
            
        }

        public override void StepEnd()
        {
            // Later calls do nothing until the next StepBegin.
            if (HasEnded)
            {
                return;
            }

            HasEnded = true;

            CommandHandler.GetInstance().EndAllCommands();
                       
        }

        public void CloseCalculationOperation()
        {
            OnCloseCalculationOperation();
        }

        private void OnCloseCalculationOperation()
        {
            // Returns when nothing is docked, so closing twice has no effect.
            if (mCalculationOperationControl == null)
            {
                return;
            }

            // Unsubscribed before teardown, so the view model no longer calls back into this step.
            mCalculationOperationControl.ViewModel.CloseCalculationOperation -= OnCloseCalculationOperation;


            fmHyperDentCompactWindow mainWindow = zalviNor.Globals.GetInstance()?.GetMainAppWindow() as fmHyperDentCompactWindow;

            mainWindow?.RemoveFromBottomDock(mCalculationOperationControl);
            mCalculationOperationControl.Unload();
            mCalculationOperationControl.Destroy();

            // Cleared so the next close does nothing and the next begin builds a fresh control.
            mCalculationOperationControl = null;
        }

    }
}
