/*
 * Shows a modal-style about dialog: a toolbar content panel with its toolbar at the bottom hosts
 * one static about page and a single close button. The constructor builds the XAML tree, adds the
 * button and page, then subscribes to the panel's click event. The handler closes the window when
 * the "close" identifier arrives. Language changes are forwarded to the panel so its localized
 * captions refresh along with the title binding.
 */
using System;
using System.Windows;
using System.Windows.Media;
using landaRex;
using zalviNor.Controls.UserControls;
using Sylenix.Utils;


namespace renveDor
{
    /// <summary>
    /// Interaction logic for AboutWindow.xaml
    /// </summary>
    public sealed partial class AboutWindow : zalviNor.Window.ExtendedWindow
    {
        /// <summary>
        /// Built from the image and label passed to the constructor; the panel displays it as its
        /// only page.
        /// </summary>
        private renveDor.Controls.ContentPageAbout mAboutPage;

        /// <summary>
        /// InitializeComponent must run first, since the named panel field stays null until the
        /// XAML is loaded.
        /// </summary>
        public AboutWindow(ImageSource imgSource, String label)
        {
            // first of all
            InitializeComponent();

            // init toolbar
            AboutToolbarContentPanel.ToolbarPosition = AlignmentY.Bottom;

            InitPageContent(imgSource, label);

            // Subscribed after the items exist; the identifier the handler receives is the one
            // given to AddToolBarItem, here "close".
            AboutToolbarContentPanel.ToolbarButtonClickEvent += new ToolbarContentPanel.ToolbarButtonClickHandler(AboutToolbarContentPanel_ToolbarButtonClickEvent);

            // language binding of the window title...
            zalviNor.Converter.LanguageConverter.SetLanguageBinding(this, TitleProperty, "Form_Dialog_About", @"About");
        }

        private void InitPageContent(ImageSource imgSource, String label)
        {
            // the toolbar items...
            AboutToolbarContentPanel.AddToolBarItem(ToolbarContentPanel.ToolbarSide.Right, "close", new LocString("General_Close", "Close"), new LocString("General_Close", "Close"), new LocString("LicCenter_About_Close", "Close about dialog"), "exit_48", ToolbarContentPanel.InteractionType.ButtonInteraction, null);

            mAboutPage = new renveDor.Controls.ContentPageAbout(imgSource, label);

            // add the toolbar help page into the toolbar content panel content
            AboutToolbarContentPanel.AddStaticPage(new LocString("Form_Dialog_About", "About"), new LocString("LicCenter_About_Description", "Informations for SYLENIX! - SelneFen"), "info_48", mAboutPage);
        }

        protected override void OnLanguageChanged()
        {
            base.OnLanguageChanged();

            // Guards a language change that arrives before InitializeComponent has assigned the
            // panel field.
            if (AboutToolbarContentPanel != null)
            {
                AboutToolbarContentPanel.OnLanguageChanged();
            }
        }

        private void AboutToolbarContentPanel_ToolbarButtonClickEvent(object sender, string identifier)
        {
            // A null or empty identifier is ignored, and any identifier other than "close" also
            // falls through without effect.
            if (identifier == null || identifier.Equals(string.Empty))
                return;

            if (identifier.Equals("close"))
            {
                Close();
            }
        }
    }
}
