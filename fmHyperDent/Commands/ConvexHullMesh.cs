/*
 * Shows the convex hull of the mesh of the single selected nested part in a modal preview dialog.
 * CanBeExecuted requires a model, a model view and exactly one selected NestedPart, and PreExecute
 * only repeats that check. Execute computes the hull under a wait cursor and opens a
 * ModelViewDialog on the result. Each return in Execute is preceded by FireCommandEnded.
 */
using System;
using System.Windows.Forms;
using Sylenix.Geo;
using Sylenix.Dental;
using Sylenix.Utils;
using fmAppBase.Events;
using fmInterfaceBase;
using fmInterfaceBase.Commands;
using fmInterfaceBase.Components;
using fmInterfaceBase.Commands.MenuBarCreator;
using fmInterfaceBase.Commands.ToolBarCreator;
using fmInterfaceBase.Events.EventMenuBarCreator;
using fmAppBase;
using fmAppBase.AppLogic;
using fmHyperDent.Commands;

namespace fmHyperDent.Commands
{
    public sealed class ConvexHullMesh : Command
    {
        /// <summary>
        /// Static, so the label is shared by all instances and built lazily on the first GetLabel
        /// call.
        /// </summary>
        private static LocString mLabel = null;
        public static LocString GetLabel(CommandContext cc)
        {
            if (mLabel == null)
            {
                  mLabel = new LocString("...", "ConvexHullMesh");	
            }
            return mLabel;
        }

        public static bool CanBeExecuted(CommandContext cc)
        {
            if (cc == null || cc.Model == null || cc.ModelView == null) 
                return false;
            // Rejects zero or several selected parts, so Execute can fetch the selection with
            // ExactlyOneObjectSelected.
            if (!cc.IsExactlyOneObjectSelected<NestedPart>())
                return false;
            return true;
        }

        public override bool PreExecute(CommandContext cc)
        {
            if (!CanBeExecuted(cc))
                return false;
            return true;
        }

        public override bool Execute(CommandContext cc)
        {
            try
            {
                NestedPart nPart = cc.ExactlyOneObjectSelected<NestedPart>();
                // Checked again because Execute reads the selection itself, and a part without
                // Part has no mesh to use.
                if (nPart == null || nPart.Part == null)
                {
                    FireCommandEnded();
                    return false;
                }

                Mesh3d convexHullMesh = null;

                using (WaitCursor.Show())
                {
                    convexHullMesh = GeoAlgoWrapper.GetConvexHullMesh(nPart.Part.Mesh);
                }

                // A null hull ends the command with a false result and opens no dialog.
                if (convexHullMesh == null)
                {
                    FireCommandEnded();
                    return false;
                }

                // The using block disposes the dialog once the modal call returns.
                using (ModelViewDialog dlg = new ModelViewDialog(convexHullMesh, false, false))
                {
                    dlg.SetFrameTitle("Convex hull of selected mesh");
                    fmInterfaceBase.Windows.Dialogs.DialogUtil.ShowModalDialog(dlg, Globals.GetApplicationForm());
                }

                FireCommandEnded();
                return true;
            }
            catch (Exception e)
            {
                LocString titleStr = new LocString("Msg_Title_Error", "Error");

                // The message box uses a localized title, and control then falls through to the
                // final return, so a thrown error still yields true.
                fmInterfaceBase.Globals.ShowMessageBox(e.Message,
                                       new Object[] { titleStr.GetString(), InfoBox.InformationBoxButtons.OK, InfoBox.InformationBoxIcon.Error });
            }

            FireCommandEnded();
            return true;
        }
    }
}
