/*
 * Lets the user enter the verification code that completes a user registration for one dongle,
 * whose serial and contact email are fixed at construction. Pressing the verify button or Enter in
 * the code box runs ActivationRequest, which checks the input, calls the registration API behind a
 * wait cursor and writes the outcome to the status bar. On success the input is locked and the
 * static ActivationSuccessEvent is raised.
 */
#region Using directives

using zalviNor.Controls.UserControls;
using CodeMeterTools;
using zalviNor.Utilities;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

#endregion

namespace renveDor.Controls
{
    public sealed partial class ContentPageRegActivation : UserControl
    {
        /// <summary>
        /// Serial passed to the constructor; it is not changed afterwards.
        /// </summary>
        private string mDongleNo;

        private CommandButton mVerifyButton;

        #region Initialization

        public ContentPageRegActivation(string dongle, string email)
        {
            mDongleNo = dongle;

            InitializeComponent();
            InitializeButtons();
            InitDefaults();

            ContentPageActivationHintEmailTextBlock.Text = email;
        }

        private void InitializeButtons()
        {
            // Button and image sizes follow the global row height, with the image 4 smaller; a
            // height of 32 gives a 28 by 28 image.
            mVerifyButton = new CommandButton(new Sylenix.Utils.LocString("General_Verify", "Verify"),
                                              new Sylenix.Utils.LocString("General_Verify", "Verify"),
                                              new Sylenix.Utils.LocString("LicCenter_Verification_Send_Description", "Send verification of user registration to server."),
                                              "accept_32",
                                              (Style)FindResource("LightGreyButtonStyle"))
            { ButtonTextVisible = false, ImageDynamicSizing = false, UseImageBackground = false, Width = Globals.GetInstance().Size_ImageRowHeight, Height = Globals.GetInstance().Size_ImageRowHeight, ImageWidth = (Globals.GetInstance().Size_ImageRowHeight - 4), ImageHeight = (Globals.GetInstance().Size_ImageRowHeight - 4) };
            mVerifyButton.Click += new RoutedEventHandler(mVerifyButton_Click);
            ContentPageRegActivationInteractionGrid.Children.Add(mVerifyButton);
            Grid.SetColumn(mVerifyButton, 2);
        }

        private void InitDefaults()
        {
            ContentPageRegActivationStatusBar.InitDefaults();
        }

        #endregion

        #region Control Area

        public delegate void ActivationSuccessHandler();
        /// <summary>
        /// The event is static, so subscribers hear about a successful verification from any
        /// instance and stay subscribed after a page goes away.
        /// </summary>
        public static event ActivationSuccessHandler ActivationSuccessEvent;

        private void mVerifyButton_Click(object sender, RoutedEventArgs e)
        {
            ActivationRequest();
        }

        private void ContentPageRegActivationEnterActivationTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Enter)
            {
                ActivationRequest();
            }
        }
        
        #endregion

        /// <summary>
        /// The code is trimmed before it is sent, so surrounding whitespace is ignored and a code
        /// of only whitespace counts as empty. The event is raised only when SendActivation returns
        /// true.
        /// </summary>
        private void ActivationRequest()
        {
            var ok = SendActivation(mDongleNo, ContentPageRegActivationEnterActivationTextBox.Text.Trim());
            if (ok)
            {
                ActivationSuccessEvent?.Invoke();
            }
        }

        /// <summary>
        /// An empty serial or code is rejected with a message before any API call is made. The API
        /// signals success by returning 0. On success the code box is cleared and both the box and
        /// the button are disabled, which blocks a second submission. On failure the API's error
        /// text is appended on a new line.
        /// </summary>
        private bool SendActivation(string dongle, string activationCode)
        {
            if (string.IsNullOrEmpty(dongle))
            {
                ContentPageRegActivationStatusBar.SetContent(MultiLanguageUtil.TranslateStringID("LicCenter_Error_EmptyDongle", "Dongle serial is empty."),
                                                            Globals.GetInstance().Color_Error);
                return false;
            }

            if (string.IsNullOrEmpty(activationCode))
            {
                ContentPageRegActivationStatusBar.SetContent(MultiLanguageUtil.TranslateStringID("LicCenter_Error_EmptyVerificationCode", "Verification code is empty."),
                                                            Globals.GetInstance().Color_Error);
                return false;
            }
            bool verificationOK = false;

            string errorMsg;
            try
            {
                Mouse.OverrideCursor = Cursors.Wait;
                verificationOK = (Sylenix.Registration.RegAPICall.EnterVerificationCodeForDongle(dongle, activationCode, out errorMsg) == 0);
            }
            finally { Mouse.OverrideCursor = null; }

            if (verificationOK)
            {
                ContentPageRegActivationStatusBar.SetContent(MultiLanguageUtil.TranslateStringID("LicCenter_Verification_Success", "Verification was successful. User registration process is now completed."),
                                                            Globals.GetInstance().Color_Success);
                ContentPageRegActivationEnterActivationTextBox.Clear();
                ContentPageRegActivationEnterActivationTextBox.IsEnabled = false;
                mVerifyButton.IsEnabled = false;
            }
            else
            {
                ContentPageRegActivationStatusBar.SetContent(MultiLanguageUtil.TranslateStringID("LicCenter_Verification_Failed", "Failed to verify registration.") + "\n" + errorMsg,
                                                            Globals.GetInstance().Color_Error);
            }

            return verificationOK;
        }
    }
}
