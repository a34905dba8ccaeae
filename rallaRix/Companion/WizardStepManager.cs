/*
 * A lazily created single instance that gives its base class the wizard's steps as an ordered list
 * of string keys, each paired with a factory. The factories are lambdas, so each step's Instance
 * is read only when the base calls that factory, not when the manager is built.
 */
using System;
using System.Collections.Generic;

namespace rallaRix.Companion
{
    /// <summary>
    /// Runs the Express wizard over its steps in their order: loading (model, blank, parts into
    /// the blank), check-up, environment, preparation, calculation and the closing steps.
    /// </summary>
    public sealed class WizardStepManager : fmHyperDentWPF.Companion.WizardStepManagerBase<WizardStep>
    {
        /// <summary>
        /// Set only by Instance. It is static and private, so one manager serves the whole process.
        /// </summary>
        private static WizardStepManager mInstance;

        public static WizardStepManager Instance
        {
            get
            {
                if (mInstance == null)
                {
                    mInstance = new WizardStepManager();
                }
                return mInstance;
            }
        }

        /// <summary>
        /// The constructor is private, so Instance is the only way to get a manager. The list keeps
        /// its written order: loading steps first, then check-up, environment, preparation and
        /// calculation steps, with ok and cancel last.
        /// </summary>
        private WizardStepManager()
            : base(new List<KeyValuePair<string, Func<WizardStep>>>
            {
                Step("openModel", () => WizardStep_OpenModel.Instance),
                Step("openBlank", () => WizardStep_OpenBlank.Instance),
                Step("loadBlank", () => WizardStep_LoadBlank.Instance),
                Step("changeBlank", () => WizardStep_ChangeBlank.Instance),
                Step("loadIntoBlank", () => WizardStep_LoadPartsIntoBlank.Instance),
                Step("checkup", () => WizardStep_CheckUp.Instance),
                Step("checkupOKCalculateToolpaths", () => WizardStep_CheckUp_CalculateToolpaths.Instance),
                Step("checkupOKCalculateSlicing", () => WizardStep_CheckUp_CalculateSlicing.Instance),
                Step("envProcess", () => WizardStep_EnvProcess.Instance),
                Step("envMachineFixture", () => WizardStep_EnvMachineFixture.Instance),
                Step("preparePartInqueue", () => WizardStep_PrepareInqueue.Instance),
                Step("preparePartInqueueOK", () => WizardStep_PreparePartInqueue_OK.Instance),
                Step("calculate", () => WizardStep_Calculate.Instance),
                Step("slicing", () => WizardStep_Slicing.Instance),
                Step("setoperation", () => WizardStep_SetOperation.Instance),
                Step("setoperationOK", () => WizardStep_SetOperation_OK.Instance),
                Step("ok", () => WizardStep_OK.Instance),
                Step("cancel", () => WizardStep_Cancel.Instance),
            })
        {
        }
    }
}
