/*
 * Wizard step that checks that exactly one license dongle is connected. Start sets a progress
 * description and launches CheckDongleExist, which marks the step Processing and runs
 * CheckDongleExistRun on the thread pool. It then acts on the Status and mDongleStatus that run
 * left behind. A missing or extra dongle asks the user to retry or cancel, an error or warning
 * shows mErrorMsg, and success names the dongle serial. Ended is called once the outcome is final.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using InfoBox;
using fensaNor.Communication;
using Sylenix.Utils;

namespace fensaNor.Wizard
{
    public class CheckDongleExistStep : WizardStep
    {
        /// <summary>
        /// Set by CheckDongleExistRun and read after the await to pick the retry message. It is
        /// reset to None at the start of each run.
        /// </summary>
        private eDongleStatus mDongleStatus;

        /// <summary>
        /// In the run, OneDongle comes only with Success, while NoDongle and MultiDongle come with
        /// Request.
        /// </summary>
        public enum eDongleStatus
        {
            None = 0,
            NoDongle = 1,
            OneDongle = 2,
            MultiDongle = 3
        }

        public CheckDongleExistStep() : base(global::zalviNor.Utilities.MultiLanguageUtil.TranslateStringID("InstallWizard_CheckDongle_Main", "Check dongle"))
        {

        }

        public override void Start()
        {
            Description = global::zalviNor.Utilities.MultiLanguageUtil.TranslateStringID("InstallWizard_CheckDongle_Start", "Processing dongle existence check.");
            // CheckDongleExist is async void, so Start returns at its first await without waiting
            // for the check.
            CheckDongleExist();
        }

        public override void Stop()
        {

        }

        private async void CheckDongleExist()
        {
            var logger = new Logger(GetType(), "CheckDongleExist");
            logger.Log_Info("Step started: Check dongle exist");

            // Setting Processing first shows the progress bar. On a retry, it also changes Status
            // back from Request.
            Status = eStepStatus.Processing;
            // The license query runs off the calling thread, and everything after the await works
            // from the Status it set.
            await Task.Run(new Action(CheckDongleExistRun));
            logger.Log_Info($"Status: {Status}");

            switch (Status)
            {
                case eStepStatus.Request:
                {
                    string msg;
                    // Chooses the text for the Retry/Cancel box from the dongle count the run
                    // found.
                    switch (mDongleStatus)
                    {
                        case eDongleStatus.None:
                            msg = global::zalviNor.Utilities.MultiLanguageUtil.TranslateStringID("LicCenter_RegistrationProcess_UnkownError", "Unknown error occurred.");
                            break;

                        case eDongleStatus.NoDongle:
                            msg = global::zalviNor.Utilities.MultiLanguageUtil.TranslateStringID("InstallWizard_CheckDongle_NoDongle", "No dongle found. Please plugin your dongle device.");
                            break;

                        case eDongleStatus.OneDongle:
                            msg = string.Empty;
                            break;

                        case eDongleStatus.MultiDongle:
                            msg = global::zalviNor.Utilities.MultiLanguageUtil.TranslateStringID("InstallWizard_CheckDongle_MultiDongle", "More than one dongle connected. Please provide only one:");
                            // Appends each non-empty serial on its own line. For example, two
                            // dongles give the prompt followed by "\n111\n222".
                            var dongleInfos = LicenseCenterCommands.Instance?.ResultInfo?.DongleInfos;
                            if (dongleInfos != null)
                            {
                                foreach (var dongleInfo in dongleInfos.WhereNotNull())
                                {
                                    if (!string.IsNullOrEmpty(dongleInfo.Serial))
                                    {
                                        msg = $"{msg}{'\n'}{dongleInfo.Serial}";
                                    }
                                }
                            }
                            break;

                        default:
                            msg = global::zalviNor.Utilities.MultiLanguageUtil.TranslateStringID("LicCenter_RegistrationProcess_UnkownError", "Unknown error occurred.");
                            break;
                    }

                    if (CustomMessageBox.ShowMessageBox(msg, Globals.GetInstance().TranslatedAppName, InformationBoxButtons.RetryCancel, InformationBoxIcon.Warning, 
                        new InformationBoxDecisionStyle { Decision = InformationBoxResult.Retry, IsAction = true },
                        new InformationBoxDecisionStyle { Decision = InformationBoxResult.Cancel, IsAction = false })
                        == InformationBoxResult.Retry)
                    {
                        // Retry restarts the whole check and returns, so this pass neither changes
                        // Status nor calls Ended. Only the last pass reports the end.
                        CheckDongleExist();
                        return;
                    }
                    else
                    {
                        logger.Log_Info("Cancelled: Check dongle exist");
                        Description = global::zalviNor.Utilities.MultiLanguageUtil.TranslateStringID("InstallWizard_Cancelled", "Cancelled");
                        // Cancel ends the step as Cancelled, and the code still reaches Ended
                        // below.
                        Status = eStepStatus.Cancelled;
                    }
                    break;
                }

                case eStepStatus.Error:
                {
                    Description = global::zalviNor.Utilities.MultiLanguageUtil.TranslateStringID("Msg_Title_Error", "Error");
                    // mErrorMsg comes from GetTicketIDs or from a caught exception. An empty
                    // message leaves only the Error description.
                    if(!string.IsNullOrEmpty(mErrorMsg))
                    {
                        CustomMessageBox.ShowMessageBox(mErrorMsg, Globals.GetInstance().TranslatedAppName, InformationBoxButtons.OK, InformationBoxIcon.Error);
                    }
                    break;
                }

                case eStepStatus.Warning:
                {
                    Description = global::zalviNor.Utilities.MultiLanguageUtil.TranslateStringID("Msg_Title_Warning", "Warning");
                    if(!string.IsNullOrEmpty(mErrorMsg))
                    {
                        CustomMessageBox.ShowMessageBox(mErrorMsg, Globals.GetInstance().TranslatedAppName, InformationBoxButtons.OK, InformationBoxIcon.Warning);
                    }
                    break;
                }

                case eStepStatus.Success:
                {
                    // The serial is read again from LicenseCenterCommands.Instance.ResultInfo, not
                    // from the local result inside the run. An empty serial is used if that list
                    // is missing or empty.
                    var dongleInfos = LicenseCenterCommands.Instance?.ResultInfo?.DongleInfos;
                    var dongleSerial = dongleInfos?.Count > 0 ? dongleInfos[0].Serial : string.Empty;
                    Description = global::zalviNor.Utilities.MultiLanguageUtil.TranslateStringID("InstallWizard_CheckDongle_Success", "Dongle '[p1]' found.",dongleSerial);
                    break;
                }
            }
            
            // Reached for every final outcome, so StepFinished is raised whether the step
            // succeeded, failed or was cancelled.
            Ended();
        }

        private void CheckDongleExistRun()
        {
            try
            {
                var logger = new Logger(GetType(), "CheckDongleExistRun");
                logger.Log_Info("Checking dongle exist...");

                mDongleStatus = eDongleStatus.None;

                // GetTicketIDs fills mErrorMsg through its out argument, and a false return marks
                // the step Error.
                if (LicenseCenterCommands.Instance.GetTicketIDs(out var resultInfo, out mErrorMsg))
                {
                    var dongleInfos = resultInfo?.DongleInfos;
                    // Exactly one dongle counts as success. A null list and zero dongles both
                    // become NoDongle, and more than one becomes MultiDongle.
                    if (dongleInfos?.Count == 1)
                    {
                        logger.Log_Info($"Check dongle exist: success - dongle nr.: {dongleInfos[0].Serial}");
                        Status = eStepStatus.Success;
                        mDongleStatus = eDongleStatus.OneDongle;

                    }
                    else
                    {
                        logger.Log_Info($"Check dongle exist: failed - {(dongleInfos?.Count > 1? "multiple dongle" : "no dongle")}");
                        mDongleStatus = dongleInfos?.Count > 1 ? eDongleStatus.MultiDongle : eDongleStatus.NoDongle;
                        Status = eStepStatus.Request;
                    }
                }
                else
                {
                    Status = eStepStatus.Error;
                }
            }
            catch (Exception ex)
            {
                // Any exception from the query becomes an Error status with its message, instead
                // of escaping the background task.
                mErrorMsg = ex.Message;
                Status = eStepStatus.Error;
            }
        }
    }
}
