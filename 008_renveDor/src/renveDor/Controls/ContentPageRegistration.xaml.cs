/*
 * Shows a registration form for a dongle, bound to a RegistrationData built from CRM data, and
 * submits it to the registration server. The constructor converts the CRM data, builds the send
 * and verify buttons in code, fills the salutation and country lists, binds the form and then
 * adapts it to the given step. Every change to a data property reruns validation, and the status
 * bar shows either its defaults or the error message. Sending checks the data-protection checkbox,
 * may ask about the newsletter, validates, copies list selections and language into the data,
 * converts it back and submits it. On success, and on a verify click without sending, the static
 * RegistrationSuccessEvent hands the data to listeners.
 */
using CodeMeterTools;
using renveDor.DataHandling;
using landaRex;
using static landaRex.CultureUtil;
using zalviNor.Converter;
using zalviNor.Controls.UserControls;
using zalviNor.Utilities;
using zalviNor.Validation;
using Xceed.Wpf.Toolkit;
using Sylenix.Registration;
using Sylenix.Utils;
using InfoBox;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;

namespace renveDor.Controls
{
	/// <summary>
	/// Interaktionslogik für ContentPageRegistration.xaml
	/// </summary>
	public sealed partial class ContentPageRegistration : UserControl
	{
		#region Constructor

		public ContentPageRegistration(string dongle, CRMData crmData, RegistrationStep step, bool verificationPending)
		{
			mDongleNo = dongle;
			mRegistrationStep = step;
			mVerificationPending = verificationPending;

			// RegistrationData is set before InitializeComponent and the list setup so that the
			// salutation and country lists can preselect its stored values.
			RegistrationData = RegistrationData.CRMDataToRegistrationData(crmData);

			// An empty AddInfo forces Newsletter off; SendRegistration writes a non-empty AddInfo
			// before converting back to CRM data.
			if (RegistrationData.AddInfo.Length == 0)
				RegistrationData.Newsletter = false;

			// InitializeComponent must run first, since the following helpers use named XAML
			// elements and FindResource.
			InitializeComponent();
			InitializeButtons();
			InitializeSalutationList();
			InitializeCountryList();

			InitDefaults();

			DataContext = RegistrationData;

			// From here on every property change on the data reruns validation for that property,
			// so the status bar follows the user's edits.
			if (RegistrationData != null)
				RegistrationData.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(RegData_PropertyChanged);

			// Must run after InitializeButtons, because it changes the label and visibility of
			// both buttons.
			InitializeStepSpecificContent();

			// set default images
			ContentPanelRegistrationHintImage.Source = ImageConverter.ConvertImage("info_32");

			// set default string with possible language change
			LanguageConverter.SetLanguageBinding(ContentPanelRegistrationHintText, TextBlock.TextProperty, "LicCenter_Registration_Hint", "Please register with your complete and correct user data. This is a prerequisite that you benefit from the latest hyperDENT updates available. Even the best possible service and support, we can attend to you only if your data is complete and correct.");
		}

		#endregion

		#region events

		/// <summary>
		/// Listeners receive the current RegistrationData after a successful send or a verify
		/// click.
		/// </summary>
		public delegate void RegistrationSuccessHandler(RegistrationData regData);
		/// <summary>
		/// Being static, the event is shared by all instances, and handlers are attached to the
		/// type rather than to a single page.
		/// </summary>
		public static event RegistrationSuccessHandler RegistrationSuccessEvent;

		#endregion

		#region Private Member

		/// <summary>
		/// The constructor always overwrites this default with the given step.
		/// </summary>
		private RegistrationStep mRegistrationStep = RegistrationStep.Registration;
		private string mDongleNo;
		private bool mVerificationPending;

		/// <summary>
		/// Created in InitializeButtons rather than in XAML; only valid after that call.
		/// </summary>
		CommandButton mSendButton;
		CommandButton mVerifyButton;

		#endregion

		#region Public Properties

		public RegistrationData RegistrationData
		{
			get;
			private set;
		}

		#endregion

		#region Helpers

		private void InitializeButtons()
		{
			// The send button goes into column 1 and the verify button into column 2 of the
			// interaction grid, both spanning rows 0 and 1.
			mSendButton = new CommandButton(new LocString("General_Send", "Send"), new LocString("General_Send", "Send"), new LocString("LicCenter_Registration_Send_Description", "Transfer user registration data to server."), "arrowRight_32", (Style)FindResource("LightGreyButtonStyle"))
			{
				Width = 48,
				Height = 48,
				Margin = new Thickness(0, 2, 0, 2),
			};
			mSendButton.Click += new RoutedEventHandler(sendButton_Click);
			ContentPageRegistrationInteractionGrid.Children.Add(mSendButton);
			Grid.SetColumn(mSendButton, 1);
			Grid.SetRow(mSendButton, 0);
			Grid.SetRowSpan(mSendButton, 2);

			mVerifyButton = new CommandButton(new LocString("General_Verify", "Verify"), new LocString("General_Verify", "Verify"), new LocString("LicCenter_Registration_MoveToVerifcationPage", "Move on directly to verification page."), "key_32", (Style)FindResource("LightGreyButtonStyle"))
			{
				Width = 48,
				Height = 48,
				Margin = new Thickness(0, 2, 0, 2),
			};
			mVerifyButton.Click += new RoutedEventHandler(verifyButton_Click);
			ContentPageRegistrationInteractionGrid.Children.Add(mVerifyButton);
			Grid.SetColumn(mVerifyButton, 2);
			Grid.SetRow(mVerifyButton, 0);
			Grid.SetRowSpan(mVerifyButton, 2);
		}

		/// <summary>
		/// Fills the salutation list and preselects the stored salutation by matching its ToString
		/// text. If the list is null or empty, the box stays empty with nothing selected; if
		/// nothing is stored, the first entry is selected.
		/// </summary>
		private void InitializeSalutationList()
		{
			ContentPageSalutationCombobox.Items.Clear();

			List<Salutation> allSalutations = Globals.GetInstance().GetTranslatedSalutations();

			if (allSalutations != null && allSalutations.Count > 0)
			{
				foreach (Salutation salu in allSalutations)
				{
					if (salu != null)
						ContentPageSalutationCombobox.Items.Add(salu);
				}

				if (RegistrationData != null && !string.IsNullOrEmpty(RegistrationData.Salutation))
				{
					bool found = false;

					foreach (Salutation salu in allSalutations)
					{
						if (salu != null && salu.ToString() == RegistrationData.Salutation)
						{
							ContentPageSalutationCombobox.SelectedValue = salu;
							found = true;
							break;
						}
					}

					if (!found)
					{
						// we may have a registered id that does not match default value lists.
						// Then add this particular Salutation.
						Salutation salu = new Salutation(RegistrationData.Salutation, Gender.None);
						ContentPageSalutationCombobox.Items.Add(salu);
						ContentPageSalutationCombobox.SelectedValue = salu;
					}
				}
				else
					// set default value
					ContentPageSalutationCombobox.SelectedValue = allSalutations[0];
			}
		}

		/// <summary>
		/// Adds every non-null country and selects the one whose ISO id matches the stored country;
		/// an unknown or empty id leaves no selection, and SendRegistration would then write an
		/// empty Country.
		/// </summary>
		private void InitializeCountryList()
		{
			List<Country> allCountries = CultureUtil.CountriesSorted;

			if (allCountries != null)
			{
				foreach (Country country in allCountries)
				{
					if (country != null)
					{
						// do not want to translate to display language!!!! Translation only takes place for datetime-formats in WPF control.
						ContentPageCountryCombobox.Items.Add(country);
					}
				}

				if (RegistrationData != null && !string.IsNullOrEmpty(RegistrationData.Country))
				{
					Country tempCountry = CultureUtil.GetCountryByIsoId(RegistrationData.Country);
					if (tempCountry != null)
						ContentPageCountryCombobox.SelectedItem = tempCountry;
				}
			}
		}

		private void InitDefaults()
		{
			ContentPageRegistrationStatusBar.InitDefaults();
		}

		/// <summary>
		/// Registration hides verify. Verification renames send to "Send again", shows verify and
		/// locks every field except email. ShowData renames send and shows verify only while a
		/// verification is pending, leaving fields editable. Other steps keep the defaults.
		/// </summary>
		private void InitializeStepSpecificContent()
		{
			if (mRegistrationStep == RegistrationStep.Registration)
			{
				mVerifyButton.Visibility = Visibility.Collapsed;
			}
			else if (mRegistrationStep == RegistrationStep.Verification)
			{
				mSendButton.SetLabelText(new LocString("General_SendAgain", "Send again"), new LocString("General_SendAgain", "Send again"), new LocString("LicCenter_Registration_SendAgain_Description", "Transfer user registration data to server again."));
				mVerifyButton.Visibility = Visibility.Visible;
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
			}
			else if (mRegistrationStep == RegistrationStep.ShowData)
			{
				mSendButton.SetLabelText(new LocString("General_SendAgain", "Send again"), new LocString("General_SendAgain", "Send again"), new LocString("LicCenter_Registration_SendAgain_Description", "Transfer user registration data to server again."));
				
				if (mVerificationPending)
					mVerifyButton.Visibility = Visibility.Visible;
				else
					mVerifyButton.Visibility = Visibility.Collapsed;
			}
		}

		/// <summary>
		/// Gets triggered when one property is changed.
		/// </summary>
		void RegData_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
			this.ProofValidation(e.PropertyName);
		}

		/// <summary>
		/// Responsible for updating the validation state of this instance's required inputs.
		/// </summary>
		/// <returns>True if all required inputs are valid, otherwise false.</returns>
		public bool ProofValidation(string propName)
		{
			string errorMessage = String.Empty;
			bool isValid = (RegistrationData != null && RegistrationData.Validate(propName, out errorMessage));

			if (isValid)
				ContentPageRegistrationStatusBar.InitDefaults();
			else
				ContentPageRegistrationStatusBar.SetContent(errorMessage, Globals.GetInstance().Color_Error);

			return isValid;
		}

		/// <summary>
		/// Opens the terms of service window modally over the main window; any exception is shown
		/// in an error box instead of propagating.
		/// </summary>
		private void OnReadDPRClick(object sender, RoutedEventArgs e)
		{
			try
			{
				TermsOfServiceWindow tosw = new TermsOfServiceWindow();
				tosw.ShowDialog(Globals.GetInstance().GetMainAppWindow());
			}
			catch (Exception ex)
			{
				InfoBox.CustomMessageBox.ShowMessageBox(ex.Message, new object[] { Globals.GetInstance().TranslatedAppName, InformationBoxButtons.Ok, InformationBoxIcon.Error });
			}
		}

		#endregion

		#region Button Actions

		private void sendButton_Click(object sender, RoutedEventArgs e)
		{
			// Stops without sending when the data-protection box is not ticked; may also set
			// Newsletter after asking the user.
			if (!CheckSendConditions())
				return;

			// Uses the dongle serial given to the constructor, not one chosen on this page.
			bool successful = SendRegistration(mDongleNo);

			if (successful)
			{
				// Notify the parent page to aktualize all and move on
				if (RegistrationSuccessEvent != null)
					RegistrationSuccessEvent(RegistrationData);
			}
		}

		/// <summary>
		/// Raises the success event without sending anything, so the listener can move straight to
		/// verification.
		/// </summary>
		private void verifyButton_Click(object sender, RoutedEventArgs e)
		{
			// only switch to verification tab
			if (RegistrationSuccessEvent != null)
				RegistrationSuccessEvent(RegistrationData);
		}

		#endregion

		#region methods

		/// <summary>
		/// Returns true only when validation passes and the server call returns 0; every other path
		/// returns false after reporting through the status bar or a message box.
		/// </summary>
		public bool SendRegistration(string dongle)
		{
			// selected dongle must fit to the connected dongle. (Gets checked automatically while enter registration)

			if (ProofValidation(String.Empty))
			{
				try
				{
					// update missing or wrong data
					RegistrationData.Salutation = (ContentPageSalutationCombobox.SelectedValue != null) ? ((ContentPageSalutationCombobox.SelectedValue as Salutation).ToString()) : String.Empty;
					// Country stores the selected item's CountryId, the same ISO id used for
					// preselection in InitializeCountryList.
					RegistrationData.Country = (ContentPageCountryCombobox.SelectedItem != null) ? ((ContentPageCountryCombobox.SelectedItem as Country).CountryId) : String.Empty;
					// The language is sent as its lower-cased English name, e.g. "German" becomes
					// "german".
					RegistrationData.LangId = (Globals.GetInstance().Language != null) ? (Globals.GetInstance().Language.EnglishName.ToLower()) : String.Empty;
					// These fields are written into RegistrationData before the server call, so
					// they remain changed even when sending fails.
					RegistrationData.AddInfo = "2";

					CRMData crmData = RegistrationData.RegistrationDataToCRMData(RegistrationData);

					if (crmData != null)
					{
						bool success = false;
						string errorString;
						try
						{
							// The wait cursor covers the blocking server call; the finally block
							// resets it even if the call throws.
							Mouse.OverrideCursor = Cursors.Wait;
							// A return code of 0 means success; for any other code errorString is
							// appended to the failure text on its own line.
							success = (RegAPICall.EnterRegistrationForDongle(dongle, crmData, crmData.LangId, false, out errorString) == 0);
						}
						finally
						{
							Mouse.OverrideCursor = null;
						}

						if (success)
						{
							ContentPageRegistrationStatusBar.SetContent(MultiLanguageUtil.TranslateStringID("LicCenter_Registration_Success", "Registration was successful. Now enter activation code retrieved by email."), Globals.GetInstance().Color_Success);
							return true;
						}
						else
							ContentPageRegistrationStatusBar.SetContent(MultiLanguageUtil.TranslateStringID("LicCenter_Registration_Failed", "Failed to send registration to server.") + "\n" + errorString, Globals.GetInstance().Color_Error);
					}
					else
						ContentPageRegistrationStatusBar.SetContent("Failed to convert CRMData object.", Globals.GetInstance().Color_Error);
				}
				catch (Exception ex)
				{
					// Catches failures from conversion, the server call or a selection that is not
					// the expected type, shows them to the user and lets the method return false.
					InfoBox.CustomMessageBox.ShowMessageBox(ex.Message, new object[] { Globals.GetInstance().TranslatedAppName, InformationBoxButtons.Ok, InformationBoxIcon.Error });
				}
			}
			return false;
		}

		private bool CheckSendConditions()
		{
			// An indeterminate checkbox (IsChecked null) counts as not confirmed.
			if (!ContentPageDataProtRegCheckbox.IsChecked.HasValue || !ContentPageDataProtRegCheckbox.IsChecked.Value)
			{
				ContentPageRegistrationStatusBar.SetContent(MultiLanguageUtil.TranslateStringID("LicCenter_Registration_DataProtPol_ConfirmNeeded", "Please confirm that you have read the terms of service and data protection policy."), Globals.GetInstance().Color_Error);
				return false;
			}

			// An unticked newsletter box only prompts; Yes sets Newsletter to true, and sending
			// continues whatever the answer.
			if (!ContentPageNewsletterCheckbox.IsChecked.HasValue || !ContentPageNewsletterCheckbox.IsChecked.Value)
			{
				if (InfoBox.CustomMessageBox.ShowMessageBox(MultiLanguageUtil.TranslateStringID("LicCenter_Registration_NewsletterForgot", "Maybe you forgot to confirm the registration for the newsletter.\nClick yes, if registration is desired."),
																  new object[]{"hyperDENT", InformationBoxButtons.YesNo, InformationBoxIcon.Question}) == InformationBoxResult.Yes)
					RegistrationData.Newsletter = true;
			}
			return true;
		}
		#endregion
	}
}
