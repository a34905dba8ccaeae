/*
 * Builds the Compact wizard's step table and exposes one shared manager holding it. The
 * constructor hands the base manager an ordered list that pairs each step id with a factory
 * returning that step's singleton, so no step object is fetched until its factory is called. The
 * manager itself is created lazily on the first read of Instance.
 */
using System;
using System.Collections.Generic;

namespace fmHyperDentCompact.Companion
{
    /// <summary>
    /// Runs the Compact wizard over its steps in their order.
    /// </summary>
    public sealed class WizardStepManager : fmHyperDentWPF.Companion.WizardStepManagerBase<WizardStep>
    {
        /// <summary>
        /// The shared manager; stays null until Instance is first read.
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
        /// Private, so Instance is the only way to create a manager; the id "calculate" here
        /// matches WizardStep_Calculate.ID.
        /// </summary>
        private WizardStepManager()
            : base(new List<KeyValuePair<string, Func<WizardStep>>>
            {
                Step("prepareCollection", () => WizardStep_PrepareCollection.Instance),
                Step("prepareCollectionOK", () => WizardStep_PrepareCollection_OK.Instance),
                Step("preparePart", () => WizardStep_PreparePart.Instance),
                Step("preparePartOK", () => WizardStep_PreparePart_OK.Instance),
                Step("preparePartInqueue", () => WizardStep_PrepareInqueue.Instance),
                Step("preparePartInqueueOK", () => WizardStep_PreparePartInqueue_OK.Instance),
                Step("loadBlank", () => WizardStep_LoadBlank.Instance),
                Step("loadIntoBlank", () => WizardStep_LoadPartsIntoBlank.Instance),
                Step("envProcess", () => WizardStep_EnvProcess.Instance),
                Step("consistencyChecks", () => WizardStep_ConsistencyCheck.Instance),
                Step("calculate", () => WizardStep_Calculate.Instance),
                Step("checkupOKCalculateToolpaths", () => WizardStep_CheckUp_CalculateToolpaths.Instance),
                Step("checkupOKCalculateSlicing", () => WizardStep_CheckUp_CalculateSlicing.Instance),
                Step("checkupOKSendToBatch", () => WizardStep_CheckUp_SendToBatch.Instance),
                Step("slicing", () => WizardStep_Slicing.Instance),
                Step("ok", () => WizardStep_OK.Instance),
            })
        {
        }
    }
}
