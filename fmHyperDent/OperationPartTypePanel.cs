/*
 * Lists the part types, preselects the one that every typed selected part shares, and on Accept
 * gives the chosen type to each selected nested part that has a Part. The list's selection event
 * enables Accept only while a type is selected. InitializePartControl disables Accept after
 * preselecting, and OnAccept_Click disables it again after writing. The write happens inside one
 * undo transaction and uses the selection as it is at click time.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using fmInterfaceBase;
using fmHyperDent.Dialogs.Object;
using Sylenix.Dental;

namespace fmHyperDent
{
    /// <summary>
    /// Operation panel: Change type. The part types, with the selected parts' type preselected
    /// when they share one; Accept gives the selected parts the chosen type (one undo step).
    /// </summary>
    public class OperationPartTypePanel : OperationBasePanel
    {
        private readonly ObjectTypeListView mObjectTypeListView;

        public OperationPartTypePanel()
        {
            this.Name = "OperationPartTypePanel";
            this.Tag = "Form_Dialog_ChangePartType";
            this.windowText = "Change type";
            this.showAcceptButton = true;

            mObjectTypeListView = new ObjectTypeListView { Name = "objectTypeListView", Dock = DockStyle.Fill };
            mObjectTypeListView.ObjectListView.SelectedIndexChanged += (s, e) => EnableAcceptButton(mObjectTypeListView.SelectedObject != null);
            panelDerivedEditable.Controls.Add(mObjectTypeListView);
        }

        private static List<NestedPart> SelectedParts()
        {
            return Globals.GetCommandContext()?.AtLeastOneFreeObjectSelected<NestedPart>() ?? new List<NestedPart>();
        }

        public override bool InitializePartControl(WeifenLuo.WinFormsUI.Docking.DockPanel dockPanel, fmInterfaceBase.Interaction.Graphics.IModelView modelView, ObjectSelection selection, bool saveRestoreView)
        {
            if (!base.InitializePartControl(dockPanel, modelView, selection, saveRestoreView))
                return false;

            // Parts with no type are skipped. Example: types A, none, A leave A preselected; A
            // then B clears the choice and stops the loop; with no typed part at all, nothing is
            // selected.
            IPartType shared = null;
            foreach (NestedPart p in SelectedParts())
            {
                if (p?.Part?.Type == null)
                    continue;
                if (shared != null && !shared.EqualsPartType(p.Part.Type))
                {
                    shared = null;
                    break;
                }
                shared = p.Part.Type;
            }
            mObjectTypeListView.SelectedObject = shared;
            // Accept starts disabled even when a type was preselected, and stays so until the
            // list's selection changes again.
            EnableAcceptButton(false);
            return true;
        }

        protected override void OnAccept_Click(object sender, EventArgs e)
        {
            IPartType partType = mObjectTypeListView.SelectedObject;
            // A null choice returns before any undo transaction is opened, so nothing is written.
            if (partType == null)
                return;

            UndoManager undo = Globals.GetCommandContext()?.Model?.GetUndoManager();
            undo?.StartTransaction();
            foreach (NestedPart p in SelectedParts())
            {
                if (p?.Part != null)
                    p.Part.Type = partType;
            }
            undo?.CommitTransaction();

            EnableAcceptButton(false);
            Globals.GetApplicationForm()?.UpdateUIBuilder();
        }
    }
}
