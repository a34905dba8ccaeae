using System.Collections.Generic;
using System.Windows.Forms;

using fmInterfaceBase.Commands;
using fmHyperDent.ToolBars;
using Sylenix.Dental;
using WeifenLuo.WinFormsUI.Docking;

namespace fmHyperDent
{
    /// <summary>
    /// Parts loaded into the model or dropped on the model view.
    /// </summary>
    public partial class fmHyperDentForm
    {
        partial void ConnectObjectDropping()
        {
            if (ModelView != null)
                ModelView.ObjectDropped += new fmInterfaceBase.Interaction.Graphics.ObjectDroppedHandler(ModelView_ObjectDropped);
        }

        partial void ReleaseObjectDropping()
        {
            if (ModelView != null)
                ModelView.ObjectDropped -= new fmInterfaceBase.Interaction.Graphics.ObjectDroppedHandler(ModelView_ObjectDropped);
        }

        /// <summary>
        /// Parts loaded into the model (by the part dialog or dropped on the view) are selected
        /// and placed in their blank.
        /// </summary>
        public void ObjectsDropped(List<NestedPart> parts)
        {
            CommandContext cc = GetCommandContext();
            if (parts != null && parts.Count > 0 && cc?.Selection != null)
            {
                cc.Selection.Clear();
                foreach (NestedPart part in parts)
                {
                    if (part != null)
                        cc.Selection.Add(part);
                }

                if (Commands.SetInitialPartPlacement.CanBeExecuted(cc))
                    CommandHandler.GetInstance()?.CommandExe(new Commands.SetInitialPartPlacement());
            }

            UpdatePartBrowser();
            UpdateUIBuilder();
        }

        /// <summary>
        /// Opens the part files named on the command line (switches are left to the program) as
        /// the open-part dialog opens the files chosen there.
        /// </summary>
        private void LoadPartFiles(string[] args)
        {
            List<NestedPart> parts = new List<NestedPart>();
            foreach (string arg in args ?? new string[0])
            {
                if (arg.StartsWith("-") || !System.IO.File.Exists(arg))
                    continue;

                NestedPart part = ModelView?.LoadObject(arg, null, 0);
                if (part != null && part.Part != null)
                    parts.Add(part);
            }

            if (parts.Count > 0)
                ObjectsDropped(parts);
        }

        private void ModelView_ObjectDropped(NestedPart part)
        {
            if (part != null)
                ObjectsDropped(new List<NestedPart> { part });
        }
    }
}
