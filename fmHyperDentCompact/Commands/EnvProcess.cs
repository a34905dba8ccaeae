/*
 * Runs the process-selection command. It disables the main window's operation area and shows an
 * EnvironmentProcessControl as the top control. The command then stays running until that control
 * raises CloseStepEvent. The close handler hides the control, re-enables the operation area and
 * fires CommandEnded, and PostExecute then lets the control close and release. The control is kept
 * in a field between Execute and PostExecute, so one command instance serves one showing of the
 * control.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Sylenix.Dental;

using fmInterfaceBase.Commands;
using System.Collections.Generic;
using fmHyperDentWPF.Controls;
using Sylenix.Utils;
using InfoBox;
using zalviNor.Utilities;
using fmHyperDentWPF.Utilities;
using alroTia;

namespace fmHyperDentCompact.Commands
{
    #region Class EnvProcess


    /// <summary>
    /// Represents the ChooseEnvironment command.    
    /// </summary>
    public sealed class EnvProcess : fmInterfaceBase.Commands.Command
    {
        /// <summary>
        /// Set in Execute and read in PostExecute; stays null if no compact main window was found
        /// or Execute threw before creating it.
        /// </summary>
        private EnvironmentProcessControl mEnvironmentControl;

        /// <summary>
        /// Created on the first GetLabel call and shared by all instances.
        /// </summary>
        private static LocString mLabel;

        public EnvProcess()
        {
            mCanBeInterrupted = true;
            mCancelOnInterrupt = false;
        }

        public static LocString GetLabel(CommandContext cc)
        {
            if (mLabel == null)
            {
                mLabel = new LocString("LaserSintering_SelectProcess", "Select process");
            }

            return mLabel;
        }

        public static bool CanBeExecuted(CommandContext cc)
        {
            return true;
        }

        public override List<Type> GetValidCommandsInContext(CommandContext cc)
        {
            return base.GetValidCommandsInContext(cc);
        }

        public override bool PreExecute(CommandContext cc)
        {
            return base.PreExecute(cc);
        }

        public override void PostExecute(CommandContext cc)
        {
            // Null when Execute never created the control, so PostExecute can run without a shown
            // control.
            if (mEnvironmentControl != null)
            {
                mEnvironmentControl.OnClosing();
                mEnvironmentControl.OnRelease();
            }

            base.PostExecute(cc);
        }        

        public override bool Execute(CommandContext cc)
        {
            try
            {
                fmHyperDentCompactWindow mainWpfWindow = Globals.GetInstance().GetMainAppWindow() as fmHyperDentCompactWindow;
                if (mainWpfWindow != null)
                {
                    // Disabled while the process control is shown so the operation area cannot be
                    // used at the same time; OnEnvironmentCloseStep enables it again.
                    UIElement elem = mainWpfWindow.GetOperationContainer();
                    if (elem != null)
                        elem.IsEnabled = false;                    

                    mEnvironmentControl = new EnvironmentProcessControl();
                    mEnvironmentControl.CloseStepEvent += OnEnvironmentCloseStep;                    
                    mainWpfWindow.ShowTopControl(mEnvironmentControl, true);

                    Grid operGrid = mainWpfWindow.operationBaseGrid;
                    if (operGrid != null)
                    {
                        // Each button takes half the grid's current width, so an 800-unit grid
                        // gives 400. ActualWidth is 0 until layout has run.
                        mEnvironmentControl.ViewModel.ButtonWidth = operGrid.ActualWidth / 2.0;
                    }

                    // An empty call at ContextIdle priority blocks until the dispatcher has
                    // handled pending higher-priority work, such as layout and rendering, so the
                    // shown control is drawn before Execute returns.
                    Application.Current.Dispatcher.Invoke(() => {; }, System.Windows.Threading.DispatcherPriority.ContextIdle);
                }
                
                // True means the command keeps running; it ends later in OnEnvironmentCloseStep.
                return true;
            }
            catch (Exception Ex)
            {
                LocString errorTitle = new LocString("Msg_Title_Error", "Error");
                CustomMessageBox.ShowMessageBox(Ex.Message, errorTitle.GetString(), InformationBoxButtons.OK, InformationBoxIcon.Error);
                // Ended here on failure because no close event will come from a control that was
                // never shown.
                FireCommandEnded();

                return false;
            }
        }

        private void OnEnvironmentCloseStep(bool success, EnvironmentProcessControl control)
        {
            if (control != null)
            {
                // Detached first so a second close from the same control does not end the command
                // again.
                control.CloseStepEvent -= OnEnvironmentCloseStep;
            }

            fmHyperDentCompactWindow mainWpfWindow = Globals.GetInstance()?.GetMainAppWindow() as fmHyperDentCompactWindow;           

            if (mainWpfWindow != null)
            {
                mainWpfWindow.ShowTopControl(control, false);

                UIElement elem = mainWpfWindow.GetOperationContainer();
                if (elem != null)
                    elem.IsEnabled = true;
            }

            FireCommandEnded();
        }
    }
    #endregion
}
