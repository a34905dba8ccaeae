/*
 * A final "ok" wizard step whose availability depends on the part being prepared in the
 * prepare-inqueue step. While that step is current, the OK step is blocked whenever the part has
 * any message with Hook severity. Ending the step ends all running commands, once per StepBegin.
 */
using fmInterfaceBase.Commands;
using System.Windows;



namespace fmHyperDentCompact.Companion
{
    public class WizardStep_OK : WizardStep
    {
        #region singleton
        /// <summary>
        /// The single shared instance; it is created lazily by Instance because the constructor is
        /// private.
        /// </summary>
        private static WizardStep_OK mInstance;

        

        #endregion      

        public override string StepID => ID;
        public static string ID
        {
            get { return "ok"; }
        }

        public static WizardStep_OK Instance
        {
            get 
            {
                if (mInstance == null)
                {
                    mInstance = new WizardStep_OK();
                }
                return mInstance;
            }
        }

        private WizardStep_OK() : base()
        {
                   
        }

        public override bool CanBeExecuted
        {
            get
            {
                // Availability is worked out again on each read from the current wizard and part
                // state.
                return IsOkStepPermitted;
            }
        }

        public static bool IsOkStepPermitted
        {
            get
            {
                WizardStepManager stepManager = WizardStepManager.Instance;

                // If the manager is null or the current step is anything other than
                // PrepareInqueue, the test is false and OK is allowed.
                if ((stepManager?.WizardStep_Current is WizardStep_PrepareInqueue) == false)
                {
                    return true;
                }

                // Uses the part set for preparation; if there is none, it takes the last part in
                // the prepare scene's model.
                Sylenix.Dental.NestedPart part = fmHyperDentWPF.AppLogic.PrepareObjectGlobals.Instance.PartToPrepare;
                if (part == null)
                {
                    Sylenix.Dental.NestedPart[] parts = fmHyperDentWPF.AppLogic.ModelViewHandler.Instance?.PreparePartSceneView?.Model?.GetParts();
                    if (parts?.Length > 0)
                    {
                        part = parts[parts.Length - 1];
                    }
                }

                // With no part, or with a part that has no inner Part, nothing can block OK.
                if (part?.Part == null)
                {
                    return true;
                }
                


                bool hookMessage = false;
                Sylenix.Dental.ObjectMessages messages = part.Part.Messages;
                if (messages != null)
                {
                    foreach (Sylenix.Dental.ObjectMessageItem item in messages)
                    {
                        if (item == null)
                        {
                            continue;
                        }

                        // A single Hook message is enough to block OK; other severities and null
                        // items are ignored.
                        if (item.Severity == Sylenix.Dental.MessageSeverity.Hook)
                        {
                            hookMessage = true;
                            break;
                        }
                    }
                }

                return !hookMessage;
            }
        }

        public override bool StepEndOnPrevious => false;


        public override void StepBegin()
        {
            // Beginning only resets HasEnded, so that the next StepEnd acts.
            HasEnded = false;
        }

        public override void StepEnd()
        {
            if (HasEnded)
            {
                return;
            }

            HasEnded = true;

            // Ending stops every running command, and only on the first call after StepBegin.
            CommandHandler.GetInstance()?.EndAllCommands();
        }


    }
}
