/*
 * Shows and submits one dongle's registration form. The constructor converts incoming CRM data
 * into a RegistrationData object that becomes the binding source. It fills the salutation and
 * country combo boxes from that data and enables, relabels or hides controls according to the
 * RegistrationStep. Every property change on the data runs ProofValidation, which puts a
 * validation message or the default text in the status bar. Sending checks the consent checkboxes,
 * validates every field, copies the combo selections and current language back into the data,
 * converts it and submits it; success, like the verify button, raises the static
 * RegistrationSuccessEvent. Close must be called to detach the PropertyChanged handler.
 */
using Sylenix.Registration;
using Sylenix.Utils;
using renveDor.DataHandling;
using landaRex;
using zalviNor.Controls.UserControls;
using zalviNor.Converter;
using zalviNor.Utilities;
using InfoBox;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace renveDor.Controls
{
	public sealed partial class ContentPageRegistration : UserControl
	{
		#region Delegates

		/// <summary>
		/// Receives this control's RegistrationData after a successful send or a click on the
		/// verify button.
		/// </summary>
		public delegate void RegistrationSuccessHandler(RegistrationData regData);
		#endregion

		#region Events

		/// <summary>
		/// Static, so a handler added here receives the event from every instance of this control
		/// until it is removed again.
		/// </summary>
		public static event RegistrationSuccessHandler RegistrationSuccessEvent;
		#endregion Events

		#region Private Members

		/// <summary>
		/// Set by the constructor and by Reinit; InitializeStepSpecificContent reads it to decide
		/// which controls are editable and which buttons are shown.
		/// </summary>
		private RegistrationStep mRegistrationStep;
		private string mDongleNo;
		/// <summary>
		/// Only read in the ShowData step, where it decides whether the verify button is visible.
		/// </summary>
		private bool mVerificationPending;

		#endregion Private Members

		#region Constructor

		public ContentPageRegistration(string dongle, CRMData crmData, 
			RegistrationStep step, bool verificationPending)
		{
			mDongleNo = dongle;
			mRegistrationStep = step;
			mVerificationPending = verificationPending;

			RegistrationData = renveDor.DataHandling.RegistrationData.CRMDataToRegistrationData(crmData);
			// An empty AddInfo clears the newsletter flag; SendRegistration later writes "2" into
			// AddInfo before sending.
			if (RegistrationData.AddInfo.Length == 0)
			{
				RegistrationData.Newsletter = false;
			}
			// Must run before the list setup below, because those methods fill named controls
			// created by the XAML.
			InitializeComponent();
			InitializeSalutationList();
			InitializeCountryList();
			InitDefaults();

			DataContext = RegistrationData;
			if (RegistrationData != null)
			{
				// Detached again only in Close; until then the data object holds a reference to
				// this control.
				RegistrationData.PropertyChanged += RegData_PropertyChanged;
			}

			InitializeStepSpecificContent();

			// displayed text for dongle
			LocString username_text = new LocString("LicCenter_Registration_DescriptionUserRegData",
				"Contact informations for dongle: [dongle]");
			username_text.InsertParameter("dongle", mDongleNo);
			header.Text = username_text.GetString();

			LanguageConverter.SetLanguageBinding(ContentPanelRegistrationHintText, TextBlock.TextProperty,
				"LicCenter_Registration_Hint",
				"Please register with your complete and correct user data. This is a prerequisite that you benefit from the latest hyperDENT updates available. Even the best possible service and support, we can attend to you only if your data is complete and correct.");
		}

		/// <summary>
		/// Keeps the existing data and list contents and only reapplies the step settings. The
		/// Registration case only collapses the verify button, so it does not re-enable fields
		/// disabled by an earlier Verification step.
		/// </summary>
		public void Reinit(RegistrationStep step, bool verificationPending)
		{
			mRegistrationStep = step;
			mVerificationPending = verificationPending;
			InitDefaults();
			InitializeStepSpecificContent();
		}
		#endregion Constructor

		#region Initialization Methods

		private void InitializeSalutationList()
		{
			ContentPageSalutationCombobox.Items.Clear();
			List<Salutation> salutationsTranslated = Globals.GetInstance().GetTranslatedSalutations();
			if (salutationsTranslated != null && salutationsTranslated.Count > 0)
			{
				foreach (Salutation sl in salutationsTranslated)
				{
					if (sl != null)
					{
						ContentPageSalutationCombobox.Items.Add(sl);
					}
				}

				if (RegistrationData != null && !string.IsNullOrEmpty(RegistrationData.Salutation))
				{
					bool sl_found = false;
					foreach (Salutation sl in salutationsTranslated)
					{
						// A match compares the stored salutation text with each item's ToString,
						// which is the same text SendRegistration writes back.
						if ((sl != null) && (sl.ToString() == RegistrationData.Salutation))
						{
							ContentPageSalutationCombobox.SelectedValue = sl;
							sl_found = true;
							break;
						}
					}

					// A stored salutation with no matching entry is added as an extra item with
					// Gender.Unknown, so it is still shown and is sent back unchanged.
					if (!sl_found)
					{
						Salutation sl = new Salutation(RegistrationData.Salutation, Gender.Unknown);
						ContentPageSalutationCombobox.Items.Add(sl);
						ContentPageSalutationCombobox.SelectedValue = sl;
					}
				}
				else
				{
					// With no stored salutation, the first translated entry is preselected.
					ContentPageSalutationCombobox.SelectedValue = salutationsTranslated[0];
				}
			}
		}

		/// <summary>
		/// Items are added without clearing first, so this relies on running only once from the
		/// constructor. An empty or unknown country code leaves nothing selected.
		/// </summary>
		private void InitializeCountryList()
		{
			List<CultureUtil.Country> countriesTranslated = CultureUtil.CountriesSorted;

			if (countriesTranslated != null)
			{
				foreach (CultureUtil.Country country in countriesTranslated)
				{
					if (country != null)
					{
						ContentPageCountryCombobox.Items.Add(country);
					}
				}

				if (RegistrationData != null && !string.IsNullOrEmpty(RegistrationData.Country))
				{
					// The stored country is looked up by ISO id, matching the CountryId that
					// SendRegistration writes back.
					CultureUtil.Country city = CultureUtil.GetCountryByIsoId(RegistrationData.Country);

					if (city != null)
					{
						ContentPageCountryCombobox.SelectedItem = city;
					}
				}
			} 
		}

		private void InitDefaults()
		{
			this.ContentPageRegistrationStatusBar.InitDefaults();

		}
		private void InitializeStepSpecificContent()
		{
			switch (mRegistrationStep)
			{
				case RegistrationStep.Registration:
					verifyButton.Visibility = Visibility.Collapsed;
					break;

				// Once the server has accepted the data, only the email field stays editable. The
				// send button becomes a resend button, and the verify button is shown.
				case RegistrationStep.Verification:
					sendTextBlock.Text = MultiLanguageUtil.TranslateStringID("General_SendAgain", "Send again");
					sendButton.ToolTip = MultiLanguageUtil.TranslateStringID("LicCenter_Registration_SendAgain_Description", 
						"Transfer user registration data to server again.");

					verifyButton.Visibility = Visibility.Visible;

					// userdata will not be modified after registration has been accepted by server
					ContentPageCompanyTextbox.IsEnabled = false;
					ContentPageSalutationCombobox.IsEnabled = false;
					ContentPageTitleTextbox.IsEnabled = false;
					ContentPageFirstNameTextbox.IsEnabled = false;
					ContentPageLastNameTextbox.IsEnabled = false;
					ContentPagePositionTextbox.IsEnabled = false;
					ContentPageAddress1Textbox.IsEnabled = false;
					ContentPageAddress2Textbox.IsEnabled = false;
					ContentPageAddress3Textbox.IsEnabled = false;
					ContentPageCityTextbox.IsEnabled = false;
					ContentPageRegionTextbox.IsEnabled = false;
					ContentPageZipCodeTextbox.IsEnabled = false;
					ContentPageCountryCombobox.IsEnabled = false;
					ContentPagePhoneTextbox.IsEnabled = false;
					ContentPageEmailTextbox.IsEnabled = true;
					break;

				case RegistrationStep.ShowData:
					sendTextBlock.Text = MultiLanguageUtil.TranslateStringID("General_SendAgain", "Send again");
					sendButton.ToolTip = MultiLanguageUtil.TranslateStringID("LicCenter_Registration_SendAgain_Description", 
						"Transfer user registration data to server again.");
					// In ShowData every field stays editable, and the verify button appears only
					// while a verification is pending.
					verifyButton.Visibility = (mVerificationPending) ? Visibility.Visible : Visibility.Collapsed;

					break;
			}
		}

		#endregion Initialization Methods

		#region Event Handlers

		private void RegData_PropertyChanged(object sender, PropertyChangedEventArgs e)
		{
			ProofValidation(e.PropertyName);
		}
		#endregion Event Handlers

		#region Methods

		/// <summary>
		/// Returns false when there is no data or validation fails, and shows the message Validate
		/// returns. SendRegistration passes an empty name to request the check before sending.
		/// </summary>
		public bool ProofValidation(string propName)
		{
			string status_msg = string.Empty;

			bool all_valid = ((RegistrationData != null) && RegistrationData.Validate(propName, out status_msg));

			if (all_valid)
			{
				// init to default value
				this.ContentPageRegistrationStatusBar.InitDefaults();
			}
			else
			{
				this.ContentPageRegistrationStatusBar.SetContent(status_msg, StatusColor.Bad);
			}

			return (all_valid);
		}
		#endregion Methods

		#region UI Event Handlers

		private void OnReadDPRClick(object sender, RoutedEventArgs e)
		{
			try
			{
				TermsOfServiceWindow datapol_win = new TermsOfServiceWindow();
				// Opened modally over the main application window; any exception is shown in a
				// message box instead of propagating.
				datapol_win.ShowDialog(Globals.GetInstance().GetMainAppWindow());
			}
			catch (Exception ex)
			{
				CustomMessageBox.ShowMessageBox(ex.Message,
					Globals.GetInstance().TranslatedAppName,
					InformationBoxButtons.OK,
					InformationBoxIcon.Asterisk);
			}
		}
		private void cancelButton_Click(object sender, RoutedEventArgs e)
		{
			// Closes whatever window Globals reports as active; nothing happens if either value is
			// null.
			System.Windows.Window win = Globals.GetInstance()?.GetActiveWindow();

			win?.Close();
		}
		private void sendButton_Click(object sender, RoutedEventArgs e)
		{
			// The consent checks run first; a failed check leaves its own message in the status
			// bar.
			if (CheckSendConditions() == false)
				return;

			if (SendRegistration(mDongleNo))
			{
				RegistrationSuccessEvent?.Invoke(RegistrationData);
			}

		}
		private void verifyButton_Click(object sender, RoutedEventArgs e)
		{
			// Raises the success event directly, without validating or sending anything.
			RegistrationSuccessEvent?.Invoke(RegistrationData);
		}
		#endregion UI Event Handlers

		#region Public Methods
		/// <summary>
		/// Returns true only if validation passes, conversion works and the server call returns 0.
		/// Every failure path leaves a message in the status bar or shows a message box.
		/// </summary>
		public bool SendRegistration(string dongle)
		{
			if (ProofValidation(string.Empty))
			{
				try
				{
					// update language!
					RegistrationData.Salutation = (ContentPageSalutationCombobox.SelectedValue != null) ? (ContentPageSalutationCombobox.SelectedValue as Salutation).ToString() : string.Empty;
					// An empty country selection is sent as an empty string, as is an empty
					// salutation above.
					RegistrationData.Country = (ContentPageCountryCombobox.SelectedItem != null) ? (ContentPageCountryCombobox.SelectedItem as CultureUtil.Country).CountryId : string.Empty;
					// The language id is the lower-cased English name of the current culture, for
					// example "German" becomes "german".
					RegistrationData.LangId = (Globals.GetInstance().Language != null) ? Globals.GetInstance().Language.EnglishName.ToLower(CultureInfo.InvariantCulture) : string.Empty;
					RegistrationData.AddInfo = "2";

					CRMData crmConverted = RegistrationData.RegistrationDataToCRMData(RegistrationData);
					if (crmConverted != null)
					{
						bool reg_success = false;
						string error_msg;
						try
						{
							// The server call runs on the UI thread, so a wait cursor is shown
							// while it blocks.
							Mouse.OverrideCursor = Cursors.Wait;      // operation can take some time
							reg_success = (RegAPICall.EnterRegistrationForDongle(dongle, crmConverted,
								crmConverted.LangId, false, out error_msg) == 0);
						}
						finally
						{
							// Restored even when the call throws; the exception is then reported
							// by the outer catch.
							Mouse.OverrideCursor = null;
						}
						if (reg_success)
						{
							ContentPageRegistrationStatusBar.SetContent(MultiLanguageUtil.TranslateStringID("LicCenter_Registration_Success",
								"Registration was successful. Now enter activation code retrieved by email."), StatusColor.Success);
							// Returning true lets sendButton_Click raise RegistrationSuccessEvent.
							return true;           // closing window is handled in page content
						}

						// The server's error text is appended on a new line below the translated
						// failure message.
						ContentPageRegistrationStatusBar.SetContent(MultiLanguageUtil.TranslateStringID("LicCenter_Registration_Failed",
							"Failed to send registration to server.") + "\n" + error_msg, StatusColor.Bad);
					}
					else
					{
						ContentPageRegistrationStatusBar.SetContent("Failed to convert CRMData object.", StatusColor.Bad);
					}
				}
				catch (Exception aex)
				{
					// Any exception during preparation, conversion or sending is shown to the
					// user, and the method returns false.
					CustomMessageBox.ShowMessageBox(aex.Message,
						Globals.GetInstance().TranslatedAppName,
						InformationBoxButtons.OK,
						InformationBoxIcon.Asterisk);
				}
			}
			return false;
		}

		/// <summary>
		/// Returns false only when the terms-of-service box is unchecked. The newsletter prompt can
		/// only switch the flag on and never stops the send.
		/// </summary>
		private bool CheckSendConditions()
		{
			if ((ContentPageDataProtRegCheckbox.IsChecked == null) || (ContentPageDataProtRegCheckbox.IsChecked.Value == false))
			{
				ContentPageRegistrationStatusBar.SetContent(MultiLanguageUtil.TranslateStringID("LicCenter_Registration_DataProtPol_ConfirmNeeded",
					"Please confirm that you have read the terms of service and data protection policy."), StatusColor.Bad);
				return false;
			}

			if ((ContentPageNewsletterCheckbox.IsChecked == null) || (ContentPageNewsletterCheckbox.IsChecked.Value == false))
			{
				// Yes sets Newsletter to true; the other choice leaves it unchanged, and sending
				// continues in both cases.
				if (CustomMessageBox.ShowMessageBox(MultiLanguageUtil.TranslateStringID("LicCenter_Registration_NewsletterForgot",
					"Maybe you forgot to confirm the registration for the newsletter.\nClick yes, if registration is desired."),
						"hyperDENT",
						new InformationBoxDecisionStyle[]{
							new InformationBoxDecisionStyle(){ Decision = InformationBoxResult.Yes, IsAction=true},
							new InformationBoxDecisionStyle(){ Decision = InformationBoxResult.Ignore, IsAction=false}},
						InformationBoxButtons.YesNo,
						InformationBoxIcon.Question
						) == InformationBoxResult.Yes)
				{
					RegistrationData.Newsletter = true;
				}
			}
			return true;
		}

		/// <summary>
		/// Unsubscribes the validation handler so that later changes to the data no longer update
		/// this control.
		/// </summary>
		public void Close()
		{
			if (RegistrationData != null)
			{
				RegistrationData.PropertyChanged -= RegData_PropertyChanged;
			}
		}
		#endregion Public Methods

		/// <summary>
		/// Set once in the constructor; it is also the DataContext that the form fields bind to.
		/// </summary>
		public RegistrationData RegistrationData { get; }
	}
}
