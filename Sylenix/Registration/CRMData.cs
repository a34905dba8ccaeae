/*
 * Holds one registration contact record as mutable fields behind plain get/set properties, with no
 * validation and no change tracking. A caller either passes every value to the full constructor or
 * starts from the default one and fills in properties afterwards. ToString turns the contact and
 * address part of the record into labelled lines for display. Product and dongle identifiers,
 * status, activation code, extra info and the two timestamps stay out of that text.
 */
using System;
using System.Text;
using System.Windows.Forms;

namespace Sylenix.Registration
{
	/// <summary>
	/// Equals and GetHashCode are not overridden, so two instances with identical field values
	/// still compare as different objects.
	/// </summary>
	public class CRMData
	{
		private string mProductID;
		private string mDongleID;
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
		private string mZipcode;
		private string mCountry;
		private string mPhone;
		private string mEmail;
		private string mStatus;
		private string mLangId;		
		private string mActivationCode;
        private string mAddInfo;
        private bool mNewsletter;
		/// <summary>
		/// Typed as ValueType, so it holds a boxed value of any struct. The default constructor
		/// stores a DateTime here, and a reader must cast back to the exact stored type to unbox
		/// it, or the cast throws InvalidCastException.
		/// </summary>
		private ValueType mNextReg;
		private ValueType mChanged;

		/// <summary>
		/// Constructor of the CRM data transfer class.
		/// </summary>
        public CRMData(string _ProductID, string _DongleID,
                       string _Company, string _Salutation, string _Title,
                       string _FirstName, string _LastName, string _Position,
                       string _Address_1, string _Address_2, string _Address_3,
                       string _City, string _Region, string _Zipcode, string _Country,
                       string _Phone, string _Email, string _Status, string _LangId,
                       string _ActivationCode,
                       string _AddInfo, bool _Newsletter,
                       ValueType _NextReg, ValueType _Changed)
		{
			// Arguments are stored exactly as given, so a null passed here stays null. The default
			// constructor, by contrast, starts every string at String.Empty.
			mProductID = _ProductID;
			mDongleID = _DongleID;
			mCompany = _Company;
			mSalutation = _Salutation;
			mTitle = _Title;
			mFirstName = _FirstName;
			mLastName = _LastName;
			mPosition = _Position;
			mAddress_1 = _Address_1;
			mAddress_2 = _Address_2;
			mAddress_3 = _Address_3;
			mCity = _City;
			mRegion = _Region;
			mZipcode = _Zipcode;
			mCountry = _Country;
			mPhone = _Phone;
			mEmail = _Email;
			mStatus = _Status;
			mLangId = _LangId;
			mActivationCode = _ActivationCode;
            mAddInfo = _AddInfo;
            mNewsletter = _Newsletter;
			mNextReg = _NextReg;
			mChanged = _Changed;			                       			                       
		}


		/// <summary>
		/// Default constructor of the CRM data transfer class.
		/// </summary>
		public CRMData()
		{
			mProductID = String.Empty;
			mDongleID = String.Empty;
			mSalutation = String.Empty;
			mCompany = String.Empty;
			mTitle = String.Empty;
			mFirstName = String.Empty;
			mLastName = String.Empty;
			mPosition = String.Empty;
			mAddress_1 = String.Empty;
			mAddress_2 = String.Empty;
			mAddress_3 = String.Empty;
			mCity = String.Empty;
			mRegion = String.Empty;
			mZipcode = String.Empty;
			mCountry = String.Empty;
			mPhone = String.Empty;
			mEmail = String.Empty;
			mStatus = String.Empty;
			mLangId = String.Empty;
			mActivationCode = String.Empty;
			mAddInfo = String.Empty;
			mNewsletter = false;
			// NextReg and Changed both start at the local time of construction. Each comes from
			// its own DateTime.Now call, so the two values can differ slightly.
			mNextReg = DateTime.Now;
			mChanged = DateTime.Now;
		}

		public override string ToString()
		{
			// Each field is written as a label, its value and Environment.NewLine. Appending a
			// null string adds nothing, so a null City still yields the line "City: ". With
			// Company set to "X", the text begins "Company: X" followed by a newline.
			StringBuilder tmp = new StringBuilder();
			tmp.Append("Company: ");
			tmp.Append(mCompany);
			tmp.AppendLine();
			tmp.Append("Salutation: ");
			tmp.Append(mSalutation);
			tmp.AppendLine();
			tmp.Append("Title: ");
			tmp.Append(mTitle);
			tmp.AppendLine();
			tmp.Append("First name: ");
			tmp.Append(mFirstName);
			tmp.AppendLine();
			tmp.Append("Last name: ");
			tmp.Append(mLastName);
			tmp.AppendLine();
			tmp.Append("Position: ");
			tmp.Append(mPosition);
			tmp.AppendLine();
			tmp.Append("Address 1: ");
			tmp.Append(mAddress_1);
			tmp.AppendLine();
			tmp.Append("Address 2: ");
			tmp.Append(mAddress_2);
			tmp.AppendLine();
			tmp.Append("Address 3: ");
			tmp.Append(mAddress_3);
			tmp.AppendLine();
			tmp.Append("City: ");
			tmp.Append(mCity);
			tmp.AppendLine();
			tmp.Append("Region: ");
			tmp.Append(mRegion);
			tmp.AppendLine();
			tmp.Append("Zipcode: ");
			tmp.Append(mZipcode);
			tmp.AppendLine();
			tmp.Append("Country: ");
			tmp.Append(mCountry);
			tmp.AppendLine();
			tmp.Append("Phone: ");
			tmp.Append(mPhone);
			tmp.AppendLine();
			tmp.Append("Email: ");
			tmp.Append(mEmail);
			tmp.AppendLine();
			tmp.Append("Newsletter: ");
			// bool.ToString produces "True" or "False", so the line reads "Newsletter: True" or
			// "Newsletter: False".
			tmp.Append(mNewsletter.ToString());
			tmp.AppendLine();
			tmp.Append("LangId: ");
			tmp.Append(mLangId);
			tmp.AppendLine();
			return tmp.ToString();
		}
		#region Properties

		/// <summary>
		/// Every property reads or writes its backing field directly. Setters accept null and empty
		/// values, and replacing a value here does not touch Changed.
		/// </summary>
		public string ProductID
		{
			get { return mProductID; }
			set { mProductID = value; }
		}

		public string DongleID
		{
			get { return mDongleID; }
			set { mDongleID = value; }
		}

		public string Company
		{
			get { return mCompany; }
			set { mCompany = value; }
		}

		public string Salutation
		{
			get { return mSalutation; }
			set { mSalutation = value; }
		}

		public string Title
		{
			get { return mTitle; }
			set { mTitle = value; }
		}

		public string FirstName
		{
			get { return mFirstName; }
			set { mFirstName = value; }
		}

		public string LastName
		{
			get { return mLastName; }
			set { mLastName = value; }
		}

		public string Position
		{
			get { return mPosition; }
			set { mPosition = value; }
		}

		public string Address_1
		{
			get { return mAddress_1; }
			set { mAddress_1 = value; }
		}

		public string Address_2
		{
			get { return mAddress_2; }
			set { mAddress_2 = value; }
		}

		public string Address_3
		{
			get { return mAddress_3; }
			set { mAddress_3 = value; }
		}

		public string City
		{
			get { return mCity; }
			set { mCity = value; }
		}

		public string Region
		{
			get { return mRegion; }
			set { mRegion = value; }
		}

		public string Zipcode
		{
			get { return mZipcode; }
			set { mZipcode = value; }
		}

		public string Country
		{
			get { return mCountry; }
			set { mCountry = value; }
		}

		public string Phone
		{
			get { return mPhone; }
			set { mPhone = value; }
		}

		public string Email
		{
			get { return mEmail; }
			set { mEmail = value; }
		}

		public string Status
		{
			get { return mStatus; }
			set { mStatus = value; }
		}

		public string LangId
		{
			get { return mLangId; }
			set { mLangId = value; }
		}

		public string ActivationCode
		{
			get { return mActivationCode; }
			set { mActivationCode = value; }
		}

		public string AddInfo
		{
			get { return mAddInfo; }
			set { mAddInfo = value; }
		}

		public bool Newsletter
		{
			get { return mNewsletter; }
			set { mNewsletter = value; }
		}

		/// <summary>
		/// The getter returns the stored boxed value itself. Assigning a DateTime here boxes it
		/// again, and the setter checks neither the type nor the range of the value.
		/// </summary>
		public ValueType NextReg
		{
			get { return mNextReg; }
			set { mNextReg = value; }
		}

		/// <summary>
		/// No other setter in the class updates this value, so it only changes when a caller
		/// assigns it directly or passes it to the full constructor.
		/// </summary>
		public ValueType Changed
		{
			get { return mChanged; }
			set { mChanged = value; }
		}


		#endregion
	}
}
