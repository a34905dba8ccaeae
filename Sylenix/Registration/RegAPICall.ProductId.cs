/*
 * Converts dates from their wire text and sends a registration for a product id. The product id
 * and twenty CRM fields go into fixed numbered slots of a remote call, the call runs through
 * Execute, and its outcome becomes an int code plus an error text.
 */
using System;
using System.Globalization;

namespace Sylenix
{
	namespace Registration
	{
		public partial class RegAPICall
		{
			/// <summary>
			/// Dates travel as yyyy-MM-dd (optionally with HH:mm:ss); an empty or unreadable text
			/// gives DateTime.MinValue.
			/// </summary>
			public static DateTime FormatToDateTime(string text)
			{
				DateTime result;
				// Formats are tried in order and must match the whole text, so a time without
				// seconds, or a null text, gives MinValue.
				if (DateTime.TryParseExact(text, new[] { "yyyy-MM-dd HH:mm:ss", "yyyy-MM-dd" }, CultureInfo.InvariantCulture, DateTimeStyles.None, out result))
					return result;
				return DateTime.MinValue;
			}

			/// <summary>
			/// Same return codes as EnterRegistrationForDongle; the slot order is fixed by the
			/// remote call (pid first, nextreg before langid).
			/// </summary>
			public static int EnterRegistrationForProductId(string pid, CRMData crmData, ref string errorMsg)
			{
				errorMsg = string.Empty;

				RemoteCall rc = RemoteCall.EnterRegistrationForProductId();
				// Without a remote call object the result is 1, and errorMsg stays empty.
				if (rc == null) {return 1;}
				rc.SetValue(0, pid);
				rc.SetValue(1, crmData.Company);
				rc.SetValue(2, crmData.Salutation);
				rc.SetValue(3, crmData.Title);
				rc.SetValue(4, crmData.FirstName);
				rc.SetValue(5, crmData.LastName);
				rc.SetValue(6, crmData.Position);
				rc.SetValue(7, crmData.Country);
				rc.SetValue(8, crmData.Region);
				rc.SetValue(9, crmData.Zipcode);
				rc.SetValue(10, crmData.City);
				rc.SetValue(11, crmData.Address_1);
				rc.SetValue(12, crmData.Address_2);
				rc.SetValue(13, crmData.Address_3);
				rc.SetValue(14, crmData.Phone);
				rc.SetValue(15, crmData.Email);
				rc.SetValue(16, (crmData.Newsletter) ? "1" : "0");
				// Uses the same yyyy-MM-dd form that FormatToDateTime reads back.
				rc.SetValue(17, ((DateTime)crmData.NextReg).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
				rc.SetValue(18, crmData.LangId);
				rc.SetValue(19, crmData.AddInfo);

				string err = null;
				int execRes = Execute(rc, out err);
				// A nonzero Execute result is returned as it is, with Execute's own error text.
				if (execRes != 0)
				{
					errorMsg = err;
					return execRes;
				}

				// The call's error text is passed back even when the call succeeds.
				errorMsg = rc.GetErrorText();
				// Error 0 counts as success only if a success text came back, else 1. Error 1
				// gives 1, and any other error code is passed through.
				if (rc.GetErrorInt() == 0)
				{
					return (string.IsNullOrEmpty(rc.GetSuccess())) ? 1 : 0;
				}
				else if (rc.GetErrorInt() == 1)
				{
					return 1;
				}
				else {return rc.GetErrorInt();}
			}
		}
	}
}
