using System;
using System.IO;
using System.Windows.Forms;
using fmInterfaceBase.AppLogic;
using Sylenix.Dental;

namespace fmHyperDent
{
    /// <summary>
    /// The blank dialog of the blank administration: it lists the saved blanks (the model
    /// database's project files) above the new-blank panel. OK with a saved blank selected opens
    /// it into the blank model of the current context; otherwise a new blank is created the way
    /// the dialog without administration does.
    /// </summary>
    public class OpenBlankDialog : NewBlankDialogNoBlankAdmin
    {
        public enum LoadMode { LoadBlank }

        private readonly ListBox mSavedBlanks;
        private readonly string[] mFiles;

        public OpenBlankDialog(LoadMode mode)
        {
            Mode = mode;
            mFiles = new ModelDatabaseManager().GetDatabaseFiles();
            mSavedBlanks = new ListBox();
            mSavedBlanks.Dock = DockStyle.Top;
            mSavedBlanks.Height = 120;
            foreach (string file in mFiles)
                mSavedBlanks.Items.Add(Path.GetFileNameWithoutExtension(file));
            mSavedBlanks.SelectedIndexChanged += (s, e) => OkButton.Enabled |= mSavedBlanks.SelectedIndex >= 0;
            Controls.Add(mSavedBlanks);
            ClientSize = new System.Drawing.Size(ClientSize.Width, ClientSize.Height + mSavedBlanks.Height);
            OkButton.Click += new EventHandler(openSavedBlank);
        }

        public LoadMode Mode { get; private set; }

        /// <summary>
        /// The project files listed, in their order.
        /// </summary>
        public string[] SavedBlankFiles { get { return mFiles; } }

        public ListBox SavedBlankList { get { return mSavedBlanks; } }

        private void openSavedBlank(object sender, EventArgs e)
        {
            if (DialogResult == DialogResult.OK || mSavedBlanks.SelectedIndex < 0)
                return;
            BlankModel blankModel = TargetBlankModel();
            if (blankModel == null || !new ModelDatabase(mFiles[mSavedBlanks.SelectedIndex]).LoadModel(blankModel))
                throw new InvalidOperationException(MultiLanguageUtil.TranslateStringID("Msg_OpenBlank_Failed", "The saved blank could not be opened."));
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
