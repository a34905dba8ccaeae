/*
 * Shows the terms of service in a toolbar content panel with one close button at the bottom.
 * Window placement is recorded under the key "TermsOfServiceWindow", started in
 * OnSourceInitialized and released on Closing. The title is translated once in the constructor
 * from a combined "id|default" string, so a later language change does not update it.
 * OnLanguageChanged refreshes only the panel's own localized captions.
 */
using System;
using System.ComponentModel;
using System.Windows.Media;
using zalviNor.Controls.UserControls;
using zalviNor.Settings;
using Sylenix.Utils;
using zalviNor.Utilities;


namespace renveDor
{
    /// <summary>
    /// Interaction logic for TermsOfServiceWindow.xaml
    /// </summary>
    public sealed partial class TermsOfServiceWindow : zalviNor.Window.ExtendedWindow
    {
        private renveDor.Controls.ContentPageTermsOfService mTOSPage;

        /// <summary>
        /// InitializeComponent runs first so the named panel field exists before the toolbar
        /// position is set and items are added.
        /// </summary>
        public TermsOfServiceWindow()
        {
            // first of all
            InitializeComponent();

            // init toolbar
            TermsOfServiceToolbarContentPanel.ToolbarPosition = AlignmentY.Bottom;

            InitPageContent();

            // Attached after the close item exists; the handler reacts only to the "close"
            // identifier.
            TermsOfServiceToolbarContentPanel.ToolbarButtonClickEvent += new ToolbarContentPanel.ToolbarButtonClickHandler(LicCenterToolbarContentPanel_ToolbarButtonClickEvent);

            // events...
            this.Closing += new CancelEventHandler(TermsOfServiceWindow_Closing);

            // title...
            Title = MultiLanguageUtil.TranslateStringID("LicCenter_Registration_TermsOfService|Terms of service");
        }

        /// <summary>
        /// Placement recording waits until the native window source exists.
        /// </summary>
        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);

            InitUserActionRecordings();
        }

        private void InitPageContent()
        {
            // the toolbar items...
            TermsOfServiceToolbarContentPanel.AddToolBarItem(ToolbarContentPanel.ToolbarSide.Right, "close", new LocString("General_Close", "Close"), new LocString("General_Close", "Close"), new LocString("General_Close", "Close"), "exit_48", ToolbarContentPanel.InteractionType.ButtonInteraction, null);

            // the pager content...
            mTOSPage = new renveDor.Controls.ContentPageTermsOfService();

            // add the toolbar help page into the toolbar content panel content
            TermsOfServiceToolbarContentPanel.AddStaticPage(new LocString("LicCenter_Registration_ReadTermsOfService", "Read the terms of service"), new LocString("LicCenter_Registration_FMCopyright", "© SYLENIX! Technology GmbH"), "info_48", mTOSPage);
        }

        /// <summary>
        /// The panel field is checked for null in case a language change arrives before the XAML
        /// has been loaded.
        /// </summary>
        protected override void OnLanguageChanged()
        {
            base.OnLanguageChanged();

            if (TermsOfServiceToolbarContentPanel != null)
            {
                TermsOfServiceToolbarContentPanel.OnLanguageChanged();
            }
        }

        /// <summary>
        /// Null or empty identifiers are ignored; identifiers other than "close" do nothing.
        /// </summary>
        private void LicCenterToolbarContentPanel_ToolbarButtonClickEvent(object sender, string identifier)
        {
            if (identifier == null || identifier.Equals(string.Empty))
                return;

            if (identifier.Equals("close"))
            {
                Close();
            }
        }

        /// <summary>
        /// Runs for every close path, including the toolbar button, because Close raises Closing.
        /// </summary>
        private void TermsOfServiceWindow_Closing(object sender, CancelEventArgs e)
        {
            ReleaseUserActionRecordings();
        }

        #region user actions
        /// <summary>
        /// initialize Window placement recordings if any
        /// </summary>
        private void InitUserActionRecordings()
        {
            // The key must match the one used in ReleaseUserActionRecordings.
            UserActionRecordings.InitWindowPlacement("TermsOfServiceWindow", this);
        }
        
        private void ReleaseUserActionRecordings()
        {
            UserActionRecordings.ReleaseWindowPlacement("TermsOfServiceWindow", this);
        }
        #endregion
    }
}
