/*
 * Builds a fixed-size dialog with the code-input panel filling it and an OK/Cancel strip at the
 * bottom, and forwards the form's Shown event to the panel. On OK the panel builds the blank, and
 * TargetBlankModel picks where it goes. The blank is stored there and in CreatedBlank before the
 * dialog closes with OK. PanelHeightChanged lets the panel resize the form while keeping the
 * button strip's height.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using fmHyperDent.Dialogs.Blank.NewBlankDialog;
using fmInterfaceBase.AppLogic;
using Sylenix.Dental;

namespace fmHyperDent
{
    /// <summary>
    /// Creates a new blank from its blank ID code and name, without the blank administration,
    /// and puts it into the blank model of the current slot.
    /// </summary>
    public class NewBlankDialogNoBlankAdmin : Form
    {
        private readonly NewBlankPanel mPanel;
        private readonly Button mButtonOK;
        private readonly Button mButtonCancel;

        public NewBlankDialogNoBlankAdmin()
        {
            Font = SystemFonts.MessageBoxFont;
            Text = MultiLanguageUtil.TranslateStringID("Form_Dialog_NewBlank", "New blank");
            ShowInTaskbar = false;
            MinimizeBox = false;
            MaximizeBox = false;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;

            FlowLayoutPanel buttons = new FlowLayoutPanel();
            buttons.Dock = DockStyle.Bottom;
            buttons.FlowDirection = FlowDirection.RightToLeft;
            buttons.AutoSize = true;
            mButtonCancel = new Button();
            mButtonCancel.Text = MultiLanguageUtil.TranslateStringID("General_Cancel", "Cancel");
            mButtonCancel.DialogResult = DialogResult.Cancel;
            mButtonOK = new Button();
            mButtonOK.Text = MultiLanguageUtil.TranslateStringID("General_OK", "OK");
            // OK starts disabled and is exposed through OkButton so others can enable it, as the
            // saved-blank list of OpenBlankDialog does.
            mButtonOK.Enabled = false;
            mButtonOK.Click += new EventHandler(mButtonOK_Click);
            // With right-to-left flow, Cancel, added first, sits at the right edge and OK sits to
            // its left.
            buttons.Controls.Add(mButtonCancel);
            buttons.Controls.Add(mButtonOK);
            CancelButton = mButtonCancel;

            mPanel = new NewBlankPanel_CodeInput();
            mPanel.ParentDialog = this;
            mPanel.Dock = DockStyle.Fill;
            Controls.Add(mPanel);
            // Added after the panel so the bottom-docked strip claims its space before the Fill
            // panel takes the rest.
            Controls.Add(buttons);
            // Height is the panel's own height plus the strip's preferred height, so neither is
            // cut off.
            ClientSize = new Size(fmInterfaceBase.Globals.StandardDataPanelWidth, mPanel.PanelHeight + buttons.PreferredSize.Height);

            Shown += new EventHandler(NewBlankDialogNoBlankAdmin_Shown);
        }

        public Button OkButton { get { return mButtonOK; } }

        /// <summary>
        /// The blank created on OK; null before.
        /// </summary>
        public Sylenix.Dental.Blank CreatedBlank { get; private set; }

        /// <summary>
        /// The panel's content has a new height.
        /// </summary>
        public void PanelHeightChanged(int panelHeight)
        {
            // The strip's height is whatever the panel does not use, e.g. a client height of 300
            // with a 260 panel gives 40, so a new panel height of 320 makes the client height 360.
            int buttonsHeight = ClientSize.Height - mPanel.Height;
            ClientSize = new Size(ClientSize.Width, panelHeight + Math.Max(0, buttonsHeight));
        }

        private void NewBlankDialogNoBlankAdmin_Shown(object sender, EventArgs e)
        {
            mPanel.Shown();
        }

        /// <summary>
        /// The blank model the chosen blank goes into: that of the current context, else of slot 0.
        /// </summary>
        public static BlankModel TargetBlankModel()
        {
            fmInterfaceBase.Commands.CommandContext cc = fmInterfaceBase.Globals.GetCommandContext();
            BlankModel blankModel = cc != null ? cc.GetBlankModelFromContext() : null;
            // Slot 0 is used only when the context has no blank model and the model holds at least
            // one.
            if (blankModel == null && cc != null && cc.Model != null && cc.Model.CountBlankmodels() > 0)
                blankModel = cc.Model.GetBlankmodelAt(0);
            return blankModel;
        }

        /// <summary>
        /// The new blank goes into the blank model of the current context, else of slot 0.
        /// </summary>
        private void mButtonOK_Click(object sender, EventArgs e)
        {
            Sylenix.Dental.Blank blank = mPanel.CreateBlank();
            // A null blank leaves the dialog open with no result, so the user can correct the
            // input.
            if (blank == null)
                return;

            BlankModel blankModel = TargetBlankModel();
            if (blankModel == null)
                throw new InvalidOperationException(MultiLanguageUtil.TranslateStringID("Msg_NewBlank_NoSlot", "No blank slot to put the blank into."));

            blankModel.SetBlank(blank);
            CreatedBlank = blank;
            DialogResult = DialogResult.OK;
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Removes the handlers added in the constructor.
                mButtonOK.Click -= new EventHandler(mButtonOK_Click);
                Shown -= new EventHandler(NewBlankDialogNoBlankAdmin_Shown);
            }
            base.Dispose(disposing);
        }
    }
}
