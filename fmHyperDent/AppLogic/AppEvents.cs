using Sylenix.Dental;

namespace fmHyperDent.AppLogic
{
    /// <summary>
    /// The program's hub for the delegates in Delegates.cs: environment and part load
    /// notifications, and the blank chosen outside the model view.
    /// </summary>
    public sealed class AppEvents
    {
        private static AppEvents mInstance;

        /// <summary>
        /// Environments begin (true) or have ended (false) loading.
        /// </summary>
        public event EnvironmentLoadHandler EnvironmentLoad;

        private event PartLoadHandler mPartLoad;

        /// <summary>
        /// Set by the view that lets the user pick a blank; returns the blank's index in the
        /// model, or a negative number when none is picked.
        /// </summary>
        public ExternalBlankSelectionHandler ExternalBlankSelection { get; set; }

        public static AppEvents GetInstance()
        {
            return mInstance ?? (mInstance = new AppEvents());
        }

        /// <summary>
        /// Tells the listeners that environments begin (true) or have ended (false) loading.
        /// </summary>
        public void RaiseEnvironmentLoad(bool loadBegins)
        {
            EnvironmentLoad?.Invoke(loadBegins);
        }

        public void RegisterPartLoad(PartLoadHandler handler)
        {
            mPartLoad += handler;
        }

        public void DeregisterPartLoad(PartLoadHandler handler)
        {
            mPartLoad -= handler;
        }

        /// <summary>
        /// The blank picked outside the model view, or null when nothing is picked there.
        /// </summary>
        public BlankModel GetExternalBlankModelSelection()
        {
            DomainModel model = Globals.GetCommandContext()?.Model;
            int index = ExternalBlankSelection != null ? ExternalBlankSelection() : -1;
            if (model == null || index < 0 || index >= model.CountBlankmodels())
                return null;
            return model.GetBlankmodelAt((uint)index);
        }
    }
}
