/*
 * Asks for the verification code of a dongle's user registration and submits it. The constructor
 * puts the dongle serial into the header and shows the given email in the hint text. The verify
 * button and the Return key both call ActivationRequest, which validates the input and calls the
 * registration API under a wait cursor. It raises the static ActivationSuccessEvent only when the
 * call succeeds. The remind-me and go-back buttons only raise the Close and GoBack events for the
 * hosting code.
 */
using Sylenix.Utils;
using Sylenix.Registration;
using zalviNor.Utilities;
using zalviNor.Controls.UserControls;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using InfoBox;

namespace renveDor.Controls
{
    /// <summary>
    /// Interaction logic for ContentPageRegActivation.xaml
    /// </summary>
    public sealed partial class ContentPageRegActivation : UserControl
    {
        /// <summary>
        /// Serial passed in by the constructor; SendActivation rejects it when it is null or empty.
        /// </summary>
        private readonly string mDongleNo = null;

        public ContentPageRegActivation(string dongle, string email)
        {
            mDongleNo = dongle;
            InitializeComponent();
            InitDefaults();

            LocString dongleID = new LocString("LicCenter_Verification_UserReg", "Verification of user registration for dongle [dongle]");
            dongleID.InsertParameter("dongle", mDongleNo);
            header.Text = dongleID.GetString();
            ContentPageActivationHintEmailTextBlock.Text = email;
        }

        private void InitDefaults()
        {
            ContentPageRegActivationStatusBar.InitDefaults();
        }

        public delegate void ActivationSuccessHandler(object sender);
        /// <summary>
        /// Static, so it fires for any instance and keeps its subscribers referenced until they
        /// unsubscribe.
        /// </summary>
        public static event ActivationSuccessHandler ActivationSuccessEvent;
        private void verifyButton_Click(object sender, RoutedEventArgs e)
        {
            ActivationRequest();
        }

        public delegate void CloseHandler(object sender);
        public event CloseHandler Close;
        private void remindMeButton_Click(object sender, RoutedEventArgs e)
        {
            if (Close != null)
                Close(this);
        }

        public delegate void GoBackHandler(object sender);
        public event GoBackHandler GoBack;
        private void goBack_Click(object sender, RoutedEventArgs e)
        {
            if (GoBack != null)
                GoBack(this);
        }

        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Return)
            {
                ActivationRequest();
            }
        }

        private void ActivationRequest()
        {
            // The code is trimmed first, so a code made only of spaces counts as empty.
            if (SendActivation(mDongleNo, ContentPageRegActivationEnterActivationTextBox.Text.Trim()))
                ActivationSuccessEvent?.Invoke(this);
        }

        /// <summary>
        /// Returns true only when the API returns 0; an empty serial or an empty code fails before
        /// any call and shows its own message.
        /// </summary>
        private bool SendActivation(string dongle,string activationCode)
        {
            if (string.IsNullOrEmpty(dongle))
            {
                ContentPageRegActivationStatusBar.SetContent(
                    MultiLanguageUtil.TranslateStringID("LicCenter_Error_EmptyDongle", "Dongle serial is empty."), 
                    StatusColor.ERROR);
                return false;
            }
            if (string.IsNullOrEmpty(activationCode))
            {
                ContentPageRegActivationStatusBar.SetContent(
                    MultiLanguageUtil.TranslateStringID("LicCenter_Error_EmptyVerificationCode", "Verification code is empty."),
                    StatusColor.ERROR);
                return false;
            }
            bool success = false;
            string error;
            try
            {
                Mouse.OverrideCursor = Cursors.Wait;
                success = RegAPICall.EnterVerificationCodeForDongle(dongle, activationCode, out error) == 0;
            }
            finally
            {
                Mouse.OverrideCursor = null;
            }
            if (success)
            {
                ContentPageRegActivationEnterActivationTextBox.Clear();
                ContentPageRegActivationEnterActivationTextBox.IsEnabled = false;
                verifyButton.IsEnabled = false;
                // On success the input and the verify button are locked, the currently active
                // window is closed, and a confirmation box is shown.
                var wnd = Globals.GetInstance()?.GetActiveWindow();
                wnd?.Close();
                CustomMessageBox.ShowMessageBox(
                    MultiLanguageUtil.TranslateStringID("LicCenter_Verification_Success", "Verification was successful. User registration process is now completed."),
                    new object[]
                    {
                        Globals.GetInstance().TranslatedAppName,
                        InformationBoxButtons.OK,
                        InformationBoxIcon.Information,
                    });
            }
            else
            {
                // On failure a generic line is shown, followed by the error text the API returned.
                ContentPageRegActivationStatusBar.SetContent(
                    MultiLanguageUtil.TranslateStringID("LicCenter_Verification_Failed", "Failed to verify registration.")
                    + "\n" + error,
                    StatusColor.ERROR);
            }
            return success;
        }

        private void OnTextChanged(object sender, TextChangedEventArgs e)
        {
            // The verify button is enabled whenever the box has any text, whitespace included,
            // even though SendActivation trims it.
            verifyButton.IsEnabled = !string.IsNullOrEmpty(ContentPageRegActivationEnterActivationTextBox.Text);
        }
    }
}
