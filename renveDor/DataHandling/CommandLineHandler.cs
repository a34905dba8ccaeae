/*
 * Parses command-line arguments for a licensing UI. Through an XML command file, it also runs
 * unattended dongle operations and writes their results back into that same file.
 * HandleCommandLineArgs scans every argument for known prefixes and sets the overlay, hidden, test
 * and product-context state. On "-commandfile:" it stores the path and calls
 * ReadCommandDataFromFile at once. That reader fills AutoRegData and TicketsToActivate from the
 * file's input section, then dispatches one command to HandleRequestTickets,
 * HandleTicketsToActivate or HandleDongleUpdate. Each handler queries connected dongles through
 * CMTools_ExternAPI, keeps any nonzero result code in LastReturnCode, and ends by calling a
 * Write...ToFile method that replaces the file's output section.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;

using landaRex;
using Sylenix.Registration;
using Sylenix.Utils;
using CodeMeterTools;

using InfoBox;

namespace renveDor.DataHandling
{
	public sealed class CommandLineHandler
	{
		/// <summary>
		/// Single shared instance, created on the first GetInstance call and reused afterwards, so
		/// state set by HandleCommandLineArgs is visible to every later caller.
		/// </summary>
		private static CommandLineHandler mInstance;

		/// <summary>
		/// Prefix of the argument whose remainder becomes the overlay value; e.g. "-overlay:Blue"
		/// stores "Blue", which Overlay returns lowercased as "blue".
		/// </summary>
		private const string OverlayConst = "-overlay:";
		/// <summary>
		/// Null until a matching argument arrives; when several appear, the last one wins.
		/// </summary>
		string mOverlay = null;

		/// <summary>
		/// "-internaloverlay:" does not begin with "-overlay:", so one argument never sets both
		/// overlay fields.
		/// </summary>
		private const string InternalOverlayConst = "-internaloverlay:";
		string mInternalOverlay = null;

		/// <summary>
		/// Matched as a prefix, not exactly, so any argument beginning with "-hidden" sets Hidden.
		/// </summary>
		private const string HiddenConst = "-hidden";

		/// <summary>
		/// Prefix whose remainder is the path of the XML command file; that file is both read for
		/// input and rewritten with output.
		/// </summary>
		private const string commandFile = "-commandfile:";

		/// <summary>
		/// Prefix followed by an integer product context; e.g. "-license:12" sets ProductContext to
		/// 12 and the mode to License.
		/// </summary>
		private const string LicenseConst = "-license:";
		private const string MaintenanceConst = "-maintenance:";

		// Test mode of the licence page: shows copies of the licences without ticket id.
		private const string TestNoTicketIDConst = "-test_noticketid";

		/// <summary>
		/// Creates the instance on the first call and returns that same object on every later call.
		/// </summary>
		public static CommandLineHandler GetInstance()
		{
			if (mInstance == null)
				mInstance = new CommandLineHandler();

			return mInstance;
		}

		/// <summary>
		/// Empty until a "-commandfile:" argument is parsed; the Write...ToFile methods return at
		/// once while it is empty.
		/// </summary>
		public string CommandFile { get; private set; } = string.Empty;

		/// <summary>
		/// Filled from the command file's tickets section and never cleared here, so a second
		/// "-commandfile:" argument adds to tickets already read.
		/// </summary>
		public List<string> TicketsToActivate { get; } = new List<string>();

		/// <summary>
		/// Private so that instances only come from GetInstance.
		/// </summary>
		private CommandLineHandler()
		{
			Initialize();
		}

		private void Initialize()
		{
		}

		/// <summary>
		/// Returns immediately on a null or empty list. Each argument is tested against every
		/// option in turn, so options may come in any order and a later repeat overwrites an
		/// earlier value. A command file is processed the moment its argument is reached, so
		/// options given after it are not yet applied while its command runs.
		/// </summary>
		public void HandleCommandLineArgs(List<string> commandLineArgs)
		{
			if (commandLineArgs.IsNullOrEmpty())
				return;

			// Prefix lengths are computed once; each check below first ensures the argument is at
			// least this long, so Substring(0, n) cannot throw.
			int nOverlayConst = OverlayConst.Length;
			int nInternalOverlayConst = InternalOverlayConst.Length;
			int nHiddenConst = HiddenConst.Length;
			int nLicense = LicenseConst.Length;
			int nMaintenance = MaintenanceConst.Length;
			int nCommandFile = commandFile.Length;

			for (int i = 0; i < commandLineArgs.Count; i++)
			{
				string commandLineArg = commandLineArgs[i];

				// Null or empty entries are skipped rather than treated as errors.
				if (string.IsNullOrEmpty(commandLineArg))
					continue;

				if ((commandLineArg.Length >= nOverlayConst) &&
					(commandLineArg.Substring(0, nOverlayConst).EqualsNonCaseSensitive(OverlayConst)))
				{
					// Everything after the prefix is kept verbatim, which is an empty string when
					// the argument is just "-overlay:".
					mOverlay = commandLineArg.Substring(nOverlayConst, commandLineArg.Length - nOverlayConst);
				}

				if ((commandLineArg.Length >= nInternalOverlayConst) &&
					(commandLineArg.Substring(0, nInternalOverlayConst).EqualsNonCaseSensitive(InternalOverlayConst)))
				{
					mInternalOverlay = commandLineArg.Substring(nInternalOverlayConst, commandLineArg.Length - nInternalOverlayConst);
				}

				if ((commandLineArg.Length >= nHiddenConst) &&
					(commandLineArg.Substring(0, nHiddenConst).EqualsNonCaseSensitive(HiddenConst)))
				{
					// InitCommonAppEnvironment is also called by the license, maintenance and
					// command-file options, so it can run several times for one argument list.
					LicenseCenterWindow.InitCommonAppEnvironment();
					Hidden = true;
				}

				// Unlike the other options, this one must match the whole argument.
				if (commandLineArg.EqualsNonCaseSensitive(TestNoTicketIDConst))
				{
					Test_NoTicketID = true;
				}

				if ((commandLineArg.Length >= nLicense) &&
					(commandLineArg.Substring(0, nLicense).EqualsNonCaseSensitive(LicenseConst)))
				{
					// The environment is initialised even when the text after the prefix fails to
					// parse; in that case ProductContext and the mode keep their earlier values.
					LicenseCenterWindow.InitCommonAppEnvironment();

					int nProductContext;
					if (int.TryParse(commandLineArg.Substring(nLicense, commandLineArg.Length - nLicense), out nProductContext))
					{
						ProductContext = nProductContext;
						StartLicenseCenterMode = StartLicenseCenterMode.License;
					}
				}

				// Chained with the command-file test by else-if; the two prefixes differ, so they
				// cannot both match the same argument.
				if ((commandLineArg.Length >= nMaintenance) &&
					(commandLineArg.Substring(0, nMaintenance).EqualsNonCaseSensitive(MaintenanceConst)))
				{
					LicenseCenterWindow.InitCommonAppEnvironment();

					int nProductContext;
					if (int.TryParse(commandLineArg.Substring(nMaintenance, commandLineArg.Length - nMaintenance), out nProductContext))
					{
						ProductContext = nProductContext;
						StartLicenseCenterMode = StartLicenseCenterMode.Maintenance;
					}
				}
				else if ((commandLineArg.Length >= nCommandFile) &&
					(commandLineArg.Substring(0, nCommandFile).EqualsNonCaseSensitive(commandFile)))
				{
					LicenseCenterWindow.InitCommonAppEnvironment();

					// CommandFile is set before reading because the handlers started from
					// ReadCommandDataFromFile write their output to this path.
					CommandFile = commandLineArg.Substring(nCommandFile, commandLineArg.Length - nCommandFile);
					ReadCommandDataFromFile(CommandFile);
				}
			}
		}

		/// <summary>
		/// Lowercased copy of the stored value, or null when no overlay option was given.
		/// </summary>
		public string Overlay
		{
			get
			{
				return mOverlay?.ToLower();
			}
		}

		public string InternalOverlay
		{
			get
			{
				return mInternalOverlay?.ToLower();
			}
		}

		/// <summary>
		/// True once any argument beginning with "-hidden" has been seen; nothing here resets it.
		/// </summary>
		public bool Hidden { get; private set; }

		public bool Test_NoTicketID { get; private set; }

		/// <summary>
		/// Registration data read from the command file's regData section; null when the file has
		/// none, in which case activation reports invalid data and the update registers nothing.
		/// </summary>
		public CRMData AutoRegData { get; private set; }

		/// <summary>
		/// Integer parsed from the last valid "-license:" or "-maintenance:" argument; 0 when
		/// neither was given.
		/// </summary>
		public int ProductContext { get; private set; }

		/// <summary>
		/// Set to License or Maintenance by the matching option; otherwise left at the enum's
		/// default value.
		/// </summary>
		public StartLicenseCenterMode StartLicenseCenterMode { get; private set; }

		/// <summary>
		/// Lists the ticket ids on every connected dongle, USB serials first and then LAN serials,
		/// and writes them per serial into the command file.
		/// </summary>
		private void HandleRequestTickets()
		{
			bool useLocal;
			string curLocalLan;
			Globals.GetInstance().GetLanProperties(out useLocal, out curLocalLan);

			string[] SerialNumbersUsb;
			string[] SerialNumbersLan;
			// Null arrays from this call are handled by the checks below.
			CMTools_ExternAPI.ReadSerialsFromConnectedCmBoxes(useLocal, curLocalLan, out SerialNumbersUsb, out SerialNumbersLan);

			Dictionary<string, List<string>> dongleTicketCollection = new Dictionary<string, List<string>>();
			List<string> collectedTickets = new List<string>();

			if (SerialNumbersUsb != null)
			{
				foreach(string strSerialNumber in SerialNumbersUsb)
				{
					if (string.IsNullOrEmpty(strSerialNumber))
						continue;

					CommonMessage commonMessage;
					List<string> tickets;
					// A failing read still records the serial with whatever list came back,
					// possibly null; the writer then emits an empty tickets element for it.
					commonMessage = CMTools_ExternAPI.ReadTicketIdentificationsFromDongle(strSerialNumber, out tickets);
					if (commonMessage.Code != 0)
						LastReturnCode = commonMessage.Code;
					if (tickets != null)
						collectedTickets.AddRange(tickets);
					// Dictionary.Add throws if the same serial occurs twice, e.g. in both the USB
					// and LAN lists; the catch around the dispatch in ReadCommandDataFromFile
					// shows that exception in a message box.
					dongleTicketCollection.Add(strSerialNumber, tickets);
				}
			}

			if (SerialNumbersLan != null)
			{
				foreach (string strSerialNumber in SerialNumbersLan)
				{
					if (string.IsNullOrEmpty(strSerialNumber))
						continue;

					CommonMessage commonMessage;
					List<string> tickets;
					commonMessage = CMTools_ExternAPI.ReadTicketIdentificationsFromDongle(strSerialNumber, out tickets);
					if (commonMessage.Code != 0)
						LastReturnCode = commonMessage.Code;
					if (tickets != null)
						collectedTickets.AddRange(tickets);
					dongleTicketCollection.Add(strSerialNumber, tickets);
				}
			}

			// Writes even when no dongle was found, leaving an empty dongles element in the
			// output.
			WriteTicketDongleInfoToFile(CommandFile, dongleTicketCollection);
		}

		/// <summary>
		/// Registers the single connected dongle, enters the requested tickets into it, and writes
		/// the messages and resulting licenses to the command file. Nothing is written when there
		/// are no tickets, more than one serial entry, or no usable first serial.
		/// </summary>
		private void HandleTicketsToActivate()
		{
			if (TicketsToActivate == null || TicketsToActivate.Count == 0)
				return;

			// Counts every serial entry, empty ones included; with two dongles attached, the
			// method ends without writing output.
			if (CountConnectedDongles > 1)
				return;

			// Queries the dongles again, so a box attached or removed between these two reads
			// changes the outcome.
			string firstFoundDongle = FirstFoundDongle;
			if (string.IsNullOrEmpty(firstFoundDongle))
				return;

			StringBuilder stringBuilder = new StringBuilder();

			// Stays false when AutoRegData is null or Company is empty, which skips ticket entry
			// and reports the registration error instead.
			bool registrationDataValid = false;
			// Passed by ref, so each SetDongleInfoForProductId call receives the response left by
			// the previous one; on failure that response is appended to the messages.
			string responseContext = null;

			if (AutoRegData != null)
			{
				registrationDataValid = true;
				if (string.IsNullOrEmpty(AutoRegData.Company))
					registrationDataValid = false;
				else
				{
					try
					{
						int nReturnCode;

						foreach (string ticket in TicketsToActivate)
						{
							if (string.IsNullOrEmpty(ticket))
								continue;

							// Each non-empty ticket goes through SetDongleInfoForProductId with
							// the dongle serial; EnterRegistrationForDongle follows once, after
							// the loop, with the fixed language "english".
							nReturnCode = RegAPICall.SetDongleInfoForProductId(ticket, firstFoundDongle, false, ref responseContext);
							if (nReturnCode != 0)
							{
								LastReturnCode = nReturnCode;
								stringBuilder.AppendLine(responseContext);
							}
						}

						nReturnCode = RegAPICall.EnterRegistrationForDongle(firstFoundDongle, AutoRegData, "english", true, out responseContext);
						if (nReturnCode != 0)
						{
							LastReturnCode = nReturnCode;
							stringBuilder.AppendLine(responseContext);
						}
					}
					catch (Exception exception)
					{
						// An exception here only adds its message; registrationDataValid remains
						// true, so ticket entry below still runs.
						stringBuilder.AppendLine(exception.Message);
					}
				}
			}

			if (registrationDataValid)
			{
				foreach (string ticket in TicketsToActivate)
				{
					if (string.IsNullOrEmpty(ticket))
						continue;

					// EnterTicket is called for every non-empty ticket, whatever the earlier
					// registration results were; each listed code adds one message line.
					CommonMessage operation = CMTools_ExternAPI.EnterTicket(ticket, firstFoundDongle);
					if (operation.Code != 0)
						LastReturnCode = operation.Code;
					switch (operation.Code)
					{
						case 0:
							// Example: code 0 for ticket "T1" adds the line: Ticket "T1"
							// activated.
							stringBuilder.AppendLine(string.Format("Ticket \"{0}\" activated.", ticket));
							break;
						case 1:
							// string.Format finds no {0} in this text and returns it unchanged;
							// the [dongle] marker in that default text is paired with the
							// InsertParameter call before GetString.
							LocString locstring1 = new LocString("LicCenter_AddTicket_Activate_DongleNoInvalid", string.Format("Dongle number '[dongle]' is invalid.", firstFoundDongle));
							locstring1.InsertParameter("dongle", firstFoundDongle);
							stringBuilder.AppendLine(locstring1.GetString());
							break;
						case 2:
							LocString locstring2 = new LocString("LicCenter_AddTicket_Search_TicketIDInvalid", string.Format("Ticket id '[ticket]' is invalid.", ticket));
							locstring2.InsertParameter("ticket", ticket);
							stringBuilder.AppendLine(locstring2.GetString());
							break;
						case 3:
							LocString locstring3 = new LocString("LicCenter_AddTicket_Activate_EmptyContext", string.Format("Current ContextContent for given firmcode ([firmcode]) is empty.\n", CodeMeterTools.Globals.FM_FirmCode));
							locstring3.InsertParameter("firmcode", CodeMeterTools.Globals.FM_FirmCode.ToString());
							stringBuilder.AppendLine(locstring3.GetString());
							break;
						case 4:
							LocString locstring4 = new LocString("LicCenter_AddTicket_Activate_EmptyUpdateContext", string.Format("Update ContextContent for given Ticket-ID ([ticket]) and firmcode ([firmcode]) is empty.", ticket, CodeMeterTools.Globals.FM_FirmCode));
							locstring4.InsertParameter("ticket", ticket);
							locstring4.InsertParameter("firmcode", CodeMeterTools.Globals.FM_FirmCode.ToString());
							stringBuilder.AppendLine(locstring4.GetString());
							break;
						case 5:
							LocString locstring5 = new LocString("LicCenter_AddTicket_Activate_Error", string.Format("Failed to get ticket for ID '[ticket]'.", ticket));
							locstring5.InsertParameter("ticket", ticket);
							stringBuilder.AppendLine(locstring5.GetString());
							break;
						case 6:
							// Code 6 adds a fixed English line, unlike codes 1 to 5, which go
							// through LocString.
							stringBuilder.AppendLine("Unable to continue - Licenses with empty ticket id field contained. Contact the support for help.");
							break;
						case 101:
							// Codes 101 and 404 report the message's own Type and Text; any
							// unlisted code adds no line, though LastReturnCode was still set
							// above.
							stringBuilder.AppendLine(operation.Type + ": " + operation.Text);
							break;
						case 404:
							stringBuilder.AppendLine(operation.Type + ": " + operation.Text);
							break;
						default:
							break;
					}
				}
			}
			else
			{
				// Also written when AutoRegData is null, not only when Company is empty.
				stringBuilder.AppendLine("Registration data invalid: 'Company' must be filled at least.");
			}

			// Written whether or not any activation succeeded; the message text holds one line per
			// reported result.
			WriteTicketsToActivateResultToFile(CommandFile, stringBuilder.ToString(), firstFoundDongle, TicketsToActivate);
		}

		/// <summary>
		/// Registers and updates every connected dongle, then writes the per-dongle ticket update
		/// states and licenses together with the collected messages. Returns without writing when
		/// no serial is found.
		/// </summary>
		private void HandleDongleUpdate()
		{
			bool useLocal;
			string curLocalLan;
			Globals.GetInstance().GetLanProperties(out useLocal, out curLocalLan);

			CommonMessage retVal;
			string[] SerialNumbersUsb;
			string[] SerialNumbersLan;

			retVal = CMTools_ExternAPI.ReadSerialsFromConnectedCmBoxes(
				useLocal, curLocalLan, out SerialNumbersUsb, out SerialNumbersLan);

			// Unlike HandleRequestTickets, this method records a failed serial read in
			// LastReturnCode.
			if (retVal.Code != 0)
				LastReturnCode = retVal.Code;

			List<string> allSerials = new List<string>();

			if (SerialNumbersUsb != null)
				allSerials.AddRange(SerialNumbersUsb);

			if (SerialNumbersLan != null)
				allSerials.AddRange(SerialNumbersLan);

			if (allSerials == null || allSerials.Count == 0)
				return;

			Dictionary<string, Dictionary<string, CMTools_ExternAPI.eTicketUpdate>> updateInfo = new Dictionary<string, Dictionary<string, CMTools_ExternAPI.eTicketUpdate>>();
			StringBuilder stringBuilder = new StringBuilder();

			// With AutoRegData null, no dongle is updated, but the output is still written, with
			// an empty dongles element and an empty message.
			if (AutoRegData != null)
			{
				if (string.IsNullOrEmpty(AutoRegData.Company))
					stringBuilder.AppendLine("Registration data invalid: 'Company' must be filled at least.");
				else
				{
					try
					{
						int nRetVal;

						// Unlike activation, every serial is processed, so several dongles can be
						// updated in one run; empty serials are skipped.
						foreach (string device in allSerials)
						{
							if (string.IsNullOrEmpty(device))
								continue;

							string strResponseMessage;
							// A registration failure is reported, but the same dongle is still
							// updated.
							nRetVal = RegAPICall.EnterRegistrationForDongle(device, AutoRegData, "english", true, out strResponseMessage);
							if (nRetVal != 0)
							{
								LastReturnCode = nRetVal;
								stringBuilder.AppendLine(strResponseMessage);
							}

							CommonMessage retMess;
							Dictionary<string, CMTools_ExternAPI.eTicketUpdate> ticketUpdates;
							retMess = CMTools_ExternAPI.UpdateDongle(device, out ticketUpdates);
							// Only dongles whose update returned a ticket map appear in the
							// output; a duplicate serial makes Add throw, and the catch below then
							// ends the loop for the remaining dongles.
							if (ticketUpdates != null)
								updateInfo.Add(device, ticketUpdates);

							if (retMess.Code != 0)
								LastReturnCode = retMess.Code;

							switch (retMess.Code)
							{
								case 0:
									// CheckBaseProductMapping runs after each successful update,
									// once per updated dongle.
									CyteRelItem.CheckBaseProductMapping();
									stringBuilder.AppendLine(string.Format("Dongle {0} updated.", device));
									break;
								case 1:
									LocString locstring1 = new LocString("LicCenter_AddTicket_Activate_DongleNoInvalid", string.Format("Dongle number '[dongle]' is invalid.", device));
									locstring1.InsertParameter("dongle", device);
									stringBuilder.AppendLine(locstring1.GetString());
									break;
								case 2:
									stringBuilder.AppendLine(zalviNor.Utilities.MultiLanguageUtil.TranslateStringID(
										"LicCenter_LicContent_UpdateDongle_FailedReadTickets", "Failed to read tickets from dongle."));
									break;
								case 3:
									stringBuilder.AppendLine(zalviNor.Utilities.MultiLanguageUtil.TranslateStringID(
										"LicCenter_LicContent_UpdateDongle_FailedDongleContext", "Failed to get dongle context."));
									break;
								// Codes 4 and 5 add no message line.
								case 4:
									break;
								case 5:
									break;
								case 6:
									stringBuilder.AppendLine(zalviNor.Utilities.MultiLanguageUtil.TranslateStringID(
										"LicCenter_Error_EmptyTicketField", "Unable to continue - Licenses with empty ticket id field contained. Contact the support for help."));
									break;
								case 101:
									stringBuilder.AppendLine(retMess.Type + ": " + retMess.Text);
									break;
								case 404:
									stringBuilder.AppendLine(retMess.Type + ": " + retMess.Text);
									break;
								default:
									break;
							}
						}
					}
					catch (Exception exception)
					{
						stringBuilder.AppendLine(exception.Message);
					}
				}
			}

			// A dongle appears in the written dongles element only if it is a key in updateInfo.
			WriteDongleUpdateResultToFile(CommandFile, stringBuilder.ToString(), updateInfo);
		}

		/// <summary>
		/// Serial of the first USB box if that first entry is non-empty, else the first LAN box,
		/// else an empty string. Example: USB {"", "3-1"} and LAN {"2-5"} give "2-5", because only
		/// index 0 of each list is checked. Each read queries the hardware again and may set
		/// LastReturnCode.
		/// </summary>
		private string FirstFoundDongle
		{
			get
			{
				bool useLocal;
				string curLocalLan;
				Globals.GetInstance().GetLanProperties(out useLocal, out curLocalLan);

				CommonMessage retVal;
				string[] SerialNumbersUsb;
				string[] SerialNumbersLan;

				retVal = CMTools_ExternAPI.ReadSerialsFromConnectedCmBoxes(
					useLocal, curLocalLan, out SerialNumbersUsb, out SerialNumbersLan);

				if (retVal.Code != 0)
					LastReturnCode = retVal.Code;

				if (SerialNumbersUsb != null && SerialNumbersUsb.Length > 0 && !string.IsNullOrEmpty(SerialNumbersUsb[0]))
					return SerialNumbersUsb[0];
				if (SerialNumbersLan != null && SerialNumbersLan.Length > 0 && !string.IsNullOrEmpty(SerialNumbersLan[0]))
					return SerialNumbersLan[0];

				return string.Empty;
			}
		}

		/// <summary>
		/// Sum of both array lengths, empty entries included; e.g. one USB and one LAN serial give
		/// 2, which makes HandleTicketsToActivate stop early.
		/// </summary>
		private int CountConnectedDongles
		{
			get
			{
				bool useLocal;
				string curLocalLan;
				Globals.GetInstance().GetLanProperties(out useLocal, out curLocalLan);

				CommonMessage retVal;
				string[] SerialNumbersUsb;
				string[] SerialNumbersLan;

				retVal = CMTools_ExternAPI.ReadSerialsFromConnectedCmBoxes(
					useLocal, curLocalLan, out SerialNumbersUsb, out SerialNumbersLan);

				if (retVal.Code != 0)
					LastReturnCode = retVal.Code;

				int count = 0;
				if (SerialNumbersUsb != null)
					count += SerialNumbersUsb.Length;
				if (SerialNumbersLan != null)
					count += SerialNumbersLan.Length;

				return count;
			}
		}

		/// <summary>
		/// Holds the last nonzero code seen by any handler or dongle query; zero results never
		/// reset it, and nothing in this class sets it back to 0.
		/// </summary>
		public int LastReturnCode { get; set; }

		/// <summary>
		/// Loads the command file, reads registration data and tickets from its input section, then
		/// runs the command it names. A missing file or an empty path does nothing.
		/// </summary>
		private void ReadCommandDataFromFile(string filePath)
		{
			if (string.IsNullOrEmpty(filePath))
				return;

			if (File.Exists(filePath))
			{
				XmlDocument doc = new XmlDocument();
				// A null resolver keeps XmlDocument from fetching external DTDs or entities that
				// the file references.
				doc.XmlResolver = null;

				try
				{
					doc.Load(filePath);
				}
				catch
				{
					// A load failure is only shown; the method then goes on with the document in
					// whatever state the failed load left it.
					CustomMessageBox.ShowMessageBox(
						string.Format("File '{0}' is not a valid XML-file!", filePath),
						new object[]
						{
							Globals.GetInstance().TranslatedAppName,
							InformationBoxButtons.OK,
							InformationBoxIcon.Error
						});
				}

				if (doc != null)
				{
					XmlNode baseNode;

					// Skips leading top-level nodes without children, such as the XML declaration
					// or a comment, to reach the root; e.g. <?xml ...?><job><input/></job> gives
					// job.
					baseNode = doc.FirstChild;
					while (baseNode != null && !baseNode.HasChildNodes)
						baseNode = baseNode.NextSibling;

					if (baseNode == null || !baseNode.HasChildNodes || baseNode.ChildNodes == null)
						return;

					// Everything read below lives under the root's input element; without it, the
					// method ends silently.
					XmlNode inputNode = XMLUtil.GetChildNode(baseNode, "input");
					if (inputNode != null)
					{
						// Any exception from reading or from the command handlers lands in the
						// catch at the end and is shown in a message box.
						try
						{
							XmlNode regNode = XMLUtil.GetChildNode(inputNode, "regData");
							// Both spellings are tried, "regData" first.
							if (regNode == null)
								regNode = XMLUtil.GetChildNode(inputNode, "regdata");
							if (regNode != null)
							{
								CRMData regData = new CRMData();

								foreach (XmlNode node in regNode.ChildNodes)
								{
									// Only element nodes pass; text and comment nodes are skipped.
									if (node == null || node.NodeType != XmlNodeType.Element || node.NodeType == XmlNodeType.Comment)
										continue;

									string strValue;
									// Each entry is identified by its name attribute, lowercased
									// before the switch, so "Company" and "company" map alike;
									// unknown names are ignored.
									if (!XMLUtil.GetAttribute(node, "name", out strValue))
										continue;

									if (string.IsNullOrEmpty(strValue))
										continue;

									strValue = strValue.ToLower();

									switch (strValue)
									{
										case "company":
											regData.Company = XMLUtil.GetValue(node);
											break;
										case "salutation":
											regData.Salutation = XMLUtil.GetValue(node);
											break;
										case "title":
											regData.Title = XMLUtil.GetValue(node);
											break;
										case "firstname":
											regData.FirstName = XMLUtil.GetValue(node);
											break;
										case "lastname":
											regData.LastName = XMLUtil.GetValue(node);
											break;
										case "position":
											regData.Position = XMLUtil.GetValue(node);
											break;
										case "address_1":
											regData.Address_1 = XMLUtil.GetValue(node);
											break;
										case "address_2":
											regData.Address_2 = XMLUtil.GetValue(node);
											break;
										case "address_3":
											regData.Address_3 = XMLUtil.GetValue(node);
											break;
										case "city":
											regData.City = XMLUtil.GetValue(node);
											break;
										case "region":
											regData.Region = XMLUtil.GetValue(node);
											break;
										case "zipcode":
											regData.Zipcode = XMLUtil.GetValue(node);
											break;
										case "country":
											regData.Country = XMLUtil.GetValue(node);
											break;
										case "phone":
											regData.Phone = XMLUtil.GetValue(node);
											break;
										case "email":
											regData.Email = XMLUtil.GetValue(node);
											break;
										case "newsletter":
											string strNewsletter = XMLUtil.GetValue(node);
											strNewsletter = strNewsletter.ToLower();
											// Only "yes", "y" or "1", in any letter case, set
											// Newsletter to true; any other value sets it to
											// false.
											regData.Newsletter = ((strNewsletter == "yes") || (strNewsletter == "y") || (strNewsletter == "1")) ? true : false;
											break;
										default:
											break;
									}
								}

								// Falls back to "english" when LangId is empty; no case in the
								// switch above sets it.
								if (string.IsNullOrEmpty(regData.LangId))
									regData.LangId = "english";

								// Replaces any registration data read from an earlier command
								// file.
								AutoRegData = regData;
							}

							// Read before the command so that HandleTicketsToActivate sees these
							// tickets; each non-empty element value becomes one ticket, in
							// document order.
							XmlNode ticketsNode = XMLUtil.GetChildNode(inputNode, "tickets");
							if (ticketsNode != null)
							{
								foreach (XmlNode node in ticketsNode.ChildNodes)
								{
									if (node == null || node.NodeType != XmlNodeType.Element || node.NodeType == XmlNodeType.Comment)
										continue;

									string strValue = XMLUtil.GetValue(node);
									if (string.IsNullOrEmpty(strValue))
										continue;

									TicketsToActivate.Add(strValue);
								}
							}

							// A single command element is read and lowercased, so
							// "ActivateTickets" also matches; unknown commands do nothing and
							// write no output.
							XmlNode commandNode = XMLUtil.GetChildNode(inputNode, "command");
							if (commandNode != null)
							{
								string strCommand = XMLUtil.GetValue(commandNode);
								if (!string.IsNullOrEmpty(strCommand))
								{
									strCommand = strCommand.ToLower();
									switch (strCommand)
									{
										case "getticketids":
											HandleRequestTickets();
											break;
										case "activatetickets":
											HandleTicketsToActivate();
											break;
										case "updatedongle":
											HandleDongleUpdate();
											break;
										default:
											break;
									}
								}
							}
						}
						catch (Exception exception)
						{
							// Unlike the load-failure box, this one is shown without the
							// translated application name.
							CustomMessageBox.ShowMessageBox(exception.Message,
								new object[]
								{
									InformationBoxButtons.OK,
									InformationBoxIcon.Error
								});
						}
					}
				}
			}
		}

		/// <summary>
		/// Rewrites the command file's output section as output, dongles, one dongle element with a
		/// serial attribute per key, a tickets element, and ticket elements with id attributes.
		/// </summary>
		private void WriteTicketDongleInfoToFile(string filePath, Dictionary<string, List<string>> dongleTicketCollection)
		{
			if (string.IsNullOrEmpty(filePath))
				return;

			if (File.Exists(filePath))
			{
				XmlDocument doc = new XmlDocument();
				doc.XmlResolver = null;

				try
				{
					doc.Load(filePath);
				}
				catch
				{
					CustomMessageBox.ShowMessageBox(
						string.Format("File '{0}' is not a valid XML-file!", filePath),
						new object[]
						{
							Globals.GetInstance().TranslatedAppName,
							InformationBoxButtons.OK,
							InformationBoxIcon.Error
						});
				}

				if (doc != null)
				{
					XmlNode baseNode;

					baseNode = doc.FirstChild;
					while (baseNode != null && !baseNode.HasChildNodes)
						baseNode = baseNode.NextSibling;

					// A file with no top-level node that has children ends here unchanged.
					if (baseNode == null || !baseNode.HasChildNodes || baseNode.ChildNodes == null)
						return;

					XmlNode outputNode = XMLUtil.GetChildNode(baseNode, "output");
					if (outputNode == null)
					{
						outputNode = doc.CreateNode(XmlNodeType.Element, "output", "");
						baseNode.AppendChild(outputNode);
					}
					else
					{
						// Children are copied to a list first, because removing them while
						// enumerating ChildNodes would disturb the enumeration; the output element
						// itself stays in place.
						List<XmlNode> removeNodes = new List<XmlNode>();
						foreach (XmlNode node in outputNode.ChildNodes)
						{
							if (node != null)
								removeNodes.Add(node);
						}
						foreach (XmlNode node in removeNodes)
						{
							if (node != null)
								outputNode.RemoveChild(node);
						}
					}

					XmlNode dongleParentNode = doc.CreateNode(XmlNodeType.Element, "dongles", "");
					outputNode.AppendChild(dongleParentNode);

					if (dongleTicketCollection != null)
					{
						foreach (string dongle in dongleTicketCollection.Keys)
						{
							if (string.IsNullOrEmpty(dongle))
								continue;

							XmlNode tempDongle = doc.CreateNode(XmlNodeType.Element, "dongle", "");
							XmlAttribute serialAttribute = doc.CreateAttribute("serial");
							serialAttribute.Value = dongle;
							tempDongle.Attributes.Append(serialAttribute);
							dongleParentNode.AppendChild(tempDongle);

							XmlNode ticketParentNode = doc.CreateNode(XmlNodeType.Element, "tickets", "");
							tempDongle.AppendChild(ticketParentNode);

							// A null ticket list still gets an empty tickets element.
							if (dongleTicketCollection.TryGetValue(dongle, out List<string> tickets) && tickets != null)
							{
								foreach (string ticket in tickets)
								{
									if (string.IsNullOrEmpty(ticket))
										continue;

									XmlNode tempTicketNode = doc.CreateNode(XmlNodeType.Element, "ticket", "");
									XmlAttribute ticketAttribute = doc.CreateAttribute("id");
									ticketAttribute.Value = ticket;
									tempTicketNode.Attributes.Append(ticketAttribute);
									ticketParentNode.AppendChild(tempTicketNode);
								}
							}
						}
					}

					// Saves over the same path, so the caller reads the results from the file it
					// supplied.
					doc.Save(filePath);
				}
			}
		}

		/// <summary>
		/// Writes the single dongle, each requested ticket with its matching license details, and
		/// the message text into the output section.
		/// </summary>
		private void WriteTicketsToActivateResultToFile(string filePath, string outMessage, string dongle, List<string> ticketsActivated)
		{
			if (string.IsNullOrEmpty(filePath))
				return;

			if (File.Exists(filePath))
			{
				XmlDocument doc = new XmlDocument();
				doc.XmlResolver = null;

				try
				{
					doc.Load(filePath);
				}
				catch
				{
					CustomMessageBox.ShowMessageBox(
						string.Format("File '{0}' is not a valid XML-file!", filePath),
						new object[]
						{
							Globals.GetInstance().TranslatedAppName,
							InformationBoxButtons.OK,
							InformationBoxIcon.Error
						});
				}

				if (doc != null)
				{
					XmlNode baseNode;

					baseNode = doc.FirstChild;
					while (baseNode != null && !baseNode.HasChildNodes)
						baseNode = baseNode.NextSibling;

					if (baseNode == null || !baseNode.HasChildNodes || baseNode.ChildNodes == null)
						return;

					XmlNode outputNode = XMLUtil.GetChildNode(baseNode, "output");
					if (outputNode == null)
					{
						outputNode = doc.CreateNode(XmlNodeType.Element, "output", "");
						baseNode.AppendChild(outputNode);
					}
					else
					{
						List<XmlNode> removeNodes = new List<XmlNode>();
						foreach (XmlNode node in outputNode.ChildNodes)
						{
							if (node != null)
								removeNodes.Add(node);
						}
						foreach (XmlNode node in removeNodes)
						{
							if (node != null)
								outputNode.RemoveChild(node);
						}
					}

					XmlNode dongleParentNode = doc.CreateNode(XmlNodeType.Element, "dongles", "");
					outputNode.AppendChild(dongleParentNode);

					XmlNode dongleNode = doc.CreateNode(XmlNodeType.Element, "dongle", "");
					XmlAttribute serialAttribute = doc.CreateAttribute("serial");
					serialAttribute.Value = dongle;
					dongleNode.Attributes.Append(serialAttribute);
					dongleParentNode.AppendChild(dongleNode);

					XmlNode ticketParentNode = doc.CreateNode(XmlNodeType.Element, "tickets", "");
					dongleNode.AppendChild(ticketParentNode);
					if (ticketsActivated != null)
					{
						List<UserLicenseInformation> licenseInfos;
						// License infos are read once for the firm code and matched to tickets by
						// an exact, case-sensitive TicketID comparison; a ticket with no match
						// gets no license element.
						CMTools_ExternAPI.ReadLicenseInfosFromDongle(dongle, CodeMeterTools.Globals.FM_FirmCode, out licenseInfos);

						foreach (string ticket in ticketsActivated)
						{
							if (string.IsNullOrEmpty(ticket))
								continue;

							XmlNode tempTicketNode = doc.CreateNode(XmlNodeType.Element, "ticket", "");
							XmlAttribute ticketAttribute = doc.CreateAttribute("id");
							ticketAttribute.Value = ticket;
							tempTicketNode.Attributes.Append(ticketAttribute);
							ticketParentNode.AppendChild(tempTicketNode);

							if (licenseInfos != null)
							{
								foreach (UserLicenseInformation info in licenseInfos)
								{
									if (info == null)
										continue;

									if (info.TicketID != ticket)
										continue;

									XmlNode licenseInfoNode = doc.CreateNode(XmlNodeType.Element, "license", "");

									AppendNodeAttribute(doc, licenseInfoNode, "ProductCode", info.ProductCode.ToString());
									AppendNodeAttribute(doc, licenseInfoNode, "ProductName", info.ProductName);
									// ToShortDateString uses the current culture, so the date
									// format in the file follows the machine's settings.
									AppendNodeAttribute(doc, licenseInfoNode, "ExpirationTime", info.ExpirationTime.ToShortDateString());
									AppendNodeAttribute(doc, licenseInfoNode, "Maintenance", info.MaintenancePeriodEnd.ToShortDateString());
									AppendNodeAttribute(doc, licenseInfoNode, "FeatureMap", info.FeatureMap.ToString());

									tempTicketNode.AppendChild(licenseInfoNode);
								}
							}
						}
					}

					// The message element follows the dongles element inside output and may be
					// empty.
					XmlNode messageNode = doc.CreateNode(XmlNodeType.Element, "message", "");
					messageNode.InnerText = outMessage;
					outputNode.AppendChild(messageNode);

					doc.Save(filePath);
				}
			}
		}

		/// <summary>
		/// Works like the activation writer but for several dongles, and adds each ticket's update
		/// state as an updateStatus attribute.
		/// </summary>
		private void WriteDongleUpdateResultToFile(string filePath, string outMessage, Dictionary<string, Dictionary<string, CMTools_ExternAPI.eTicketUpdate>> updateInfo)
		{
			if (string.IsNullOrEmpty(filePath))
				return;

			if (File.Exists(filePath))
			{
				XmlDocument doc = new XmlDocument();
				doc.XmlResolver = null;

				try
				{
					doc.Load(filePath);
				}
				catch
				{
					CustomMessageBox.ShowMessageBox(
						string.Format("File '{0}' is not a valid XML-file!", filePath),
						new object[]
						{
							Globals.GetInstance().TranslatedAppName,
							InformationBoxButtons.OK,
							InformationBoxIcon.Error
						});
				}

				if (doc != null)
				{
					XmlNode baseNode;

					baseNode = doc.FirstChild;
					while (baseNode != null && !baseNode.HasChildNodes)
						baseNode = baseNode.NextSibling;

					if (baseNode == null || !baseNode.HasChildNodes || baseNode.ChildNodes == null)
						return;

					XmlNode outputNode = XMLUtil.GetChildNode(baseNode, "output");
					if (outputNode == null)
					{
						outputNode = doc.CreateNode(XmlNodeType.Element, "output", "");
						baseNode.AppendChild(outputNode);
					}
					else
					{
						List<XmlNode> removeNodes = new List<XmlNode>();
						foreach (XmlNode node in outputNode.ChildNodes)
						{
							if (node != null)
								removeNodes.Add(node);
						}
						foreach (XmlNode node in removeNodes)
						{
							if (node != null)
								outputNode.RemoveChild(node);
						}
					}

					XmlNode dongleParentNode = doc.CreateNode(XmlNodeType.Element, "dongles", "");
					outputNode.AppendChild(dongleParentNode);

					if (updateInfo != null)
					{
						foreach (string dongle in updateInfo.Keys)
						{
							if (string.IsNullOrEmpty(dongle))
								continue;

							XmlNode dongleNode = doc.CreateNode(XmlNodeType.Element, "dongle", "");
							XmlAttribute serialAttribute = doc.CreateAttribute("serial");
							serialAttribute.Value = dongle;
							dongleNode.Attributes.Append(serialAttribute);
							dongleParentNode.AppendChild(dongleNode);

							// License infos are read per dongle, and only when that dongle has an
							// update map.
							if (updateInfo.TryGetValue(dongle, out Dictionary<string, CMTools_ExternAPI.eTicketUpdate> ticketUpdates) && ticketUpdates != null)
							{
								List<UserLicenseInformation> licenseInfos;
								CMTools_ExternAPI.ReadLicenseInfosFromDongle(
									dongle, CodeMeterTools.Globals.FM_FirmCode, out licenseInfos);

								XmlNode ticketParentNode = doc.CreateNode(XmlNodeType.Element, "tickets", "");

								dongleNode.AppendChild(ticketParentNode);

								foreach (string ticket in ticketUpdates.Keys)
								{
									if (string.IsNullOrEmpty(ticket))
										continue;

									XmlNode tempTicketNode = doc.CreateNode(XmlNodeType.Element, "ticket", "");
									XmlAttribute ticketAttribute = doc.CreateAttribute("id");
									ticketAttribute.Value = ticket;
									tempTicketNode.Attributes.Append(ticketAttribute);
									ticketParentNode.AppendChild(tempTicketNode);

									if (ticketUpdates.TryGetValue(ticket, out CMTools_ExternAPI.eTicketUpdate updateState))
									{
										// ToString gives the enum member's name, or a number for a
										// value that has no name.
										AppendNodeAttribute(doc, tempTicketNode, "updateStatus", updateState.ToString());

										if (licenseInfos != null)
										{
											foreach (UserLicenseInformation info in licenseInfos)
											{
												if (info == null)
													continue;

												if (info.TicketID != ticket)
													continue;

												XmlNode licenseInfoNode = doc.CreateNode(XmlNodeType.Element, "license", "");

												AppendNodeAttribute(doc, licenseInfoNode, "ProductCode", info.ProductCode.ToString());
												AppendNodeAttribute(doc, licenseInfoNode, "ProductName", info.ProductName);
												AppendNodeAttribute(doc, licenseInfoNode, "ExpirationTime", info.ExpirationTime.ToShortDateString());
												AppendNodeAttribute(doc, licenseInfoNode, "Maintenance", info.MaintenancePeriodEnd.ToShortDateString());
												AppendNodeAttribute(doc, licenseInfoNode, "FeatureMap", info.FeatureMap.ToString());

												tempTicketNode.AppendChild(licenseInfoNode);
											}
										}
									}
								}
							}
						}
					}

					XmlNode messageNode = doc.CreateNode(XmlNodeType.Element, "message", "");
					messageNode.InnerText = outMessage;
					outputNode.AppendChild(messageNode);

					doc.Save(filePath);
				}
			}
		}

		/// <summary>
		/// Adds name=value to node and does nothing if document or node is null; on an element,
		/// XmlAttributeCollection.Append replaces any existing attribute of the same name.
		/// </summary>
		private void AppendNodeAttribute(XmlDocument document, XmlNode node, string name, string value)
		{
			if (document == null || node == null)
				return;

			XmlAttribute attribute = document.CreateAttribute(name);
			attribute.Value = value;
			node.Attributes.Append(attribute);
		}
	}
}
