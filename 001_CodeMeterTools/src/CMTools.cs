/*
 * Bridges CodeMeter containers and an HTTP license gateway. On the container side, one shared
 * CodeMeter.Api object, created on first use, reads and writes product item options, lists
 * licenses, exports a remote context buffer and loads an update buffer. Most of these methods open
 * an access handle, query or program through it, and release it. On the server side, every request
 * goes through DoWebRequest, which posts a form-encoded query to a script under UrlServer and
 * sorts transport errors and the JSON return code into a JsonReturnType; callers hand this back as
 * a MessageObject and check it with IsServerError. The license request methods first fetch ticket
 * information to pick ticket license ids, then post those ids, joined by ';', together with the
 * container's context, and return the server's update context, which ActivateLicense writes into a
 * container, as ImportUpdateFile shows.
 */
using System;
using System.Configuration;
using System.Collections.Generic;
using System.Diagnostics;
using System.Text;
using System.IO;
using System.Windows.Forms;
using System.Net;

using Newtonsoft.Json;
using Sylenix.Utils;

namespace CodeMeterTools
{
    /// <summary>
    /// Every member is static, so the fallback server address, the logger and the CodeMeter.Api
    /// instance are shared by all callers in the process.
    /// </summary>
    public class CMTools
    {
        /// <summary>
        /// Fallback server address, used by the IpAddress getter only when the application settings
        /// have no "ServerIP" entry.
        /// </summary>
        protected static string mIpAddress = "10.163.4.49"; // Server
        protected static Logger logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Read once when the class is initialized; HandleMessage and LogMessage put it into every
        /// log line they write.
        /// </summary>
        protected static readonly string assemblyVersion = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString();
        /// <summary>
        /// Removed from ItemIdentification in GetTicketLicenseIdsForReturn, so that an item and its
        /// prefixed counterpart end up under the same key.
        /// </summary>
        protected static readonly string deletePrefix = "#D";
        protected static readonly string deletePrefixOld = "D-";

        /// <summary>
        /// Matches the extension hard-coded in the save dialog filter of GetContextFile; changing
        /// this constant does not change that filter.
        /// </summary>
        public static readonly string ContextFileExtension = "WibuCmRaC";
        public static readonly string UpdateFileExtension = "WibuCmRaU";

        public static string IpAddress
        {
            get
            {
                // AppSettings yields null when the key is missing, so the configured value wins
                // whenever it exists and the fallback field is used otherwise; the type test adds
                // nothing beyond the null check because the collection holds strings.
                var value = ConfigurationManager.AppSettings["ServerIP"];
                if (value != null && value is string)
                    return value as string;
                else
                    return mIpAddress;
            }
            set
            {
                // Only replaces the fallback: while the configuration contains "ServerIP", the
                // getter keeps returning the configured value and this assignment has no visible
                // effect.
                mIpAddress = value;
            }
        }

        /// <summary>
        /// Beispiel für eine Url zur Abfrage von Tickets, Änderung nur mit Rücksprache
        /// </summary>
        public static string UrlServer
        {
            get
            {
                return "http://" + IpAddress + "/gateways/";
            }
        }

        /// <summary>
        /// Script names relative to UrlServer; each request method concatenates UrlServer with one
        /// of these to form the POST target.
        /// </summary>
        public class URLPaths
        {
            /// <summary>
            /// Requested only by GetAllTicketLicenseIds; every other ticket query in this class
            /// posts to the PIO variant below.
            /// </summary>
            public static string UrlGetTicketInformation
            {
                get
                {
                    return "getTicketInformation.php";
                }
            }

            /// <summary>
            /// Used by GetTicketInformation and by the filtered ticket license id methods for the
            /// standard, update, activation and return cases.
            /// </summary>
            public static string UrlGetTicketInformationPIO
            {
                get
                {
                    return "getTicketInformationPIO.php";
                }
            }

            /// <summary>
            /// Shared by GetLicenses, GetLicensesForUpdate and GetLicensesForActivation, which
            /// differ mainly in which ticket license ids they send.
            /// </summary>
            public static string UrlGetLicenses
            {
                get
                {
                    return "getLicenses.php";
                }
            }

            /// <summary>
            /// ReturnLicense posts the selected ticket license ids and the container context here.
            /// </summary>
            public static string UrlReturnLicenses
            {
                get
                {
                    return "returnLicenses.php";
                }
            }

            /// <summary>
            /// SendReceipt posts all ticket license ids and the current context here.
            /// </summary>
            public static string UrlConfirmLicenseUpdate
            {
                get
                {
                    return "confirmLicenseUpdate.php";
                }
            }

            public static string UrlGetLicenseInformationFile
            {
                get
                {
                    return "getLicenseInformationFile.php";
                }
            }

            public static string UrlGetLicenseUpdateAgain
            {
                get
                {
                    return "getLicenseUpdateAgain.php";
                }
            }
        }

        /// <summary>
        /// Immutable result of a server call: the category from DoWebRequest plus a text that is
        /// the exception message after a transport failure and stays empty when a reply body was
        /// read.
        /// </summary>
        public class MessageObject
        {
            private JsonReturnType mJsonResult;
            private string mMessage;

            public JsonReturnType JsonResult
            {
                get { return mJsonResult; }
            }

            public string Message
            {
                get { return mMessage; }
            }

            public MessageObject(JsonReturnType jsonResult, string message)
            {
                mJsonResult = jsonResult;
                mMessage = message;
            }
        }

        /// <summary>
        /// Outcome categories of DoWebRequest. IsServerError counts ServerError, ServerNotFound,
        /// TemporarilyUnreachable and ServerFormatError as failures, while Ok and ClientError let
        /// callers go on parsing; UnknownError is never returned by DoWebRequest and appears only
        /// in log messages.
        /// </summary>
        public enum JsonReturnType
        {
            Ok,
            ClientError,
            TemporarilyUnreachable,
            ServerError,
            ServerNotFound,
            ServerFormatError,
            UnknownError
        }

        /// <summary>
        /// Shared by all container methods; each one checks for null and creates it on first use,
        /// and the class never disposes it.
        /// </summary>
        protected static CodeMeter.Api cmApi;

        /// <summary>
        /// Lese Userdata mit produktcode aus Dongle
        /// </summary>
        /// <param name="cmBoxSerial"></param>
        /// <param name="firmCode"></param>
        /// <param name="licid"></param>
        /// <param name="featureCode"></param>
        /// <returns></returns>
        public static byte[] ReadUserData(string cmBoxSerial, uint firmCode, LicenseIdentifier licid, uint featureCode)
        {
            List<byte[]> productList = new List<byte[]>();// nur für debugging

            // Created lazily; the same instance stays in use for later calls from any method of
            // the class.
            if (cmApi == null)
                cmApi = new CodeMeter.Api();

            // The three-argument overload narrows the access to the given box, firm code, product
            // code and product item reference.
            CodeMeter.CmAccess2 container = CreateCmAccess2(cmBoxSerial, firmCode, licid);

            // A null handle means the access failed. The method then returns null, the same result
            // as an item without user data, so callers cannot tell the two apart.
            CodeMeter.HCMSysEntry cmHandle = cmApi.CmAccess2(0, container);

            if (cmHandle == null)
            {
                string err = cmApi.CmGetLastErrorText();
                return null;
            }

            // With the all-entries option, CmGetInfo returns the item's option entries as an
            // array, and the cast relies on that shape.
            CodeMeter.CmEntryData[] entryData = (CodeMeter.CmEntryData[])cmApi.CmGetInfo(cmHandle, CodeMeter.CmGetInfoOption.ekCmInfoItemEntriesAll);
            string lastErrorText = cmApi.CmGetLastErrorText();

            byte[] threatData = null;
            
            // Nothing is read in this case, so the null from the initialization above is returned
            // after the log entry.
            if (entryData.Length == 0)
            {
                // mache nichts und gebe null zurück - aber Log
                logger.Error(string.Format("ReadUserData() failed: no box entries"));
            }

            if (entryData.Length > 0)
            {
                foreach (CodeMeter.CmEntryData entry in entryData)
                {
                    // Only the low 16 bits of Ctrl select the entry type: a Ctrl of 0x00010200
                    // masks to 0x0200, which is 512 and counts as user data.
                    int type = (int)(entry.Ctrl & 0xffff);
                    
                    switch (type)
                    {
                        case 512: // user data
                            // If more than one user data entry exists, the loop keeps the last one
                            // it sees.
                            threatData = entry.Data;
                            break;
                        case 64: // product code
                            byte[] pcodebytes = entry.Data;
                            // Product code data longer than 29 bytes is cut to 29 before it goes
                            // into the local list; it does not affect the return value.
                            if (pcodebytes.Length > 29)
                                Array.Resize(ref pcodebytes, 29);
                            productList.Add(pcodebytes);
                            break;
                        case 1024: // unicode text
                            {
                            string text = System.Text.Encoding.Unicode.GetString(entry.Data);
                            text = text.Substring(0, (int)entry.DataLen);
                            }
                            break;
                        default:
                            break;
                    }
                }
            }
            else
            {
                logger.Info("ReadUserData(): no Product Item Options found.");            
            }

            // Released before returning; the early return above has no handle to release.
            cmApi.CmRelease(cmHandle);
            return threatData;
        }

        /// <summary>
        /// Ermittle die Ticket-Ids aus dem Dongle
        /// </summary>
        /// <param name="cmBoxSerial"></param>
        /// <returns></returns>
        public static string[] ReadTicketIdentificationsFromDongle(string cmBoxSerial, uint firmCode, uint featureCode)
        {
            List<string> ret = new List<string>();
            // A null result from a failed container access skips the loop and yields an empty
            // array, the same as a container with no product codes.
            List<LicenseIdentifier> licIdList = CMTools.ReadProductCodesFromContainer(cmBoxSerial, firmCode);
            if (licIdList != null)
            {
                foreach (LicenseIdentifier licId in licIdList)
                {
                    // Each product item is opened separately; items without user data, or whose
                    // access fails, return null and are skipped.
                    byte[] userData = ReadUserData(cmBoxSerial, firmCode, licId, featureCode);
                    if (userData != null)
                    {
                        string hex = BitConverter.ToString(userData);
                        string[] hexValuesSplit = hex.Split('-');
                        // The user data bytes are decoded as ASCII, so bytes above 127 become '?'.
                        // NUL characters are then removed and surrounding whitespace trimmed, so
                        // bytes 'T', '1', 0, 0 give "T1".
                        string tikId = ASCIIEncoding.ASCII.GetString(userData);
                        tikId = tikId.Replace("\0", "").Trim();

                        // Several product items carrying the same identification add only one
                        // entry, and the order follows first occurrence.
                        if(!ret.Contains(tikId))
                            ret.Add(tikId);
                    }
                }
            }

            return ret.ToArray();
        }

        /// <summary>
        /// Ermittle die Product-Codes aus dem Behälter(Dongle)
        /// </summary>
        /// <param name="cmBoxSerial"></param>
        /// <returns></returns>
        protected static List<LicenseIdentifier> ReadProductCodesFromContainer(string cmBoxSerial, uint firmCode)
        {
            if (cmApi == null)
                cmApi = new CodeMeter.Api();

            // Create the CmAccess2 structure. Set only those members, which are
            // different from the default values.
            CodeMeter.CmAccess2 container = CreateCmAccess2(cmBoxSerial, firmCode);

            // Access the container with mentioned values.
            CodeMeter.HCMSysEntry cmHandle = cmApi.CmAccess2(0, container);

            // It the access was not successful, output an appropriate message.
            if (cmHandle == null)
            {
                // Returns null only on access failure; every other path returns a list, possibly
                // empty.
                logger.Error(string.Format("ReadProductCodesFromContainer() failed:..."));
                string lastErrorText = cmApi.CmGetLastErrorText();
                return null;
            }

            List<LicenseIdentifier> retValue = new List<LicenseIdentifier>();

            CodeMeter.CmBoxInfo cmBoxInfo = new CodeMeter.CmBoxInfo();
            // The box filter for CmGetBoxContents2 is parsed from the same "mask-serial" string
            // already used for the access structure above.
            cmBoxInfo.BoxMask = BoxMaskFromCmBoxSerial(cmBoxSerial);
            cmBoxInfo.SerialNumber = SerialNumberFromCmBoxSerial(cmBoxSerial);


            // Lists the product codes that the box holds for firmCode.
            CodeMeter.CmBoxEntry2[] boxEntryList = cmApi.CmGetBoxContents2(cmHandle, CodeMeter.CmGetBoxContentsOption.ekCmGetBoxContentsProductCodes, firmCode, cmBoxInfo);

            string lastErrorText2 = cmApi.CmGetLastErrorText();

            // Despite the log wording, the method goes on to return the empty list created above,
            // not null.
            if (boxEntryList.Length == 0)
            {
                // mache nichts und gebe null zurück - aber Log
                logger.Error(string.Format("ReadProductCodesFromContainer() failed: no box entries"));
            }

            if (boxEntryList.Length > 0)
            {
                foreach (CodeMeter.CmBoxEntry2 boxEntry in boxEntryList)
                {
                    // Entries with product code 0 are left out, so the result can be shorter than
                    // boxEntryList.
                    if (boxEntry.ProductCode > 0)
                    {
                        // The product item reference travels with the code, so that ReadUserData
                        // can later open exactly that item.
                        retValue.Add(new LicenseIdentifier(boxEntry.ProductCode, boxEntry.ProductItemRef));
                    }
                }
            }
            else
            {
                logger.Info("ReadProductCodesFromContainer(): no Product Item Options found.");
            }

            // Release this instance of CmAccess2
            cmApi.CmRelease(cmHandle);

            return retValue;
        }

        /// <summary>
        /// Parses each element as a base-16 number and appends the character with that code point,
        /// so {"54","31"} gives "T1". A non-hex element throws FormatException, and a value in the
        /// surrogate range or above 0x10FFFF makes ConvertFromUtf32 throw.
        /// </summary>
        protected static string ConvertHexToASCII(string[] hexValue)
        {
            System.Text.StringBuilder ASCIIStrBuild = new System.Text.StringBuilder();
            foreach (string hex in hexValue)
            {
                int decVales = System.Convert.ToInt32(hex, 16);
                string strValues = char.ConvertFromUtf32(decVales);
                ASCIIStrBuild.Append(strValues);
            }
            return ASCIIStrBuild.ToString();
        }

        /// <summary>
        /// Expects the "mask-serial" form built by ReadSerialsFromConnectedCmBoxes: "3-1234567"
        /// gives 3. Without a '-', IndexOf returns -1 and Substring throws; a mask above 65535
        /// throws OverflowException.
        /// </summary>
        protected static ushort BoxMaskFromCmBoxSerial(string cmBoxSerial)
        {
            string boxMaskStr = cmBoxSerial.Substring(0, cmBoxSerial.IndexOf('-'));
            ushort boxMask = Convert.ToUInt16(boxMaskStr);
            return boxMask;
        }

        /// <summary>
        /// Takes everything after the first '-': "3-1234567" gives 1234567. Without a '-' the whole
        /// string is parsed, and a value above 4294967295 throws OverflowException.
        /// </summary>
        protected static uint SerialNumberFromCmBoxSerial(string cmBoxSerial)
        {
            string serialStr = cmBoxSerial.Substring(cmBoxSerial.IndexOf('-') + 1);
            uint serialNumber = Convert.ToUInt32(serialStr);
            return serialNumber;
        }

        /// <summary>
        /// Schreibe Userdata mit Produktcode in Dongle mit Codemeter
        /// </summary>
        /// <param name="cmBoxSerial"></param>
        /// <param name="firmCode"></param>
        /// <param name="licid"></param>
        /// <param name="featureCode"></param>
        /// <param name="coli"></param>
        /// <param name="userData"></param>
        public static void WriteUserData(string cmBoxSerial, uint firmCode, LicenseIdentifier licid, uint featureCode, string coli, byte[] userData)
        {
            if (cmApi == null)
                cmApi = new CodeMeter.Api();

            CodeMeter.CmCreatePioText newEntryData = new CodeMeter.CmCreatePioText();

            CodeMeter.CmCreatePioUserData          newUserData          = new CodeMeter.CmCreatePioUserData();
            CodeMeter.CmCreatePioProtectedData     newProtectedData     = new CodeMeter.CmCreatePioProtectedData();
            CodeMeter.CmCreatePioExtendedProtectedData newEProtectedData = new CodeMeter.CmCreatePioExtendedProtectedData();
            CodeMeter.CmCreatePioSecretData        newSecretData        = new CodeMeter.CmCreatePioSecretData();
            CodeMeter.CmCreatePioHiddenData        newHiddenData        = new CodeMeter.CmCreatePioHiddenData();

            // updatePItem and newItem are filled further down and become the input of
            // CmCreateSequence.
            CodeMeter.CmProgramUpdateProductItem           updatePItem    = new CodeMeter.CmProgramUpdateProductItem();
            CodeMeter.CmCreateItem                         newItem        = new CodeMeter.CmCreateItem();

            CodeMeter.CmAccess2 container = CreateCmAccess2(cmBoxSerial, firmCode, licid);

            // Unlike the reading methods, this access also carries the feature code.
            container.FeatureCode = featureCode;

            CodeMeter.HCMSysEntry cmHandle = cmApi.CmAccess2(0, container);
           
            // Nothing has been written when the access fails, so returning here leaves the
            // container untouched.
            if (cmHandle == null)
            {
                logger.Error("WriteUserData(): {0}", cmApi.CmGetLastErrorText());
                return;
            }

            // The box info is copied into newItem.BoxInfoUser for the update sequence.
            CodeMeter.CmBoxInfo cmboxInfo = (CodeMeter.CmBoxInfo)cmApi.CmGetInfo(cmHandle, CodeMeter.CmGetInfoOption.ekCmInfoBox);
            CodeMeter.CmBoxEntry cmboxEntry = (CodeMeter.CmBoxEntry)cmApi.CmGetInfo(cmHandle, CodeMeter.CmGetInfoOption.ekCmInfoBoxEntryCache);
            
            // The cached item info supplies the firm item reference, item type and update counter
            // that the options and the sequence need.
            CodeMeter.CmInternalEntryInfo[] internalEntryInfoList = (CodeMeter.CmInternalEntryInfo[])cmApi.CmGetInfo(cmHandle, CodeMeter.CmGetInfoOption.ekCmInfoItemInfoCache);
            // Execution continues after this log entry; for an empty list, the indexing of element
            // 0 further down then throws IndexOutOfRangeException.
            if (internalEntryInfoList.Length == 0)
            {
                logger.Error("WriteUserData(): {0}", cmApi.CmGetLastErrorText());
            
            }

            CodeMeter.CmEntryData[] entryData = (CodeMeter.CmEntryData[])cmApi.CmGetInfo(cmHandle, CodeMeter.CmGetInfoOption.ekCmInfoItemEntriesAll);

            // Only logs the outcome of the entries query; the method continues either way.
            if (cmApi.CmGetLastErrorCode() != CodeMeter.ErrorCodes.ekCmErrSuccess)
            {
                logger.Error("WriteUserData(): {0}",cmApi.CmGetLastErrorText());
            }

            // Linear search for the cached item whose ProductItemReference equals the requested
            // one: with cached references 5, 9 and 12 and a requested 9, the loop stops at index
            // 1.
            uint targetIndex = 0;
            for (; (targetIndex < internalEntryInfoList.Length); targetIndex++)
            {
                if (internalEntryInfoList[targetIndex].ProductItemReference == licid.ProductItemReference)
                    break;
            }

            // No match, for example a requested 7 or a null reference in licid, leaves targetIndex
            // equal to the length, so the first cached item is used instead.
            if (targetIndex >= internalEntryInfoList.Length)
                targetIndex = 0;
                        
            // ------------------------------------

            CodeMeter.CmCreatePioProductCode newEntryPcode = new CodeMeter.CmCreatePioProductCode();
            newEntryPcode.TvbCtrl = 0;
            // The firm item reference comes from the matched cache entry, while the product item
            // reference and product code come from licid.
            newEntryPcode.FirmItemReference = internalEntryInfoList[targetIndex].FirmItemReference;
            newEntryPcode.ProductItemReference = licid.ProductItemReference;
            newEntryPcode.ProductCode = (uint)licid.ProductCode;
            
            
            CodeMeter.CmCreatePioUserData newEntryUserData = new CodeMeter.CmCreatePioUserData();
            newEntryUserData.Data = userData;
            // DataLen is a ushort, so a userData of 65536 bytes would be stored with length 0; a
            // null userData throws here, before anything is programmed.
            newEntryUserData.DataLen = (ushort)userData.Length;


            bool success = false;


            // Both option calls combine ekCmCpioOverwrite with the create flag for their entry
            // kind. A failure is only logged, and the following steps still run.
            success = cmApi.CmCreateProductItemOption(cmHandle, CodeMeter.CmCreateProductItemOptionOption.ekCmCpioOverwrite | CodeMeter.CmCreateProductItemOptionOption.ekCmCreateProductCode,    newEntryPcode);

            if (!success)
            {
                logger.Error("WriteUserData(): {0}", cmApi.CmGetLastErrorText());
            }

            success = cmApi.CmCreateProductItemOption(cmHandle, CodeMeter.CmCreateProductItemOptionOption.ekCmCpioOverwrite | CodeMeter.CmCreateProductItemOptionOption.ekCmCreateUserData,     newEntryUserData);            

            if (!success)
            {
                logger.Error("WriteUserData(): {0}", cmApi.CmGetLastErrorText());
            }
            
            // The item to update is taken from the first cache entry, while FirmUpdateCounter
            // below comes from targetIndex; both refer to the same item only when targetIndex is
            // 0.
            updatePItem.FirmItemReference = internalEntryInfoList[0].FirmItemReference; 
            updatePItem.ProductItemReference = internalEntryInfoList[0].ProductItemReference;

            
            newItem.FirmCode = firmCode;
            newItem.FirmItemType = internalEntryInfoList[0].FirmItemType;            
            // The update counter of the matched item goes into newItem, from which
            // CmCreateSequence builds the byte sequence for CmProgram.
            newItem.FirmUpdateCounter = internalEntryInfoList[targetIndex].FirmUpdateCounter;
            newItem.BoxInfoUser = cmboxInfo;
            newItem.ProductCode = (uint)licid.ProductCode;
            

            // ------------------------------------
            byte[] updateSequence = cmApi.CmCreateSequence(cmHandle, CodeMeter.GlobalProgrammingOption.ekCmEntryProgramCreateUpdateItemSameType, ref newItem, updatePItem);

            // ------------------------------------
            
            success = cmApi.CmProgram(cmHandle, CodeMeter.GlobalProgrammingOption.ekCmEntryProgramCreateUpdateItemSameType, updateSequence);

            // CmProgram applies that sequence with the same
            // ekCmEntryProgramCreateUpdateItemSameType option it was created with; a failure is
            // logged with the API error text, and the handle is still released below.
            if (!success)
            {
                string errorText = cmApi.CmGetLastErrorText();
                logger.Error(string.Format("WriteUserData(): CmProgram ist fehlgeschlagen. UserData konnte nicht geschrieben werden. ErrorText = {0}", errorText));
            }

            cmApi.CmRelease(cmHandle);

            logger.Info("WriteUserData(): UserData for Entry{0}:{1} written successfully", firmCode, licid.ProductCode);
        }

        /// <summary>
        /// Ermittle Serienbezeichnung aus allen angsteckten Dongles
        /// </summary>
        /// <returns></returns>
        public static string[] ReadSerialsFromConnectedCmBoxes()
        {
            if (cmApi == null)
                cmApi = new CodeMeter.Api();

            // Create the CmAccess2 structure. Set only those members, which are
            // different from the default values.
            CodeMeter.CmAccess2 container = new CodeMeter.CmAccess2();
            // Only the mask flag is set, with no box or firm code, so this access is not bound to
            // one container.
            container.Ctrl = CodeMeter.CmAccess.Option.ekCmAccessMask;

            // Access the container with mentioned values.
            CodeMeter.HCMSysEntry cmHandle = cmApi.CmAccess2(0, container);

            if (cmHandle == null)
            {
                logger.Error(string.Format("ReadSerialsFromConnectedCmBoxes() failed:..."));
            }

            // Asks for boxes reachable both locally and over the network.
            CodeMeter.CmBoxInfo[] boxInfoList = (CodeMeter.CmBoxInfo[])cmApi.CmGetBoxes(cmHandle, CodeMeter.CmGetBoxesOption.ekCmGetBoxesLocalAndRemote);


            List<string> retVal = new List<string>();
            // A null or empty box list yields an empty array.
            if ((boxInfoList != null) && (boxInfoList.Length > 0))
            {
                foreach (CodeMeter.CmBoxInfo boxInfo in boxInfoList)
                {
                    // Produces the "mask-serial" form that BoxMaskFromCmBoxSerial and
                    // SerialNumberFromCmBoxSerial split again: mask 3 and serial 1234567 give
                    // "3-1234567".
                    retVal.Add(boxInfo.BoxMask + "-" + boxInfo.SerialNumber);
                }
            }

            return retVal.ToArray();
        }

        /// <summary>
        /// Opens the box restricted to firmCode, asks CodeMeter for the remote context text of that
        /// single firm code, and releases the handle before returning the text.
        /// </summary>
        public static string GetContextBuffer(string cmBoxSerial, uint firmCode)
        {
            if (cmApi == null)
                cmApi = new CodeMeter.Api();

            CodeMeter.CmAccess2 container = CreateCmAccess2(cmBoxSerial, firmCode);
            CodeMeter.HCMSysEntry cmHandle = cmApi.CmAccess2(CodeMeter.CmAccessOption.ekCmAccessDefault, container);

            // CmGetRemoteContextBuffer takes a list of firm codes; only the requested one is
            // passed.
            uint[] firmCodeList = new uint[1] { firmCode };
            string ctx = "";
            // The context text comes back through the out parameter and is returned unchanged.
            cmApi.CmGetRemoteContextBuffer(cmHandle, CodeMeter.CmGetContextFileOption.ekCmGetContextFileAppend, firmCodeList, out ctx);

            cmApi.CmRelease(cmHandle);

            return ctx;
        }

        /// <summary>
        /// Same steps as GetContextBuffer, except that the access uses only the box serial, so
        /// firmCode appears only in the firm code list of the context request.
        /// </summary>
        public static string GetNewContextBuffer(string cmBoxSerial, uint firmCode)
        {
            if (cmApi == null)
                cmApi = new CodeMeter.Api();

            CodeMeter.CmAccess2 container = CreateCmAccess2(cmBoxSerial);
            CodeMeter.HCMSysEntry cmHandle = cmApi.CmAccess2(CodeMeter.CmAccessOption.ekCmAccessDefault, container);

            uint[] firmCodeList = new uint[1] { firmCode };
            string ctx = "";
            cmApi.CmGetRemoteContextBuffer(cmHandle, CodeMeter.CmGetContextFileOption.ekCmGetContextFileAppend, firmCodeList, out ctx);

            cmApi.CmRelease(cmHandle);

            return ctx;
        }

        /// <summary>
        /// Reads the context before showing the dialog, then writes it to the chosen path; a
        /// cancelled dialog returns null and discards the context text. As with any WinForms
        /// dialog, ShowDialog has to run on an STA thread.
        /// </summary>
        public static FileInfo GetContextFile(string cmBoxSerial, uint firmCode)
        {
            string ctx = GetContextBuffer(cmBoxSerial, firmCode);

            SaveFileDialog fileDlg = new SaveFileDialog();
            fileDlg.Title = "Save file as...";
            // The box serial is offered as the file name, and the single filter supplies the
            // extension when the user types none.
            fileDlg.FileName = cmBoxSerial;
            fileDlg.Filter = "Context files (*.WibuCmRaC)|*.WibuCmRaC";
            fileDlg.RestoreDirectory = true;
            if (fileDlg.ShowDialog() == DialogResult.OK)
            {
                // WriteAllText replaces an existing file and writes UTF-8 without a byte order
                // mark.
                File.WriteAllText(fileDlg.FileName, ctx);
                return new FileInfo(fileDlg.FileName);
            }

            return null;
        }

        public static string ImportUpdateFile(FileInfo updateFile, string[] ticketIdentifications, string comment, uint firmCode)
        {
            //Just for debugging
            string update = File.ReadAllText(updateFile.FullName);
            // serials[1] requires ReadSerialsFromConnectedCmBoxes to report at least two boxes;
            // with fewer, IndexOutOfRangeException is thrown before anything is written.
            string[] serials = ReadSerialsFromConnectedCmBoxes();
            ActivateLicense(serials[1], firmCode, update);

            // Read after ActivateLicense, so that it reflects the container state after the
            // update.
            string newContextFileBuffer = GetContextBuffer(serials[1], firmCode);

            return newContextFileBuffer;
        }

        public static void ActivateLicense(string cmBoxSerial, uint firmCode, string updateContext)
        {
            if (cmApi == null)
                cmApi = new CodeMeter.Api();

            // The access is restricted to the box and firm code, and the update buffer is written
            // through this handle.
            CodeMeter.CmAccess2 container = CreateCmAccess2(cmBoxSerial, firmCode);
            CodeMeter.HCMSysEntry cmHandle = cmApi.CmAccess2(CodeMeter.CmAccessOption.ekCmAccessDefault, container);

            ASCIIEncoding encoding = new ASCIIEncoding();
            // The update text is sent as ASCII bytes, so any non-ASCII character becomes '?'.
            byte[] bufferData = encoding.GetBytes(updateContext);
            bool success = cmApi.CmSetRemoteUpdateBuffer(cmHandle, bufferData);

            // The handle is released before the result is evaluated, so the error text below is
            // read after CmRelease.
            cmApi.CmRelease(cmHandle);

            // A failed write is only logged; the method returns normally and gives callers no
            // indication of it.
            if (!success)
            {
                logger.Error("ActivateLicense(): {0}", cmApi.CmGetLastErrorText());
            }
        }

        public static List<UserLicenseInformation> ListLicenses(string cmBoxSerial, uint firmCode)
        {
            if (cmApi == null)
                cmApi = new CodeMeter.Api();

            // Create the CmAccess2 structure. Set only those members, which are
            // different from the default values.
            CodeMeter.CmAccess2 container = CreateCmAccess2(cmBoxSerial, firmCode);
            // Access the container with mentioned values.
            CodeMeter.HCMSysEntry cmHandle = cmApi.CmAccess2(0, container);
            // Returns null when the box cannot be opened, and an empty list when it has no
            // accessible items.
            if (cmHandle == null)
            {
                string errmsg = cmApi.CmGetLastErrorText();
                return null;
            }

            List<UserLicenseInformation> retValue = new List<UserLicenseInformation>();

            CodeMeter.CmBoxInfo cmBoxInfo = new CodeMeter.CmBoxInfo();
            cmBoxInfo.BoxMask = BoxMaskFromCmBoxSerial(cmBoxSerial);
            cmBoxInfo.SerialNumber = SerialNumberFromCmBoxSerial(cmBoxSerial);


            // Lists the product items of firmCode on the box; each entry already carries the times
            // and counters copied below.
            CodeMeter.CmBoxEntry2[] boxEntryList = cmApi.CmGetBoxContents2(cmHandle, CodeMeter.CmGetBoxContentsOption.ekCmGetBoxContentsProductItems, firmCode, cmBoxInfo);

            // A second access per item reads that item's option entries; items whose access
            // returns null are left out of the result.
            foreach (CodeMeter.CmBoxEntry2 boxEntry in boxEntryList)
            {
                CodeMeter.CmAccess2 c = CreateCmAccess2(cmBoxSerial, firmCode);
                c.ProductCode = boxEntry.ProductCode;
                c.ProductItemReference = boxEntry.ProductItemRef;
                CodeMeter.HCMSysEntry cmHandle2 = cmApi.CmAccess2(0, c);
                if (cmHandle2 != null)
                {
                    UserLicenseInformation ulf = new UserLicenseInformation();
                    // CmTime values are converted with GetDateTime; the other fields are copied as
                    // they are.
                    ulf.ActivationTime = boxEntry.ActivationTime.GetDateTime();
                    ulf.ExpirationTime = boxEntry.ExpirationTime.GetDateTime();
                    ulf.LicenseID = new LicenseIdentifier(boxEntry.ProductCode, boxEntry.ProductItemRef);
                    ulf.UnitCounter = boxEntry.UnitCounter;
                    ulf.FeatureMap = boxEntry.FeatureMap;
                    ulf.MaintenancePeriodStart = boxEntry.MaintenancePeriodStart.GetDateTime();
                    ulf.MaintenancePeriodEnd = boxEntry.MaintenancePeriodEnd.GetDateTime();
                    ulf.LicenseQuantity = boxEntry.LicenseQuantity;


                    // The option entries of this item become EntryData records in ulf.Data.
                    CodeMeter.CmEntryData[] entryData = (CodeMeter.CmEntryData[])cmApi.CmGetInfo(cmHandle2, CodeMeter.CmGetInfoOption.ekCmInfoItemEntriesAll);
                    foreach (CodeMeter.CmEntryData entry in entryData)
                    {
                        string entryText = string.Empty;

                        // Here Ctrl is compared as a whole with 1024, unlike ReadUserData, which
                        // masks to the low 16 bits. A Ctrl of 1024 is decoded as UTF-16, any other
                        // value as ASCII.
                        if (entry.Ctrl == 1024) // unicode text
                            entryText = Encoding.Unicode.GetString(entry.Data);
                        else
                            entryText = Encoding.ASCII.GetString(entry.Data);
                        //cleaning the string null characters
                        entryText = entryText.Replace("\0","");
                        // The raw Ctrl value is stored with the text, so callers can tell entry
                        // kinds apart.
                        ulf.Data.Add(new EntryData(entry.Ctrl, entryText));
                    }
                    retValue.Add(ulf);
                }
                cmApi.CmRelease(cmHandle2);
                string lcmApiErrText = cmApi.CmGetLastErrorText();

            }


            // The outer handle is released only after all per-item handles.
            cmApi.CmRelease(cmHandle);
            return retValue;
        }

        /// <summary>
        /// The three overloads build on each other: the serial-only version sets the flags and the
        /// box, the firm-code version adds FirmCode, and this one adds ProductCode and
        /// ProductItemReference. "3-1234567" with firm code 10 and license (5, 9) yields box
        /// 3/1234567, firm 10, product 5 and item 9.
        /// </summary>
        protected static CodeMeter.CmAccess2 CreateCmAccess2(string cmBoxSerial, uint firmCode, LicenseIdentifier licid)
        {
            CodeMeter.CmAccess2 retVal = CreateCmAccess2(cmBoxSerial, firmCode);

            retVal.ProductCode = licid.ProductCode;
            retVal.ProductItemReference = licid.ProductItemReference;

            return retVal;
        }

        protected static CodeMeter.CmAccess2 CreateCmAccess2(string cmBoxSerial, uint firmCode)
        {
            CodeMeter.CmAccess2 retVal = CreateCmAccess2(cmBoxSerial);
            retVal.FirmCode = firmCode;
            return retVal;
        }

        protected static CodeMeter.CmAccess2 CreateCmAccess2(string cmBoxSerial)
        {
            CodeMeter.CmAccess2 retVal = new CodeMeter.CmAccess2();
            // Both flags are set in every structure these overloads produce, even when no product
            // item reference is filled in later.
            retVal.Ctrl = CodeMeter.CmAccess.Option.ekCmAccessMask |
                CodeMeter.CmAccess.Option.ekCmAccessIsProductItemPointer;
            // A malformed serial raises its exception from the two helper methods here, before any
            // CodeMeter call is made.
            retVal.BoxMask = BoxMaskFromCmBoxSerial(cmBoxSerial);
            retVal.SerialNumber = SerialNumberFromCmBoxSerial(cmBoxSerial);
            return retVal;
        }

        /// <summary>
        /// Returns nothing and only logs: it lists the firm items of the box, opens each with the
        /// given product code, and logs the expiration time of matching items along with timings.
        /// </summary>
        public static void AccessWithProductItemReference(string cmBoxSerial, uint firmCode, uint productCode)
        {
            Stopwatch sw = Stopwatch.StartNew();

            if (cmApi == null)
                cmApi = new CodeMeter.Api();

            // Create the CmAccess2 structure. Set only those members, which are
            // different from the default values.
            CodeMeter.CmAccess2 container = new CodeMeter.CmAccess2();
            // Starts from the structure's default Ctrl and adds two flags; neither box nor firm
            // code is set in this access.
            container.Ctrl = container.Ctrl | CodeMeter.CmAccess.Option.ekCmAccessIsProductItemPointer;
            container.Ctrl = container.Ctrl | CodeMeter.CmAccess.Option.ekCmAccessBoxListRemote;

            // Access the container with mentioned values.
            CodeMeter.HCMSysEntry cmHandle = cmApi.CmAccess2(0, container);

            // The box is selected through this filter of CmGetBoxContents2 instead of through the
            // access structure.
            CodeMeter.CmBoxInfo cmBoxInfo = new CodeMeter.CmBoxInfo();
            cmBoxInfo.BoxMask = BoxMaskFromCmBoxSerial(cmBoxSerial);
            cmBoxInfo.SerialNumber = SerialNumberFromCmBoxSerial(cmBoxSerial);

            Stopwatch sw2 = Stopwatch.StartNew();

            // Timed on its own, so its share of the total duration in the final log line can be
            // seen.
            CodeMeter.CmBoxEntry2[] boxEntryList = cmApi.CmGetBoxContents2(cmHandle, CodeMeter.CmGetBoxContentsOption.ekCmGetBoxContentsFirmItems, firmCode, cmBoxInfo);

            sw2.Stop();
            logger.Info(string.Format("AccessWithProductItemReference(): Duration CmGetBoxContents2 = {0}", sw2.Elapsed.ToString()));

            foreach (CodeMeter.CmBoxEntry2 boxEntry in boxEntryList)
            {
                // Each item is opened with the requested productCode rather than the entry's own
                // code; items whose access fails are skipped without logging.
                CodeMeter.CmAccess2 c = CreateCmAccess2(cmBoxSerial, firmCode);
                c.ProductCode = productCode;
                c.ProductItemReference = boxEntry.ProductItemRef;
                CodeMeter.HCMSysEntry cmHandle2 = cmApi.CmAccess2(0, c);
                if (cmHandle2 != null)
                {
                    // Re-reads the product item through the new handle; only items matching both
                    // firm code and product code are logged.
                    CodeMeter.CmBoxEntry2 pItemOption = (CodeMeter.CmBoxEntry2)cmApi.CmGetInfo(cmHandle2, CodeMeter.CmGetInfoOption.ekCmInfoProductItem);

                    if (pItemOption.FirmCode == firmCode && pItemOption.ProductCode == productCode)
                    {
                        CodeMeter.CmTime expireTime = pItemOption.ExpirationTime;

                        logger.Info(string.Format("{0}:{1}:{2}:{3} ExpirationTime = {4}", firmCode, pItemOption.ProductCode, pItemOption.FeatureMap, pItemOption.ProductItemRef, expireTime.GetDateTime().ToString()));
                    }
                }
            }

            sw.Stop();
            // The total includes the CmGetBoxContents2 time logged above.
            logger.Info(string.Format("AccessWithProductItemReference(): Duration = {0}", sw.Elapsed.ToString()));
        }

        /// <summary>
        /// Anfordern an lizenseneinspielung über Webserver am Dongle
        /// </summary>
        /// <param name="ticketIdentification"></param>
        /// <param name="firmCode"></param>
        /// <param name="contextContent"></param>
        /// <returns></returns>
        public static string GetLicenses(string ticketIdentification, long firmCode, string contextContent, out MessageObject messObj)
        {
            // The ticket query sets messObj first; if it selects no ids, that result is what the
            // caller sees.
            long[] ticketLicenses = GetTicketLicenseIds(ticketIdentification, out messObj);
            string updateContext = string.Empty;

            // A failed ticket query (null) and a ticket with no selectable ids both end in
            // string.Empty without a second request.
            if (ticketLicenses != null && ticketLicenses.Length > 0)
            {
                string url = UrlServer + URLPaths.UrlGetLicenses;
                string strTicketLicenseIds = CreateTicketLicenseIdsParameter(ticketLicenses);
                // DateTime.Now.ToString() follows the current culture, so the comment sent to the
                // server varies with machine settings.
                string comment = DateTime.Now.ToString() + ": GetLicenses for TicketIdentification: " + ticketIdentification;

                // The format indices are not in text order, since {4} comes before {2}. A finished
                // query reads
                // id=T1&firmcode=10&comment=...&context=...&ticketlicenseids=11%3B12&lang=en,
                // because Uri.EscapeDataString turns ';' into %3B.
                string query = string.Format("id={0}&firmcode={1}&comment={4}&context={2}&ticketlicenseids={3}&lang=en", EncodeQueryValue(ticketIdentification), firmCode, EncodeQueryValue(contextContent), EncodeQueryValue(strTicketLicenseIds), EncodeQueryValue(comment));
                string response, message;
                JsonReturnType webRequestResult = DoWebRequest(url, query, out response, out message);

                // Replaces the ticket query result, so messObj now describes the license request.
                messObj = new MessageObject(webRequestResult, message);

                // A server-side failure returns null here, unlike the string.Empty of the other
                // failure paths; ClientError falls through to parsing.
                if (IsServerError(messObj))
                {
                    logger.Error("GetLicenses(): {0} - {1}", webRequestResult.ToString(), message);
                    return null;
                }

                try
                {
                    JsonGetLicenses jsonc = Newtonsoft.Json.JsonConvert.DeserializeObject<JsonGetLicenses>(response);

                    // A missing Result throws inside the try, which ends as a logged error with
                    // string.Empty returned.
                    updateContext = jsonc.Result.UpdateContext;
                }
                catch
                {
                    logger.Error("GetLicenses(): {0}", JsonReturnType.UnknownError);
                }
            }
            return updateContext;
        }

        /// <summary>
        /// Anfordern aller noch nicht eingespielten Lizenzen vom ausgewählten Dongle
        /// </summary>
        /// <param name="ticketIdentification"></param>
        /// <param name="firmCode"></param>
        /// <param name="contextContent"></param>
        /// <returns></returns>
        public static string GetLicensesForUpdate(string ticketIdentification, long firmCode, string contextContent, out MessageObject messObj)
        {
            // Selects only ticket licenses that have no activation entry at all.
            long[] ticketLicenses = GetTicketLicenseIdsForUpdate(ticketIdentification, out messObj);
            string updateContext = string.Empty;

            if (ticketLicenses != null && ticketLicenses.Length > 0)
            {
                // Posts to the same script as GetLicenses; the id selection and the null checks
                // below are what differ.
                string url = UrlServer + URLPaths.UrlGetLicenses;
                string strTicketLicenseIds = CreateTicketLicenseIdsParameter(ticketLicenses);
                string comment = DateTime.Now.ToString() + ": GetLicenses for TicketIdentification: " + ticketIdentification;

                string query = string.Format("id={0}&firmcode={1}&comment={4}&context={2}&ticketlicenseids={3}&lang=en", EncodeQueryValue(ticketIdentification), firmCode, EncodeQueryValue(contextContent), EncodeQueryValue(strTicketLicenseIds), EncodeQueryValue(comment));
                string response, message;
                JsonReturnType webRequestResult = DoWebRequest(url, query, out response, out message);

                messObj = new MessageObject(webRequestResult, message);

                if (IsServerError(messObj))
                {
                    logger.Error("GetLicensesForUpdate(): {0} - {1}", webRequestResult.ToString(), message);
                    return null;
                }

                try
                {
                    JsonGetLicenses jsonc = Newtonsoft.Json.JsonConvert.DeserializeObject<JsonGetLicenses>(response);

                    // The explicit checks turn a null object or a missing Result into string.Empty
                    // without going through the catch.
                    if (jsonc != null && jsonc.Result != null)
                    {
                        updateContext = jsonc.Result.UpdateContext;
                    }
                }
                catch
                {
                    logger.Error("GetLicensesForUpdate(): {0}", JsonReturnType.UnknownError);
                }
            }
            return updateContext;
        }

        /// <summary>
        /// Anfordern an "zu aktivierende" Lizenzen über Webserver am Dongle
        /// </summary>
        /// <param name="ticketIdentification"></param>
        /// <param name="firmCode"></param>
        /// <param name="contextContent"></param>
        /// <returns></returns>
        public static string GetLicensesForActivation(string ticketIdentification, long firmCode, string contextContent, out MessageObject messObj)
        {
            // Selects activatable ticket licenses, one per item and coli pair.
            long[] ticketLicenses = GetTicketLicenseIdsForActivation(ticketIdentification, out messObj);
            string updateContext = string.Empty;

            if (ticketLicenses != null && ticketLicenses.Length > 0)
            {
                string url = UrlServer + URLPaths.UrlGetLicenses;
                string strTicketLicenseIds = CreateTicketLicenseIdsParameter(ticketLicenses);
                string comment = DateTime.Now.ToString() + ": GetLicenses for TicketIdentification: " + ticketIdentification;

                string query = string.Format("id={0}&firmcode={1}&comment={4}&context={2}&ticketlicenseids={3}&lang=en", EncodeQueryValue(ticketIdentification), firmCode, EncodeQueryValue(contextContent), EncodeQueryValue(strTicketLicenseIds), EncodeQueryValue(comment));
                string response, message;
                JsonReturnType webRequestResult = DoWebRequest(url, query, out response, out message);

                messObj = new MessageObject(webRequestResult, message);

                if (IsServerError(messObj))
                {
                    logger.Error("GetLicensesForActivation(): {0} - {1}", webRequestResult.ToString(), message);
                    return null;
                }

                try
                {
                    JsonGetLicenses jsonc = Newtonsoft.Json.JsonConvert.DeserializeObject<JsonGetLicenses>(response);

                    // As in GetLicenses, a null Result is caught and logged, leaving string.Empty.
                    updateContext = jsonc.Result.UpdateContext;
                }
                catch
                {
                    logger.Error("GetLicensesForActivation(): {0}", JsonReturnType.UnknownError);
                }
            }
            return updateContext;
        }

        /// <summary>
        /// Joins the ids with ';' and drops the trailing separator: {11, 12, 13} gives "11;12;13",
        /// one id gives "11", and an empty array gives "" because nothing is appended.
        /// </summary>
        protected static string CreateTicketLicenseIdsParameter(long[] ticketLicenseIds)
        {
            StringBuilder sb = new StringBuilder();

            foreach (var dStr in ticketLicenseIds)
            {
                sb.Append(dStr);
                sb.Append(";");
            }

            string strTicketLicenseIds = "";
            if (sb.Length > 0)
                strTicketLicenseIds = sb.Remove(sb.Length - 1, 1).ToString();

            return strTicketLicenseIds;
        }

        private static string EncodeQueryValue(string value)
        {
            // Null and empty values both become an empty parameter value, so "id=" is sent with
            // nothing after it.
            if (string.IsNullOrEmpty(value))
                return string.Empty;

            // Uri.EscapeDataString has a length limit, so long values are encoded in parts
            const int partLength = 32000;
            StringBuilder sb = new StringBuilder();
            int pos = 0;
            while (pos < value.Length)
            {
                // Cuts the value into parts of at most 32000 characters, so a 70000-character
                // value is escaped as 32000, 32000 and 6000.
                int len = Math.Min(partLength, value.Length - pos);
                // A part that would end on a high surrogate while text remains is shortened by
                // one, so the surrogate pair is escaped together, because Uri.EscapeDataString
                // cannot encode a lone surrogate. A high surrogate at index 31999 makes the first
                // part 31999 characters long, and the next part starts with the full pair.
                if (pos + len < value.Length && char.IsHighSurrogate(value[pos + len - 1]))
                    len--;
                sb.Append(Uri.EscapeDataString(value.Substring(pos, len)));
                pos += len;
            }
            return sb.ToString();
        }

        public static JsonGetTicketInformationResult GetTicketInformation(string ticketIdentification, out MessageObject messObj)
        {
            // Posts only the ticket id. ClientError replies are still parsed, so a result can come
            // back together with a client error category.
            string url = UrlServer + URLPaths.UrlGetTicketInformationPIO;
            string query = string.Format("id={0}&lang=en", EncodeQueryValue(ticketIdentification));
            string response, message;
            JsonReturnType webRequestResult = DoWebRequest(url, query, out response, out message);

            messObj = new MessageObject(webRequestResult, message);

            if (IsServerError(messObj))
            {
                logger.Error("GetTicketInformation(): {0} - {1}", webRequestResult.ToString(), message);
                return null;
            }

            JsonGetTicketInformationResult result = null;
            try
            {
                JsonGetTicketInformation jsonc = Newtonsoft.Json.JsonConvert.DeserializeObject<JsonGetTicketInformation>(response);
                // A body that is not parsable JSON, or that yields a null object, is caught and
                // logged, and null is returned.
                result = jsonc.Result;
            }
            catch
            {
                logger.Error("GetTicketInformation(): {0}", JsonReturnType.UnknownError);
            }
            return result;
        }

        /// <summary>
        /// Returns a list in every case, empty when GetTicketInformation gives null.
        /// </summary>
        public static List<uint> ReadProductCodesFromTicket(string ticketIdentification, out MessageObject messObj)
        {
            List<uint> licIdList = new List<uint>();

            JsonGetTicketInformationResult tickInf = GetTicketInformation(ticketIdentification, out messObj);
            if (tickInf == null)
                return licIdList;
            JsonTicketLicense[] tikLicList = tickInf.TicketLicense;

            foreach (JsonTicketLicense tikLic in tikLicList)
            {
                // ProductCode arrives as text; uint.Parse throws for non-numeric or negative
                // values, and a null TicketLicense array throws in the foreach, neither caught
                // here.
                licIdList.Add(uint.Parse(tikLic.ProductCode));
            }

            return licIdList;
        }

        protected static long[] GetTicketLicenseIds(string ticketIdentification, out MessageObject messObj)
        {
            // Posts the ticket id, then keeps every ticket license except those whose first
            // activation record is a closed activation.
            string url = UrlServer + URLPaths.UrlGetTicketInformationPIO;
            string query = string.Format("id={0}&lang=en", EncodeQueryValue(ticketIdentification));
            string response, message;
            JsonReturnType webRequestResult = DoWebRequest(url, query, out response, out message);

            messObj = new MessageObject(webRequestResult, message);

            if (IsServerError(messObj))
            {
                logger.Error("GetTicketLicenseIds(): {0} - {1}", webRequestResult.ToString(), message);
                return null;
            }

            List<long> result = new List<long>();

            Dictionary<string, long> temp = new Dictionary<string, long>();

            try
            {
                JsonGetTicketInformation jsonc = Newtonsoft.Json.JsonConvert.DeserializeObject<JsonGetTicketInformation>(response);
                JsonGetTicketInformationResult jsonr = jsonc.Result;
                JsonTicketLicense[] ticketLicenses = jsonr.TicketLicense;
                Dictionary<string, JsonTicketLicense> tlDict = new Dictionary<string, JsonTicketLicense>();
                Dictionary<string, JsonTicketLicense> onlyActivatedTickLics = new Dictionary<string, JsonTicketLicense>();

                foreach (JsonTicketLicense tcense in ticketLicenses)
                {
                    // The key is Coli, or ItemIdentification when Coli is empty. A duplicate key
                    // makes Dictionary.Add throw, and because result is filled only after the
                    // loops, the catch then leaves an empty array.
                    string key = tcense.Coli;
                    if (String.IsNullOrEmpty(key))
                        key = tcense.ItemIdentification;

                    tlDict.Add(key, tcense); 
                }

                foreach (KeyValuePair<string, JsonTicketLicense> entry in tlDict)
                {
                    // create copy
                    onlyActivatedTickLics.Add(entry.Key, entry.Value);

                    // remove closed activated Ticketlicenses 
                    JsonActivation[] aktivierungen = entry.Value.Activation;                    
                    // Only the first activation record counts: status "closed" with kind
                    // "Activation" drops the license, while "open", a different kind, or an empty
                    // array keeps it. A null Activation array throws and also ends in an empty
                    // result.
                    if (entry.Value.Activation.Length > 0 && aktivierungen[0].ActivationStatus.Equals("closed") && aktivierungen[0].Kind.Equals("Activation"))
                    {
                        onlyActivatedTickLics.Remove(entry.Key);
                    }
                }

                foreach (KeyValuePair<string, JsonTicketLicense> entry in onlyActivatedTickLics)
                {
                    // Ids are returned in the dictionary's enumeration order.
                    result.Add(entry.Value.TicketLicenseId);
                }
            }
            catch (Exception e)
            {
                logger.Error("GetTicketLicenseIds(): {0} - {1}", JsonReturnType.UnknownError, e.Message);
            }

            return result.ToArray();
        }

        protected static long[] GetTicketLicenseIdsForUpdate(string ticketIdentification, out MessageObject messObj)
        {
            // Same request and keying as GetTicketLicenseIds, but the filter below keeps only
            // ticket licenses with no activation record.
            string url = UrlServer + URLPaths.UrlGetTicketInformationPIO;
            string query = string.Format("id={0}&lang=en", EncodeQueryValue(ticketIdentification));
            string response, message;
            JsonReturnType webRequestResult = DoWebRequest(url, query, out response, out message);

            messObj = new MessageObject(webRequestResult, message);

            if (IsServerError(messObj))
            {
                logger.Error("GetTicketLicenseIdsForUpdate(): {0} - {1}", webRequestResult.ToString(), message);
                return null;
            }

            List<long> result = new List<long>();

            Dictionary<string, long> temp = new Dictionary<string, long>();

            try
            {
                JsonGetTicketInformation jsonc = Newtonsoft.Json.JsonConvert.DeserializeObject<JsonGetTicketInformation>(response);
                JsonGetTicketInformationResult jsonr = jsonc.Result;
                JsonTicketLicense[] ticketLicenses = jsonr.TicketLicense;
                Dictionary<string, JsonTicketLicense> tlDict = new Dictionary<string, JsonTicketLicense>();
                Dictionary<string, JsonTicketLicense> onlyActivatedTickLics = new Dictionary<string, JsonTicketLicense>();
                

                foreach (JsonTicketLicense tcense in ticketLicenses)
                {
                    string key = tcense.Coli;
                    if (String.IsNullOrEmpty(key))
                        key = tcense.ItemIdentification;

                    // As in GetTicketLicenseIds, duplicate keys throw here and the result is
                    // empty.
                    tlDict.Add(key, tcense); 
                }

                foreach (KeyValuePair<string, JsonTicketLicense> entry in tlDict)
                {
                    // Any activation record, open or closed, excludes the ticket license; a null
                    // Activation throws into the catch.
                    if (entry.Value.Activation.Length == 0)
                    {
                        onlyActivatedTickLics.Add(entry.Key, entry.Value);
                    }                    
                }

                foreach (KeyValuePair<string, JsonTicketLicense> entry in onlyActivatedTickLics)
                {
                    result.Add(entry.Value.TicketLicenseId);
                }
            }
            catch (Exception e)
            {
                logger.Error("GetTicketLicenseIdsForUpdate(): {0} - {1}", JsonReturnType.UnknownError, e.Message);
            }

            return result.ToArray();
        }

        protected static long[] GetTicketLicenseIdsForActivation(string ticketIdentification, out MessageObject messObj)
        {
            string url = UrlServer + URLPaths.UrlGetTicketInformationPIO;
            string query = string.Format("id={0}&lang=en", EncodeQueryValue(ticketIdentification));
            string response, message;
            JsonReturnType webRequestResult = DoWebRequest(url, query, out response, out message);

            messObj = new MessageObject(webRequestResult, message);

            if (IsServerError(messObj))
            {
                logger.Error("GetTicketLicenseIdsForActivation(): {0} - {1}", webRequestResult.ToString(), message);
                return null;
            }

            List<long> result = new List<long>();

            Dictionary<string, long> temp = new Dictionary<string, long>();

            try
            {
                JsonGetTicketInformation jsonc = Newtonsoft.Json.JsonConvert.DeserializeObject<JsonGetTicketInformation>(response);
                JsonGetTicketInformationResult jsonr = jsonc.Result;
                JsonTicketLicense[] ticketLicenses = jsonr.TicketLicense;

                foreach (JsonTicketLicense tikLic in ticketLicenses)
                {
                    // Ticket licenses not flagged CanBeActivated are ignored before keying.
                    if (tikLic.CanBeActivated)
                    {
                        // The key combines item identification and coli; a null or empty coli
                        // gives a key such as "A-".
                        string key = string.Format("{0}-{1}", tikLic.ItemIdentification, tikLic.Coli);
                        if (temp.ContainsKey(key))
                        {
                            long oldValue = -1;
                            temp.TryGetValue(key, out oldValue);
                            // For repeated keys the largest TicketLicenseId wins: ids 200, 350 and
                            // 300 under one key leave 350.
                            if (oldValue < tikLic.TicketLicenseId) // nimm die schlüsselid des hinteren Eintrags (z.Bsp 12345-67890-1) aus einer Liste (12344, 12345, 12346)
                                temp[key] = tikLic.TicketLicenseId;
                        }
                        else
                            temp.Add(key, tikLic.TicketLicenseId);
                    }
                }

                // One id per key is returned; unlike the other filters, duplicates here are merged
                // instead of making the method fail.
                foreach (KeyValuePair<string, long> entry in temp)
                {
                    result.Add(entry.Value);
                }
            }
            catch (Exception e)
            {
                logger.Error("GetTicketLicenseIdsForActivation(): {0} - {1}", JsonReturnType.UnknownError, e.Message);
            }

            return result.ToArray();
        }

        protected static long[] GetAllTicketLicenseIds(string ticketIdentification, out MessageObject messObj)
        {
            // Post request to get all ticket license Ids
            const string lang = "&lang=en";

            // Uses the plain ticket information script, not the PIO one, and applies no filter.
            string url = UrlServer + URLPaths.UrlGetTicketInformation;
            string query = string.Format("id={0}"+ lang, EncodeQueryValue(ticketIdentification));
            string response, message;
            JsonReturnType webRequestResult = DoWebRequest(url, query, out response, out message);

            messObj = new MessageObject(webRequestResult, message);

            if (IsServerError(messObj))
            {
                logger.Error("GetAllTicketLicenseIds(): {0} - {1}", webRequestResult.ToString(), message);
                return null;
            }

            List<long> result = new List<long>();

            try
            {
                JsonGetTicketInformation jsonc = Newtonsoft.Json.JsonConvert.DeserializeObject<JsonGetTicketInformation>(response);
                JsonGetTicketInformationResult jsonr = jsonc.Result;
                JsonTicketLicense[] ticketLicenses = jsonr.TicketLicense;

                foreach (JsonTicketLicense tikLic in ticketLicenses)
                {
                    // Takes every ticket license id in response order; if parsing fails partway,
                    // the ids added so far are still returned.
                    result.Add(tikLic.TicketLicenseId);                    
                }
            }
            catch
            {
                logger.Error("GetAllTicketLicenseIds(): {0}", JsonReturnType.UnknownError);
            }
            return result.ToArray();
        }

        protected static long[] GetTicketLicenseIdsForReturn(string ticketIdentification, out MessageObject messObj)
        {
            string url = UrlServer + URLPaths.UrlGetTicketInformationPIO;
            string query = string.Format("id={0}&lang=en", EncodeQueryValue(ticketIdentification));
            string response, message;
            JsonReturnType webRequestResult = DoWebRequest(url, query, out response, out message);

            messObj = new MessageObject(webRequestResult, message);

            if (IsServerError(messObj))
            {
                logger.Error("GetTicketLicenseIdsForReturn(): {0} - {1}", webRequestResult.ToString(), message);
                return null;
            }

            List<long> result = new List<long>();
            Dictionary<string, JsonTicketLicense> temp = new Dictionary<string, JsonTicketLicense>();

            try
            {
                JsonGetTicketInformation jsonc = Newtonsoft.Json.JsonConvert.DeserializeObject<JsonGetTicketInformation>(response);
                JsonGetTicketInformationResult jsonr = jsonc.Result;
                JsonTicketLicense[] ticketLicenses = jsonr.TicketLicense;

                foreach (JsonTicketLicense tikLic in ticketLicenses)
                {
                    // Entries with a coli are keyed by it and added with Add, so a repeated coli
                    // throws and the catch leaves an empty result.
                    string key = tikLic.Coli;
                    if (String.IsNullOrEmpty(key))
                    {
                        // Without a coli, the key is the item identification with every "#D"
                        // removed, so "X1" and "#DX1" share the key "X1".
                        key = tikLic.ItemIdentification.Replace(deletePrefix, "");

                        // Matching entries cancel out: the first adds the key, the second removes
                        // it and a third adds it again. The pair "X1"/"#DX1" therefore contributes
                        // no id, while a lone "X2" contributes one.
                        if (temp.ContainsKey(key))
                        {
                            temp.Remove(key);
                        }
                        else
                        {
                            temp.Add(key, tikLic);
                        }
                    }
                    else
                    {
                        temp.Add(key, tikLic);
                    }
                }

                foreach (KeyValuePair<string, JsonTicketLicense> entry in temp)
                {
                    result.Add(entry.Value.TicketLicenseId);
                }
            }
            catch
            {
                logger.Error("GetTicketLicenseIdsForReturn(): {0}", JsonReturnType.UnknownError);
            }

            return result.ToArray();
        }

        public static void SendReceipt(string ticketIdentification, string contextContent, out MessageObject messObj)
        {
            string url = UrlServer + URLPaths.UrlConfirmLicenseUpdate;
            // All ticket license ids are confirmed, without filtering.
            long[] ticketLicenses = GetAllTicketLicenseIds(ticketIdentification, out messObj);

            // Null or no ids means no receipt is sent; messObj then holds the ticket query result.
            if (ticketLicenses != null && ticketLicenses.Length > 0)
            {
                // Create TicketLicenseIds parameter
                string strTicketLicenseIds = CreateTicketLicenseIdsParameter(ticketLicenses);

                // Unlike the license requests, this query carries no firm code and no comment.
                string query = string.Format("id={0}&context={1}&ticketlicenseids={2}&lang=en", EncodeQueryValue(ticketIdentification), EncodeQueryValue(contextContent), EncodeQueryValue(strTicketLicenseIds));
                string response, message;
                JsonReturnType webRequestResult = DoWebRequest(url, query, out response, out message);

                messObj = new MessageObject(webRequestResult, message);

                if (IsServerError(messObj))
                {
                    logger.Error("SendReceipt(): {0} - {1}", webRequestResult.ToString(), message);
                    return;
                }

                try
                {
                    JsonConfirmLicenseUpdate jsonc = Newtonsoft.Json.JsonConvert.DeserializeObject<JsonConfirmLicenseUpdate>(response);
                    // A negative status is logged with the server's error text, while messObj
                    // keeps the category from DoWebRequest, for example Ok.
                    if (!jsonc.Result.Status)
                        logger.Error("SendReceipt(): {0}", jsonc.ReturnMessage.ErrorText);
                }
                catch
                {
                    logger.Error("SendReceipt(): {0}", JsonReturnType.UnknownError);
                }
            }
        }

        public static string ReturnLicense(string ticketIdentification, uint firmCode, string context, out MessageObject messObj)
        {
            // Uses the return-specific selection, in which deleted and original entries cancel
            // out.
            long[] ticketLicenses = GetTicketLicenseIdsForReturn(ticketIdentification, out messObj);

            if (ticketLicenses != null && ticketLicenses.Length > 0)
            {
                string url = UrlServer + URLPaths.UrlReturnLicenses;

                // Create TicketLicenseIds parameter
                string strTicketLicenseIds = CreateTicketLicenseIdsParameter(ticketLicenses);

                // This query has no lang parameter.
                string query = string.Format("id={0}&firmcode={1}&context={2}&ticketlicenseids={3}", EncodeQueryValue(ticketIdentification), firmCode, EncodeQueryValue(context), EncodeQueryValue(strTicketLicenseIds));
                string response, message;
                JsonReturnType webRequestResult = DoWebRequest(url, query, out response, out message);

                messObj = new MessageObject(webRequestResult, message);

                if (IsServerError(messObj))
                {
                    logger.Error("ReturnLicense(): {0} - {1}", webRequestResult.ToString(), message);
                    // Every failure path returns string.Empty, so an empty result covers nothing
                    // to return, server errors and parse errors alike.
                    return string.Empty;
                }

                try
                {
                    JsonReturnLicenses jsonc = Newtonsoft.Json.JsonConvert.DeserializeObject<JsonReturnLicenses>(response);
                    JsonReturnLicensesResult jsonr = jsonc.Result;
                    string buf = jsonr.UpdateContext;

                    return buf;
                }
                catch
                {
                    logger.Error("ReturnLicense(): {0}", JsonReturnType.UnknownError);
                    return string.Empty;
                }
            }
            else
            {
                return string.Empty;
            }
        }

        protected static JsonReturnType DoWebRequest(string url, string query, out string response, out string message)
        {
            // Uses its own named logger for debug output, separate from the class logger.
            Sylenix.Utils.Logger l = new Sylenix.Utils.Logger("CodeMeterTools.CMTools.DoWebRequest");
            // The logged query contains the full encoded context, so debug logs can grow large.
            l.Log_Debug(string.Format("HttpWebRequest - url: {0} - query: {1}", url, query));

            // Both outputs are set up front so that every return path leaves defined values;
            // response stays empty unless a body is read.
            response = "";
            message = "";

            // Both limits come from global settings read on each call.
            int maxRetries = Sylenix.Utils.Globals.WebRequest_MaxRetries;
            int retrySleepMS = Sylenix.Utils.Globals.WebRequest_RetrySleepMillSec;
            // Form decoding reads a raw '+' as a space; the replacement keeps any literal '+' in
            // the query as a plus sign.
            query = query.Replace("+", "%2B");

            // The flag is never set, so the loop ends only through a return, and continue starts a
            // new attempt.
            bool continueRetry = false;
            // Counts attempts from 1: with maxRetries 3, the third failing attempt hits tries >=
            // maxRetries and returns ServerNotFound after two sleeps. A maxRetries of 1 or less
            // allows a single attempt.
            int tries = 1;
            while (!continueRetry)
            {
                // A fresh request is created for each attempt, because an HttpWebRequest cannot be
                // sent twice.
                System.Net.HttpWebRequest request = (System.Net.HttpWebRequest)WebRequest.Create(url);

                request.Method = "POST";
                // ContentLength is the character count, which equals the byte count because ASCII
                // encoding yields one byte per character and the escaped query is ASCII text.
                request.ContentLength = query.Length;
                request.ContentType = "application/x-www-form-urlencoded";
                //proxy for webrequest    
                request.Proxy = System.Net.WebRequest.GetSystemWebProxy();

                // timeout for Webrequest                                
                request.Timeout = 25 * 60 * 1000; //25min
                // Both timeouts are 25 minutes, so one stalled attempt can block the calling
                // thread that long, and retries multiply the wait.
                request.ReadWriteTimeout = 25 * 60 * 1000; //25min

                Stopwatch swWrite = new Stopwatch();
                swWrite.Start();

                try
                {
                    request.GetRequestStream().Write(System.Text.Encoding.ASCII.GetBytes(query), 0, query.Length);
                    swWrite.Stop();
                    request.GetRequestStream().Close();
                    l.Log_Debug(string.Format("HttpWebRequest GetRequestStream.Write - time: {0} ms", swWrite.ElapsedMilliseconds));
                }
                catch (WebException e)
                {
                    swWrite.Stop();
                    l.Log_Debug(string.Format("HttpWebRequest GetRequestStream.Write - time: {0} ms", swWrite.ElapsedMilliseconds));

                    message = e.Message;
                    // Only these three statuses are retried. Any other WebException status, and
                    // any other exception below, returns ServerNotFound at once with the exception
                    // text in message.
                    if (e.Status == WebExceptionStatus.ReceiveFailure
                        || e.Status == WebExceptionStatus.ConnectFailure
                        || e.Status == WebExceptionStatus.KeepAliveFailure
                        )
                    {
                        if (tries >= maxRetries)
                            return JsonReturnType.ServerNotFound;

                        System.Threading.Thread.Sleep(retrySleepMS);
                        tries++;
                        continue;
                    }
                    return JsonReturnType.ServerNotFound;
                }
                catch (Exception e)
                {
                    message = e.Message;
                    return JsonReturnType.ServerNotFound;
                }

                // The stopwatch is reset so that it times only the wait for the response.
                swWrite.Stop();
                swWrite.Reset();
                swWrite.Start();
                try
                {
                    // GetResponse throws a WebException for HTTP error statuses, which is handled
                    // below.
                    StreamReader reader = new StreamReader(request.GetResponse().GetResponseStream());
                    swWrite.Stop();
                    response = reader.ReadToEnd();
                    reader.Close();
                    request.GetResponse().Close();
                    
                    l.Log_Debug(string.Format("HttpWebRequest GetResponse - time: {0} ms", swWrite.ElapsedMilliseconds));

                    try
                    {
                        // An empty body deserializes to null, and the property access then throws
                        // into the catch, giving ServerFormatError just like a non-JSON page.
                        JsonMessage mess = Newtonsoft.Json.JsonConvert.DeserializeObject<JsonMessage>(response);
                        // No ReturnMessage gives ServerFormatError, code 0 gives Ok, the single
                        // code checked below gives ServerError, and every other code gives
                        // ClientError.
                        if (mess.ReturnMessage == null)
                            return JsonReturnType.ServerFormatError;
                        else if (mess.ReturnMessage.ReturnCode == 0)
                            return JsonReturnType.Ok;
                        else if (mess.ReturnMessage.ReturnCode == 403046401) // Problem auf der Serverseite
                            return JsonReturnType.ServerError;
                        else
                            return JsonReturnType.ClientError;
                    }
                    catch
                    {
                        l.Log_Debug("Wrong format, wrong server or wrong url");
                        return JsonReturnType.ServerFormatError;
                    }
                }
                catch (WebException e)
                {
                    swWrite.Stop();
                    l.Log_Debug(string.Format("HttpWebRequest GetResponse - time: {0} ms", swWrite.ElapsedMilliseconds));
                    l.Log_Debug(e.Message);
                    // With an HTTP error response, status 503 returns TemporarilyUnreachable at
                    // once without retrying; for other statuses the body is read into message.
                    if (e.Response != null)
                    {
                        try
                        {
                            HttpWebResponse msgResponse = (HttpWebResponse)e.Response;
                            if (msgResponse.StatusCode == HttpStatusCode.ServiceUnavailable)
                                return JsonReturnType.TemporarilyUnreachable;
                        }
                        catch
                        {
                        }
                        StreamReader reader = new StreamReader(e.Response.GetResponseStream());
                        message = reader.ReadToEnd();
                    }
                    else
                    {
                        message = "Error: Reading response from Server failed!";
                    }

                    // message is then replaced by the exception text, which is what callers
                    // receive.
                    message = e.Message;
                    // Same three retryable statuses as when sending; a retry here posts the whole
                    // request again.
                    if (e.Status == WebExceptionStatus.ReceiveFailure
                        || e.Status == WebExceptionStatus.ConnectFailure
                        || e.Status == WebExceptionStatus.KeepAliveFailure
                        )
                    {
                        if (tries >= maxRetries)
                        {
                            l.Log_Debug("Maximum of WebRequest tryouts reached.");
                            return JsonReturnType.ServerNotFound;
                        }

                        System.Threading.Thread.Sleep(retrySleepMS);
                        tries++;

                        l.Log_Debug("WebRequest will be retried.");
                        continue;
                    }
                    return JsonReturnType.ServerNotFound;
                }
            }
            return JsonReturnType.ServerNotFound;
        }



        /// <summary>
        /// Ignores null messages. Code "0" is logged as information; any other code is logged as an
        /// error and then thrown as a plain Exception with the same text. A null Code throws
        /// NullReferenceException.
        /// </summary>
        protected static void HandleMessage(CommonMessage message, string methodName)
        {
            if (message != null)
            {
                if (message.Code.Equals("0"))
                {
                    logger.Info(string.Format("{0} [Version = {1}]: {2}", methodName, assemblyVersion, message.Text));
                }
                else
                {
                    logger.Error(string.Format("{0} [Version = {1}] failed: {2}", methodName, assemblyVersion, message.Text));
                    throw new Exception(string.Format("{0} [Version = {1}] failed: {2}", methodName, assemblyVersion, message.Text));
                }
            }
        }

        /// <summary>
        /// Same logging as HandleMessage but without the exception, so the caller continues after a
        /// failed message.
        /// </summary>
        protected static void LogMessage(CommonMessage message, string methodName)
        {
            if (message != null)
            {
                if (message.Code.Equals("0"))
                {
                    logger.Info(string.Format("{0} [Version = {1}]: {2}", methodName, assemblyVersion, message.Text));
                }
                else
                {
                    logger.Error(string.Format("{0} [Version = {1}] failed: {2}", methodName, assemblyVersion, message.Text));
                }
            }
        }

        /// <summary>
        /// A null MessageObject counts as no error. Ok and ClientError are not server errors, so
        /// callers go on to parse the response in those cases.
        /// </summary>
        public static bool IsServerError(MessageObject messObj)
        {
            if (messObj == null)
                return false;

            if (messObj.JsonResult == JsonReturnType.ServerError ||
                            messObj.JsonResult == JsonReturnType.ServerNotFound ||
                            messObj.JsonResult == JsonReturnType.TemporarilyUnreachable ||
                            messObj.JsonResult == JsonReturnType.ServerFormatError)
                return true;
            else
                return false;
        }
    }
}
