/*
 * Shows a mesh in a modal window and hands it to the view control only after both the window has
 * loaded and the control's scene is ready, in whichever order they arrive. ShowMesh is the only
 * way to open it, because the constructor is private. Each readiness handler unsubscribes itself,
 * sets its flag and calls CallSetMeshWhenReady, so SetMesh runs once. The window's placement is
 * recorded under one key from source initialization until closing.
 */
using System.Windows;
using System;
using zalviNor.Window;
using zalviNor.Settings;
using fmInterfaceBase.Interaction.Graphics;

namespace alroTia.Controls
{
    public partial class ModelViewWindow : ExtendedWindow
    {
        public static void ShowMesh(Sylenix.Geo.Mesh3d mesh)
        {
            ModelViewWindow dlg = new ModelViewWindow(mesh);
            dlg.ShowDialog();
        }

        #region Private Members

        /// <summary>
        /// The mesh is stored before the event subscriptions, so it is already set when either
        /// readiness event completes the pair.
        /// </summary>
        private ModelViewWindow(Sylenix.Geo.Mesh3d mesh)
        {
            mMesh = mesh;
            InitializeComponent();

            this.ModelViewControl.SceneReady += OnSceneReady;
            this.Loaded += OnLoaded;
        }

        /// <summary>
        /// OnSourceInitialized runs after the native window handle exists and before the window is
        /// shown.
        /// </summary>
        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);

            DisableMinimizeButton();

            InitUserActionRecordings();
        }

        protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
        {
            // Releases the placement under the same key used in InitUserActionRecordings, and does
            // so before the base closing logic runs.
            ReleaseUserActionRecordings();

            base.OnClosing(e);
        }

        private void OnLoaded(object sender, RoutedEventArgs e)
        {
            this.Loaded -= OnLoaded;

            mLoaded = true;
            CallSetMeshWhenReady();
        }

        private void OnSceneReady()
        {
            this.ModelViewControl.SceneReady -= OnSceneReady;

            mSceneReady = true;
            CallSetMeshWhenReady();
        }

        private void CallSetMeshWhenReady()
        {
            // Both flags are needed because Loaded and SceneReady can come in either order; only
            // the later of the two finds both flags true and passes the mesh on.
            if (mLoaded && mSceneReady)
            {
                this.ModelViewControl.SetMesh(mMesh, true);
            }
        }

        private void InitUserActionRecordings()
        {
            UserActionRecordings.InitWindowPlacement("ModelViewWindow", this);
        }

        private void ReleaseUserActionRecordings()
        {
            UserActionRecordings.ReleaseWindowPlacement("ModelViewWindow", this);
        }

        #endregion //Private Members

        #region Private Data

        private Sylenix.Geo.Mesh3d mMesh;
        private bool mLoaded;
        private bool mSceneReady;

        #endregion //Private Data
    }
}
