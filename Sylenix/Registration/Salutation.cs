/*
 * Holds a localized salutation text together with a Gender; ToString returns that text, so
 * anything that displays the object through ToString shows the salutation itself.
 */
using System.Web;
using System.Windows.Forms;
using System.Security.Cryptography.X509Certificates;

namespace Sylenix
{
	namespace Registration
	{
		public class Salutation
		{
			string mLocSalutation;
			public string LocSalutation
			{
				get { return mLocSalutation; }
				set { mLocSalutation = value; }
			}

			Gender mGender;
			public Gender GenderSalutation
			{
				get { return mGender; }
				set { mGender = value; }
			}

			public Salutation(string locSalutation, Gender gender)
			{
				mLocSalutation = locSalutation;
				mGender = gender;
			}

			public override string ToString()
			{
				return mLocSalutation;
			}
		}
	}
}
