using System;

namespace renveDor {
    sealed partial class RegistrationWindow : zalviNor.Window.ExtendedWindow {

        public RegistrationWindow(string dongle, 
                                  Sylenix.Registration.CRMData crmData,
                                  RegistrationStep step,
                                  bool verificationPending)
        {
            mDongleNo = dongle;
            mRegistrationStep = step;
            mVerificationPending = verificationPending;

            InitializeComponent();

            InitPageContent(crmData != null ? crmData : new Sylenix.Registration.CRMData());

            Title = mRegistrationStep == RegistrationStep.ShowData 
                  ? zalviNor.Utilities.MultiLanguageUtil.TranslateStringID("LicCenter_Registration_UserRegData|User registration data") 
                  : zalviNor.Utilities.MultiLanguageUtil.TranslateStringID("LicCenter_Registration_Title|Enter user registration");
            Icon = zalviNor.Image.ImageHandler.GetImage("user_active_24");
        }

        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);

            InitUserActionRecordings();
        }

        private void InitPageContent(Sylenix.Registration.CRMData crmData)
        {
            Sylenix.Utils.LocString locDesc = mRegistrationStep == RegistrationStep.ShowData 
                                             ? new Sylenix.Utils.LocString("LicCenter_Registration_DescriptionUserRegData", "Contact informations for dongle: [dongle]")
                                             : new Sylenix.Utils.LocString("LicCenter_Registration_Description", "Send contact informations for dongle: [dongle]");
            locDesc.InsertParameter("dongle", mDongleNo);

            mRegPage = new Controls.ContentPageRegistration(mDongleNo, 
                                                            crmData, 
                                                            mRegistrationStep,
                                                            mVerificationPending);
            Controls.ContentPageRegistration.RegistrationSuccessEvent += OnRegistrationSuccess;
            mainGrid.Children.Clear();
            mainGrid.Children.Add(mRegPage);
        }

        private void OnRegistrationSuccess(DataHandling.RegistrationData regData)
        {
            mActPage = new Controls.ContentPageRegActivation(mDongleNo, regData != null ? regData.Email : string.Empty);
            mainGrid.Children.Clear();
            mainGrid.Children.Add(mActPage);
            mActPage.GoBack += OnActivationGoBack;
            mActPage.Close += OnActivationClose;
        }

        private void OnActivationGoBack(object sender)
        {
            mVerificationPending = true;
            mRegistrationStep = RegistrationStep.Verification;

            mainGrid.Children.Clear();
            mRegPage.Reinit(mRegistrationStep, mVerificationPending);
            mainGrid.Children.Add(mRegPage);
        }

        private void OnActivationClose(object sender)
        {
            Close();
        }

        /// <summary>
        /// Initializes the velious recordings of this window
        /// </summary>
        private void InitUserActionRecordings()
        {
            zalviNor.Settings.UserActionRecordings.InitWindowPlacement("RegistrationWindow", this);
        }

        /// <summary>
        /// Releases all user action recordings, so that the user action recordings can be saved
        /// </summary>
        private void ReleaseUserActionRecordings()
        {
            zalviNor.Settings.UserActionRecordings.ReleaseWindowPlacement("RegistrationWindow", this);
        }

        protected override void CloseAllContents()
        {
            ReleaseUserActionRecordings();

            Controls.ContentPageRegistration.RegistrationSuccessEvent -= OnRegistrationSuccess;
            if (mRegPage != null)
            {
                mRegPage.Close();
            }
            if (mActPage != null)
            {
                mActPage.GoBack -= OnActivationGoBack;
            }
        }

        private Controls.ContentPageRegistration mRegPage = null;
        private Controls.ContentPageRegActivation mActPage = null;
        private string mDongleNo = null;
        private RegistrationStep mRegistrationStep;
        private bool mVerificationPending;
    }
}
