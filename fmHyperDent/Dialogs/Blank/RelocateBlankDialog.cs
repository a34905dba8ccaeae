/*
 * Shows one tile per slot of the fixture in the current command context's model so the user can
 * pick a target slot for a blank or its parts. The constructor builds a FixtureSlotItem for each
 * slot, holding the slot index, its display name, the blank held there and whether that blank is
 * the one being moved, and FixtureSlotRenderer draws each tile. Every selection change re-checks
 * RelocateValid to enable OK. After the dialog closes, the caller reads NewSlotIdx and
 * RelocateValid.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using fmHyperDent.Dialogs.Blank;
using fmInterfaceBase.AppLogic;
using BrightIdeasSoftware;
using Sylenix.Dental;

namespace fmHyperDent
{
    /// <summary>
    /// Lists the slots of the fixture as tiles and lets the user pick the slot a blank (or the
    /// parts of a blank) is moved to.
    /// </summary>
    public class RelocateBlankDialog : Form
    {
        private readonly SlotMode mMode;
        /// <summary>
        /// Stays -1 when the given blank sits in no slot, is null, or there is no fixture; any
        /// selected slot then differs from it.
        /// </summary>
        private readonly int mCurrentSlotIdx = -1;
        private readonly BrightIdeasSoftware.ObjectListView mSlotListView;
        private readonly Button mButtonOK;

        public RelocateBlankDialog(SlotMode mode, BlankModel blankModel)
        {
            mMode = mode;
            Font = SystemFonts.MessageBoxFont;
            ShowInTaskbar = false;
            MinimizeBox = false;
            MaximizeBox = false;
            StartPosition = FormStartPosition.CenterParent;

            mSlotListView = new BrightIdeasSoftware.ObjectListView();
            mSlotListView.Dock = DockStyle.Fill;
            mSlotListView.View = View.Tile;
            mSlotListView.MultiSelect = false;
            mSlotListView.TileSize = new Size(360, 110);
            OLVColumn column = new OLVColumn();
            column.Renderer = new FixtureSlotRenderer();
            mSlotListView.Columns.Add(column);

            List<FixtureSlotItem> slots = new List<FixtureSlotItem>();
            // If the context, its model or the fixture is missing, the list stays empty, so
            // nothing can be selected and OK stays disabled.
            DomainModel model = fmInterfaceBase.Globals.GetCommandContext() != null ? fmInterfaceBase.Globals.GetCommandContext().Model : null;
            Fixture fixture = model != null ? model.GetFixture() : null;
            if (fixture != null)
            {
                // Slots past CountBlankmodels get a null blank. For example, a fixture with 4
                // slots and 2 blank models shows slots 2 and 3 as empty tiles.
                for (int i = 0; i < (int)fixture.NrOfSlots; i++)
                {
                    // The blank index is the fixture slot index.
                    BlankModel bm = i < model.CountBlankmodels() ? model.GetBlankmodelAt((uint)i) : null;
                    if (bm != null && bm == blankModel)
                        mCurrentSlotIdx = i;
                    FixtureSlotInfo info = fixture.Type != null ? fixture.Type.GetFixtureSlotInfo((uint)i) : null;
                    // Without a slot name the tile falls back to a 1-based number, so slot index 0
                    // shows "1".
                    string name = info != null && !string.IsNullOrEmpty(info.Name) ? info.Name : (i + 1).ToString();
                    slots.Add(new FixtureSlotItem(i, name, bm, bm != null && bm == blankModel));
                }
            }
            mSlotListView.SetObjects(slots);
            mSlotListView.SelectionChanged += new EventHandler(mSlotListView_SelectionChanged);

            FlowLayoutPanel buttons = new FlowLayoutPanel();
            buttons.Dock = DockStyle.Bottom;
            buttons.FlowDirection = FlowDirection.RightToLeft;
            buttons.AutoSize = true;
            Button cancel = new Button();
            cancel.Text = MultiLanguageUtil.TranslateStringID("General_Cancel", "Cancel");
            cancel.DialogResult = DialogResult.Cancel;
            mButtonOK = new Button();
            mButtonOK.Text = MultiLanguageUtil.TranslateStringID("General_OK", "OK");
            mButtonOK.DialogResult = DialogResult.OK;
            // OK starts disabled; only the selection handler enables it, once RelocateValid holds.
            mButtonOK.Enabled = false;
            buttons.Controls.Add(cancel);
            buttons.Controls.Add(mButtonOK);
            AcceptButton = mButtonOK;
            CancelButton = cancel;

            // The fill-docked list is added before the bottom-docked button panel, so docking
            // places the panel first and the list fills only the space above it.
            Controls.Add(mSlotListView);
            Controls.Add(buttons);
        }

        /// <summary>
        /// The slot chosen, -1 while none is.
        /// </summary>
        public int NewSlotIdx
        {
            get
            {
                FixtureSlotItem slot = mSlotListView.SelectedObject as FixtureSlotItem;
                // Gives the index stored in the selected tile, not the row position.
                return slot != null ? slot.SlotIndex : -1;
            }
        }

        /// <summary>
        /// A slot other than the current one is chosen; parts go only to a slot that holds a
        /// blank.
        /// </summary>
        public bool RelocateValid
        {
            get
            {
                FixtureSlotItem slot = mSlotListView.SelectedObject as FixtureSlotItem;
                // Picking the slot the blank already occupies is not a move.
                if (slot == null || slot.SlotIndex == mCurrentSlotIdx)
                    return false;
                // In SlotPart mode the target must already hold a blank; in other modes an empty
                // slot is accepted. For example, SlotPart with empty slot 3 selected gives false.
                return mMode != SlotMode.SlotPart || slot.BlankModel != null;
            }
        }

        private void mSlotListView_SelectionChanged(object sender, EventArgs e)
        {
            mButtonOK.Enabled = RelocateValid;
        }

        protected override void Dispose(bool disposing)
        {
            // Unhooks the same handler that the constructor attached to the list.
            if (disposing)
                mSlotListView.SelectionChanged -= new EventHandler(mSlotListView_SelectionChanged);
            base.Dispose(disposing);
        }
    }
}
