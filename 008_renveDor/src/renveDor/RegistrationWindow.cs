/*
 * A WPF window that walks a user through registering a dongle and, when the contact data are only
 * being shown, displays them. The constructor stores the dongle number, step and pending flag, and
 * builds the registration page inside a bottom toolbar panel. A static success event on that page
 * adds a second page for verification. Window placement is set up once the native source exists
 * and released on Closing. Closing also removes the success subscription, whether it comes from
 * the toolbar's close button or any other route.
 */
using Sylenix.Utils;
using renveDor.Controls;
using renveDor.DataHandling;
using zalviNor.Controls.UserControls;
using zalviNor.Utilities;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using zalviNor.Settings;
using zalviNor.Window;
using zalviNor.Controls;
using System.ComponentModel;
using Sylenix.Registration;

namespace renveDor
{
    public sealed partial class RegistrationWindow : ExtendedWindow
    {
        private ContentPageRegistration mRegPage;
        /// <summary>
        /// Null until RegistrationSuccessEvent runs; each success replaces it with a new page for
        /// the reported email.
        /// </summary>
        private ContentPageRegActivation mActPage;

        private string mDongleNo;

        /// <summary>
        /// ShowData selects the read-only wording for the title, close tooltip and description;
        /// every other step uses the entry wording.
        /// </summary>
        private RegistrationStep mRegistrationStep;
        private bool mVerificationPending;

        public RegistrationWindow(string dongle, CRMData crmData, RegistrationStep step, bool verificationPending)
        {
            mDongleNo = dongle;
            mRegistrationStep = step;
            mVerificationPending = verificationPending;

            InitializeComponent();

            RegistrationToolbarContentPanel.ToolbarPosition = AlignmentY.Bottom;
            // A null crmData is replaced by an empty CRMData, so the registration page is never
            // built with null data.
            InitPageContent(crmData ?? new CRMData());

            RegistrationToolbarContentPanel.ToolbarButtonClickEvent += new ToolbarContentPanel.ToolbarButtonClickHandler(LicCenterToolbarContentPanel_ToolbarButtonClickEvent);
            this.Closing += new System.ComponentModel.CancelEventHandler(RegistrationWindow_Closing);

            if (mRegistrationStep == RegistrationStep.ShowData)
                Title = MultiLanguageUtil.TranslateStringID("LicCenter_Registration_UserRegData|Daten Anwenderregistrierung");
            else
                Title = MultiLanguageUtil.TranslateStringID("LicCenter_Registration_Title|Enter user registration");
        }

        /// <summary>
        /// Runs after the constructor, once the window's native source has been created, so
        /// placement setup happens before the window is first shown.
        /// </summary>
        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);
            InitUserActionRecordings();
        }

        private void InitPageContent(CRMData crmData)
        {
            // The identifier "close" is the value the toolbar click handler checks before calling
            // Close.
            RegistrationToolbarContentPanel.AddToolBarItem(ToolbarContentPanel.ToolbarSide.Right, "close", new LocString("General_Close", "Close"),
                new LocString("General_Close", "Close"), (mRegistrationStep == RegistrationStep.ShowData) ? new LocString("LicCenter_Registration_CloseUserRegData", "Close user registration data") :
                new LocString("LicCenter_Registration_Close", "Close registration procedure"), "exit_48", ToolbarContentPanel.InteractionType.ButtonFormat, null);

            // This empty value is always overwritten by one of the two branches below.
            LocString loc = new LocString();
            if (mRegistrationStep == RegistrationStep.ShowData)
                loc = new LocString("LicCenter_Registration_DescriptionUserRegData", "Contact informations for dongle: [dongle]");
            else
                loc = new LocString("LicCenter_Registration_Description", "Send contact informations for dongle: [dongle]");
            // Fills the [dongle] placeholder in whichever description was chosen, so "dongle:
            // [dongle]" becomes, for example, "dongle: 1234".
            loc.InsertParameter("dongle", mDongleNo);
            mRegPage = new ContentPageRegistration(mDongleNo, crmData, mRegistrationStep, mVerificationPending);
            // The handler is attached to a static event on ContentPageRegistration, not to
            // mRegPage, so every instance of this window adds its own subscription and this window
            // stays reachable from the static event until it is removed on Closing.
            ContentPageRegistration.RegistrationSuccessEvent += new ContentPageRegistration.RegistrationSuccessHandler(RegistrationSuccessEvent);
            RegistrationToolbarContentPanel.AddStaticPage(new LocString("LicCenter_Registration_Caption", "SYLENIX! - User registration"), loc, "message_48", mRegPage);
        }

        protected override void OnLanguageChanged()
        {
            base.OnLanguageChanged();
            if (RegistrationToolbarContentPanel != null)
                RegistrationToolbarContentPanel.OnLanguageChanged();
        }

        private void RegistrationSuccessEvent(RegistrationData regData)
        {
            // A null regData gives the activation page an empty email rather than failing.
            mActPage = new ContentPageRegActivation(mDongleNo, (regData != null) ? regData.Email : string.Empty);
            LocString loc = new LocString("LicCenter_Verification_Description", string.Format("Complete registration by verifying contact informations for dongle: [dongle]", mDongleNo));
            loc.InsertParameter("dongle", mDongleNo);
            // The verification page is added beside the registration page, so both stay reachable
            // through the toolbar.
            RegistrationToolbarContentPanel.AddStaticPage(new LocString("LicCenter_Verification_Caption", "SYLENIX! - Verification of user registration"), loc, "accept_48", mActPage);
        }

        private void LicCenterToolbarContentPanel_ToolbarButtonClickEvent(object sender, string identifier)
        {
            // A null or empty identifier is ignored, and any identifier other than "close" also
            // falls through with no action.
            if ((identifier == null) || identifier.Equals(string.Empty)) return;
            if (identifier.Equals("close")) Close();
        }

        private void RegistrationWindow_Closing(object sender, CancelEventArgs e)
        {
            // A new delegate instance still removes the earlier subscription, because delegate
            // equality compares the target object and the method.
            ContentPageRegistration.RegistrationSuccessEvent -= new ContentPageRegistration.RegistrationSuccessHandler(RegistrationSuccessEvent);
            ReleaseUserActionRecordings();
        }

        private void InitUserActionRecordings()
        {
            // Uses the same key as ReleaseUserActionRecordings, so the setup and release calls
            // refer to the same placement entry.
            UserActionRecordings.InitWindowPlacement("RegistrationWindow", this);
        }

        private void ReleaseUserActionRecordings()
        {
            UserActionRecordings.ReleaseWindowPlacement("RegistrationWindow", this);
        }
    }
}
