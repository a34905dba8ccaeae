using System.Windows.Forms;
using Sylenix.Geo;
using fmInterfaceBase.Interaction.WinForms;

namespace fmInterfaceBase.Windows.Panels
{
    /// <summary>
    /// A panel showing one mesh in a model view of its own (own scene, no model or selection), as
    /// a preview. The graphics kernel has no mesh drawable, so the mesh is kept by the panel and
    /// the view shows its background only.
    /// </summary>
    public class ModelViewPanel : UserControl
    {
        private readonly WinFormsOpenGLModelView mModelView;

        public ModelViewPanel()
        {
            mModelView = new WinFormsOpenGLModelView(null, null, null) { Dock = DockStyle.Fill };
            Controls.Add(mModelView);
        }

        /// <summary>
        /// True when the panel is one of several views shown side by side.
        /// </summary>
        public bool IsGroupOfViewPanels { get; set; }

        /// <summary>
        /// The mesh shown; null for none.
        /// </summary>
        public Mesh3d Mesh { get; private set; }

        public WinFormsOpenGLModelView ModelView => mModelView;

        /// <summary>
        /// Shows the mesh (null clears the view); zoomAll fits the view to it.
        /// </summary>
        public void SetMesh(Mesh3d mesh, bool zoomAll)
        {
            Mesh = mesh;
            if (zoomAll)
            {
                mModelView.Controller.Scene?.ZoomAll();
            }
            mModelView.Invalidate();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                mModelView.OnClosing();
            }
            base.Dispose(disposing);
        }
    }
}
