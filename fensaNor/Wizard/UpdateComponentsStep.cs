/*
 * Installs or updates components through the shared update center as a wizard step. Start fires an
 * async routine that marks the step Processing, writes default settings and then runs the
 * component update on a worker task, and finally sets the description and shows any message for
 * the resulting status. During the update the center calls ReportProgress, which pushes status
 * text, display status and percentage into the step's properties. The center's installation status
 * is mapped twice: to a step status for control flow and to translated text for display.
 */
using System;
using System.Threading.Tasks;
using Sylenix.Utils;
using zalviNor;
using zalviNor.DataBinding;
using InfoBox;

namespace fensaNor.Wizard {
    public class UpdateComponentsStep : WizardStep {

        /// <summary>
        /// Filled by the worker through the update call's out parameter; null until that call has
        /// run, and it stays null when default settings fail to write.
        /// </summary>
        private ComponentInstallation mResultInfo;


        public ComponentInstallation ResultInfo {
            get { return mResultInfo; }
        }

        public UpdateComponentsStep() : base(zalviNor.Utilities.MultiLanguageUtil.TranslateStringID("InstallWizard_UpdateComponents_Main", "Update components")) {
        }

        public override void Start() {
            Description = zalviNor.Utilities.MultiLanguageUtil.TranslateStringID("InstallWizard_UpdateComponents_Start", "Processing component updates.");

            UpdateComponents();
        }

        public override void Stop() {
        }

        /// <summary>
        /// async void, so Start returns immediately; the outcome is reported only through Status,
        /// Description and Ended.
        /// </summary>
        private async void UpdateComponents() {
            Logger aLogger = new Logger(this.GetType(), "UpdateComponents");
            aLogger.Log_Info("Step started: Update components");

            Status = eStepStatus.Processing;
            await Task.Run(UpdateComponentsRun);
            aLogger.Log_Info($"Status: {Status}");
            // Reads the status from the update center singleton, falling back to
            // default(InstallationStatus) when the instance or its result is null; a status with
            // no text gives an empty string, and each branch below then uses its generic title
            // instead.
            string aInstallationStatusMsg = InstallationStatusToString(Communication.UpdateCenterCommands.Instance?.ResultInfo?.Status ?? default);
            switch (Status) {
                case eStepStatus.Error:
                    Description = string.IsNullOrEmpty(aInstallationStatusMsg) ? zalviNor.Utilities.MultiLanguageUtil.TranslateStringID("Msg_Title_Error", "Error") : aInstallationStatusMsg;
                    if (!string.IsNullOrEmpty(mErrorMsg)) {
                        CustomMessageBox.ShowMessageBox(mErrorMsg, new object[] { fensaNor.Globals.GetInstance().TranslatedAppName, InformationBoxButtons.OK, InformationBoxIcon.Error });
                    }
                    break;

                case eStepStatus.Warning:
                    Description = string.IsNullOrEmpty(aInstallationStatusMsg) ? zalviNor.Utilities.MultiLanguageUtil.TranslateStringID("Msg_Title_Warning", "Warning") : aInstallationStatusMsg;
                    if (!string.IsNullOrEmpty(mErrorMsg)) {
                        CustomMessageBox.ShowMessageBox(mErrorMsg, new object[] { fensaNor.Globals.GetInstance().TranslatedAppName, InformationBoxButtons.OK, InformationBoxIcon.Warning });
                    }
                    break;

                case eStepStatus.Success:
                    Description = string.IsNullOrEmpty(aInstallationStatusMsg) ? zalviNor.Utilities.MultiLanguageUtil.TranslateStringID("InstallWizard_Passed", "Passed") : aInstallationStatusMsg;
                    break;

                // Skipped, Processing and unmapped statuses leave Description as last set by Start
                // or ReportProgress.
                case eStepStatus.Skipped:
                case eStepStatus.None:
                case eStepStatus.Processing:
                case eStepStatus.Request:
                default:
                    break;
            }

            // Signalled once per run whatever the outcome.
            Ended();
        }

        private void UpdateComponentsRun() {
            try {
                Logger aLogger = new Logger(this.GetType(), "UpdateComponentsRun");
                aLogger.Log_Info("Update components...");

                Communication.UpdateCenterCommands aUpdateCenter = Communication.UpdateCenterCommands.Instance;

                // Write default settings first, so that default settings are installed in any case afterwards
                aLogger.Log_Info("Write default settings...");
                // A failure here ends the run as Error before the update center is started.
                if (!aUpdateCenter.WriteDefaultSettings(out string aErrorMessage)) {
                    mErrorMsg = aErrorMessage;
                    Status = eStepStatus.Error;
                    return;
                }

                aLogger.Log_Info("Start Update Center...");
                // ReportProgress is handed to the center as the progress callback; mResultInfo
                // receives the final result.
                if (aUpdateCenter.UpdateComponents(out mResultInfo, ReportProgress, out string aWarningMessage)) {
                    Status = InstallationStatusToStepStatus(mResultInfo.Status);
                    aLogger.Log_Info($"Update components: InstallationStatus = {Status}");
                } else {
                    Status = eStepStatus.Error;
                    aLogger.Log_Info("Update components: failed");
                }
                // Overwrites mErrorMsg even on success, but the message is only shown when the
                // mapped status is Error or Warning.
                mErrorMsg = aWarningMessage;
            } catch (Exception ex) {
                mErrorMsg = ex.Message;
                Status = eStepStatus.Error;
            }
        }

        /// <summary>
        /// Example: NoDealerConfigFound gives Warning, so the step shows the reseller text and a
        /// warning box; NoDownloadsAvailable and Skipped both give Skipped; any status not listed
        /// gives None, which the final switch ignores.
        /// </summary>
        private eStepStatus InstallationStatusToStepStatus(InstallationStatus status) {
            switch (status) {
                case InstallationStatus.NoDownloadsAvailable:
                case InstallationStatus.Skipped:
                    return eStepStatus.Skipped;
                case InstallationStatus.Installing:
                    return eStepStatus.Processing;
                case InstallationStatus.Success:
                    return eStepStatus.Success;
                case InstallationStatus.NoDealerConfigFound:
                    return eStepStatus.Warning;
                case InstallationStatus.NoInternetConnection:
                case InstallationStatus.ConfigDownloadFailed:
                case InstallationStatus.InstallationFailure:
                case InstallationStatus.UpdateCenterAlreadyRunning:
                    return eStepStatus.Error;
                default:
                    return eStepStatus.None;
            }
        }

        private void ReportProgress(ComponentInstallation progress) {
            // Lifted comparison: a null progress gives true, and a percentage of -1 marks progress
            // as not started, so -1 gives false while 40 gives true.
            ProgressStarted = progress?.ProgressPercentage != -1;
            string aInstallationStatusMsg = InstallationStatusToString(progress?.Status ?? default);
            // Statuses without text leave the previous Description in place instead of blanking
            // it.
            if (!string.IsNullOrEmpty(aInstallationStatusMsg)) {
                Description = aInstallationStatusMsg;
            }
            DisplayStatus = progress?.DisplayStatus ?? string.Empty;
            // A null progress resets the percentage to 0; otherwise the value, including -1, is
            // passed through.
            ProgressPercentage = progress?.ProgressPercentage ?? 0;
        }

        public void OnMainWindowActivated() {
            // Does nothing when the update center's Instance is null.
            Communication.UpdateCenterCommands.Instance?.OnMainWindowActivated();
        }

        /// <summary>
        /// The empty string from the default branch is the signal callers use to fall back to their
        /// own text.
        /// </summary>
        private string InstallationStatusToString(InstallationStatus status) {
            switch (status) {
                case InstallationStatus.NoDownloadsAvailable:
                    return zalviNor.Utilities.MultiLanguageUtil.TranslateStringID("InstallWizard_UpdateComponents_Status_NoDownloadsAvailable", "No downloads available.");
                case InstallationStatus.Installing:
                    return zalviNor.Utilities.MultiLanguageUtil.TranslateStringID("InstallWizard_UpdateComponents_Status_Installing", "Installing");
                case InstallationStatus.Success:
                    return zalviNor.Utilities.MultiLanguageUtil.TranslateStringID("InstallWizard_UpdateComponents_Status_Success", "Success");
                case InstallationStatus.NoInternetConnection:
                    return zalviNor.Utilities.MultiLanguageUtil.TranslateStringID("InstallWizard_UpdateComponents_Status_CannotConnect", "No internet connection.");
                case InstallationStatus.NoDealerConfigFound:
                    return zalviNor.Utilities.MultiLanguageUtil.TranslateStringID("InstallWizard_UpdateComponents_Status_NoDealerConfigFound", "No reseller config found. Please contact your reseller for installing the configuration.");
                case InstallationStatus.ConfigDownloadFailed:
                    return zalviNor.Utilities.MultiLanguageUtil.TranslateStringID("InstallWizard_UpdateComponents_Status_DealerConfigDownloadFailed", "Reseller configuration download failed.");
                case InstallationStatus.InstallationFailure:
                    return zalviNor.Utilities.MultiLanguageUtil.TranslateStringID("InstallWizard_UpdateComponents_Status_InstallationFailure", "Installation failure");
                case InstallationStatus.Skipped:
                    return zalviNor.Utilities.MultiLanguageUtil.TranslateStringID("InstallWizard_UpdateComponents_Skipped", "Skipped");
                case InstallationStatus.UpdateCenterAlreadyRunning:
                    return zalviNor.Utilities.MultiLanguageUtil.TranslateStringID("InstallWizard_UpdateComponents_Status_UpdateCenterAlreadyRunning", "Failed to install components. Another Update Center is already running.");
                default:
                    return string.Empty;
            }
        }
    }
}
