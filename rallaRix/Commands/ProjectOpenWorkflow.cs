/*
 * Loads a mesh file's part into the command context's model. The path comes from FileName or, when
 * that is empty, from a modal open-file dialog filtered to STL. LoadStep becomes
 * ProjectOpenStepComplete only when the file exists and LoadPart returns non-null. Exceptions are
 * shown in an error box, and then FireCommandEnded is raised so listeners can read LoadStep.
 */
using System;
using System.IO;
using System.Windows.Forms;
using fmInterfaceBase.Commands;
using fmInterfaceBase.Windows.Dialogs;
using InfoBox;
using Sylenix.Dental;
using Sylenix.Utils;

namespace rallaRix.Commands
{
    /// <summary>
    /// Opens a model for the Express wizard: the user chooses a mesh file (or one is given) and
    /// its part is loaded into the project's blank model.
    /// </summary>
    public sealed class ProjectOpenWorkflow : Command
    {
        public enum ProjectOpenStep
        {
            None,
            ProjectOpenStepComplete
        }

        public ProjectOpenStep LoadStep { get; private set; } = ProjectOpenStep.None;

        /// <summary>
        /// The file to open; empty to ask the user.
        /// </summary>
        public string FileName { get; set; } = string.Empty;

        public static LocString GetLabel(CommandContext cc)
        {
            return new LocString("Express_OpenModel", "Open model");
        }

        public static bool CanBeExecuted(CommandContext cc)
        {
            return cc?.Model != null;
        }

        public override bool Execute(CommandContext cc)
        {
            try
            {
                string file = FileName;
                if (string.IsNullOrEmpty(file))
                {
                    using (var dlg = new OpenFileDialog { Filter = "STL (*.stl)|*.stl|All files (*.*)|*.*" })
                    {
                        if (DialogUtil.ShowModalDialog(dlg, null) == DialogResult.OK)
                            file = dlg.FileName;
                    }
                }
                // Cancelling the dialog leaves file empty, so nothing is loaded and LoadStep keeps
                // its previous value.
                if (!string.IsNullOrEmpty(file) && File.Exists(file) && cc?.Model != null
                    && cc.Model.LoadPart(file, Path.GetFileNameWithoutExtension(file), 0) != null)
                {
                    LoadStep = ProjectOpenStep.ProjectOpenStepComplete;
                }
            }
            catch (Exception x)
            {
                LocString title = new LocString("Msg_Title_Error", "Error");
                InfoBox.CustomMessageBox.ShowMessageBox(x.Message, title.GetString(), InformationBoxButtons.OK, InformationBoxIcon.Error);
            }
            FireCommandEnded();
            // Execute returns true even when nothing was loaded; the outcome is read from
            // LoadStep.
            return true;
        }
    }
}
