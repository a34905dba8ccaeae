/*
 * Builds the About window: a toolbar with a close button on the right, and one static page that
 * hosts the about content. The close button's identifier ties the toolbar registration to the
 * click handler, which closes the window. Language changes are passed on to the toolbar panel.
 */
using Sylenix.Dental;
using Sylenix.Utils;
using zalviNor.Window;
using zalviNor.Controls.UserControls;

namespace melreLor.Controls {
    public sealed partial class AboutWindow : ExtendedWindow {
        /// <summary>
        /// Must match both the identifier registered in InitPageContent and the one compared in
        /// OnToolbarButtonClickEvent, or the close button does nothing.
        /// </summary>
        const string IdentifierClose = "close";

        public AboutWindow() {
            InitializeComponent();
            InitPageContent();
        }

        #region InitPageContent
        void InitPageContent() {
            AboutToolbarContentPanel.AddToolBarItem(ToolbarContentPanel.ToolbarSide.Right, IdentifierClose, new
                LocString("General_Close", "Close"), new LocString("General_Close", "Close"), new LocString("MachineConnect_About_Close", "Close about dialog"), "exit_48",
                 ToolbarContentPanel.InteractionType.OneElement, null);

            AboutToolbarContentPanel.AddStaticPage(new LocString("Form_Dialog_About", "About"),
                                                  new LocString("UpdateCenter_Main_About", "Information for SYLENIX! - DorriVex"),
                                                    "info_48",
                                                    new ContentPageAbout());
        }
        #endregion

        #region Eventhandler
        protected override void OnLanguageChanged() {
            base.OnLanguageChanged();
            // The null-conditional skips the forward when the panel does not exist yet.
            AboutToolbarContentPanel?.OnLanguageChanged();
        }
        void OnToolbarButtonClickEvent(object sender, string identifier) {
            if (identifier == IdentifierClose) {
                Close();
            }
        }
        #endregion
    }
}
