/*
 * Runs a connectivity check as a wizard step. Start launches an async routine that marks the step
 * Processing, probes the registration base URL on a worker task, then turns the resulting Status
 * into a description and, where needed, a message box. When no connection is found the user may
 * retry, which reruns the whole routine, or cancel. Status and mErrorMsg are written by the worker
 * and read afterwards by the async routine, and Ended is signalled once per completed attempt.
 */
using System;
using System.Threading.Tasks;
using Sylenix.Utils;
using zalviNor;
using InfoBox;

namespace fensaNor.Wizard {
    public class CheckInternetExistStep : WizardStep {

        public CheckInternetExistStep() : base(zalviNor.Utilities.MultiLanguageUtil.TranslateStringID("InstallWizard_CheckInternet_Main", "Check internet connection")) {
        }

        public override void Start() {
            Description = zalviNor.Utilities.MultiLanguageUtil.TranslateStringID("InstallWizard_CheckInternet_Start", "Processing internet connection check.");

            // Not awaited: Start returns at once and completion is reported through Ended.
            CheckInternetExist();
        }

        /// <summary>
        /// Empty, so calling Stop does not interrupt a running probe.
        /// </summary>
        public override void Stop() {
        }

        private async void CheckInternetExist() {
            Logger aLogger = new Logger(this.GetType(), "CheckInternetExist");
            aLogger.Log_Info("Step started: Check internet connection");

            Status = eStepStatus.Processing;
            // Awaiting keeps the blocking network probe off the caller, while the switch below
            // still runs only after it finishes.
            await Task.Run(CheckInternetExistRun);
            aLogger.Log_Info($"Status: {Status}");

            switch (Status) {
                case eStepStatus.Request:
                    if (CustomMessageBox.ShowMessageBox(zalviNor.Utilities.MultiLanguageUtil.TranslateStringID("InstallWizard_CheckInternet_Request",
                            "No internet connection available. Please check environment."),
                            new object[] { fensaNor.Globals.GetInstance().TranslatedAppName, InformationBoxButtons.OKCancel, InformationBoxIcon.Warning,
                            new InformationBoxDecisionStyle[] {
                                new InformationBoxDecisionStyle() { Decision = InformationBoxResult.OK, IsAction = true },
                                new InformationBoxDecisionStyle() { Decision = InformationBoxResult.Cancel, IsAction = false }
                            }
                            }) == InformationBoxResult.OK) {
                        // OK starts a fresh attempt; the return skips the Ended call below because
                        // the new attempt signals Ended itself.
                        CheckInternetExist();
                        return;
                    } else {
                        aLogger.Log_Info("Cancelled: Check internet connection");
                        Description = zalviNor.Utilities.MultiLanguageUtil.TranslateStringID("InstallWizard_Cancelled", "Cancelled");
                        Status = eStepStatus.Cancelled;
                    }
                    break;

                case eStepStatus.Error:
                    Description = zalviNor.Utilities.MultiLanguageUtil.TranslateStringID("Msg_Title_Error", "Error");
                    // In the worker shown, mErrorMsg is set only from a caught exception's
                    // message, so an empty message means no box.
                    if (!string.IsNullOrEmpty(mErrorMsg)) {
                        CustomMessageBox.ShowMessageBox(mErrorMsg, new object[] { fensaNor.Globals.GetInstance().TranslatedAppName, InformationBoxButtons.OK, InformationBoxIcon.Error });
                    }
                    break;

                case eStepStatus.Warning:
                    Description = zalviNor.Utilities.MultiLanguageUtil.TranslateStringID("Msg_Title_Warning", "Warning");
                    if (!string.IsNullOrEmpty(mErrorMsg)) {
                        CustomMessageBox.ShowMessageBox(mErrorMsg, new object[] { fensaNor.Globals.GetInstance().TranslatedAppName, InformationBoxButtons.OK, InformationBoxIcon.Warning });
                    }
                    break;

                case eStepStatus.Success:
                    Description = zalviNor.Utilities.MultiLanguageUtil.TranslateStringID("InstallWizard_Passed", "Passed");
                    break;

                case eStepStatus.Skipped:
                case eStepStatus.None:
                case eStepStatus.Processing:
                default:
                    break;
            }

            // Reached for every outcome except the OK retry path, including Cancelled.
            Ended();
        }

        private void CheckInternetExistRun() {
            try {
                Logger aLogger = new Logger(this.GetType(), "CheckInternetExistRun");
                aLogger.Log_Info("Checking internet connection...");
                // A false result maps to Request, so the user is asked to retry, while a thrown
                // exception maps to Error instead.
                if (landaRex.InternetUtil.CheckForInternetConnection(Sylenix.Registration.Globals.Instance().BaseURL)) {
                    aLogger.Log_Info("Check internet connection: success");
                    Status = eStepStatus.Success;
                } else {
                    aLogger.Log_Info("Check internet connection: failed");
                    Status = eStepStatus.Request;
                }
            } catch (Exception ex) {
                mErrorMsg = ex.Message;
                Status = eStepStatus.Error;
            }
        }

    }
}
