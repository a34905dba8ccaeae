/*
 * Lets the user pick one part type and assign it to every part in a list of nested parts. The
 * constructor fills an ObjectTypeListView and preselects a type only when all the listed parts
 * that match a known type share that same type. The list view's selection drives the OK button,
 * and a double click acts as OK. On OK, the chosen type is written to each part while that part's
 * UpdateDependents is off, and then the base OK handling runs. Dispose removes the handlers the
 * constructor attached.
 */
using System;
using System.Collections.Generic;
using Sylenix.Dental;
using fmInterfaceBase;
using fmInterfaceBase.AppLogic;
using fmInterfaceBase.Components;
using fmInterfaceBase.Windows.Dialogs;
using Math = System.Math;

namespace fmHyperDent {
    public class ChangeObjectTypeDialog : GenericDataDialog {
        #region variables
        /// <summary>
        /// Holds the parts to retype, or stays null when the constructor receives null or an empty
        /// list; every loop skips null entries and entries whose Part is null.
        /// </summary>
        private List<NestedPart> mNestedParts = null;
        private fmHyperDent.Dialogs.Object.ObjectTypeListView mObjectTypeListView = null;
        /// <summary>
        /// Lets Dispose(bool) do its work only once, even when it is reached from both Dispose()
        /// and the finalizer.
        /// </summary>
        private bool mHasBeenDisposed = false;
        private System.ComponentModel.IContainer components = null;
        #endregion
        #region constructors
        public ChangeObjectTypeDialog(List<NestedPart> nestedParts, bool initWithDisabledApply) : base("", (int) Math.Round(Globals.StandardDataPanelWidth), (int) (Globals.StandardDataPanelLabelColumnWidth /2f), 0, false, false) {
            this.InitializeComponent();
            
            MaximizeBox = false;
            this.Text = MultiLanguageUtil.TranslateStringID("Form_Dialog_ChangePartType", "Change object type");

            SetAutoDialogHeight = false;

            mObjectTypeListView = new fmHyperDent.Dialogs.Object.ObjectTypeListView();
            mObjectTypeListView.Dock = System.Windows.Forms.DockStyle.Fill;

            // Index into AllPartTypes of the type the parts share, or -1 when there is nothing to
            // preselect.
            int selectedIndex = -1;
            if(nestedParts != null && nestedParts.Count > 0)
                mNestedParts = nestedParts;

            IPartType[] partTypes = mObjectTypeListView.AllPartTypes;
            IPartType previousSelectedPartType = null;
            // This flag stays true while all matched parts share one type and
            // turns false once a second type is found.
            bool isSinglePartType = true;
            // For each known type, this looks through the parts for ones of that type. The first
            // match sets the reference type and its index; any later match with a different type
            // clears isSinglePartType. Parts whose type is not in AllPartTypes are ignored.
            // Example: parts of types A, A with A at index 3 give selectedIndex 3; parts of types
            // A and B clear the flag, so nothing is preselected.
            for(int i = 0; i < partTypes.Length; i++) {
                if(isSinglePartType && mNestedParts != null) {
                    foreach(NestedPart p in mNestedParts) {
                        if(p == null || p.Part == null) continue;

                        if(partTypes[i].EqualsPartType(p.Part.Type)) {
                            if(previousSelectedPartType == null) {
                                previousSelectedPartType = p.Part.Type;
                                selectedIndex = i;
                            } else {
                                if(!previousSelectedPartType.EqualsPartType(p.Part.Type)) {
                                    isSinglePartType = false;
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            DataPanel.AddDataRow(MultiLanguageUtil.TranslateStringID("General_Type", "Type"), "", mObjectTypeListView, null, 280f, true, true);
            DataPanel.ControlWithInitFocus = mObjectTypeListView.ObjectListView;
            // With no parts at all the flag stays true and selectedIndex stays -1, so the list
            // also starts with no selection.
            mObjectTypeListView.SetSelectedIndex(isSinglePartType ? selectedIndex : -1);

            mObjectTypeListView.ObjectListView.CellToolTipShowing += new EventHandler<BrightIdeasSoftware.ToolTipShowingEventArgs>(OLV_CellToolTipShowing);
            mObjectTypeListView.ObjectListView.SelectedIndexChanged += new EventHandler(olv_SelectedIndexChanged);
            mObjectTypeListView.ObjectListView.DoubleClick += new EventHandler(olv_DoubleClick);

            // When the caller asks for it, OK starts disabled; the first selection change enables
            // it again.
            if(initWithDisabledApply)
                EnableOKButton(false);
        }

        private void OLV_CellToolTipShowing(object sender, BrightIdeasSoftware.ToolTipShowingEventArgs e) {
            e.Text = MultiLanguageUtil.TranslateStringID("Form_Dialog_ChangePartType_DoubleClickToolTip", "Double click to assign part type to object(s)");
        }

        /// <summary>
        /// Keeps OK enabled only while a row is selected, so OK is never offered without a type to
        /// assign.
        /// </summary>
        private void olv_SelectedIndexChanged(object sender, EventArgs e) {
            if(mObjectTypeListView != null && mObjectTypeListView.ObjectListView != null)
                EnableOKButton(mObjectTypeListView.ObjectListView.SelectedIndex > -1);
        }

        /// <summary>
        /// A double click on a selected row does the same work as pressing OK.
        /// </summary>
        private void olv_DoubleClick(object sender, EventArgs e) {
            if(mObjectTypeListView != null && mObjectTypeListView.ObjectListView != null && mObjectTypeListView.ObjectListView.SelectedIndex > -1)
                TriggerOKButton();
        }
        ~ChangeObjectTypeDialog() {
            Dispose(false);
        }

        /// <summary>
        /// Hides the base Dispose() so that disposing runs this class's Dispose(true) and then
        /// skips the finalizer.
        /// </summary>
        public new void Dispose() {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion
        #region methods
        /// <summary>
        /// Runs in three passes: UpdateDependents is turned off on every valid part, then the new
        /// type is set on each one, and only then is UpdateDependents turned back on. So every type
        /// change happens while the flag is false. With no selected type, only the flag is toggled.
        /// The base handler runs in all cases.
        /// </summary>
        protected override void buttonOK_Click(object sender, EventArgs e) {
            using(WaitCursor.Show()) {
                if(mObjectTypeListView != null && mNestedParts != null && mNestedParts.Count > 0) {
                    Enabled = false;
                    foreach(NestedPart p in mNestedParts) {
                        if(p == null || p.Part == null) continue;
                        p.UpdateDependents = false;
                    }

                    IPartType partType = mObjectTypeListView.SelectedObject;
                    if(partType != null) {
                        foreach(NestedPart p in mNestedParts) {
                            if(p == null || p.Part == null) continue;
                            p.Part.Type = partType;
                        }
                    }

                    foreach(NestedPart p in mNestedParts) {
                        if(p == null || p.Part == null) continue;
                        p.UpdateDependents = true;
                    }
                }
            }

            base.buttonOK_Click(sender, e);
        }

        protected override void Dispose(bool disposing) {
            if(mHasBeenDisposed) return;

            if(disposing) {
                if(components != null)
                    components.Dispose();

                if(mObjectTypeListView != null) {
                    // Removing a handler through a new delegate works because delegates compare
                    // equal by target and method.
                    mObjectTypeListView.ObjectListView.CellToolTipShowing -= new EventHandler<BrightIdeasSoftware.ToolTipShowingEventArgs>(OLV_CellToolTipShowing);
                    mObjectTypeListView.ObjectListView.SelectedIndexChanged -= new EventHandler(olv_SelectedIndexChanged);
                    mObjectTypeListView.ObjectListView.DoubleClick -= new EventHandler(olv_DoubleClick);
                }
            }
            mHasBeenDisposed = true;

            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "ChangeObjectTypeDialog2";
        }
        #endregion
    }
}
