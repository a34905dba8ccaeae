using System.Collections.Generic;
using System.Windows;
using Sylenix.Dental;
using alroTia.Interaction.WPF;

namespace fmHyperDentWPF.AppLogic
{
    /// <summary>
    /// One view of the program: a model, the 3D view that shows it and the operation panel that
    /// works on it.
    /// </summary>
    public class SceneView
    {
        // Kept as object and made when first shown, so the view's model and operation state
        // load where WPF is absent (the tests run under Mono).
        private object mModelView;
        private object mOperationView;

        public SceneView(string id, DomainModel model)
        {
            ID = id;
            Model = model;
        }

        public string ID { get; }

        public DomainModel Model { get; }

        public WPFOpenGLModelView ModelView
        {
            get { return (WPFOpenGLModelView)(mModelView ?? (mModelView = new WPFOpenGLModelView(Model))); }
        }

        /// <summary>
        /// The operation panel shown beside the view; set by the program's window.
        /// </summary>
        public UIElement OperationView
        {
            get { return (UIElement)mOperationView; }
            set { mOperationView = value; }
        }

        /// <summary>
        /// The feature objects the view is opened for (prepare collection); null for the parts.
        /// </summary>
        public List<object> FeatureDataObjects { get; set; }

        /// <summary>
        /// The context commands run in on this view: its model, selection, scene and controller.
        /// </summary>
        public fmInterfaceBase.Commands.CommandContext CommandContext
        {
            get
            {
                return new fmInterfaceBase.Commands.CommandContext(ModelView)
                {
                    NavigationStack = ModelView.Controller.NavStack,
                    NavigationBinding = ModelView.Controller.NavBinding,
                };
            }
        }

        /// <summary>
        /// Takes every part out of the view's model.
        /// </summary>
        public void ClearParts()
        {
            NestedPart[] parts = Model?.GetParts();
            if (parts == null)
                return;
            foreach (NestedPart part in parts)
            {
                if (part != null)
                    Model.DeleteNestedPart(part);
            }
            ModelView.Controller.SceneInvalid();
        }
    }
}
