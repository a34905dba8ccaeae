using System.Collections.Generic;
using Sylenix.Dental;

namespace fmHyperDentWPF.AppLogic
{
    /// <summary>
    /// The views of the program and which one is shown: the check-up view of the project, the
    /// tray with the loaded objects, the view that prepares single parts and the one that
    /// prepares parts already in their blanks (on the project's model).
    /// </summary>
    public sealed class ModelViewHandler
    {
        private static ModelViewHandler mInstance;

        private SceneView mCheckUp, mTray, mPreparePart, mPrepareCollection;

        public static ModelViewHandler Instance
        {
            get
            {
                if (mInstance == null)
                {
                    mInstance = new ModelViewHandler();
                }
                return mInstance;
            }
        }

        public delegate void ModelViewChangedHandler(SceneView sceneView);

        /// <summary>
        /// Another view is shown now.
        /// </summary>
        public event ModelViewChangedHandler ModelViewChangedEvent;

        public SceneView CheckUpSceneView
        {
            get { return mCheckUp ?? (mCheckUp = new SceneView("checkUp", new DomainModel(true))); }
        }

        public SceneView TraySceneView
        {
            get { return mTray ?? (mTray = new SceneView("tray", new DomainModel(true))); }
        }

        public SceneView PreparePartSceneView
        {
            get { return mPreparePart ?? (mPreparePart = new SceneView("preparePart", new DomainModel(true))); }
        }

        public SceneView PrepareCollectionSceneView
        {
            get { return mPrepareCollection ?? (mPrepareCollection = new SceneView("prepareCollection", CheckUpSceneView.Model)); }
        }

        public SceneView CurrentSceneView { get; private set; }

        public void UseCheckUpView()
        {
            Use(CheckUpSceneView);
        }

        public void UseTrayView()
        {
            Use(TraySceneView);
        }

        public void UsePreparePartView()
        {
            Use(PreparePartSceneView);
        }

        /// <summary>
        /// Shows the project's parts for preparing, for the feature objects when given.
        /// </summary>
        public void UsePrepareCollectionView(List<object> featureDataObjects)
        {
            PrepareCollectionSceneView.FeatureDataObjects = featureDataObjects;
            Use(PrepareCollectionSceneView);
        }

        private void Use(SceneView view)
        {
            CurrentSceneView = view;
            ModelViewChangedEvent?.Invoke(view);
        }
    }
}
