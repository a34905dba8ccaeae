/*
 * Defines wizard steps as lazily created singletons with fixed string IDs. The three checkup steps
 * only report whether their matching calculation command can run. WizardStep_EnvProcess runs an
 * EnvProcess command and moves to the OK step when that command ends. WizardStep_ConsistencyCheck
 * and WizardStep_Slicing dock an operation control at the bottom of the main window, after
 * ReleaseCalculationOperations has closed any control docked by the calculation steps. StepBegin
 * clears HasEnded and StepEnd sets it, so each StepEnd does its work once per pass.
 */
using fmHyperDentCompact.Commands;
using fmHyperDentCompact.Controls;

namespace fmHyperDentCompact.Companion
{
    /// <summary>
    /// helper wizard step functions
    /// </summary>
    public abstract class WizardStepUtils
    {
        #region Methods

        /// <summary>
        /// Releases command operations of wizard steps
        /// </summary>
        public static void ReleaseCalculationOperations()
        {
            // For the consistency and slicing steps, closing returns at once when nothing is
            // docked, so calling this with nothing open does nothing for them.
            WizardStep_Calculate.Instance?.CloseCalculationOperation();
            WizardStep_ConsistencyCheck.Instance?.CloseCalculationOperation();
            WizardStep_Slicing.Instance?.CloseCalculationOperation();
        }
        #endregion
    }

    /// <summary>
    /// Represents the wizard step calculated OK for checkup type (CalculateToolpaths)
    /// </summary>
    public sealed class WizardStep_CheckUp_CalculateToolpaths : WizardStep
    {
        #region Member Variables

        /// <summary>
        /// Filled on first access to Instance; the private constructor leaves Instance as the only
        /// way to get an object.
        /// </summary>
        private static WizardStep_CheckUp_CalculateToolpaths mInstance;

        #endregion

        /// <summary>
        /// Returns the static ID, so the instance and the class give the same string.
        /// </summary>
        public override string StepID => ID;

        public static string ID
        {
            get
            {
                return "checkupOKCalculateToolpaths";
            }
        }

        public override bool ShowOperations => true;

        #region Properties        

        public static WizardStep_CheckUp_CalculateToolpaths Instance
        {
            get
            {
                // Created on first access; every later read returns the same object.
                if (mInstance == null)
                {
                    mInstance = new WizardStep_CheckUp_CalculateToolpaths();
                }
                return mInstance;
            }
        }

        private WizardStep_CheckUp_CalculateToolpaths()
        {
        }
        #endregion      

        #region Can Be Executed etc

        public override bool CanBeExecuted
        {
            get
            {
                // Offered exactly when RunCalculateToolpaths would accept the global command
                // context.
                return fmHyperDentWPF.Commands.RunCalculateToolpaths.CanBeExecuted(Globals.GetInstance().GetCommandContext());
            }
        }

        public override bool StepEndOnPrevious => false;

        #endregion
    }

    /// <summary>
    /// Represents the wizard step calculated OK for checkup type (SendToBatch)
    /// </summary>
    public sealed class WizardStep_CheckUp_SendToBatch : WizardStep
    {
        #region Member Variables

        private static WizardStep_CheckUp_SendToBatch mInstance;

        #endregion

        public override string StepID => ID;

        public static string ID
        {
            get
            {
                return "checkupOKSendToBatch";
            }
        }

        public override bool ShowOperations => true;

        #region Properties        

        public static WizardStep_CheckUp_SendToBatch Instance
        {
            get
            {
                if (mInstance == null)
                {
                    mInstance = new WizardStep_CheckUp_SendToBatch();
                }
                return mInstance;
            }
        }

        private WizardStep_CheckUp_SendToBatch()
        {
        }
        #endregion      

        #region Can Be Executed etc

        public override bool CanBeExecuted
        {
            get
            {
                // Same pattern as the toolpath checkup step, tied to the batch-manager command's
                // check.
                return fmHyperDentWPF.Commands.RunCalculateToolpathsInBatchManager.CanBeExecuted(Globals.GetInstance().GetCommandContext());
            }
        }

        public override bool StepEndOnPrevious => false;

        #endregion
    }

    /// <summary>
    /// Represents the wizard step calculated OK for checkup type (CalculateSlicing)
    /// </summary>
    public sealed class WizardStep_CheckUp_CalculateSlicing : WizardStep
    {
        #region Member Variables

        private static WizardStep_CheckUp_CalculateSlicing mInstance;

        #endregion

        public override string StepID => ID;

        public static string ID
        {
            get
            {
                return "checkupOKCalculateSlicing";
            }
        }

        public override bool ShowOperations => true;

        #region Properties        

        public static WizardStep_CheckUp_CalculateSlicing Instance
        {
            get
            {
                if (mInstance == null)
                {
                    mInstance = new WizardStep_CheckUp_CalculateSlicing();
                }
                return mInstance;
            }
        }

        private WizardStep_CheckUp_CalculateSlicing()
        {
        }
        #endregion      

        #region Can Be Executed etc

        public override bool CanBeExecuted
        {
            get
            {
                // Same pattern again, tied to the slicing command's check.
                return fmHyperDentWPF.Commands.RunCalculateSlicing.CanBeExecuted(Globals.GetInstance().GetCommandContext());
            }
        }

        public override bool StepEndOnPrevious => false;

        #endregion
    }

    /// <summary>
    /// Represents the wizard step process environment
    /// </summary>
    public sealed class WizardStep_EnvProcess : WizardStep
    {
        #region Member Variables

        private static WizardStep_EnvProcess mInstance;

        #endregion

        public override string StepID => ID;

        public static string ID
        {
            get
            {
                return "envProcess";
            }
        }

        #region Properties        

        public static WizardStep_EnvProcess Instance
        {
            get
            {
                if (mInstance == null)
                {
                    mInstance = new WizardStep_EnvProcess();
                }
                return mInstance;
            }
        }

        private WizardStep_EnvProcess()
        {
        }
        #endregion      

        #region Can Be Executed etc

        public override bool CanBeExecuted
        {
            get
            {
                // Always true; SetWizardStep_EnvProcess is what blocks re-entry while this step is
                // current.
                return true;
            }
        }

        public override bool StepEndOnPrevious => false;

        #endregion

        #region Method

        /// <summary>
        /// Clears HasEnded first so that StepEnd can run once for this pass; the step ends when the
        /// command raises CommandEnded, or at once when the command does not start.
        /// </summary>
        public override void StepBegin()
        {
            HasEnded = false;
            // A new command for each pass, so a subscription from an earlier pass is never reused.
            EnvProcess cmd = new EnvProcess();
            cmd.CommandEnded += OnCommandEnded;
            // A false result, or null when there is no CommandHandler, means the command did not
            // start, so the step ends here. If the command had already fired CommandEnded before
            // failing, OnCommandEnded runs a second time. By then the handler is detached, and
            // HasEnded makes the second StepEnd return at once.
            if (fmInterfaceBase.Commands.CommandHandler.GetInstance()?.CommandExe(cmd) != true)
                OnCommandEnded(cmd);
        }

        private void OnCommandEnded(fmInterfaceBase.Commands.Command which)
        {
            // Nothing to detach from a null sender.
            if (which == null)
                return;

            // Detached so the step keeps no reference to a finished command.
            which.CommandEnded -= OnCommandEnded;

            StepEnd();
        }

        public override void StepEnd()
        {
            // Stops a second call, from either end path, from ending commands or switching steps
            // again.
            if (HasEnded)
                return;

            HasEnded = true;

            // Ends every running command, including the EnvProcess command if it is still open,
            // before the switch.
            fmInterfaceBase.Commands.CommandHandler.GetInstance().EndAllCommands();

            // Moving to the OK step finishes this pass.
            WizardStepManager.Instance.SetToWizardStep(WizardStep_OK.ID);
        }

        #endregion
    }

    /// <summary>
    /// Represents the wizard step consistency check
    /// </summary>
    public sealed class WizardStep_ConsistencyCheck : WizardStep
    {
        #region Member Variables

        private static WizardStep_ConsistencyCheck mInstance;

        /// <summary>
        /// The control docked for the current pass; null when none is docked, which
        /// OnCloseCalculationOperation relies on.
        /// </summary>
        private ConsistencyCheckOperationControl mConsistencyCheckOperationControl;

        #endregion

        public override string StepID => ID;

        public static string ID
        {
            get
            {
                return "consistencyChecks";
            }
        }
        #region Properties        

        public static WizardStep_ConsistencyCheck Instance
        {
            get
            {
                if (mInstance == null)
                {
                    mInstance = new WizardStep_ConsistencyCheck();
                }
                return mInstance;
            }
        }

        private WizardStep_ConsistencyCheck()
        {
        }
        #endregion      
        
        public override bool StepEndOnPrevious => false;

        #region Method

        public override void StepBegin()
        {
            HasEnded = false;

            // Removes controls left by the calculation steps, including one from an earlier pass
            // of this step, before the field is overwritten with a new control.
            WizardStepUtils.ReleaseCalculationOperations();

            fmHyperDentCompactWindow mainWpfWindow = Globals.GetInstance()?.GetMainAppWindow() as fmHyperDentCompactWindow;

            mConsistencyCheckOperationControl = new ConsistencyCheckOperationControl();            

            // The messages area starts expanded only when the bottom dock is in Splitter mode.
            mConsistencyCheckOperationControl.SetIsExpanded(mainWpfWindow.ViewModel.BottomDockSizeMode == BottomDockMode.Splitter);
            
            // A close request from the view model removes and destroys the control through
            // OnCloseCalculationOperation.
            mConsistencyCheckOperationControl.ViewModel.CloseCalculationOperation += OnCloseCalculationOperation;

            mainWpfWindow?.AddToBottomDock(mConsistencyCheckOperationControl);
        }

       
        public override void StepEnd()
        {
            if (HasEnded)
                return;

            HasEnded = true;

            // Only commands are ended; the docked control stays until its view model asks to close
            // or ReleaseCalculationOperations runs.
            fmInterfaceBase.Commands.CommandHandler.GetInstance().EndAllCommands();            
        }

        public void CloseCalculationOperation()
        {
            // Public entry used by WizardStepUtils.ReleaseCalculationOperations.
            OnCloseCalculationOperation();
        }

        private void OnCloseCalculationOperation()
        {
            // Returns when nothing is docked, so repeated closes are harmless.
            if (mConsistencyCheckOperationControl == null)
                return;

            // Detached before destruction so the old view model no longer calls into this step.
            mConsistencyCheckOperationControl.ViewModel.CloseCalculationOperation -= OnCloseCalculationOperation;

            (Globals.GetInstance()?.GetMainAppWindow() as fmHyperDentCompactWindow)?.RemoveFromBottomDock(mConsistencyCheckOperationControl);
            zalviNor.Interfaces.Destroyable.DestroyElement(mConsistencyCheckOperationControl);

            // Cleared so the next close returns at the guard above.
            mConsistencyCheckOperationControl = null;
        }

        #endregion
    }

    /// <summary>
    /// Represents the wizard step slicing
    /// </summary>
    public sealed class WizardStep_Slicing : WizardStep
    {
        #region Member Variables

        private static WizardStep_Slicing mInstance;

        /// <summary>
        /// Same lifecycle as the consistency-check control: set in StepBegin and cleared by
        /// OnCloseCalculationOperation.
        /// </summary>
        private CalculationOperationControl mCalculationOperationControl;

        #endregion

        public override string StepID => ID;

        public static string ID
        {
            get
            {
                return "slicing";
            }
        }

        #region Properties        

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

        private WizardStep_Slicing()
        {
        }
        #endregion      
        
        public override bool StepEndOnPrevious => false;

        #region Method

        public override void StepBegin()
        {
            HasEnded = false;

            // Clears any control left by this or another calculation step before a new one is
            // created.
            WizardStepUtils.ReleaseCalculationOperations();

            fmHyperDentCompactWindow mainWpfWindow = Globals.GetInstance()?.GetMainAppWindow() as fmHyperDentCompactWindow;

            mCalculationOperationControl = new CalculationOperationControl();

            mCalculationOperationControl.SetIsExpanded(mainWpfWindow.ViewModel.BottomDockSizeMode == BottomDockMode.Splitter);

            mCalculationOperationControl.ViewModel.CloseCalculationOperation += OnCloseCalculationOperation;

            mainWpfWindow?.AddToBottomDock(mCalculationOperationControl);
        }

        public override void StepEnd()
        {
            if (HasEnded)
                return;

            HasEnded = true;

            // The docked control stays after StepEnd; only commands are ended.
            fmInterfaceBase.Commands.CommandHandler.GetInstance().EndAllCommands();           
        }

        public void CloseCalculationOperation()
        {
            OnCloseCalculationOperation();
        }

        private void OnCloseCalculationOperation()
        {
            if (mCalculationOperationControl == null)
                return;

            mCalculationOperationControl.ViewModel.CloseCalculationOperation -= OnCloseCalculationOperation;

            (Globals.GetInstance()?.GetMainAppWindow() as fmHyperDentCompactWindow)?.RemoveFromBottomDock(mCalculationOperationControl);
            zalviNor.Interfaces.Destroyable.DestroyElement(mCalculationOperationControl);

            // Cleared so later close calls return at the guard.
            mCalculationOperationControl = null;
        }

        #endregion
    }
}
