/*
 * Wraps the CodeMeter .NET API and an HTTP license gateway so callers can read, program and
 * activate licenses on locally attached CodeMeter containers and exchange context and update data
 * with the server. Container methods address a box by a "BoxMask-SerialNumber" string and build a
 * CmAccess2 request through the CreateCmAccess2 overloads. They then open a handle on the shared,
 * lazily created mCmApi, query or program it, and release the handle. Server methods first ask the
 * ticket-information gateway which ticket license ids apply, join them into a semicolon list, post
 * them with the context through DoWebRequest and deserialize the JSON reply. Each server call
 * reports its outcome through a MessageObject, and IsServerError decides whether the reply body is
 * parsed at all.
 */
using CodeMeter;
using System;
using System.Collections.Generic;
using System.Text;
using Newtonsoft.Json;
using System.Diagnostics;
using System.Configuration;
using System.Net;
using System.IO;
using System.Windows.Forms;
using System.Linq;
using System.Reflection;
using System.Threading;

using landaRex;

namespace CodeMeterTools
{
    /// <summary>
    /// CMTools assembly is used as a wrapper around the WibuCmDotNet interface. 
    /// The runtimes of CodeMeter API can be reduced significantly by changing and accessing the component product item (company code) of a product code. 
    /// Since this access is faster than changing the whole product code, it is more efficient to read license data differentiated by the company code.
    /// Further on the use of the CMTools assembly eases communication with the REST service.
    /// </summary>
    public class CMTools
    {
        /// <summary>
        /// Build version of this assembly, embedded in every text written by HandleMessage and
        /// LogMessage so log lines show which build produced them.
        /// </summary>
        protected static readonly string AssemblyVersion = Assembly.GetExecutingAssembly().GetName().Version.ToString();
        /// <summary>
        /// DeletePrefix = "#D";
        /// </summary>
        protected static readonly string DeletePrefix = "#D";
        /// <summary>
        /// DeletePrefix = "D-";
        /// </summary>
        protected static readonly string DeletePrefixOld = "D-";
        /// <summary>
        /// The file extension of a CodeMeter context file.
        /// </summary>
        public const string ContextFileExtension = "WibuCmRaC";
        /// <summary>
        /// The file extension of a CodeMeter update file.
        /// </summary>
        public const string UpdateFileExtension = "WibuCmRaU";

        /// <summary>
        /// Backing field for Proxy; stays null until the getter first runs or a caller assigns a
        /// proxy.
        /// </summary>
        private static System.Net.IWebProxy mProxy;
        /// <summary>
        /// The proxy is used if the REST webservices are accessed.
        /// </summary>
        public static System.Net.IWebProxy Proxy
        {
            get
            {
                // The system proxy is fetched lazily on first read. Assigning null makes the next
                // read fetch it again, so DoWebRequest never receives null from this property.
                if (mProxy == null)
                {
                    mProxy = WebRequest.GetSystemWebProxy();
                }
                return mProxy;
            }
            set
            {
                mProxy = value;
            }
        }

        /// <summary>
        /// Fallback server host used only when the application configuration has no ServerIP
        /// setting.
        /// </summary>
        protected static string mIpAddress = "10.163.4.49";
        public static string IpAddress
        {
            get
            {
                // A ServerIP entry in appSettings wins on every read, so assigning this property
                // changes the result only while that entry is missing.
                Object ipSetting = ConfigurationManager.AppSettings["ServerIP"];
                if ((ipSetting != null) && ipSetting is string)
                {
                    return ipSetting as string;
                }
                return mIpAddress;
            }
            set
            {
                mIpAddress = value;
            }
        }
        public static string UrlServer
        {
            get
            {
                // Base of every gateway address. The URLPaths script names are appended directly,
                // so the trailing slash here is required, and IpAddress is inserted verbatim.
                return "http://" + IpAddress + "/gateways/";
            }
        }

        /// <summary>
        /// Relative gateway script names that the request methods concatenate to UrlServer.
        /// </summary>
        public class URLPaths
        {
            /// <summary>
            /// Only GetAllTicketLicenseIds uses this plain script; every other ticket lookup uses
            /// the PIO variant below.
            /// </summary>
            public static string UrlGetTicketInformation
            {
                get
                {
                    // https://gateway-test.codemeter.com/gateways/getTicketInformation.php
                    return "getTicketInformation.php";
                }
            }
            /// <summary>
            /// Used by GetTicketInformation and by the filtered license-id lookups for plain,
            /// update, activation and return requests.
            /// </summary>
            public static string UrlGetTicketInformationPIO
            {
                get
                {
                    // https://gateway-test.codemeter.com/gateways/getTicketInformationPIO.php
                    return "getTicketInformationPIO.php";
                }
            }
            /// <summary>
            /// Target of all three GetLicenses variants.
            /// </summary>
            public static string UrlGetLicenses
            {
                get
                {
                    // https://gateway-test.codemeter.com/gateways/getLicenses.php
                    return "getLicenses.php";
                }
            }
            /// <summary>
            /// Target of ReturnLicense.
            /// </summary>
            public static string UrlReturnLicenses
            {
                get
                {
                    // https://gateway-test.codemeter.com/gateways/returnLicenses.php
                    return "returnLicenses.php";
                }
            }
            /// <summary>
            /// Target of SendReceipt.
            /// </summary>
            public static string UrlConfirmLicenseUpdate
            {
                get
                {
                    // https://gateway-test.codemeter.com/gateways/confirmLicenseUpdate.php
                    return "confirmLicenseUpdate.php";
                }
            }
            public static string UrlGetLicenseInformationFile
            {
                get
                {
                    // https://gateway-test.codemeter.com/gateways/getLicenseInformationFile.php?id=123123&type=ctx
                    return "getLicenseInformationFile.php";
                }
            }
            public static string UrlGetLicenseUpdateAgain
            {
                get
                {
                    // https://gateway-test.codemeter.com/gateways/getLicenseUpdateAgain.php?id=123123
                    return "getLicenseUpdateAgain.php";
                }
            }
        }

        /// <summary>
        /// Class-wide logger. Most error paths in both the container and server methods log here
        /// and then return null, empty or false rather than throwing, so callers must check
        /// results.
        /// </summary>
        private protected static Logger mLogger = LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Shared CodeMeter API instance. Each container method creates it on first use, and
        /// CmGetLastErrorText and CmGetLastErrorCode2 are read right after the failing call so they
        /// report that call's error.
        /// </summary>
        protected static CodeMeter.Api mCmApi;

        #region WibuCmDotNet dependent
        /// <summary>
        /// This method reads user data from a CodeMeter dongle with CodeMeter API function CmAccess2(), CmGetInfo() and CmRelease().
        /// While CmAccess2() obtains a handle to the product item reference specified with ProductCode respectively ProductItemReference
        /// this handle is used within CmGetInfo() in combination with CmGetInfoOption.BoxContentsList2.
        /// </summary>
        /// <param name="cmBoxSerial">The serial format is BoxMask-SerialNumber.</param>
        /// <param name="firmCode">A CodeMeter FirmCode.</param>
        /// <param name="licid">A CodeMeter product item reference/product code</param>
        /// <returns>Returns user data of a specified FirmCode/ProductCode</returns>
        public static byte[] ReadUserData(string cmBoxSerial, uint firmCode, LicenseIdentifier licid, uint featureCode)
        {
            List<byte[]> userDataReaded = new List<byte[]>();

            // Each container method repeats this check because any of them may be the first call
            // on the shared API.
            if (mCmApi == null) mCmApi = new Api();
            // The request names the box, firm code, product code and product item reference, so
            // the handle is bound to that single license.
            CmAccess2 cmAccess2 = CreateCmAccess2(cmBoxSerial, firmCode, licid);

            // CmAccess2_NoUserDialog keeps the runtime from showing a dialog. A null handle means
            // the license could not be opened; the runtime's error text is logged and null
            // returned.
            HCMSysEntry hCmSysEntry = mCmApi.CmAccess2(CmAccessOption.CmAccess2_NoUserDialog, cmAccess2);
            if (hCmSysEntry == null)
            {
                mLogger.Error("ReadUserData() failed: " + mCmApi.CmGetLastErrorText());
                return null;
            }

            // BoxContentsList2 delivers the product item option entries of the license behind the
            // handle as CmEntryData records.
            CmEntryData[] cmdEntryData = (CmEntryData[])mCmApi.CmGetInfo(hCmSysEntry, CmGetInfoOption.BoxContentsList2);
            String errorText = mCmApi.CmGetLastErrorText();

            byte[] userData = null;

            // An empty list is logged as an error here and as info in the else branch below; the
            // result then stays null.
            if (cmdEntryData.Length == 0)
            {
                mLogger.Error("ReadUserData() failed: no box entries");
            }

            if (cmdEntryData.Length != 0)
            {
                Array.ForEach(cmdEntryData, cmEntryData =>
                {
                    // For example, Ctrl 0x80000123 gives eId 0x0123, so flag bits in the upper
                    // half do not affect the case match below.
                    var eId = (uint)(cmEntryData.Ctrl & 0x0000ffff);
                    var id = cmEntryData.Ctrl;
                    var dataLen = cmEntryData.DataLen;
                    switch (eId) // Mask out the upper bits used to pass flags around. For instance to determine the LicenseRelevant flag of every license.
                    {
                        case (uint)(CmEntryType.UserSoftwareString):
                            // Only this entry type sets the return value. If several are present
                            // the last one in the list wins, and without one the method returns
                            // null even when other entries exist.
                            userData = cmEntryData.Data;
                            break;
                        case (uint)(CmEntryType.UserBinary):
                            byte[] data = cmEntryData.Data;
                            // Binary entries longer than 29 bytes are cut to their first 29 bytes.
                            if (data.Length > 29) Array.Resize(ref data, 29);
                            userDataReaded.Add(data);
                            break;
                        case (uint)(CmEntryType.UserString):
                            string udString = Encoding.Unicode.GetString(cmEntryData.Data).Substring(0, (int)cmEntryData.DataLen);
                            break;
                        default:
                            break;
                    }
                });
            }
            else
            {
                mLogger.Info("ReadUserData(): no Product Item Options found.");
            }


            // Once the handle was opened it is released on every path, including when no entries
            // were found.
            mCmApi.CmRelease(hCmSysEntry);
            return userData;
        }

        /// <summary>
        /// Reads UserData of a CodeMeter box and returns its content as String.
        /// </summary>
        /// <param name="cmBoxSerial"></param>
        /// <param name="firmCode"></param>
        /// <returns>Content of the UserData US as an array of Strings.</returns>
        public static string[] ReadTicketIdentificationsFromDongle(string cmBoxSerial, uint firmCode, uint featureCode)
        {
            // Result list. Order follows the license order from the container, and duplicate texts
            // are kept once.
            List<string> ticketIdentifications = new List<string>();
            // A null list (container not accessible) yields an empty array, not null.
            List<LicenseIdentifier> licenseIdentifiers = ReadProductCodesFromContainer(cmBoxSerial, firmCode);
            if (licenseIdentifiers != null)
            {
                foreach (LicenseIdentifier licenseIdentifier in licenseIdentifiers)
                {
                    // One access per license; licenses whose user data comes back null are
                    // skipped.
                    byte[] data = ReadUserData(cmBoxSerial, firmCode, licenseIdentifier, featureCode);
                    if (data != null)
                    {
                        String[] hex = BitConverter.ToString(data).Split('-');
                        // ASCII decoding turns every byte above 0x7F into '?'. NUL padding is then
                        // removed and whitespace trimmed, so bytes "AB12" followed by two NULs
                        // become "AB12".
                        String str = Encoding.ASCII.GetString(data);
                        str = str.Replace("\0", "").Trim();
                        // Two licenses carrying the same text contribute a single identification.
                        if (!ticketIdentifications.Contains(str)) ticketIdentifications.Add(str);
                    }
                }
            }
            return ticketIdentifications.ToArray();
        }

        /// <summary>
        /// This method reads all product codes from a CodeMeter dongle with CodeMeter API function CmAccess2(), CmGetBoxContents2() and CmRelease().
        /// </summary>
        /// <param name="cmBoxSerial">The serial format is BoxMask-SerialNumber.</param>
        /// <param name="firmCode">A CodeMeter FirmCode.</param>
        /// <returns></returns>
        protected static List<LicenseIdentifier> ReadProductCodesFromContainer(string cmBoxSerial, uint firmCode)
        {
            if (mCmApi == null) mCmApi = new Api();
            // Only box and firm code are set, so the handle covers the whole firm code on that box
            // rather than one product.
            CmAccess2 cmAccess2 = CreateCmAccess2(cmBoxSerial, firmCode);

            HCMSysEntry hCmSysEntry = mCmApi.CmAccess2(CmAccessOption.CmAccess2_NoUserDialog, cmAccess2);
            if (hCmSysEntry == null)
            {
                mLogger.Error("ReadProductCodesFromContainer() failed: " + mCmApi.CmGetLastErrorText());
                return null;
            }

            List<LicenseIdentifier> licenseIdentifiers = new List<LicenseIdentifier>();

            CmBoxInfo cmBoxInfo = new CmBoxInfo();
            // CmGetBoxContents2 needs the box identity again as a CmBoxInfo, parsed from the same
            // serial string.
            cmBoxInfo.BoxMask = BoxMaskFromCmBoxSerial(cmBoxSerial);
            cmBoxInfo.SerialNumber = SerialNumberFromCmBoxSerial(cmBoxSerial);

            // CmGetBoxContent2 lists the license entries under firmCode on this box.
            CmBoxEntry2[] cmBoxEntries2 = mCmApi.CmGetBoxContents2(hCmSysEntry, CmGetBoxContentsOption.CmGetBoxContent2, firmCode, cmBoxInfo);
            String errorText = mCmApi.CmGetLastErrorText();

            if (cmBoxEntries2.Length == 0)
            {
                mLogger.Error("ReadProductCodesFromContainer() failed: no box entries");
            }

            if (cmBoxEntries2.Length != 0)
            {
                Array.ForEach(cmBoxEntries2, cmBoxEntry2 =>
                {
                    // Entries with product code 0 are left out, so they never become
                    // LicenseIdentifier values for ReadUserData.
                    if (cmBoxEntry2.ProductCode > 0)
                    {
                        licenseIdentifiers.Add(new LicenseIdentifier(cmBoxEntry2.ProductCode, cmBoxEntry2.ProductItemRef));
                    }
                });
            }
            else
            {
                mLogger.Info("ReadProductCodesFromContainer(): no Product Item Options found.");
            }

            mCmApi.CmRelease(hCmSysEntry);

            // Null only when access fails; a box without entries yields an empty list.
            return licenseIdentifiers;
        }

        /// <summary>
        /// Parses the part before the first '-' as box mask, so "3-1234567" gives 3. A string
        /// without '-' makes Substring throw ArgumentOutOfRangeException, and a mask above 65535
        /// throws OverflowException.
        /// </summary>
        protected static ushort BoxMaskFromCmBoxSerial(string cmBoxSerial)
        {
            return Convert.ToUInt16(cmBoxSerial.Substring(0, cmBoxSerial.IndexOf('-')));
        }
        /// <summary>
        /// Parses everything after the first '-' as serial number, so "3-1234567" gives 1234567.
        /// Without '-', IndexOf returns -1 and the whole string is parsed.
        /// </summary>
        protected static uint SerialNumberFromCmBoxSerial(string cmBoxSerial)
        {
            return Convert.ToUInt32(cmBoxSerial.Substring(cmBoxSerial.IndexOf('-') + 1));
        }

        /// <summary>
        /// This method writes user data to a CodeMeter dongle with CodeMeter API functions CmAccess2(), CmGetInfo() and CmProgram().
        /// </summary>
        /// <param name="cmBoxSerial">The serial format is BoxMask-SerialNumber.</param>
        /// <param name="firmCode">A CodeMeter FirmCode.</param>
        /// <param name="licid">A CodeMeter product item reference/product code</param>
        /// <param name="userData">User data byte array to be written to a CodeMeter dongle.</param>
        public static void WriteUserData(string cmBoxSerial, uint firmCode, LicenseIdentifier licid, uint featureCode, string coli, byte[] userData)
        {
            if (mCmApi == null) mCmApi = new Api();

            CmCreatePioText cmCreatePioText = new CmCreatePioText();

            CmCreatePioUserData cmCreatePioUserData = new CmCreatePioUserData();
            CmCreatePioProtectedData cmCreatePioProtectedData = new CmCreatePioProtectedData();
            CmCreatePioExtendedProtectedData cmCreatePioExtendedProtectedData = new CmCreatePioExtendedProtectedData();
            CmCreatePioSecretData cmCreatePioSecretData = new CmCreatePioSecretData();
            CmCreatePioHiddenData cmCreatePioHiddenData = new CmCreatePioHiddenData();

            CmProgramUpdateProductItem cmProgramUpdateProductItem = new CmProgramUpdateProductItem();

            CmCreateItem cmCreateItem = new CmCreateItem();

            CmAccess2 cmAccess2 = CreateCmAccess2(cmBoxSerial, firmCode, licid);
            // The access is narrowed to featureCode in addition to the box, firm code and license.
            cmAccess2.FeatureCode = featureCode;

            HCMSysEntry hCmSysEntry = mCmApi.CmAccess2(CmAccessOption.CmAccess2_NoUserDialog, cmAccess2);
            if (hCmSysEntry == null)
            {
                mLogger.Error("WriteUserData(): " + mCmApi.CmGetLastErrorText());
                return;
            }

            // PiBoxInfo supplies the box identity that the programming sequence needs in
            // BoxInfoUser below.
            CmBoxInfo cmBoxInfo = (CmBoxInfo)mCmApi.CmGetInfo(hCmSysEntry, CmGetInfoOption.PiBoxInfo);
            mCmApi.CmGetInfo(hCmSysEntry, CmGetInfoOption.PiEntryInfo);
            // Internal entry infos supply the firm item reference, firm item type and update
            // counter the sequence is built from. An empty array is only logged here, and the
            // indexing below then throws IndexOutOfRangeException.
            CmInternalEntryInfo[] cmInternalEntryInfos = (CmInternalEntryInfo[])mCmApi.CmGetInfo(hCmSysEntry, CmGetInfoOption.PiInternalEntryInfo);
            if (cmInternalEntryInfos.Length == 0)
            {
                mLogger.Error("WriteUserData(): {0}", mCmApi.CmGetLastErrorText());
            }

            CmGetInfoOption gio = CmGetInfoOption.BoxContentsList2; // Needed for user data
            mCmApi.CmGetInfo(hCmSysEntry, gio);

            // A non-success code from these queries is logged but does not stop the write.
            CodeMeter.ErrorCodes2 errorCode = mCmApi.CmGetLastErrorCode2();
            if (errorCode != ErrorCodes2.CmDlgSuccess)
            {
                mLogger.Error("WriteUserData(): {0}", mCmApi.CmGetLastErrorText());
            }

            // Searching for product code index
            uint i = 0;
            // Linear search for the internal entry whose product item reference equals licid's; on
            // a match, i holds that index.
            for (; i < cmInternalEntryInfos.Length; i++)
            {
                if (cmInternalEntryInfos[i].ProductItemReference == licid.ProductItemReference) break;
            }

            // If no entry found use the zero index
            if (i >= cmInternalEntryInfos.Length) i = 0;

            // The product code option names the product item the user data belongs to, using the
            // firm item reference of the matched entry i.
            CmCreatePioProductCode cmCreatePioProductCode = new CmCreatePioProductCode();
            cmCreatePioProductCode.TvbCtrl = CmCreatePioProductCode.Option.None;
            cmCreatePioProductCode.FirmItemReference = cmInternalEntryInfos[i].FirmItemReference;
            cmCreatePioProductCode.ProductItemReference = licid.ProductItemReference;
            cmCreatePioProductCode.ProductCode = licid.ProductCode;

            cmCreatePioUserData = new CmCreatePioUserData();
            cmCreatePioUserData.Data = userData;
            // DataLen is a ushort, so a length above 65535 wraps: 70000 bytes gives 4464. A null
            // userData throws NullReferenceException here.
            cmCreatePioUserData.DataLen = ((ushort)userData.Length);

            // Both options are staged on the handle in this order. A failure is logged, and the
            // method still goes on to build and program the sequence.
            if (!mCmApi.CmCreateProductItemOption(hCmSysEntry, CmCreateProductItemOptionOption.CmOptionProductCode, cmCreatePioProductCode))
            {
                mLogger.Error("WriteUserData(): {0}", mCmApi.CmGetLastErrorText());
            }
            if (!mCmApi.CmCreateProductItemOption(hCmSysEntry, CmCreateProductItemOptionOption.CmOptionUserData, cmCreatePioUserData))
            {
                mLogger.Error("WriteUserData(): {0}", mCmApi.CmGetLastErrorText());
            }


            // The update target takes its firm item reference, product item reference and firm
            // item type from entry 0, while the firm update counter comes from the matched entry
            // i.
            cmProgramUpdateProductItem.FirmItemReference = cmInternalEntryInfos[0].FirmItemReference;

            cmProgramUpdateProductItem.ProductItemReference = cmInternalEntryInfos[0].ProductItemReference;

            cmCreateItem.FirmCode = firmCode;

            cmCreateItem.FirmItemType = cmInternalEntryInfos[0].FirmItemType;

            cmCreateItem.FirmUpdateCounter = cmInternalEntryInfos[i].FirmUpdateCounter;

            cmCreateItem.BoxInfoUser = cmBoxInfo;

            cmCreateItem.ProductCode = licid.ProductCode;

            // CmCreateSequence turns the staged options and cmCreateItem into a programming
            // buffer, which CmProgram then writes to the container through the same handle.
            Byte[] prgReply = mCmApi.CmCreateSequence(hCmSysEntry, GlobalProgrammingOption.CmProgrammingFirmCode, ref cmCreateItem, cmProgramUpdateProductItem);

            if (!mCmApi.CmProgram(hCmSysEntry, GlobalProgrammingOption.CmProgrammingFirmCode, prgReply))
            {
                string errorText = mCmApi.CmGetLastErrorText();
                mLogger.Error(String.Format("WriteUserData(): CmProgram ist fehlgeschlagen. UserData konnte nicht geschrieben werden. ErrorText = {0}", errorText));
            }

            mCmApi.CmRelease(hCmSysEntry);
            
            mLogger.Info("WriteUserData(): UserData for Entry{0}:{1} written successfully", firmCode, licid.ProductCode);

            return;
        }

        /// <summary>
        /// Reads serial numbers (cm box serial format is size-dependent on your device type: macro-crypt = 3-4, pico-crypt = 3-5, AxProtector 5-6) and cm box mask
        /// of connected CodeMeter dongles.
        /// </summary>
        /// <returns>Serials of CodeMeter dongles.</returns>
        public static string[] ReadSerialsFromConnectedCmBoxes()
        {
            if (mCmApi == null) mCmApi = new Api();
            // No box or firm code is set; LocalOnly opens a general handle on the local runtime
            // from which the boxes are listed.
            CmAccess2 cmAccess2 = new CmAccess2();
            cmAccess2.Ctrl = CmAccess.Option.LocalOnly;

            HCMSysEntry hCmSysEntry = mCmApi.CmAccess2(CmAccessOption.CmAccess2_NoUserDialog, cmAccess2);
            if (hCmSysEntry == null)
            {
                mLogger.Error("ReadSerialsFromConnectedCmBoxes() failed: " + mCmApi.CmGetLastErrorText());
                return null;
            }

            // AllPorts asks the runtime for containers on every port.
            CmBoxInfo[] list = mCmApi.CmGetBoxes(hCmSysEntry, CmGetBoxesOption.AllPorts);

            List<string> cmBoxSerials = new List<string>();
            if ((list != null) && (list.Length != 0))
            {
                foreach (CmBoxInfo cmBoxInfo in list)
                {
                    // Builds "BoxMask-SerialNumber", the format BoxMaskFromCmBoxSerial and
                    // SerialNumberFromCmBoxSerial parse; mask 3 with serial 1234567 gives
                    // "3-1234567".
                    cmBoxSerials.Add(cmBoxInfo.BoxMask.ToString() + "-" + cmBoxInfo.SerialNumber.ToString());
                }
            }

            // Null when access fails; an empty array when no box is found.
            return cmBoxSerials.ToArray();
        }

        /// <summary>
        /// Reads the context via CodeMeter API function mCmApi.CmGetRemoteContextBuffer().
        /// </summary>
        /// <param name="cmBoxSerial"></param>
        /// <param name="firmCode"></param>
        /// <returns></returns>
        public static string GetContextBuffer(string cmBoxSerial, uint firmCode)
        {
            if (mCmApi == null) mCmApi = new Api();
            CmAccess2 cmAccess2 = CreateCmAccess2(cmBoxSerial, firmCode);

            HCMSysEntry hCmSysEntry = mCmApi.CmAccess2(CmAccessOption.CmAccess2_NoUserDialog, cmAccess2);
            if (hCmSysEntry == null)
            {
                mLogger.Error("GetContextBuffer() failed: " + mCmApi.CmGetLastErrorText());
                return null;
            }

            CmGetContextFileOption ctrl = CmGetContextFileOption.CmContextNoSignature; // CmContextNoSignature = 0x00000000
            // The context is requested for this single firm code.
            uint[] firmCodes = new uint[] { firmCode };
            string contextBuffer;
            bool result = mCmApi.CmGetRemoteContextBuffer(hCmSysEntry, ctrl, firmCodes, out contextBuffer);

            // The context text arrives through the out parameter, and the handle is released
            // before it is returned.
            mCmApi.CmRelease(hCmSysEntry);

            return contextBuffer;
        }

        /// <summary>
        /// Reads a new context via CodeMeter API function mCmApi.CmGetRemoteContextBuffer().
        /// </summary>
        /// <param name="cmBoxSerial"></param>
        /// <param name="firmCode"></param>
        /// <returns></returns>
        public static string GetNewContextBuffer(string cmBoxSerial, uint firmCode)
        {
            if (mCmApi == null) mCmApi = new Api();
            // Unlike GetContextBuffer, the access carries no firm code, so the handle opens on the
            // box alone while the context request below still names firmCode.
            CmAccess2 cmAccess2 = CreateCmAccess2(cmBoxSerial);

            HCMSysEntry hCmSysEntry = mCmApi.CmAccess2(CmAccessOption.CmAccess2_NoUserDialog, cmAccess2);
            if (hCmSysEntry == null)
            {
                mLogger.Error("GetNewContextBuffer() failed: " + mCmApi.CmGetLastErrorText());
                return null;
            }

            CmGetContextFileOption ctrl = CmGetContextFileOption.CmContextNoSignature; // CmContextNoSignature = 0x00000000
            uint[] firmCodes = new uint[] { firmCode };
            string contextBuffer;
            bool result = mCmApi.CmGetRemoteContextBuffer(hCmSysEntry, ctrl, firmCodes, out contextBuffer);

            mCmApi.CmRelease(hCmSysEntry);

            return contextBuffer;
        }

        public static FileInfo GetContextFile(string cmBoxSerial, uint firmCode)
        {
            // Reads the context for the box and firm code, then lets the user choose where to save
            // it. The Windows Forms SaveFileDialog means the caller must be on a thread that can
            // show UI.
            string contextBuffer = GetContextBuffer(cmBoxSerial, firmCode);

            SaveFileDialog saveContextDialog = new SaveFileDialog();
            saveContextDialog.Title = "Save file as...";
            // The box serial is the suggested file name, and the filter limits the choice to the
            // context file extension.
            saveContextDialog.FileName = cmBoxSerial;
            saveContextDialog.Filter = "Context files (*." + CMTools.ContextFileExtension + ")|*." + CMTools.ContextFileExtension;
            saveContextDialog.RestoreDirectory = true;

            // Cancel returns null and writes nothing; OK writes the buffer text and returns the
            // chosen file.
            if (saveContextDialog.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                System.IO.File.WriteAllText(saveContextDialog.FileName, contextBuffer);
                return new FileInfo(saveContextDialog.FileName);
            }

            return null;
        }
        /// <summary>
        /// This method activateds the update context file with CodeMeter API function CmSetRemoteUpdateBuffer().
        /// </summary>
        /// <param name="updateFile"></param>
        /// <param name="ticketIdentifications"></param>
        /// <param name="comment"></param>
        /// <param name="firmCode"></param>
        /// <returns></returns>
        public static string ImportUpdateFile(FileInfo updateFile, string[] ticketIdentifications, string comment, uint firmCode)
        {
            // The whole update file is read as text; ActivateLicense converts it to ASCII bytes
            // before writing.
            string updateContextBuffer = File.ReadAllText(updateFile.FullName);

            // The entry at index 1 of the connected-box list is used, so at least two containers
            // must be connected. With fewer, indexing throws IndexOutOfRangeException, and a null
            // list from a failed access throws NullReferenceException.
            string[] serials = CMTools.ReadSerialsFromConnectedCmBoxes();
            CMTools.ActivateLicense(serials[1], firmCode, updateContextBuffer);
            // After the update is applied, the context is read again from the same box, so the
            // caller receives the container state after activation.
            string newContextBuffer = GetContextBuffer(serials[1], firmCode);

            return newContextBuffer;
        }

        public static void ActivateLicense(string cmBoxSerial, uint firmCode, string updateContext)
        {
            if (mCmApi == null) mCmApi = new Api();
            CmAccess2 cmAccess2 = CreateCmAccess2(cmBoxSerial, firmCode);

            HCMSysEntry hCmSysEntry = mCmApi.CmAccess2(CmAccessOption.CmAccess2_NoUserDialog, cmAccess2);
            if (hCmSysEntry == null)
            {
                mLogger.Error("ActivateLicense() failed: " + mCmApi.CmGetLastErrorText());
                return;
            }
            ASCIIEncoding ascii = new ASCIIEncoding();
            // ASCII encoding turns any non-ASCII character into '?' before the buffer reaches
            // CmSetRemoteUpdateBuffer.
            byte[] updateContextBuffer = ascii.GetBytes(updateContext);

            // Applies the update buffer to the container behind the handle. A failure is only
            // logged, and nothing is reported back to the caller.
            bool result = mCmApi.CmSetRemoteUpdateBuffer(hCmSysEntry, updateContextBuffer);

            mCmApi.CmRelease(hCmSysEntry);

            if (!result)
            {
                mLogger.Error("ActivateLicense(): {0}", mCmApi.CmGetLastErrorText());
            }

            return;
        }

        /// <summary>
        /// This method lists the installed/activated licenses with CodeMeter API function CmGetBoxContents2().
        /// </summary>
        /// <param name="cmBoxSerial">The serial format is BoxMask-SerialNumber.</param>
        /// <param name="firmCode"></param>
        /// <returns>The license information of all product codes of the given FirmCode.</returns>
        public static List<UserLicenseInformation> ListLicenses(string cmBoxSerial, uint firmCode)
        {
            if (mCmApi == null) mCmApi = new Api();
            CmAccess2 cmAccess2 = CreateCmAccess2(cmBoxSerial, firmCode);

            HCMSysEntry hCmSysEntry = mCmApi.CmAccess2(CmAccessOption.CmAccess2_NoUserDialog, cmAccess2);
            if (hCmSysEntry == null)
            {
                mLogger.Error("ListLicenses() failed: " + mCmApi.CmGetLastErrorText());
                return null;
            }

            List<UserLicenseInformation> licenseInfos = new List<UserLicenseInformation>();

            CmBoxInfo cmBoxInfo = new CmBoxInfo();
            cmBoxInfo.BoxMask = BoxMaskFromCmBoxSerial(cmBoxSerial);
            cmBoxInfo.SerialNumber = SerialNumberFromCmBoxSerial(cmBoxSerial);

            // Entries come from the CmGetBoxContentExtral option; each entry's times, counters,
            // feature map and quantity are copied into the result below.
            CmBoxEntry2[] cmBoxEntries2 = mCmApi.CmGetBoxContents2(hCmSysEntry, CmGetBoxContentsOption.CmGetBoxContentExtral, firmCode, cmBoxInfo);
            foreach (CmBoxEntry2 cmBoxEntry2 in cmBoxEntries2)
            {
                // A second access per entry, bound to its product code and item reference, is
                // needed because BoxContentsList2 reads the options of the license behind a
                // handle.
                CmAccess2 cmAccess2Product = CreateCmAccess2(cmBoxSerial, firmCode);
                cmAccess2Product.ProductCode = cmBoxEntry2.ProductCode;
                cmAccess2Product.ProductItemReference = cmBoxEntry2.ProductItemRef;

                HCMSysEntry hCmSysEntryFeature = mCmApi.CmAccess2(CmAccessOption.CmAccess2_NoUserDialog, cmAccess2Product);

                // Entries whose access fails are skipped without logging, so the result can hold
                // fewer items than the box lists.
                if (hCmSysEntryFeature != null)
                {
                    UserLicenseInformation userLicenseInfo = new UserLicenseInformation();

                    // CmTime values are converted to DateTime through GetDateTime.
                    userLicenseInfo.ActivationTime = cmBoxEntry2.ActivationTime.GetDateTime();

                    userLicenseInfo.ExpirationTime = cmBoxEntry2.ExpirationTime.GetDateTime();

                    userLicenseInfo.LicenseID = new LicenseIdentifier(cmBoxEntry2.ProductCode, cmBoxEntry2.ProductItemRef);
                    userLicenseInfo.UnitCounter = cmBoxEntry2.UnitCounter;

                    userLicenseInfo.FeatureMap = cmBoxEntry2.FeatureMap;

                    userLicenseInfo.MaintenancePeriodStart = cmBoxEntry2.MaintenancePeriodStart.GetDateTime();
                    userLicenseInfo.MaintenancePeriodEnd = cmBoxEntry2.MaintenancePeriodEnd.GetDateTime();
                    userLicenseInfo.LicenseQuantity = cmBoxEntry2.LicenseQuantity;

                    foreach (var cmEntryData in (CmEntryData[])mCmApi.CmGetInfo(hCmSysEntryFeature, CmGetInfoOption.BoxContentsList2))
                    {
                        // Entries whose full Ctrl equals 0x00000400 are decoded as UTF-16, all
                        // others as ASCII, and NULs are removed in both cases. Unlike
                        // ReadUserData, the flag bits are not masked before this comparison.
                        String chStr = (cmEntryData.Ctrl == 0x00000400) ? Encoding.Unicode.GetString(cmEntryData.Data) : Encoding.ASCII.GetString(cmEntryData.Data);
                        chStr = chStr.Replace("\0", "");
                        userLicenseInfo.Data.Add(new EntryData(cmEntryData.Ctrl, chStr));
                    }
                    licenseInfos.Add(userLicenseInfo);

                    // Each product handle is released inside the loop; the firm handle is released
                    // once after the loop.
                    mCmApi.CmRelease(hCmSysEntryFeature);
                    String detailErrorString = mCmApi.CmGetLastErrorText();
                }
            }

            mCmApi.CmRelease(hCmSysEntry);
            
            // Null only when the firm-level access fails.
            return licenseInfos;
        }

        internal static bool PerformCertifiedTimeUpdate(string cmBoxSerial, bool isLanDongle)
        {
            if (mCmApi == null) mCmApi = new Api();
            // Only box mask and serial are set, with no firm code.
            CmAccess2 cmAccess2 = CreateCmAccess2(cmBoxSerial);
            if(cmAccess2 == null)
            {
                return false;
            }

            // LAN containers are opened with CmAccessLanOnly, all others with the no-dialog
            // option.
            HCMSysEntry hCmSysEntry = mCmApi.CmAccess2(isLanDongle ? CmAccessOption.CmAccessLanOnly : CmAccessOption.CmAccess2_NoUserDialog, cmAccess2);
            if (hCmSysEntry == null)
            {
                mLogger.Error("PerformCertifiedTimeUpdate() failed: " + mCmApi.CmGetLastErrorText());
                return false;
            }
            // Tries the first certified time server, then the second, then the third; ||
            // short-circuits, so it stops at the first success and returns false only if all three
            // fail.
            if (!mCmApi.CmSetCertifiedTimeUpdate(hCmSysEntry, @"cmtime.codemeter.com"))
            {
                return (mCmApi.CmSetCertifiedTimeUpdate(hCmSysEntry, @"cmtime.codemeter.de") || mCmApi.CmSetCertifiedTimeUpdate(hCmSysEntry, @"cmtime.codemeter.us"));
            }
            return true;
        }

        #endregion

        #region CodeMeter dependent helper methods
        /// <summary>
        /// Most specific overload: box and firm code come from the overload below, and product code
        /// and item reference come from licid.
        /// </summary>
        protected static CmAccess2 CreateCmAccess2(string cmBoxSerial, uint firmCode, LicenseIdentifier licid)
        {
            CmAccess2 cmAccess2 = CreateCmAccess2(cmBoxSerial, firmCode);
            cmAccess2.ProductCode = licid.ProductCode;
            cmAccess2.ProductItemReference = licid.ProductItemReference;

            return cmAccess2;
        }

        /// <summary>
        /// Adds the firm code to the box-only request.
        /// </summary>
        protected static CmAccess2 CreateCmAccess2(string cmBoxSerial, uint firmCode)
        {
            CmAccess2 cmAccess2 = CreateCmAccess2(cmBoxSerial);
            cmAccess2.FirmCode = firmCode;
            return cmAccess2;
        }

        /// <summary>
        /// Base request for the helpers: AccessLevel and LocalOnly flags plus box mask and serial
        /// parsed from "BoxMask-SerialNumber". A malformed serial throws here, before any API call.
        /// </summary>
        protected static CmAccess2 CreateCmAccess2(string cmBoxSerial)
        {
            CmAccess2 cmAccess2 = new CmAccess2();

            cmAccess2.Ctrl = CodeMeter.CmAccess.Option.AccessLevel | CodeMeter.CmAccess.Option.LocalOnly;
            cmAccess2.BoxMask = BoxMaskFromCmBoxSerial(cmBoxSerial);
            cmAccess2.SerialNumber = SerialNumberFromCmBoxSerial(cmBoxSerial);

            return cmAccess2;
        }
        #endregion

        /// <summary>
        /// This method provides a very short runtime when reading license datas. 
        /// The runtimes of CodeMeter API can be reduced significantly by changing and accessing the component product item (company code) of a product code. 
        /// Since this access is faster than changing the whole product code, it is more efficient to read license data differentiated by the company code.
        /// </summary>
        public static void AccessWithProductItemReference(string cmBoxSerial, uint firmCode, uint productCode)
        {
            // Times the whole method; the total is logged at the end, with the listing call timed
            // separately.
            Stopwatch stopwatch = Stopwatch.StartNew();

            if (mCmApi == null) mCmApi = new Api();

            CmAccess2 cmAccess2;
            // Only flags are set, with no box, firm code or product, so the handle is general; the
            // box is named later through cmBoxInfo.
            cmAccess2 = new CmAccess2();
            cmAccess2.Ctrl |= CmAccess.Option.CmAccess1_Default;
            cmAccess2.Ctrl |= CmAccess.Option.AccessLevel;
            cmAccess2.Ctrl |= CmAccess.Option.Bit19_ProductItemOptions;

            HCMSysEntry hCmSysEntry = mCmApi.CmAccess2(CmAccessOption.CmAccess2_NoUserDialog, cmAccess2);
            if (hCmSysEntry == null)
            {
                mLogger.Error("AccessWithProductItemReference() failed: " + mCmApi.CmGetLastErrorText());
                return;
            }

            CmBoxInfo cmBoxInfo = new CmBoxInfo();
            cmBoxInfo.BoxMask = BoxMaskFromCmBoxSerial(cmBoxSerial);
            cmBoxInfo.SerialNumber = SerialNumberFromCmBoxSerial(cmBoxSerial);

            Stopwatch stopwatch2 = Stopwatch.StartNew();
            // CmGetBoxContent lists the entries of firmCode on the box, and its duration is logged
            // on its own.
            CmBoxEntry2[] cmBoxEntries2 = mCmApi.CmGetBoxContents2(hCmSysEntry, CmGetBoxContentsOption.CmGetBoxContent, firmCode, cmBoxInfo);
            stopwatch2.Stop();
            mLogger.Info(String.Format("AccessWithProductItemReference(): Duration CmGetBoxContents2 = {0}", stopwatch2.Elapsed.ToString()));

            foreach (CmBoxEntry2 cmBoxEntry2 in cmBoxEntries2)
            {
                CmAccess2 cmAccess2PIO;
                cmAccess2PIO = CreateCmAccess2(cmBoxSerial, firmCode);
                cmAccess2PIO.ProductCode = productCode;
                // Each attempt pairs the caller's productCode with the entry's product item
                // reference; entries that cannot be opened are skipped.
                cmAccess2PIO.ProductItemReference = cmBoxEntry2.ProductItemRef;

                HCMSysEntry hcmsePIO = mCmApi.CmAccess2(CmAccessOption.CmAccess2_NoUserDialog, cmAccess2PIO);
                if (hcmsePIO != null)
                {
                    // Reads the box content record of the opened license; expiration is logged
                    // only when its firm code and product code match the request.
                    CmBoxEntry2 cmBoxInfos = (CmBoxEntry2)mCmApi.CmGetInfo(hcmsePIO, CmGetInfoOption.CmGetInfoOptionBoxContent);

                    if ((cmBoxInfos.FirmCode == firmCode) && (cmBoxInfos.ProductCode == productCode))
                    {
                        CmTime expiration = cmBoxInfos.ExpirationTime;
                        mLogger.Info(String.Format("{0}:{1}:{2}:{3} ExpirationTime = {4}", firmCode, cmBoxInfos.ProductCode, cmBoxInfos.FeatureMap, cmBoxInfos.ProductItemRef, expiration.GetDateTime().ToString()));
                    }
                }
            }

            stopwatch.Stop();
            mLogger.Info(String.Format("AccessWithProductItemReference(): Duration = {0}", stopwatch.Elapsed.ToString()));
        }

        #region REST Webservice dependent methods
        /// <summary>
        /// This method reads all license ids/coli from a license ticket identified with ticketIdentification. 
        /// The ticket information request is send to the GetTicketInformation URL REST-Webservice.
        /// The device context is delivered with the parameter contextContent.
        /// The license ids request is send to the GetLicenses URL REST-Webservice.
        /// </summary>
        /// <param name="ticketIdentification">Is required.</param>
        /// <param name="firmCode">Is required</param>
        /// <param name="contextContent">Is required</param>
        /// <param name="messObj"></param>
        /// <returns>The resulting UpdateContext read from the REST-Webservice reply.</returns>
        public static string GetLicenses(string ticketIdentification, long firmCode, string contextContent, out MessageObject messObj)
        {
            // The id lookup drops entries whose first activation is already closed. A failed
            // lookup leaves ids null, so the method returns String.Empty while messObj carries the
            // lookup error.
            long[] ticketLicenseIds = GetTicketLicenseIds(ticketIdentification, out messObj);

            string contextBuffer = String.Empty;
            // With no ids, no request is sent and String.Empty is returned.
            if (ticketLicenseIds != null && ticketLicenseIds.Length != 0)
            {
                string urlGetLicenses = UrlServer + URLPaths.UrlGetLicenses;
                string ticketLicenseIdsParameter = CreateTicketLicenseIdsParameter(ticketLicenseIds);
                // Content and structure of the Comment field: <datetime: YYYY-MM-DD hh:mm:ss>:<comment_user(e.g.manufacturer license id):<comment_project(e.g.notebook id)>
                string comment = System.DateTime.Now.ToString() + ": GetLicenses for TicketIdentification: " + ticketIdentification;
                // Placeholder {4} is the comment, so fields go out as id, firmcode, comment,
                // context, ticketlicenseids and lang even though the arguments are listed in a
                // different order.
                string queryGetLicenses = String.Format("id={0}&firmcode={1}&comment={4}&context={2}&ticketlicenseids={3}&lang=en",
                    EncodeQueryValue(ticketIdentification),
                    firmCode,
                    EncodeQueryValue(contextContent),
                    EncodeQueryValue(ticketLicenseIdsParameter),
                    EncodeQueryValue(comment));
                string response, message;
                JsonReturnType jrReturn;
                jrReturn = DoWebRequest(urlGetLicenses, queryGetLicenses, out response, out message);
                // messObj now reflects this second request and no longer the id lookup.
                messObj = new MessageObject(jrReturn, message);
                // A server-side failure returns null, unlike the no-ids case. A ClientError passes
                // this check, and its reply is still parsed.
                if (IsServerError(messObj))
                {
                    mLogger.Error("GetLicenses(): {0} - {1}", jrReturn.ToString(), message);
                    return null;
                }

                try
                {
                    // A reply without Result throws NullReferenceException here, which is caught
                    // and logged; contextBuffer then stays String.Empty.
                    contextBuffer = JsonConvert.DeserializeObject<JsonGetLicenses>(response).Result.UpdateContext;
                }
                catch
                {
                    mLogger.Error("GetLicenses(): {0}", JsonReturnType.UnknownError);
                }
            }

            return contextBuffer;
        }

        /// <summary>
        /// This method reads all license ids/coli from a license ticket identified with ticketIdentification. 
        /// The ticket information request is send to the GetTicketInformation URL REST-Webservice.
        /// The device context is delivered with the parameter contextContent.
        /// The license ids request is send to the GetLicenses URL REST-Webservice.
        /// </summary>
        /// <param name="ticketIdentification">Is required.</param>
        /// <param name="firmCode">Is required</param>
        /// <param name="contextContent">Is required</param>
        /// <param name="messObj"></param>
        /// <returns>The resulting UpdateContext read from the REST-Webservice reply.</returns>
        public static string GetLicensesForUpdate(string ticketIdentification, long firmCode, string contextContent, out MessageObject messObj)
        {
            // Only ticket licenses with no activation at all are requested.
            long[] ticketLicenseIds = GetTicketLicenseIdsForUpdate(ticketIdentification, out messObj);

            string contextBuffer = String.Empty;

            if (ticketLicenseIds != null && ticketLicenseIds.Length != 0)
            {
                string urlGetLicenses = UrlServer + URLPaths.UrlGetLicenses;
                string ticketLicenseIdsParameter = CreateTicketLicenseIdsParameter(ticketLicenseIds);
                // Content and structure of the Comment field: <datetime: YYYY-MM-DD hh:mm:ss>:<comment_user(e.g.manufacturer license id):<comment_project(e.g.notebook id)>
                string comment = System.DateTime.Now.ToString() + ": GetLicenses for TicketIdentification: " + ticketIdentification;
                string queryGetLicenses = String.Format("id={0}&firmcode={1}&comment={4}&context={2}&ticketlicenseids={3}&lang=en",
                    EncodeQueryValue(ticketIdentification),
                    firmCode,
                    EncodeQueryValue(contextContent),
                    EncodeQueryValue(ticketLicenseIdsParameter),
                    EncodeQueryValue(comment));
                string response, message;
                JsonReturnType jrReturn;
                jrReturn = DoWebRequest(urlGetLicenses, queryGetLicenses, out response, out message);
                messObj = new MessageObject(jrReturn, message);
                if (IsServerError(messObj))
                {
                    mLogger.Error("GetLicensesForUpdate(): {0} - {1}", jrReturn.ToString(), message);
                    return null;
                }

                try
                {
                    JsonGetLicenses jsonGetLicenses = JsonConvert.DeserializeObject<JsonGetLicenses>(response);
                    // These null checks make a reply without Result return String.Empty without
                    // reaching the catch.
                    if (jsonGetLicenses != null && jsonGetLicenses.Result != null)
                    {
                        contextBuffer = jsonGetLicenses.Result.UpdateContext;
                    }
                }
                catch
                {
                    mLogger.Error("GetLicensesForUpdate(): {0}", JsonReturnType.UnknownError);
                }
            }
            return contextBuffer;
        }

        /// <summary>
        /// This method reads all license ids/coli from a license ticket identified with ticketIdentification. 
        /// The ticket information request is send to the GetTicketInformation URL REST-Webservice.
        /// The device context is delivered with the parameter contextContent.
        /// The license ids request is send to the GetLicenses URL REST-Webservice.
        /// </summary>
        /// <param name="ticketIdentification">Is required.</param>
        /// <param name="firmCode">Is required</param>
        /// <param name="contextContent">Is required</param>
        /// <param name="messObj"></param>
        /// <returns>The resulting UpdateContext read from the REST-Webservice reply.</returns>
        public static string GetLicensesForActivation(string ticketIdentification, long firmCode, string contextContent, out MessageObject messObj)
        {
            // Ids are limited to activatable entries, keeping one id, the highest, per
            // item-and-coli pair.
            long[] ticketLicenseIds = GetTicketLicenseIdsForActivation(ticketIdentification, out messObj);

            string contextBuffer = String.Empty;

            if (ticketLicenseIds != null && ticketLicenseIds.Length != 0)
            {
                string urlGetLicenses = UrlServer + URLPaths.UrlGetLicenses;
                string ticketLicenseIdsParameter = CreateTicketLicenseIdsParameter(ticketLicenseIds);
                // Content and structure of the Comment field: <datetime: YYYY-MM-DD hh:mm:ss>:<comment_user(e.g.manufacturer license id):<comment_project(e.g.notebook id)>
                string comment = System.DateTime.Now.ToString() + ": GetLicenses for TicketIdentification: " + ticketIdentification;
                string queryGetLicenses = String.Format("id={0}&firmcode={1}&comment={4}&context={2}&ticketlicenseids={3}&lang=en",
                    EncodeQueryValue(ticketIdentification),
                    firmCode,
                    EncodeQueryValue(contextContent),
                    EncodeQueryValue(ticketLicenseIdsParameter),
                    EncodeQueryValue(comment));
                string response, message;
                JsonReturnType jrReturn;
                jrReturn = DoWebRequest(urlGetLicenses, queryGetLicenses, out response, out message);
                messObj = new MessageObject(jrReturn, message);
                if (IsServerError(messObj))
                {
                    mLogger.Error("GetLicensesForActivation(): {0} - {1}", jrReturn.ToString(), message);
                    return null;
                }

                try
                {
                    contextBuffer = JsonConvert.DeserializeObject<JsonGetLicenses>(response).Result.UpdateContext;
                }
                catch
                {
                    mLogger.Error("GetLicensesForActivation(): {0}", JsonReturnType.UnknownError);
                }
            }
            return contextBuffer;
        }

        /// <summary>
        /// Joins the ids with ';' and drops the trailing separator: {12, 34, 56} gives "12;34;56",
        /// a single 7 gives "7", an empty array gives "". Callers URL-encode the result, so ';'
        /// travels as %3B.
        /// </summary>
        protected static string CreateTicketLicenseIdsParameter(long[] ticketLicenseIds)
        {
            StringBuilder ticketLicenseIdsSb = new StringBuilder();
            foreach (long l in ticketLicenseIds)
            {
                ticketLicenseIdsSb.Append(String.Format("{0};", l));
            }
            string ticketLicenseIdsParameter = "";
            if (ticketLicenseIdsSb.Length > 0)
            {
                // Removes the separator appended after the last id.
                ticketLicenseIdsParameter = ticketLicenseIdsSb.Remove(ticketLicenseIdsSb.Length - 1, 1).ToString();
            }

            return ticketLicenseIdsParameter;
        }

        /// <summary>
        /// This method reads all license information from a license ticket identified with ticketIdentification. 
        /// The ticket information request is send to the URL REST-Webservice.
        /// </summary>
        /// <param name="ticketIdentification">Is required.</param>
        /// <param name="messObj"></param>
        /// <returns>The json objects read from the REST-Webservice reply.</returns>
        public static JsonGetTicketInformationResult GetTicketInformation(string ticketIdentification, out MessageObject messObj)
        {
            // The PIO script is queried with only the ticket id and the language.
            string urlGetTicketInformation = UrlServer + URLPaths.UrlGetTicketInformationPIO;
            string queryTicketInformation = String.Format("id={0}&lang=en",
                EncodeQueryValue(ticketIdentification));
            string response, message;
            JsonReturnType jrReturn;
            jrReturn = DoWebRequest(urlGetTicketInformation, queryTicketInformation, out response, out message);
            messObj = new MessageObject(jrReturn, message);
            // Returns null after a server-side failure; a reply that cannot be deserialized also
            // ends in null through the catch below.
            if (IsServerError(messObj))
            {
                mLogger.Error("GetTicketInformation(): {0} - {1}", jrReturn.ToString(), message);
                return null;
            }

            JsonGetTicketInformationResult jgti = null;
            try
            {
                jgti = JsonConvert.DeserializeObject<JsonGetTicketInformation>(response).Result;
            }
            catch
            {
                mLogger.Error("GetTicketInformation(): {0}", JsonReturnType.UnknownError);
            }

            return jgti;
        }

        /// <summary>
        /// This method reads the product codes of all licenses from a license ticket identified with ticketIdentification. 
        /// The ticket information request is send to the URL REST-Webservice.
        /// </summary>
        /// <param name="ticketIdentification">Is required.</param>
        /// <returns>The product codes read from the REST-Webservice reply.</returns>
        public static List<uint> ReadProductCodesFromTicket(string ticketIdentification, out MessageObject messObj)
        {
            List<uint> productCodes = new List<uint>();
            // GetTicketInformation can return null, and iterating it then throws
            // NullReferenceException. uint.Parse throws on a product code that is not an unsigned
            // number.
            JsonGetTicketInformationResult jgti = GetTicketInformation(ticketIdentification, out messObj);
            foreach (JsonTicketLicense jsonTicketLicense in jgti.TicketLicense)
            {
                productCodes.Add(uint.Parse(jsonTicketLicense.ProductCode));
            }
            return productCodes;
        }
        #endregion

        #region GetTicketLicenseIds
        protected static long[] GetTicketLicenseIds(string ticketIdentification, out MessageObject messObj)
        {
            string urlGetTicketInformation = UrlServer + URLPaths.UrlGetTicketInformationPIO;
            string queryTicketInformation = String.Format("id={0}&lang=en",
                EncodeQueryValue(ticketIdentification));
            string response, message;
            JsonReturnType jrReturn;
            jrReturn = DoWebRequest(urlGetTicketInformation, queryTicketInformation, out response, out message);
            messObj = new MessageObject(jrReturn, message);
            if (IsServerError(messObj))
            {
                mLogger.Error("GetTicketLicenseIds(): {0} - {1}", jrReturn.ToString(), message);
                return null;
            }

            // Ids are added only in the last loop, so any exception before it (duplicate key, null
            // key, missing Activation, malformed reply) returns an empty array rather than a
            // partial one.
            List<long> ticketLicenseIds = new List<Int64>();
            try
            {
                JsonTicketLicense[] jsonTicketLicenses = JsonConvert.DeserializeObject<JsonGetTicketInformation>(response).Result.TicketLicense;
                Dictionary<string, JsonTicketLicense> jsonTicketLicenseDic = new Dictionary<string, JsonTicketLicense>();
                Dictionary<string, JsonTicketLicense> jsonTicketLicenseDicWithoutClosedActivations = new Dictionary<string, JsonTicketLicense>();
                // To determine the Activations the array is written to a dictionary first:
                foreach (JsonTicketLicense jsonTicketLicense in jsonTicketLicenses)
                {
                    // Use coli to create dictionary
                    string identification = jsonTicketLicense.Coli;

                    // An empty coli falls back to the item identification as key.
                    if (string.IsNullOrEmpty(identification))
                    {
                        identification = jsonTicketLicense.ItemIdentification;
                    }
                    // Dictionary.Add throws on a second entry with the same key, which ends in the
                    // catch below with an empty result.
                    jsonTicketLicenseDic.Add(identification, jsonTicketLicense);
                }
                // Every entry is copied first and removed again below when its activation is
                // closed.
                foreach (KeyValuePair<string, JsonTicketLicense> kvp in jsonTicketLicenseDic)
                {
                    // Create second dictionary without the closed activations
                    jsonTicketLicenseDicWithoutClosedActivations.Add(kvp.Key, kvp.Value);

                    JsonActivation[] jsonActivations = kvp.Value.Activation;
                    // Only the first activation counts: an entry is dropped when that activation
                    // is "closed" and its kind is "Activation", compared case-sensitively. An
                    // entry with a closed first activation of another kind stays.
                    if (kvp.Value.Activation.Length != 0 && jsonActivations[0].ActivationStatus.Equals("closed") && jsonActivations[0].Kind.Equals("Activation"))
                    {
                        // Activation is already closed.
                        jsonTicketLicenseDicWithoutClosedActivations.Remove(kvp.Key);
                    }
                }
                foreach (KeyValuePair<string, JsonTicketLicense> kvp in jsonTicketLicenseDicWithoutClosedActivations)
                {
                    ticketLicenseIds.Add(kvp.Value.TicketLicenseId);
                }
            }
            catch (Exception ex)
            {
                //reading file with license information was not successful
                mLogger.Error("GetTicketLicenseIds(): {0} - {1}", JsonReturnType.UnknownError, ex.Message);
            }
            return ticketLicenseIds.ToArray();
        }

        protected static long[] GetTicketLicenseIdsForUpdate(string ticketIdentification, out MessageObject messObj)
        {
            string urlGetTicketInformation = UrlServer + URLPaths.UrlGetTicketInformationPIO;
            string queryTicketInformation = String.Format("id={0}&lang=en",
                EncodeQueryValue(ticketIdentification));
            string response, message;
            JsonReturnType jrReturn;
            jrReturn = DoWebRequest(urlGetTicketInformation, queryTicketInformation, out response, out message);
            messObj = new MessageObject(jrReturn, message);
            if (IsServerError(messObj))
            {
                mLogger.Error("GetTicketLicenseIdsForUpdate(): {0} - {1}", jrReturn.ToString(), message);
                return null;
            }

            List<long> ticketLicenseIds = new List<Int64>();
            try
            {
                JsonTicketLicense[] jsonTicketLicenses = JsonConvert.DeserializeObject<JsonGetTicketInformation>(response).Result.TicketLicense;
                Dictionary<string, JsonTicketLicense> jsonTicketLicenseDic = new Dictionary<string, JsonTicketLicense>();
                Dictionary<string, JsonTicketLicense> jsonTicketLicenseDicWithoutClosedActivations = new Dictionary<string, JsonTicketLicense>();
                // To determine the Activations the array is written to a dictionary first:
                foreach (JsonTicketLicense jsonTicketLicense in jsonTicketLicenses)
                {
                    // Use coli to create dictionary
                    string identification = jsonTicketLicense.Coli;

                    if (string.IsNullOrEmpty(identification))
                    {
                        identification = jsonTicketLicense.ItemIdentification;
                    }
                    jsonTicketLicenseDic.Add(identification, jsonTicketLicense);
                }
                foreach (KeyValuePair<string, JsonTicketLicense> kvp in jsonTicketLicenseDic)
                {
                    // Any activation at all, open or closed, excludes the entry here, so the
                    // second dictionary holds only never-activated entries.
                    if (kvp.Value.Activation.Length == 0)
                    {
                        jsonTicketLicenseDicWithoutClosedActivations.Add(kvp.Key, kvp.Value);
                    }
                }
                foreach (KeyValuePair<string, JsonTicketLicense> kvp in jsonTicketLicenseDicWithoutClosedActivations)
                {
                    ticketLicenseIds.Add(kvp.Value.TicketLicenseId);
                }
            }
            catch (Exception ex)
            {
                //reading file with license information was not successful
                mLogger.Error("GetTicketLicenseIdsForUpdate(): {0} - {1}", JsonReturnType.UnknownError, ex.Message);
            }
            return ticketLicenseIds.ToArray();
        }

        protected static long[] GetTicketLicenseIdsForActivation(string ticketIdentification, out MessageObject messObj)
        {
            string urlGetTicketInformation = UrlServer + URLPaths.UrlGetTicketInformationPIO;
            string queryTicketInformation = String.Format("id={0}&lang=en",
                EncodeQueryValue(ticketIdentification));
            string response, message;
            JsonReturnType jrReturn;
            jrReturn = DoWebRequest(urlGetTicketInformation, queryTicketInformation, out response, out message);
            messObj = new MessageObject(jrReturn, message);
            if (IsServerError(messObj))
            {
                mLogger.Error("GetTicketLicenseIdsForActivation(): {0} - {1}", jrReturn.ToString(), message);
                return null;
            }

            List<long> ticketLicenseIds = new List<Int64>();
            Dictionary<string, long> licDic = new Dictionary<string, long>();
            try
            {
                JsonTicketLicense[] jsonTicketLicenses = JsonConvert.DeserializeObject<JsonGetTicketInformation>(response).Result.TicketLicense;
                foreach (JsonTicketLicense jsonTicketLicense in jsonTicketLicenses)
                {
                    // Entries not marked CanBeActivated are ignored.
                    if (jsonTicketLicense.CanBeActivated)
                    {
                        // The key joins both values, so item "X" with coli "C" gives "X-C" and an
                        // empty coli gives "X-".
                        string identification = String.Format("{0}-{1}", jsonTicketLicense.ItemIdentification, jsonTicketLicense.Coli);
                        // On a repeated key the larger TicketLicenseId wins, so ids 5 and 9 under
                        // "X-C" leave 9 in either order. Repeats never throw here, unlike
                        // GetTicketLicenseIds.
                        if (licDic.ContainsKey(identification))
                        {
                            long value = -1;
                            licDic.TryGetValue(identification, out value);
                            if (value < jsonTicketLicense.TicketLicenseId)
                            {
                                licDic[identification] = jsonTicketLicense.TicketLicenseId;
                            }
                        }
                        else
                        {
                            licDic.Add(identification, jsonTicketLicense.TicketLicenseId);
                        }
                    }
                }
                foreach (KeyValuePair<string, long> kvp in licDic)
                {
                    ticketLicenseIds.Add(kvp.Value);
                }
            }
            catch (Exception ex)
            {
                //reading file with license information was not successful
                mLogger.Error("GetTicketLicenseIdsForActivation(): {0} - {1}", JsonReturnType.UnknownError, ex.Message);
            }
            return ticketLicenseIds.ToArray();
        }

        protected static long[] GetAllTicketLicenseIds(string ticketIdentification, out MessageObject messObj)
        {
            // Uses the plain ticket script and returns every id unfiltered, duplicates included;
            // SendReceipt confirms this full set.
            string urlGetTicketInformation = UrlServer + URLPaths.UrlGetTicketInformation;
            string queryTicketInformation = String.Format("id={0}&lang=en",
                EncodeQueryValue(ticketIdentification));
            string response, message;
            JsonReturnType jrReturn;
            jrReturn = DoWebRequest(urlGetTicketInformation, queryTicketInformation, out response, out message);
            messObj = new MessageObject(jrReturn, message);
            if (IsServerError(messObj))
            {
                mLogger.Error("GetAllTicketLicenseIds(): {0} - {1}", jrReturn.ToString(), message);
                return null;
            }

            List<long> ticketLicenseIds = new List<Int64>();
            try
            {
                JsonTicketLicense[] jsonTicketLicenses = JsonConvert.DeserializeObject<JsonGetTicketInformation>(response).Result.TicketLicense;
                foreach (JsonTicketLicense jsonTicketLicense in jsonTicketLicenses)
                {
                    ticketLicenseIds.Add(jsonTicketLicense.TicketLicenseId);
                }
            }
            catch
            {
                mLogger.Error("GetAllTicketLicenseIds(): {0}", JsonReturnType.UnknownError);
            }
            return ticketLicenseIds.ToArray();
        }

        protected static long[] GetTicketLicenseIdsForReturn(string ticketIdentification, out MessageObject messObj)
        {
            string urlGetTicketInformation = UrlServer + URLPaths.UrlGetTicketInformationPIO;
            string queryTicketInformation = String.Format("id={0}&lang=en",
                EncodeQueryValue(ticketIdentification));
            string response, message;
            JsonReturnType jrReturn;
            jrReturn = DoWebRequest(urlGetTicketInformation, queryTicketInformation, out response, out message);
            messObj = new MessageObject(jrReturn, message);
            if (IsServerError(messObj))
            {
                mLogger.Error("GetTicketLicenseIdsForReturn(): {0} - {1}", jrReturn.ToString(), message);
                return null;
            }

            List<long> ticketLicenseIds = new List<long>();
            try
            {
                JsonTicketLicense[] jsonTicketLicenses = JsonConvert.DeserializeObject<JsonGetTicketInformation>(response).Result.TicketLicense;
                Dictionary<string, JsonTicketLicense> jsonTicketLicenseDic = new Dictionary<string, JsonTicketLicense>();
                foreach (JsonTicketLicense jsonTicketLicense in jsonTicketLicenses)
                {
                    // Use coli for key
                    string key = jsonTicketLicense.Coli;

                    // Without a coli, all "#D" occurrences are removed from the item
                    // identification. The first entry with a key adds it and the next removes it,
                    // so "ITEM1" followed by "#DITEM1" cancel out and a third occurrence adds
                    // again.
                    if (string.IsNullOrEmpty(key))
                    {
                        // Remove the delete prefix from the item identification and use that as key
                        key = jsonTicketLicense.ItemIdentification.Replace(DeletePrefix, "");

                        if (jsonTicketLicenseDic.ContainsKey(key)) jsonTicketLicenseDic.Remove(key);
                        else jsonTicketLicenseDic.Add(key, jsonTicketLicense);
                    }

                    else
                    {
                        // Entries with a coli use Add, so a repeated coli throws and the catch
                        // returns an empty array.
                        jsonTicketLicenseDic.Add(key, jsonTicketLicense);
                    }

                }

                foreach (KeyValuePair<string, JsonTicketLicense> kvp in jsonTicketLicenseDic)
                {
                    ticketLicenseIds.Add(kvp.Value.TicketLicenseId);
                }
            }
            catch
            {
                mLogger.Error("GetTicketLicenseIdsForReturn(): {0}", JsonReturnType.UnknownError);
            }
            return ticketLicenseIds.ToArray();
        }
        #endregion

        public static void SendReceipt(string ticketIdentification, string contextContent, out MessageObject messObj)
        {
            string urlConfirmLicenseUpdate = UrlServer + URLPaths.UrlConfirmLicenseUpdate;
            // The receipt covers every ticket license id, not a filtered set.
            long[] ticketLicenseIds = GetAllTicketLicenseIds(ticketIdentification, out messObj);

            // Nothing is sent when no ids were found; messObj then holds the lookup outcome.
            if (ticketLicenseIds != null && ticketLicenseIds.Length != 0)
            {
                string ticketLicenseIdsParameter = CreateTicketLicenseIdsParameter(ticketLicenseIds);
                string queryConfirmLicenseUpdate = String.Format("id={0}&context={1}&ticketlicenseids={2}&lang=en",
                    EncodeQueryValue(ticketIdentification),
                    EncodeQueryValue(contextContent),
                    EncodeQueryValue(ticketLicenseIdsParameter));
                string response, message;
                JsonReturnType jrReturn;
                jrReturn = DoWebRequest(urlConfirmLicenseUpdate, queryConfirmLicenseUpdate, out response, out message);
                messObj = new MessageObject(jrReturn, message);
                if (IsServerError(messObj))
                {
                    mLogger.Error("SendReceipt(): {0} - {1}", jrReturn.ToString(), message);
                    return;
                }

                try
                {
                    JsonConfirmLicenseUpdate jsonConfirmLicenseUpdate = JsonConvert.DeserializeObject<JsonConfirmLicenseUpdate>(response);
                    // A reply with Status false has its error text logged, and a reply missing
                    // Result or ReturnMessage throws and is logged in the catch. messObj reflects
                    // only the transport and return-code classification, not Status.
                    if (!jsonConfirmLicenseUpdate.Result.Status)
                    {
                        mLogger.Error("SendReceipt(): {0}", jsonConfirmLicenseUpdate.ReturnMessage.ErrorText);
                    }
                }
                catch
                {
                    mLogger.Error("SendReceipt(): {0}", JsonReturnType.UnknownError);
                }
            }
        }

        /// <summary>
        /// This method returns all license ids/coli from a license ticket identified with ticketIdentification. 
        /// </summary>
        /// <param name="ticketIdentification">Is required.</param>
        /// <param name="firmCode">Is required</param>
        /// <param name="context">Is required</param>
        /// <param name="messObj"></param>
        /// <returns>The resulting UpdateContext read from the REST-Webservice reply.</returns>
        public static string ReturnLicense(string ticketIdentification, uint firmCode, string context, out MessageObject messObj)
        {
            string urlReturnLicenses = UrlServer + URLPaths.UrlReturnLicenses;
            // Ids come from the return lookup, where an entry and its "#D" counterpart cancel each
            // other.
            long[] ticketLicenseIds = GetTicketLicenseIdsForReturn(ticketIdentification, out messObj);

            if (ticketLicenseIds != null && ticketLicenseIds.Length != 0)
            {
                string ticketLicenseIdsParameter = CreateTicketLicenseIdsParameter(ticketLicenseIds);
                // Unlike the GetLicenses queries, neither a comment nor a lang field is sent.
                string queryGetLicenses = String.Format("id={0}&firmcode={1}&context={2}&ticketlicenseids={3}",
                    EncodeQueryValue(ticketIdentification),
                    firmCode,
                    EncodeQueryValue(context),
                    EncodeQueryValue(ticketLicenseIdsParameter));
                string response, message;
                JsonReturnType jrReturn;
                jrReturn = DoWebRequest(urlReturnLicenses, queryGetLicenses, out response, out message);
                messObj = new MessageObject(jrReturn, message);
                // Every failure path returns String.Empty, never null.
                if (IsServerError(messObj))
                {
                    mLogger.Error("ReturnLicense(): {0} - {1}", jrReturn.ToString(), message);
                    return String.Empty;
                }

                try
                {
                    string contextBuffer = JsonConvert.DeserializeObject<JsonReturnLicenses>(response).Result.UpdateContext;
                    return contextBuffer;
                }
                catch
                {
                    mLogger.Error("ReturnLicense(): {0}", JsonReturnType.UnknownError);
                    return String.Empty;
                }
            }

            return String.Empty;
        }

        #region Internal stuff
        /// <summary>
        /// Classification returned by DoWebRequest. IsServerError treats ServerError,
        /// ServerNotFound, TemporarilyUnreachable and ServerFormatError as failures, so callers
        /// still parse replies classed Ok or ClientError. Within this class UnknownError appears
        /// only in log texts.
        /// </summary>
        public enum JsonReturnType
        {
            Ok = 0,
            ClientError = 1,
            TemporarilyUnreachable = 2,
            ServerError = 3,
            ServerNotFound = 4,
            ServerFormatError = 5,
            UnknownError = 6
        }

        /// <summary>
        /// Immutable outcome pair passed back through out parameters: the classified result and
        /// DoWebRequest's message, which holds the text of the last exception seen or stays empty
        /// when none occurred.
        /// </summary>
        public class MessageObject
        {
            public JsonReturnType JsonResult
            {
                get;
            }

            public string Message
            {
                get;
            }

            public MessageObject(JsonReturnType jsonResult, string message)
            {
                JsonResult = jsonResult;
                Message = message;
            }
        }

        private static string EncodeQueryValue(string value)
        {
            // Null becomes an empty value. UrlEncode writes spaces as '+', which becomes %20, so
            // "a b+c" turns into "a%20b%2Bc".
            if (value == null) return String.Empty;
            return WebUtility.UrlEncode(value).Replace("+", "%20");
        }

        protected static JsonReturnType DoWebRequest(string url, string query, out string response, out string message)
        {
            response = "";
            message = "";
            // Loop is the total number of attempts allowed, and RetrySleep is the pause in
            // milliseconds between them.
            int Loop = Globals.WebRequest_MaxRetries;
            int RetrySleep = Globals.WebRequest_RetrySleepMillSec;

            // See: https://tools.ietf.org/html/rfc3986#section-3.4
            // + sign in a query will be encoded as UTF-8 character '%2B'.
            // This is done by WebRequest Class.
            // Since AxSDK can deal with '%2B' we have to replace '+' to '%2B' to be correctly URL-encoded by the sender.
            query = query.Replace("+", "%2B");

            bool retry = false;
            // Each pass either returns or, after a retryable connection failure, sleeps and
            // increments tries. With Loop 3, the third retryable failure returns ServerNotFound
            // after two sleeps.
            for (int tries = 1; tries <= Loop || !retry; )
            {
                // A fresh request is built on each pass because an HttpWebRequest can be sent only
                // once.
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                request.Method = "POST";
                // ContentLength counts characters, which matches the ASCII bytes written below
                // because encoded values and the fixed query parts are ASCII.
                request.ContentLength = query.Length;
                request.ContentType = "application/x-www-form-urlencoded";
                // The Proxy getter yields the system proxy unless a caller assigned another.
                request.Proxy = Proxy;

                // Timeout defaults to 180000 milliseconds (equal to 3 minutes).
                request.Timeout = 1500000; // Gets or sets the time-out value in milliseconds for the GetResponse and GetRequestStream methods. 
                // Both timeouts are 1500000 ms, i.e. 25 minutes per attempt, so one call can block
                // up to Loop times that plus the sleeps.
                request.ReadWriteTimeout = 1500000; // Gets or sets a time-out in milliseconds when writing to or reading from a stream.

                // Times the send phase and is reset below to time the wait for the response.
                System.Diagnostics.Stopwatch watchSendingData = new System.Diagnostics.Stopwatch();
                watchSendingData.Start();

                try
                {
                    // The query is sent as an ASCII form body in the POST.
                    request.GetRequestStream().Write(Encoding.ASCII.GetBytes(query), 0, query.Length);
                    watchSendingData.Stop();
                    request.GetRequestStream().Close();
                }

                catch (WebException e)
                {
                    watchSendingData.Stop();
                    message = e.Message;
                    // Only these three send-phase statuses are retried. Other WebException
                    // statuses are not returned here and fall through to GetResponse, which then
                    // decides the outcome.
                    if (e.Status == WebExceptionStatus.ReceiveFailure ||
                        e.Status == WebExceptionStatus.ConnectFailure ||
                        e.Status == WebExceptionStatus.KeepAliveFailure)
                    {
                        if (tries >= Loop)
                        {
                            //server may not be available at the moment
                            return JsonReturnType.ServerNotFound;
                        }

                        Thread.Sleep(RetrySleep);
                        tries++;

                        //retry to call REST service
                        continue;
                    }
                }
                catch (Exception exc)
                {
                    // Any non-web exception while sending, such as an IOException, returns
                    // ServerNotFound at once without retry.
                    message = exc.Message;
                    //server may not be available at the moment. System.IO.IOException
                    return JsonReturnType.ServerNotFound;
                }
                watchSendingData.Stop();

                // Watch the complete server answer NOT the stream read process:
                watchSendingData.Reset();
                watchSendingData.Start();
                try
                {
                    var webResponse = request.GetResponse();

                    var streamReader = new StreamReader(webResponse.GetResponseStream());
                    watchSendingData.Stop();

                    // The raw body always reaches the caller in response, whatever classification
                    // follows.
                    response = streamReader.ReadToEnd();
                    streamReader.Close();
                    webResponse.Close();

                    try
                    {
                        // A missing ReturnMessage or unparsable JSON gives ServerFormatError.
                        // ReturnCode 0 gives Ok, the single code 403046401 gives ServerError, and
                        // every other code gives ClientError.
                        JsonMessage jsonMessage = JsonConvert.DeserializeObject<JsonMessage>(response);
                        if (jsonMessage.ReturnMessage == null)
                        {
                            return JsonReturnType.ServerFormatError;
                        }
                        if (jsonMessage.ReturnMessage.ReturnCode == 0)
                        {
                            return JsonReturnType.Ok;
                        }
                        return (jsonMessage.ReturnMessage.ReturnCode == 403046401) ? JsonReturnType.ServerError : JsonReturnType.ClientError;
                    }
                    catch
                    {
                        return JsonReturnType.ServerFormatError;
                    }
                }
                catch (WebException e)
                {
                    watchSendingData.Stop();
                    if (e.Response != null)
                    {
                        try
                        {
                            // An HTTP 503 reply returns TemporarilyUnreachable immediately,
                            // without retry.
                            if (((HttpWebResponse)e.Response).StatusCode == HttpStatusCode.ServiceUnavailable)
                            {
                                return JsonReturnType.TemporarilyUnreachable;
                            }
                        }
                        catch
                        {
                            // nothing to do
                        }
                        // Reads the body of the HTTP error reply.
                        StreamReader streamReader = new StreamReader(e.Response.GetResponseStream());
                        message = streamReader.ReadToEnd();
                    }
                    else
                    {
                        message = "Error: Reading response from Server failed!";
                    }
                    // The caller receives the exception text as message, not the error body read
                    // above.
                    message = e.Message;
                    // The response phase also retries on ConnectionClosed. Any other status, such
                    // as a ProtocolError for HTTP errors other than 503, returns ServerError at
                    // once.
                    if (e.Status == WebExceptionStatus.ReceiveFailure ||
                        e.Status == WebExceptionStatus.ConnectFailure ||
                        e.Status == WebExceptionStatus.KeepAliveFailure ||
                        e.Status == WebExceptionStatus.ConnectionClosed)
                    {
                        if (tries >= Loop)
                        {
                            //server may not be available at the moment
                            return JsonReturnType.ServerNotFound;
                        }

                        Thread.Sleep(RetrySleep);
                        tries++;
                    }
                    else
                    {
                        return JsonReturnType.ServerError;
                    }
                }
            }
            //server may not be available at the moment
            return JsonReturnType.ServerNotFound;
        }

        /// <summary>
        /// A null message is ignored. Code "0" is logged as info; any other code is logged as an
        /// error and also thrown as an Exception with the same text, so the failure aborts the
        /// caller.
        /// </summary>
        protected static void HandleMessage(CommonMessage message, string methodName)
        {
            if (message != null)
            {
                if (message.Code.Equals("0"))
                {
                    mLogger.Info(String.Format("{0} [Version = {1}]: {2}", methodName, AssemblyVersion, message.Text));
                }
                else
                {
                    mLogger.Error(String.Format("{0} [Version = {1}] failed: {2}", methodName, AssemblyVersion, message.Text));
                    throw new Exception(String.Format("{0} [Version = {1}] failed: {2}", methodName, AssemblyVersion, message.Text));
                }
            }
        }

        /// <summary>
        /// Same logging as HandleMessage, but a non-zero code is only logged and never thrown.
        /// </summary>
        protected static void LogMessage(CommonMessage message, string methodName)
        {
            if (message != null)
            {
                if (message.Code.Equals("0"))
                {
                    mLogger.Info(String.Format("{0} [Version = {1}]: {2}", methodName, AssemblyVersion, message.Text));
                }
                else
                {
                    mLogger.Error(String.Format("{0} [Version = {1}] failed: {2}", methodName, AssemblyVersion, message.Text));
                }
            }
        }

        internal static CommonMessage GetLastCmError(string type)
        {
            // Captures the last CodeMeter error code and text as a CommonMessage of the given
            // type. It relies on mCmApi already being created by an earlier container call;
            // otherwise it throws NullReferenceException.
            return new CommonMessage((int)mCmApi.CmGetLastErrorCode2(), mCmApi.CmGetLastErrorText(), type);
        }

        public static bool IsServerError(MessageObject messObj)
        {
            // A null messObj counts as no server error, so the caller goes on to parse the reply.
            if (messObj == null) return false;

            return (messObj.JsonResult == JsonReturnType.ServerError) ||
                    (messObj.JsonResult == JsonReturnType.ServerNotFound) ||
                    (messObj.JsonResult == JsonReturnType.TemporarilyUnreachable) ||
                    (messObj.JsonResult == JsonReturnType.ServerFormatError);
        }
        #endregion
    }
}
