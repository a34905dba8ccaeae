/*
 * Singleton wizard step that mirrors the calculate step. Its begin docks a new calculation
 * operation control in the bottom dock of the main window. The control is torn down when its view
 * model raises CloseCalculationOperation or when another step calls CloseCalculationOperation.
 * StepBegin closes this step's previous control and the calculate step's control before docking,
 * so the two are not shown together. StepEnd ends all running commands once per begin and does not
 * undock the control.
 */
using rallaRix.Commands;
using fmInterfaceBase.Commands;
using System.Windows;



namespace rallaRix.Companion
{
    public class WizardStep_Slicing : WizardStep
    {
        #region singleton
        private static WizardStep_Slicing mInstance;
        #endregion

        /// <summary>
        /// Docked control owned by this step; null when nothing is docked, which the close method
        /// uses as its no-op test.
        /// </summary>
        private Controls.CalculationOperationControl mCalculationOperationControl;

        public override string StepID => ID;
        public static string ID
        {
            get { return "slicing"; }
        }

        public static WizardStep_Slicing Instance
        {
            get 
            {
                if (mInstance == null)
                {
                    mInstance = new WizardStep_Slicing();
                }
                return mInstance;
            }
        }

        private WizardStep_Slicing() : base()
        {
                   
        }

        public override bool StepEndOnPrevious => false;


        public override void StepBegin()
        {
            HasEnded = false;

            // Dropping any control left from a previous begin avoids a duplicate in the dock and a
            // stale event subscription.
            CloseCalculationOperation();

            //make sure Calculate Operation is closed
            WizardStep_Calculate.Instance?.CloseCalculationOperation();

            rallaRixWindow mainWindow = zalviNor.Globals.GetInstance()?.GetMainAppWindow() as rallaRixWindow;

            mCalculationOperationControl = new Controls.CalculationOperationControl();
            // The expanded state follows whether the bottom dock is in Splitter mode.
            mCalculationOperationControl.SetIsExpanded(mainWindow.ViewModel.BottomDockSizeMode == BottomDockMode.Splitter);
            // The view model can request closing through this event; the handler is removed when
            // the control closes.
            mCalculationOperationControl.ViewModel.CloseCalculationOperation += OnCloseCalculationOperation;

            mainWindow?.AddToBottomDock(mCalculationOperationControl);

            
        }

        public override void StepEnd()
        {
            // Guard set below keeps commands from being ended twice before the next StepBegin.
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
            if (mCalculationOperationControl == null)
            {
                return;
            }

            // Detaching first means a later event from this view model no longer reaches the step.
            mCalculationOperationControl.ViewModel.CloseCalculationOperation -= OnCloseCalculationOperation;


            rallaRixWindow mainWindow = zalviNor.Globals.GetInstance()?.GetMainAppWindow() as rallaRixWindow;

            mainWindow?.RemoveFromBottomDock(mCalculationOperationControl);
            mCalculationOperationControl.Unload();
            mCalculationOperationControl.Destroy();

            // The field is nulled last, so later close calls return at the check above.
            mCalculationOperationControl = null;
        }

    }
}
