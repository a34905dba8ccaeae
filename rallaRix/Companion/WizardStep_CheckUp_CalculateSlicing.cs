/*
 * Defines a singleton wizard step with the ID checkupOKCalculateSlicing that shows the operations
 * panel and reports false for StepEndOnPrevious. Whether the step is available is not stored; it
 * is taken from RunCalculateSlicing each time it is asked. StepBegin and StepEnd are inherited
 * unchanged.
 */
using fmHyperDentWPF.Commands;
using fmInterfaceBase.Commands;
using alroTia;

#pragma warning disable 169, 414
namespace rallaRix.Companion
{
    public class WizardStep_CheckUp_CalculateSlicing : WizardStep
    {
        //----------------------------------------------------------------------
        private static WizardStep_CheckUp_CalculateSlicing mInstance;

        //----------------------------------------------------------------------
        public override string StepID
        {
            get { return ID; }
        }

        //----------------------------------------------------------------------
        public static string ID
        {
            get { return "checkupOKCalculateSlicing"; }
        }

        //----------------------------------------------------------------------
        public override bool ShowOperations
        {
            get { return true; }
        }

        //----------------------------------------------------------------------
        public static WizardStep_CheckUp_CalculateSlicing Instance
        {
            get
            {
                // Lazily created on the first read; because the constructor is private, this is
                // the only instance.
                if (mInstance == null)
                {
                    mInstance = new WizardStep_CheckUp_CalculateSlicing();
                }
                return mInstance;
            }
        }

        //----------------------------------------------------------------------
        private WizardStep_CheckUp_CalculateSlicing()
        {
        }

        //----------------------------------------------------------------------
        public override bool CanBeExecuted
        {
            // Evaluated on every read against the current command context, so the step's
            // availability follows RunCalculateSlicing.CanBeExecuted as that context changes.
            get { return (RunCalculateSlicing.CanBeExecuted(Globals.GetInstance().GetCommandContext())); }
        }

        //----------------------------------------------------------------------
        public override bool StepEndOnPrevious
        {
            get { return false; }
        }
    }
}
