using System.Collections.Generic;
using System.Windows.Forms;

using fmInterfaceBase.Commands;
using fmHyperDent.ToolBars;
using Sylenix.Dental;
using WeifenLuo.WinFormsUI.Docking;

namespace fmHyperDent
{
    /// <summary>
    /// The status strip of the main form, with its save and close buttons.
    /// </summary>
    public partial class fmHyperDentForm
    {
        private HyperDentStatusStrip mStatusStrip;

        partial void InitializeStatusStrip()
        {
            mStatusStrip = new HyperDentStatusStrip();
            mStatusStrip.Dock = DockStyle.Bottom;
            if (Model != null)
                mStatusStrip.Model = Model;
            Controls.Add(mStatusStrip);
        }

        /// <summary>
        /// Shows the current view direction in the status strip.
        /// </summary>
        public void UpdateViewVectorInfo()
        {
            Sylenix.Graphics.Scene scene = GetCommandContext()?.Scene;
            if (scene == null || mStatusStrip == null)
                return;

            scene.GetViewRayAt(0, 0, out Sylenix.Geo.Point3d eye, out Sylenix.Geo.Vector3d dir);
            mStatusStrip.SetViewVectorText(string.Format("{0:0.###} / {1:0.###} / {2:0.###}", dir.X, dir.Y, dir.Z));
        }

        /// <summary>
        /// Saves the project through the SaveProject command.
        /// </summary>
        public void DoSaveModel()
        {
            CommandHandler.GetInstance()?.CommandExeForce(new Commands.SaveProject());
        }
    }
}
