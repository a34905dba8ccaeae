using alroTia.Controls;

namespace fmHyperDentWPF.Companion
{
    /// <summary>
    /// One step of a program's wizard. The step manager begins a step when it becomes the
    /// current one and ends it when the wizard moves on; its button shows it as a progress item.
    /// </summary>
    public abstract class WizardStepBase : ProgressItem
    {
        public abstract string StepID { get; }

        /// <summary>
        /// The step may be chosen now.
        /// </summary>
        public virtual bool CanBeExecuted { get { return true; } }

        /// <summary>
        /// Going back to an earlier step ends this one too.
        /// </summary>
        public virtual bool StepEndOnPrevious { get { return true; } }

        /// <summary>
        /// The step shows the operation panel.
        /// </summary>
        public virtual bool ShowOperations { get { return false; } }

        /// <summary>
        /// StepEnd has run since the last StepBegin.
        /// </summary>
        protected bool HasEnded { get; set; }

        public virtual void StepBegin()
        {
            HasEnded = false;
        }

        public virtual void StepEnd()
        {
            HasEnded = true;
        }

        /// <summary>
        /// The project held parts when the step began (HandleContentWasLoaded).
        /// </summary>
        protected bool ContentWasLoaded { get; private set; }

        /// <summary>
        /// Notes whether the project holds parts now.
        /// </summary>
        protected void HandleContentWasLoaded()
        {
            ContentWasLoaded = (fmHyperDentWPF.AppLogic.ModelViewHandler.Instance.CheckUpSceneView.Model?.GetParts()?.Length ?? 0) > 0;
        }

        /// <summary>
        /// The model changed while the step is current.
        /// </summary>
        public virtual void UpdateNeeded()
        {
        }
    }
}
