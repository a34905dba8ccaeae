/*
 * Holds customer registration fields with change notification and converts them to and from the
 * CRM data type. The constructors fill the backing fields directly, so they accept empty values
 * without raising any event. Each of the fifteen mandatory string setters stores the new value,
 * raises PropertyChanged and then throws when the value is empty. IsValid and Validate judge the
 * record only by Email and LastName, and ToString writes every field as a labeled line.
 */
using System;
using System.Linq;
using System.Text;

namespace renveDor.DataHandling
{
    /// <summary>Wrapper object for CRM registration data</summary>
    public sealed class RegistrationData : System.ComponentModel.INotifyPropertyChanged
    {
        #region - Events -

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Does nothing when no handler is subscribed.
        /// </summary>
        private void OnPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new System.ComponentModel.PropertyChangedEventArgs(name));
        }

        #endregion - Events -

        #region - Members -

        /// <summary>
        /// Backing fields written directly by the constructors, which skips the setters' empty
        /// checks and notifications.
        /// </summary>
        private string mCompany;
        private string mSalutation;
        private string mTitle;
        private string mFirstName;
        private string mLastName;
        private string mPosition;
        private string mAddress_1;
        private string mAddress_2;
        private string mAddress_3;
        private string mCity;
        private string mRegion;
        private string mZipCode;
        private string mCountry;
        private string mPhone;
        private string mEmail;

        private bool mNewsletter;

        /// <summary>
        /// Language ID and additional info have no validity check; any value, including null, is
        /// accepted.
        /// </summary>
        private string mLangId;
        private string mAddInfo;

        #endregion - Members -

        #region - Validation -

        /// <summary>
        /// Each check only rejects null or empty strings, so a value made only of spaces counts as
        /// valid.
        /// </summary>
        private bool CompanyValid { get { return !string.IsNullOrEmpty(mCompany); } }
        private bool SalutationValid { get { return !string.IsNullOrEmpty(mSalutation); } }
        private bool TitleValid { get { return !string.IsNullOrEmpty(mTitle); } }
        private bool FirstNameValid { get { return !string.IsNullOrEmpty(mFirstName); } }
        private bool LastNameValid { get { return !string.IsNullOrEmpty(mLastName); } }
        private bool PositionValid { get { return !string.IsNullOrEmpty(mPosition); } }
        private bool Address_1_Valid { get { return !string.IsNullOrEmpty(mAddress_1); } }
        private bool Address_2_Valid { get { return !string.IsNullOrEmpty(mAddress_2); } }
        private bool Address_3_Valid { get { return !string.IsNullOrEmpty(mAddress_3); } }
        private bool CityValid { get { return !string.IsNullOrEmpty(mCity); } }
        private bool RegionValid { get { return !string.IsNullOrEmpty(mRegion); } }
        private bool ZipCodeValid { get { return !string.IsNullOrEmpty(mZipCode); } }
        private bool CountryValid { get { return !string.IsNullOrEmpty(mCountry); } }
        private bool PhoneValid { get { return !string.IsNullOrEmpty(mPhone); } }
        private bool EmailValid { get { return !string.IsNullOrEmpty(mEmail); } }

        #endregion - Validation -

        #region - Constructors -

        /// <summary>
        /// The postalCode argument fills the ZipCode field. Nothing is validated here and no change
        /// event is raised.
        /// </summary>
        public RegistrationData(string ticketId, string dongleNo,
            string company, string salutation, string title, string firstName, string lastName,
            string position, string address_1, string address_2, string address_3, string city,
            string region, string postalCode, string country, string phone, string email,
            bool newsletter, string langId, string addInfo)
        {
            // TicketID and DongleNo can only be set here and stay fixed for the life of the
            // instance.
            TicketID = ticketId;
            DongleNo = dongleNo;

            this.mCompany = company;
            this.mSalutation = salutation;
            this.mTitle = title;
            this.mFirstName = firstName;
            this.mLastName = lastName;
            this.mPosition = position;
            this.mAddress_1 = address_1;
            this.mAddress_2 = address_2;
            this.mAddress_3 = address_3;
            this.mCity = city;
            this.mRegion = region;
            this.mZipCode = postalCode;
            this.mCountry = country;
            this.mPhone = phone;
            this.mEmail = email;
            this.mNewsletter = newsletter;
            this.mLangId = langId;
            this.mAddInfo = addInfo;
        }
        /// <summary>
        /// Copies every value through the public getters; a null argument throws a
        /// NullReferenceException.
        /// </summary>
        public RegistrationData(RegistrationData regData)
        {
            TicketID = regData.TicketID;
            DongleNo = regData.DongleNo;

            this.mCompany = regData.Company;
            this.mSalutation = regData.Salutation;
            this.mTitle = regData.Title;
            this.mFirstName = regData.FirstName;
            this.mLastName = regData.LastName;
            this.mPosition = regData.Position;
            this.mAddress_1 = regData.Address_1;
            this.mAddress_2 = regData.Address_2;
            this.mAddress_3 = regData.Address_3;
            this.mCity = regData.City;
            this.mRegion = regData.Region;
            this.mZipCode = regData.ZipCode;
            this.mCountry = regData.Country;
            this.mPhone = regData.Phone;
            this.mEmail = regData.Email;
            this.mNewsletter = regData.Newsletter;
            this.mLangId = regData.LangId;
            this.mAddInfo = regData.AddInfo;
        }

        #endregion - Constructors -

        #region - OCRData Properties -

        [System.ComponentModel.Category("Customer data"), System.ComponentModel.Description("Name of the company")]
        public string Company
        {
            get { return mCompany; }
            // The value is stored and announced before the check, so after the exception the field
            // keeps the empty value and bound views have already been told about it.
            set
            {
                mCompany = value;
                OnPropertyChanged(nameof(Company));
                if (!CompanyValid) { throw new System.Exception("Company is empty."); }
            }
        }

        [System.ComponentModel.Category("Customer data"), System.ComponentModel.Description("Salutation")]
        public string Salutation
        {
            get { return mSalutation; }
            // Follows the same order as Company: store, notify, then throw on an empty value.
            set
            {
                mSalutation = value;
                OnPropertyChanged(nameof(Salutation));
                if (!SalutationValid) { throw new System.Exception("Salutation is empty."); }
            }
        }

        [System.ComponentModel.Category("Customer data"), System.ComponentModel.Description("Specific title of the customer")]
        public string Title
        {
            get { return mTitle; }
            // Clearing Title throws, although IsValid and Validate never look at it.
            set
            {
                mTitle = value;
                OnPropertyChanged(nameof(Title));
                if (!TitleValid) { throw new System.Exception("Title is empty."); }
            }
        }

        [System.ComponentModel.Category("Customer data"), System.ComponentModel.Description("First name of the customer")]
        public string FirstName
        {
            get { return mFirstName; }
            // Same store, notify and throw order; the message uses the property name "FirstName".
            set
            {
                mFirstName = value;
                OnPropertyChanged(nameof(FirstName));
                if (!FirstNameValid) { throw new System.Exception("FirstName is empty."); }
            }
        }

        [System.ComponentModel.Category("Customer data"), System.ComponentModel.Description("Last name of the customer")]
        public string LastName
        {
            get { return mLastName; }
            // LastName is one of the two fields that IsValid checks, and the setter's message
            // differs from Validate's "Last name is empty.".
            set
            {
                mLastName = value;
                OnPropertyChanged(nameof(LastName));
                if (!LastNameValid) { throw new System.Exception("LastName is empty."); }
            }
        }

        [System.ComponentModel.Category("Customer data"), System.ComponentModel.Description("Position of the customer in the company")]
        public string Position
        {
            get { return mPosition; }
            // Same store, notify and throw order as the other mandatory fields.
            set
            {
                mPosition = value;
                OnPropertyChanged(nameof(Position));
                if (!PositionValid) { throw new System.Exception("Position is empty."); }
            }
        }

        [System.ComponentModel.Category("Customer data"), System.ComponentModel.Description("Address field 1")]
        public string Address_1
        {
            get { return mAddress_1; }
            // Each of the three address lines throws when cleared, each with its own field number
            // in the message.
            set
            {
                mAddress_1 = value;
                OnPropertyChanged(nameof(Address_1));
                if (!Address_1_Valid) { throw new System.Exception("Address field 1 is empty."); }
            }
        }

        [System.ComponentModel.Category("Customer data"), System.ComponentModel.Description("Address field 2")]
        public string Address_2
        {
            get { return mAddress_2; }
            // Clearing this second line throws in the same way as the first one.
            set
            {
                mAddress_2 = value;
                OnPropertyChanged(nameof(Address_2));
                if (!Address_2_Valid) { throw new System.Exception("Address field 2 is empty."); }
            }
        }

        [System.ComponentModel.Category("Customer data"), System.ComponentModel.Description("Address field 3")]
        public string Address_3
        {
            get { return mAddress_3; }
            // The third line follows the same rule as the first two.
            set
            {
                mAddress_3 = value;
                OnPropertyChanged(nameof(Address_3));
                if (!Address_3_Valid) { throw new System.Exception("Address field 3 is empty."); }
            }
        }

        [System.ComponentModel.Category("Customer data"), System.ComponentModel.Description("City name of the company address")]
        public string City
        {
            get { return mCity; }
            // City, Region, ZipCode and Country all follow the same store, notify and throw order.
            set
            {
                mCity = value;
                OnPropertyChanged(nameof(City));
                if (!CityValid) { throw new System.Exception("City is empty."); }
            }
        }

        [System.ComponentModel.Category("Customer data"), System.ComponentModel.Description("Region information of the company address")]
        public string Region
        {
            get { return mRegion; }
            set
            {
                mRegion = value;
                OnPropertyChanged(nameof(Region));
                if (!RegionValid) { throw new System.Exception("Region is empty."); }
            }
        }

        [System.ComponentModel.Category("Customer data"), System.ComponentModel.Description("Postal code of the company address")]
        public string ZipCode
        {
            get { return mZipCode; }
            // The field was filled from the postal code in the main constructor and is now set
            // here under the name ZipCode.
            set
            {
                mZipCode = value;
                OnPropertyChanged(nameof(ZipCode));
                if (!ZipCodeValid) { throw new System.Exception("ZipCode is empty."); }
            }
        }

        [System.ComponentModel.Category("Customer data"), System.ComponentModel.Description("Country of the company")]
        public string Country
        {
            get { return mCountry; }
            set
            {
                mCountry = value;
                OnPropertyChanged(nameof(Country));
                if (!CountryValid) { throw new System.Exception("Country is empty."); }
            }
        }

        [System.ComponentModel.Category("Customer data"), System.ComponentModel.Description("Phone number of the customer")]
        public string Phone
        {
            get { return mPhone; }
            // This message and the Email message say "mandatory" instead of "is empty".
            set
            {
                mPhone = value;
                OnPropertyChanged(nameof(Phone));
                if (!PhoneValid) { throw new System.Exception("Phone number is mandatory."); }
            }
        }

        [System.ComponentModel.Category("Customer data"), System.ComponentModel.Description("Email of the customer")]
        public string Email
        {
            get { return mEmail; }
            // Email is the other field that IsValid checks, and its message here matches the one
            // in Validate.
            set
            {
                mEmail = value;
                OnPropertyChanged(nameof(Email));
                if (!EmailValid) { throw new System.Exception("Email is mandatory."); }
            }
        }

        [System.ComponentModel.Category("Customer data"), System.ComponentModel.Description("Newsletter notification flag")]
        public bool Newsletter
        {
            get { return mNewsletter; }
            // The newsletter flag is never validated, so every assignment only stores the value
            // and notifies.
            set
            {
                mNewsletter = value;
                OnPropertyChanged(nameof(Newsletter));
            }
        }

        [System.ComponentModel.Category("Customer data"), System.ComponentModel.Description("User defined language id")]
        public string LangId
        {
            get { return mLangId; }
            // The language ID is stored as given, with no check.
            set
            {
                mLangId = value;
                OnPropertyChanged(nameof(LangId));
            }
        }

        [System.ComponentModel.Category("Customer data"), System.ComponentModel.Description("Additional info xml string")]
        public string AddInfo
        {
            get { return mAddInfo; }
            // Stored as a plain string; nothing here parses or checks it as XML.
            set
            {
                mAddInfo = value;
                OnPropertyChanged(nameof(AddInfo));
            }
        }

        #endregion - OCRData Properties -

        public string TicketID { get; }
        public string DongleNo { get; }

        /// <summary>
        /// A record with an empty Company but a non-empty Email and LastName is valid.
        /// </summary>
        public bool IsValid { get { return EmailValid && LastNameValid; } }

        /// <summary>
        /// Collects messages for Email and LastName, joined by line breaks. A null or empty
        /// propName checks both fields, and any other name checks only the field it names. The
        /// return value is always the overall IsValid, so Validate("Email") with an empty last name
        /// returns false with an empty message.
        /// </summary>
        public bool Validate(string propName, out string valMsg)
        {
            StringBuilder sb = new StringBuilder();

            bool valAll = string.IsNullOrEmpty(propName);

            //only one property change
            if ((valAll) || (propName == nameof(Email)))
            {
                if (!EmailValid)
                {
                    if (sb.Length > 0) { sb.AppendLine(); }
                    sb.Append("Email is mandatory.");
                }
            }

            if ((valAll) || (propName == nameof(LastName)))
            {
                if (!LastNameValid)
                {
                    if (sb.Length > 0) { sb.AppendLine(); }
                    sb.Append("Last name is empty.");
                }
            }

            valMsg = sb.ToString();
            return IsValid;
        }

        /// <summary>
        /// Writes one "Label: value" line per field in a fixed order, each ending with a line
        /// break. Some labels differ from the property names, such as "First name" and "Zipcode",
        /// and a null value leaves only "Label: ".
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();

            sb.Append("Company");
            sb.Append(": ");
            sb.Append(Company);
            sb.AppendLine();

            sb.Append("Salutation");
            sb.Append(": ");
            sb.Append(Salutation);
            sb.AppendLine();

            sb.Append("Title");
            sb.Append(": ");
            sb.Append(Title);
            sb.AppendLine();

            sb.Append("First name");
            sb.Append(": ");
            sb.Append(FirstName);
            sb.AppendLine();

            sb.Append("Last name");
            sb.Append(": ");
            sb.Append(LastName);
            sb.AppendLine();

            sb.Append("Position");
            sb.Append(": ");
            sb.Append(Position);
            sb.AppendLine();

            sb.Append("Address 1");
            sb.Append(": ");
            sb.Append(Address_1);
            sb.AppendLine();

            sb.Append("Address 2");
            sb.Append(": ");
            sb.Append(Address_2);
            sb.AppendLine();

            sb.Append("Address 3");
            sb.Append(": ");
            sb.Append(Address_3);
            sb.AppendLine();

            sb.Append("City");
            sb.Append(": ");
            sb.Append(City);
            sb.AppendLine();

            sb.Append("Region");
            sb.Append(": ");
            sb.Append(Region);
            sb.AppendLine();

            sb.Append("Zipcode");
            sb.Append(": ");
            sb.Append(ZipCode);
            sb.AppendLine();

            sb.Append("Country");
            sb.Append(": ");
            sb.Append(Country);
            sb.AppendLine();

            sb.Append("Phone");
            sb.Append(": ");
            sb.Append(Phone);
            sb.AppendLine();

            sb.Append("Email");
            sb.Append(": ");
            sb.Append(Email);
            sb.AppendLine();

            sb.Append("Newsletter");
            sb.Append(": ");
            sb.Append(Newsletter.ToString());
            sb.AppendLine();

            sb.Append("LangId");
            sb.Append(": ");
            sb.Append(LangId);
            sb.AppendLine();

            sb.Append("AddInfo");
            sb.Append(": ");
            sb.Append(AddInfo);
            sb.AppendLine();

            return sb.ToString();
        }

        /// <summary>
        /// Returns null for null input. Otherwise the values are passed by position, with empty
        /// strings in two slots, today's date and the current time.
        /// </summary>
        public static Sylenix.Registration.CRMData RegistrationDataToCRMData(RegistrationData regData)
        {
            if (regData == null) { return null; }

            return new Sylenix.Registration.CRMData(regData.TicketID, regData.DongleNo,
                                                regData.Company,
                                                regData.Salutation,
                                                regData.Title,
                                                regData.FirstName,
                                                regData.LastName,
                                                regData.Position,
                                                regData.Address_1,
                                                regData.Address_2,
                                                regData.Address_3,
                                                regData.City,
                                                regData.Region,
                                                regData.ZipCode,
                                                regData.Country,
                                                regData.Phone,
                                                regData.Email,
                                                string.Empty,
                                                regData.LangId,
                                                string.Empty,
                                                regData.AddInfo,
                                                regData.Newsletter,
                                                DateTime.Now.Date,
                                                DateTime.Now);
        }

        /// <summary>
        /// Returns null for null input. The CRM ProductID becomes TicketID and DongleID becomes
        /// DongleNo, and the main constructor is used, so empty values are accepted without the
        /// setters' exceptions.
        /// </summary>
        public static RegistrationData CRMDataToRegistrationData(Sylenix.Registration.CRMData crmData)
        {
            if (crmData == null) { return null; }

            return new RegistrationData(crmData.ProductID, crmData.DongleID,
                                        crmData.Company,
                                        crmData.Salutation,
                                        crmData.Title,
                                        crmData.FirstName,
                                        crmData.LastName,
                                        crmData.Position,
                                        crmData.Address_1,
                                        crmData.Address_2,
                                        crmData.Address_3,
                                        crmData.City,
                                        crmData.Region,
                                        crmData.Zipcode,
                                        crmData.Country,
                                        crmData.Phone,
                                        crmData.Email,
                                        crmData.Newsletter,
                                        crmData.LangId,
                                        crmData.AddInfo);
        }
    }
}
