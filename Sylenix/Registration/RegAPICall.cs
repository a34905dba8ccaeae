/*
 * Wraps each registration server operation in a static method that follows one pattern: get a
 * RemoteCall for the operation from its factory, fill its numbered parameter slots, run it through
 * the private Execute helper with the connection and proxy settings from Globals, then read the
 * reply's error number, error text, success string or data fields. Every method returns an int
 * status. It is 0 on success and 1 when the call object cannot be created, when the server reports
 * error 1, or, for most writes, when the success string is empty. Execute's 12 or 13 cover
 * transport and XML failures, and any other server error number is returned as it is. errorMsg
 * carries Execute's message or the server's error text.
 */
using System;
using System.Data;
using System.Xml;

namespace Sylenix
{
	namespace Registration
	{
		public partial class RegAPICall
		{
			/// <summary>
			/// Asks the server whether a registration exists for the product id. availableOut is
			/// true only when the success string is exactly "REGISTRATION VERIFIED"; any other
			/// success text, including empty, still returns 0 with availableOut false.
			/// </summary>
			public static int RegistrationForProductIdAvailable(string pid, ref bool availableOut, ref string errorMsg)
			{
				// Outputs are reset first so a caller sees empty text and false on every early
				// return.
				errorMsg = string.Empty;
				availableOut = false;

				// The factory builds the call object for this operation; a null result returns 1
				// without contacting the server.
				RemoteCall rc = RemoteCall.RegistrationForProductIdAvailable();

				if (rc == null) {return 1;}
				rc.SetValue(0, pid);

				string err = null;
				int execRes = Execute(rc, out err);
				if (execRes != 0)
				{
					errorMsg = err;
					return execRes;
				}

				// Error text is copied before the error number is checked, so on a server-side
				// failure the caller gets the server's message alongside the returned number.
				errorMsg = rc.GetErrorText();
				// Server error 0 means success, 1 maps to status 1, and any other number is passed
				// straight back to the caller.
				if (rc.GetErrorInt() == 0)
				{					
					string avail = rc.GetSuccess();
					availableOut = (avail == "REGISTRATION VERIFIED");
				}
				else if (rc.GetErrorInt() == 1)
				{
					return 1;
				}
				else {return rc.GetErrorInt();}
				
				return 0;
			}

			/// <summary>
			/// Fetches the stored registration for a product id and copies each reply field into a
			/// fresh CRMData, whose fields stay at their defaults on any non-zero return.
			/// </summary>
			public static int ReadRegistrationForProductId(string pid, ref CRMData crmOut, ref string errorMsg)
			{
				errorMsg = string.Empty;
				crmOut = new CRMData();

				RemoteCall rc = RemoteCall.ReadRegistrationForProductId();
				if (rc == null) {return 1;}
				rc.SetValue(0, pid);

				string err = null;
				int execRes = Execute(rc, out err);
				if (execRes != 0)
				{
					errorMsg = err;
					return execRes;
				}

				errorMsg = rc.GetErrorText();
				if (rc.GetErrorInt() == 0)
				{
					crmOut.ProductID = rc.GetData("//PRODUCTID");
					crmOut.DongleID = rc.GetData("//DONGLEID");
					crmOut.FirstName = rc.GetData("//FIRSTNAME");
					crmOut.LastName = rc.GetData("//LASTNAME");
					crmOut.Salutation = rc.GetData("//SALUTATION");
					crmOut.Position = rc.GetData("//POSITION");
					crmOut.Address_1 = rc.GetData("//ADDRESS_1");
					crmOut.Address_2 = rc.GetData("//ADDRESS_2");
					crmOut.Address_3 = rc.GetData("//ADDRESS_3");
					crmOut.Zipcode = rc.GetData("//ZIPCODE");
					crmOut.City = rc.GetData("//CITY");
					crmOut.Region = rc.GetData("//REGION");
					crmOut.Company = rc.GetData("//COMPANY");
					crmOut.Phone = rc.GetData("//PHONE");
					crmOut.Email = rc.GetData("//EMAIL");
					crmOut.Country = rc.GetData("//COUNTRY");
					crmOut.Title = rc.GetData("//TITLE");
					crmOut.LangId = rc.GetData("//LANGID");
					// Newsletter is true only for the literal text "1"; any other value, including
					// an absent field, gives false.
					crmOut.Newsletter = (rc.GetData("//NEWS") == "1") ? true : false;
					crmOut.AddInfo = rc.GetData("//ADDINFO");
					crmOut.Status = rc.GetData("//STATUS");
					crmOut.ActivationCode = rc.GetData("//ACTIVATIONCODE");
					// NEXTREG and CHANGED come back as text and are converted to dates by
					// FormatToDateTime.
					crmOut.NextReg = FormatToDateTime(rc.GetData("//NEXTREG"));
					crmOut.Changed = FormatToDateTime(rc.GetData("//CHANGED"));
				}
				else if (rc.GetErrorInt() == 1)
				{
					return 1;
				}
				else {return rc.GetErrorInt();}
				
				return 0;
			}

			/// <summary>
			/// Links dongle information to a product id; slot 2 carries copyRegData as "1" or "0".
			/// </summary>
			public static int SetDongleInfoForProductId(string pid, string dInfo, bool copyRegData, ref string errorMsg)
			{
				errorMsg = string.Empty;

				RemoteCall rc = RemoteCall.SetDongleInfoForProductId();
				if (rc == null) {return 1;}
				rc.SetValue(0, pid);
				rc.SetValue(1, dInfo);
				rc.SetValue(2, (copyRegData) ? "1" : "0");

				string err = null;
				int execRes = Execute(rc, out err);
				if (execRes != 0)
				{
					errorMsg = err;
					return execRes;
				}

				errorMsg = rc.GetErrorText();
				if (rc.GetErrorInt() == 0)
				{
					// For write operations an empty success string counts as failure, so server
					// error 0 with no success text still yields 1.
					return (string.IsNullOrEmpty(rc.GetSuccess())) ? 1 : 0;
				}
				else if (rc.GetErrorInt() == 1)
				{
					return 1;
				}
				else {return rc.GetErrorInt();}
			}

			/// <summary>
			/// Deletes the registration for a product id; errorMsg is an out parameter here, so
			/// callers need no initial value.
			/// </summary>
			public static int RemoveProductId(string pid, out string errorMsg)
			{
				errorMsg = string.Empty;

				RemoteCall rc = RemoteCall.RemoveProductId();
				if (rc == null) {return 1;}
				rc.SetValue(0, pid);

				string err = null;
				int execRes = Execute(rc, out err);
				if (execRes != 0)
				{
					errorMsg = err;
					return execRes;
				}

				errorMsg = rc.GetErrorText();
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

			/// <summary>
			/// Checks for a registration on the dongle, passing excludePID in slot 1. Here the
			/// success text must be exactly "VERIFIED", and an empty success string returns 1 with
			/// availableOut false.
			/// </summary>
			public static int RegistrationForDongleAvailable(string dInfo, string excludePID, ref bool availableOut, ref string errorMsg)
			{
				errorMsg = string.Empty;
				availableOut = false;

				RemoteCall rc = RemoteCall.RegistrationForDongleAvailable();
				if (rc == null) {return 1;}
				rc.SetValue(0, dInfo);
				rc.SetValue(1, excludePID);

				string err = null;
				int execRes = Execute(rc, out err);
				if (execRes != 0)
				{
					errorMsg = err;
					return execRes;
				}

				errorMsg = rc.GetErrorText();
				if (rc.GetErrorInt() == 0)
				{					
					string avail = rc.GetSuccess();
					availableOut = (avail == "VERIFIED");
					return (string.IsNullOrEmpty(avail)) ? 1 : 0;
				}
				else if (rc.GetErrorInt() == 1)
				{
					return 1;
				}
				else {return rc.GetErrorInt();}
			}

			/// <summary>
			/// Same field mapping as ReadRegistrationForProductId, except that ADDINFO is read
			/// through GetXMLData rather than GetData.
			/// </summary>
			public static int ReadRegistrationForDongle(string dInfo, string excludePID, ref CRMData crmOut, ref string errorMsg)
			{
				errorMsg = string.Empty;
				crmOut = new CRMData();

				RemoteCall rc = RemoteCall.ReadRegistrationForDongle();
				if (rc == null) {return 1;}
				rc.SetValue(0, dInfo);
				rc.SetValue(1, excludePID);

				string err = null;
				int execRes = Execute(rc, out err);
				if (execRes != 0)
				{
					errorMsg = err;
					return execRes;
				}

				errorMsg = rc.GetErrorText();
				if (rc.GetErrorInt() == 0)
				{
					crmOut.ProductID = rc.GetData("//PRODUCTID");
					crmOut.DongleID = rc.GetData("//DONGLEID");
					crmOut.FirstName = rc.GetData("//FIRSTNAME");
					crmOut.LastName = rc.GetData("//LASTNAME");
					crmOut.Salutation = rc.GetData("//SALUTATION");
					crmOut.Position = rc.GetData("//POSITION");
					crmOut.Address_1 = rc.GetData("//ADDRESS_1");
					crmOut.Address_2 = rc.GetData("//ADDRESS_2");
					crmOut.Address_3 = rc.GetData("//ADDRESS_3");
					crmOut.Zipcode = rc.GetData("//ZIPCODE");
					crmOut.City = rc.GetData("//CITY");
					crmOut.Region = rc.GetData("//REGION");
					crmOut.Company = rc.GetData("//COMPANY");
					crmOut.Phone = rc.GetData("//PHONE");
					crmOut.Email = rc.GetData("//EMAIL");
					crmOut.Country = rc.GetData("//COUNTRY");
					crmOut.Title = rc.GetData("//TITLE");
					crmOut.LangId = rc.GetData("//LANGID");
					crmOut.Newsletter = (rc.GetData("//NEWS") == "1") ? true : false;
					crmOut.Status = rc.GetData("//STATUS");
					crmOut.AddInfo = rc.GetXMLData("//ADDINFO");
					crmOut.ActivationCode = rc.GetData("//ACTIVATIONCODE");
					crmOut.NextReg = FormatToDateTime(rc.GetData("//NEXTREG"));
					crmOut.Changed = FormatToDateTime(rc.GetData("//CHANGED"));
				}
				else if (rc.GetErrorInt() == 1)
				{
					return 1;
				}
				else {return rc.GetErrorInt();}
				
				return 0;
			}
			
			/// <summary>
			/// Submits a full registration for a dongle. Parameters are positional, so moving a
			/// value to another slot number sends it as a different field; langId is sent twice, in
			/// slots 2 and 19.
			/// </summary>
			public static int EnterRegistrationForDongle(string dInfo, CRMData crmData, string langId, bool setVerified, out string errorMsg)
			{
				errorMsg = string.Empty;

				RemoteCall rc = RemoteCall.EnterRegistrationForDongle();
				if (rc == null) {return 1;}
				rc.SetValue(0, dInfo);
				// setVerified goes as "true" or "false", unlike the "1" or "0" used for the
				// newsletter flag.
				rc.SetValue(1, (setVerified) ? "true" : "false");
				rc.SetValue(2, langId);
				rc.SetValue(3, crmData.Company);
				rc.SetValue(4, crmData.Salutation);
				rc.SetValue(5, crmData.Title);
				rc.SetValue(6, crmData.FirstName);
				rc.SetValue(7, crmData.LastName);
				rc.SetValue(8, crmData.Position);
				rc.SetValue(9, crmData.Country);
				rc.SetValue(10, crmData.Region);
				rc.SetValue(11, crmData.Zipcode);
				rc.SetValue(12, crmData.City);
				rc.SetValue(13, crmData.Address_1);
				rc.SetValue(14, crmData.Address_2);
				rc.SetValue(15, crmData.Address_3);
				rc.SetValue(16, crmData.Phone);
				rc.SetValue(17, crmData.Email);
				rc.SetValue(18, (crmData.Newsletter) ? "1" : "0");
				rc.SetValue(19, langId);
				rc.SetValue(20, crmData.AddInfo);

				string err = null;
				int execRes = Execute(rc, out err);
				if (execRes != 0)
				{
					errorMsg = err;
					return execRes;
				}

				errorMsg = rc.GetErrorText();
				if (rc.GetErrorInt() == 0)
				{
					return (string.IsNullOrEmpty(rc.GetSuccess())) ? 1 : 0;
				}
				else if (rc.GetErrorInt() == 1)
				{
					// When the server rejects the language with an "invalid langid" message
					// (matched case-insensitively), the whole registration is resent with
					// "english". The retry cannot recurse again because its langId is already
					// english. For example, langId "Deutsch" rejected leads to one retry with
					// "english", whose status and errorMsg replace the first ones.
					if (errorMsg.ToLower().Contains("invalid langid") && !langId.ToLower().Equals("english"))
					{
						return EnterRegistrationForDongle(dInfo, crmData, "english", setVerified, out errorMsg);
					}
					return 1;
				}
				else {return rc.GetErrorInt();}
			}

			/// <summary>
			/// Sends the activation code for a dongle; status follows the same empty-success rule
			/// as the other writes.
			/// </summary>
			public static int EnterVerificationCodeForDongle(string dInfo, string activationCode, out string errorMsg)
			{
				errorMsg = string.Empty;

				RemoteCall rc = RemoteCall.EnterVerificationCodeForDongle();
				if (rc == null) {return 1;}
				rc.SetValue(0, dInfo);
				rc.SetValue(1, activationCode);

				string err = null;
				int execRes = Execute(rc, out err);
				if (execRes != 0)
				{
					errorMsg = err;
					return execRes;
				}

				errorMsg = rc.GetErrorText();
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

			/// <summary>
			/// Clears the dongle link of a product id; errorMsg is ref here, unlike the out used by
			/// most writes.
			/// </summary>
			public static int RemoveDongleInfoForProductId(string pid, ref string errorMsg)
			{
				errorMsg = string.Empty;

				RemoteCall rc = RemoteCall.RemoveDongleInfoForProductId();
				if (rc == null) {return 1;}
				rc.SetValue(0, pid);

				string err = null;
				int execRes = Execute(rc, out err);
				if (execRes != 0)
				{
					errorMsg = err;
					return execRes;
				}

				errorMsg = rc.GetErrorText();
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

			/// <summary>
			/// Requests an export where slot 0 gets only the file name and slot 1 the full path.
			/// For example, with C:\data\reg.csv slot 0 is "reg.csv".
			/// </summary>
			public static int ExportRegistrationData(string csvFilePath, out string errorMsg)
			{
				errorMsg = string.Empty;

				RemoteCall rc = RemoteCall.ExportRegistrationData();
				if (rc == null) {return 1;}
				rc.SetValue(0, System.IO.Path.GetFileName(csvFilePath));
				rc.SetValue(1, csvFilePath);

				string err = null;
				int execRes = Execute(rc, out err);
				if (execRes != 0)
				{
					errorMsg = err;
					return execRes;
				}

				errorMsg = rc.GetErrorText();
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
			
			/// <summary>
			/// Runs the truncate operation, which takes no parameters.
			/// </summary>
			public static int TruncateRegistration(out string errorMsg)
			{
				errorMsg = string.Empty;

				RemoteCall rc = RemoteCall.TruncateRegistration();
				if (rc == null) {return 1;}

				string err = null;
				int execRes = Execute(rc, out err);
				if (execRes != 0)
				{
					errorMsg = err;
					return execRes;
				}

				errorMsg = rc.GetErrorText();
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

			/// <summary>
			/// daySpan is sent as its decimal text from int.ToString, with no range check here.
			/// </summary>
			public static int SetRegistrationInterval(int daySpan, out string errorMsg)
			{
				errorMsg = string.Empty;

				RemoteCall rc = RemoteCall.SetRegistrationInterval();
				if (rc == null) {return 1;}
				rc.SetValue(0, daySpan.ToString());

				string err = null;
				int execRes = Execute(rc, out err);
				if (execRes != 0)
				{
					errorMsg = err;
					return execRes;
				}

				errorMsg = rc.GetErrorText();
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


			/// <summary>
			/// The interval arrives as the success text and is parsed with Convert.ToInt32, so "30"
			/// gives daySpanOut 30.
			/// </summary>
			public static int ReadRegistrationInterval(out int daySpanOut, out string errorMsg)
			{
				errorMsg = string.Empty;
				daySpanOut = 0;

				RemoteCall rc = RemoteCall.ReadRegistrationInterval();
				if (rc == null) {return 1;}

				string err = null;
				int execRes = Execute(rc, out err);
				if (execRes != 0)
				{
					errorMsg = err;
					return execRes;
				}

				errorMsg = rc.GetErrorText();
				if (rc.GetErrorInt() == 0)
				{
					string daySpan = rc.GetSuccess();
					daySpanOut = Convert.ToInt32(daySpan);
					return (string.IsNullOrEmpty(daySpan)) ? 1 : 0;
				}
				else if (rc.GetErrorInt() == 1)
				{
					return 1;
				}
				else {return rc.GetErrorInt();}
			}

			/// <summary>
			/// Stores an IP address on the server, passing ipAddress through as given.
			/// </summary>
			public static int SetIpAddress(string ipAddress, out string errorMsg)
			{
				errorMsg = string.Empty;

				RemoteCall rc = RemoteCall.SetIpAddress();
				if (rc == null) {return 1;}
				rc.SetValue(0, ipAddress);

				string err = null;
				int execRes = Execute(rc, out err);
				if (execRes != 0)
				{
					errorMsg = err;
					return execRes;
				}

				errorMsg = rc.GetErrorText();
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

			/// <summary>
			/// Reads the stored IP address. Only a null success string returns 1, so an empty
			/// address still counts as success.
			/// </summary>
			public static int ReadIpAddress(out string ipAddressOut, out string errorMsg)
			{
				errorMsg = string.Empty;
				ipAddressOut = string.Empty;

				RemoteCall rc = RemoteCall.ReadIpAddress();
				if (rc == null) {return 1;}

				string err = null;
				int execRes = Execute(rc, out err);
				if (execRes != 0)
				{
					errorMsg = err;
					return execRes;
				}

				errorMsg = rc.GetErrorText();
				if (rc.GetErrorInt() == 0)
				{
					string ipAddress = rc.GetSuccess();
					ipAddressOut = ipAddress;
					return (ipAddress == null) ? 1 : 0;
				}
				else if (rc.GetErrorInt() == 1)
				{
					return 1;
				}
				else {return rc.GetErrorInt();}
			}

			/// <summary>
			/// Runs the call against the Globals base URL and proxy settings (use flag, URL, user,
			/// password). A WebException maps to 12, with the URL and proxy appended to its message
			/// and null shown as empty. An XmlException maps to 13, a null call gives 11, and other
			/// exceptions propagate to the caller.
			/// </summary>
			private static int Execute(RemoteCall rc, out string errorMsg)
			{
				errorMsg = String.Empty;
				if (rc != null)
				{
					try
					{
						rc.Execute(Globals.Instance().BaseURL, Globals.Instance().ProxyUsed, Globals.Instance().ProxyURL, Globals.Instance().ProxyUser, Globals.Instance().ProxyPass);
						return 0;
					}
					catch (System.Net.WebException w)
					{
						errorMsg = w.Message + "\nURL: " + ((Globals.Instance().BaseURL != null) ? Globals.Instance().BaseURL : string.Empty) + "\nProxy: " + ((Globals.Instance().ProxyURL != null) ? Globals.Instance().ProxyURL : string.Empty);
						return 12;
					}
					catch (System.Xml.XmlException x)
					{
						errorMsg = x.Message;
						return 13;
					}
				}
				else
				{
					errorMsg = "RemoteCall parameter object is null.";
					return 11;
				}
			}
		}
	}
}
