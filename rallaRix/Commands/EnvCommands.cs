/*
 * Two commands set the project's environment. EnvProcess puts a process panel over the main window
 * and returns at once, but the command ends only when the panel raises its close step. Until then
 * the operation container stays disabled. EnvMachineFixture shows a modal dialog and ends before
 * Execute returns. Each path shown here calls FireCommandEnded, including the failure paths.
 */
using System;
using System.Windows;
using fmInterfaceBase.Commands;
using fmInterfaceBase.Windows.Dialogs;
using InfoBox;
using Sylenix.Utils;
using fmHyperDentWPF.Controls;

namespace rallaRix.Commands
{
    /// <summary>
    /// Chooses the manufacturing process of the project in the process panel over the window.
    /// </summary>
    public sealed class EnvProcess : Command
    {
        private EnvironmentProcessControl mEnvironmentControl;

        public EnvProcess()
        {
            mCanBeInterrupted = true;
            mCancelOnInterrupt = false;
        }

        public static LocString GetLabel(CommandContext cc)
        {
            return new LocString("LaserSintering_SelectProcess", "Select process");
        }

        public static bool CanBeExecuted(CommandContext cc)
        {
            return true;
        }

        public override bool Execute(CommandContext cc)
        {
            rallaRixWindow window = Globals.GetInstance()?.GetMainAppWindow() as rallaRixWindow;
            // Without the main window there is nowhere to show the panel, so the command ends at
            // once and reports failure.
            if (window == null)
            {
                FireCommandEnded();
                return false;
            }
            mEnvironmentControl = new EnvironmentProcessControl();
            // The handler is detached again in OnCloseStep, which also ends the command.
            mEnvironmentControl.CloseStepEvent += OnCloseStep;
            // The container is disabled only while the panel is shown, and OnCloseStep enables it
            // again.
            window.GetOperationContainer().IsEnabled = false;
            window.ShowTopControl(mEnvironmentControl, true);
            return true;
        }

        /// <summary>
        /// The success flag is not read. The window is looked up again, and the panel is still
        /// released and the command ended when the window is gone.
        /// </summary>
        private void OnCloseStep(bool success, EnvironmentProcessControl control)
        {
            control.CloseStepEvent -= OnCloseStep;
            rallaRixWindow window = Globals.GetInstance()?.GetMainAppWindow() as rallaRixWindow;
            if (window != null)
            {
                window.ShowTopControl(control, false);
                window.GetOperationContainer().IsEnabled = true;
            }
            control.OnRelease();
            FireCommandEnded();
        }
    }

    /// <summary>
    /// Chooses the machine (and with it the fixture) of the project in the main program's
    /// machining dialog.
    /// </summary>
    public sealed class EnvMachineFixture : InstantCommand
    {
        public static LocString GetLabel(CommandContext cc)
        {
            return new LocString("Express_MachineFixture", "Machine and fixture");
        }

        public static bool CanBeExecuted(CommandContext cc)
        {
            // The command is enabled only with a model, because the machining dialog is built from
            // it.
            return cc?.Model != null;
        }

        public override bool Execute(CommandContext cc)
        {
            try
            {
                if (cc?.Model != null)
                {
                    using (var dlg = new fmHyperDent.SelectMachiningDialog(cc.Model))
                        DialogUtil.ShowModalDialog(dlg);
                }
            }
            catch (Exception x)
            {
                // Errors from building or showing the dialog are shown to the user. The command
                // still ends and returns true.
                LocString title = new LocString("Msg_Title_Error", "Error");
                InfoBox.CustomMessageBox.ShowMessageBox(x.Message, title.GetString(), InformationBoxButtons.OK, InformationBoxIcon.Error);
            }
            FireCommandEnded();
            return true;
        }
    }
}
