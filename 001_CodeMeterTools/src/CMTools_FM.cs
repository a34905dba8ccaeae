/*
 * Extends CMTools with static operations on CodeMeter containers and on a license web server. It
 * builds base64 context buffers and writes them to files, imports update files, writes and reads
 * product item option data, sets the dongle LED, reads box versions and serials, and lists
 * licenses, either locally or through a LAN server. Most dongle methods create the shared
 * CMTools.cmApi on first use, open a handle with CmAccess2, query or program it, and release it.
 * Network variants add ANY_MEMBER and a server name and open with the LAN option. Web methods call
 * DoWebRequest, parse the JSON reply with Newtonsoft.Json and report status through an out
 * MessageObject.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;
using CodeMeter;

namespace CodeMeterTools
{
    /// <summary>
    /// This class is the public known interface to other programs
    /// to use the CodeMeterTools class
    /// </summary>
    public class CMTools_FM : CMTools
    {
        /// <summary>
        /// Flag value matched against the low 16 bits of CmEntryData.Ctrl in the readers, and used
        /// as the entry id for GetSpecificEntryData.
        /// </summary>
        private const uint ENTRY_USERDATA = 64;
        /// <summary>
        /// Entries whose masked Ctrl equals this value hold the ticket id bytes that ReadUserData
        /// and ReadUserData_Network return. GetSpecificEntryData also copies this entry into
        /// TicketID.
        /// </summary>
        private const uint ENTRY_TICKETID = 512;
        /// <summary>
        /// Marks entries that ListLicenses_Network decodes as UTF-16 instead of ASCII. The readers
        /// copy these entries into ProductName.
        /// </summary>
        private const uint ENTRY_USERLICDATA = 1024;
        /// <summary>
        /// Upper bound in bytes for each user data entry collected by the readers. Longer data is
        /// cut to this length.
        /// </summary>
        private const int TTID_LEN = 29;

        /// <summary>
        /// This method creates a base64 encoded string to be
        /// put as input to the license portal server
        /// the OutOfBound interface uses this to create a context
        /// </summary>
        /// <param name="cmBoxSerial"></param>
        /// <param name="firmCode"></param>
        /// <returns></returns>
        public static string GetContextBuffer(string cmBoxSerial, uint firmCode)
        {
            // The existing context is tried first. Only when it is null or empty is a new context
            // requested, so a result from the first call always wins.
            string cxtBase64 = CMTools.GetContextBuffer(cmBoxSerial, firmCode);
            if (String.IsNullOrEmpty(cxtBase64))
            {
                cxtBase64 = CMTools.GetNewContextBuffer(cmBoxSerial, firmCode);
            }

            return cxtBase64;
        }

        /// <summary>
        /// This method creates a context file using the GetContextBuffer method
        /// </summary>
        /// <param name="fileName"></param>
        /// <param name="dongle"></param>
        /// <param name="firmCode"></param>
        /// <returns></returns>
        public static bool WriteContextFile(string fileName, string dongle, uint firmCode)
        {
            // Any exception from building the context or writing the file is wrapped in a
            // CommonMessage with code 1 and an empty type, then handed to CMTools.HandleMessage.
            // The caller gets false instead of an exception.
            try
            {
                string context = GetContextBuffer(dongle, firmCode);
                // File.WriteAllText creates the file or replaces its whole content.
                System.IO.File.WriteAllText(fileName, context);
            }
            catch (Exception ex)
            {
                CommonMessage fncMessage = new CommonMessage(1, String.Format("WriteContextFile(): {0}", ex.Message), String.Empty);
                CMTools.HandleMessage(fncMessage, "WriteContextFile()");
                return false;
            }
            return true;
        }

        /// <summary>
        /// This method imports an update in to a dongle, it checks if import is successful and then returns the context of the dongle
        /// </summary>
        /// <param name="updateFile"></param>
        /// <param name="comment"></param>
        /// <param name="firmCode"></param>
        /// <param name="dongle"></param>
        /// <returns></returns>
        public static string ImportUpdateFile(FileInfo updateFile, string comment, uint firmCode, string dongle)
        {
            // The update is read before the lock flag is set, so a missing or unreadable file
            // throws without ever changing Globals.CloseLock.
            string aks = File.ReadAllText(updateFile.FullName);

            try
            {
                // CloseLock is true only while ActivateLicense runs. The finally block resets it
                // even when activation throws, and in that case the exception propagates and no
                // context is read.
                Globals.CloseLock = true;
                CMTools.ActivateLicense(dongle, firmCode, aks);
            }
            finally
            {
                Globals.CloseLock = false;
            }

            // The context is read only after the import has run, so it reflects the container
            // after the update.
            string context = GetContextBuffer(dongle, firmCode);
            return context;
        }

        /// <summary>
        /// Writes a product code option and a user data option for licid into the opened entry,
        /// then builds and programs an UPDATE_PI sequence. Failed option writes are logged and do
        /// not stop the method. Only a failed CmAccess2 ends it early.
        /// </summary>
        public static void WriteUserData(string cmBoxSerial, uint firmCode, LicenseIdentifier licid, byte[] userData)
        {
            if (CMTools.cmApi == null)
                CMTools.cmApi = new CodeMeter.Api();
            CmCreatePioText prodcod = new CmCreatePioText();
            CmCreatePioUserData userdata = new CmCreatePioUserData();
            CmCreatePioProtectedData protData = new CmCreatePioProtectedData();
            CmCreatePioExtendedProtectedData extProtData = new CmCreatePioExtendedProtectedData();
            CmCreatePioSecretData secretData = new CmCreatePioSecretData();
            CmCreatePioHiddenData hiddenData = new CmCreatePioHiddenData();
            CmProgramUpdateProductItem upd = new CmProgramUpdateProductItem();
            CmCreateItem item = new CmCreateItem();

            CodeMeter.HCMSysEntry boxhandle;
            // FIRSTMATCH opens the first entry matching the serial, firm code and license
            // identifier. A null handle is logged with the API's last error text.
            CodeMeter.CmAccess2 cmAccess = CMTools.CreateCmAccess2(cmBoxSerial, firmCode, licid);
            boxhandle = CMTools.cmApi.CmAccess2(CodeMeter.CmAccessOption.FIRSTMATCH, cmAccess);
             if (boxhandle == null)
            {
                logger.Error("WriteUserData(): {0}", CMTools.cmApi.CmGetLastErrorText());
                return;
            }

            // Box info, entry info, the internal entry list and the entry data are read from the
            // same handle before anything is written.
            CodeMeter.CmBoxInfo cmBoxInfo = (CodeMeter.CmBoxInfo)CMTools.cmApi.CmGetInfo(boxhandle, CmGetInfoOption.BOXINFO);
            CodeMeter.CmBoxEntry boxEntry = (CodeMeter.CmBoxEntry)CMTools.cmApi.CmGetInfo(boxhandle, CmGetInfoOption.ENTRYINFO);
            CodeMeter.CmInternalEntryInfo[] entryList = (CodeMeter.CmInternalEntryInfo[])CMTools.cmApi.CmGetInfo(boxhandle, CmGetInfoOption.EXT_INTERNAL_ENTRYINFO);
            if (entryList.Length == 0)
            {
                logger.Error("WriteUserData(): {0}", CMTools.cmApi.CmGetLastErrorText());
            }
            // Searches the internal entries for the one whose ProductItemReference equals licid's.
            // If none matches, n falls back to 0. For example, with references [5, 9], licid 9
            // gives n = 1, while licid 7 runs n to 2, which is reset to 0.
            uint n = 0;
            for (; n < entryList.Length; n++)
            {
                if (entryList[(int)n].ProductItemReference == licid.ProductItemReference)
                    break;
            }
            if (n >= entryList.Length)
                n = 0;
            CodeMeter.CmEntryData[] entryData = (CodeMeter.CmEntryData[])CMTools.cmApi.CmGetInfo(boxhandle, CmGetInfoOption.ENTRYDATA);
            if (CMTools.cmApi.CmGetLastErrorCode() != CodeMeter.ErrorCodes.OK)
                logger.Error("WriteUserData(): {0}", CMTools.cmApi.CmGetLastErrorText());

            //ProdCode
            string ss = prodcod.Text;
            CmCreatePioProductCode pioProdCode = new CmCreatePioProductCode();
            // The product code option pairs the firm item reference of the matched entry with
            // licid's own product item reference and product code.
            pioProdCode.TvbCtrl = CmCreatePioProductCode.Option.NONE;
            pioProdCode.FirmItemReference = entryList[(int)n].FirmItemReference;
            pioProdCode.ProductItemReference = licid.ProductItemReference;
            pioProdCode.ProductCode = licid.ProductCode;

            CmCreatePioUserData pioUserData = new CmCreatePioUserData();
            pioUserData.Data = userData;
            // DataLen is a 16-bit length taken from the array size of userData.
            pioUserData.DataLen = (ushort)userData.Length;

            // write the product code to the dongle
            bool ok = CMTools.cmApi.CmCreateProductItemOption(boxhandle, CodeMeter.CmCreateProductItemOptionOption.CODE, pioProdCode);
            if (!ok)
                logger.Error("WriteUserData(): {0}", CMTools.cmApi.CmGetLastErrorText());

            // write the userdata to the dongle
            ok = CMTools.cmApi.CmCreateProductItemOption(boxhandle, CodeMeter.CmCreateProductItemOptionOption.USERDATA, pioUserData);
            if (!ok)
                logger.Error("WriteUserData(): {0}", CMTools.cmApi.CmGetLastErrorText());

            // The update descriptor and the create item are filled from the first internal entry
            // together with the box info, the firm code and licid's product code.
            upd.FirmItemReference = entryList[0].FirmItemReference;
            upd.ProductItemReference = entryList[0].ProductItemReference;

            item.FirmCode = firmCode;
            item.FirmItemType = entryList[0].FirmItemType;
            item.FirmUpdateCounter = entryList[0].FirmUpdateCounter;
            item.BoxInfoUser = cmBoxInfo;
            item.ProductCode = licid.ProductCode;

            //generate query for programming in container
            byte[] prog = CMTools.cmApi.CmCreateSequence(boxhandle, GlobalProgrammingOption.UPDATE_PI, ref item, upd);
            ok = CMTools.cmApi.CmProgram(boxhandle, GlobalProgrammingOption.UPDATE_PI, prog);
            if (!ok)
            {
                CMTools.cmApi.CmGetLastErrorText();
            }

            // The handle is released after programming, whatever its result.
            CMTools.cmApi.CmRelease(boxhandle);
            logger.Info("UserData for Entry{0}:{1} written successfully", firmCode, licid.ProductCode);
        }

        /// <summary>
        /// Opens the entry for licid and scans its entry data. The low 16 bits of each Ctrl pick
        /// the case. Returns the data of the last ENTRY_TICKETID entry, or null when the handle
        /// cannot be opened or no such entry exists.
        /// </summary>
        public static byte[] ReadUserData(string dongle, uint firmCode, LicenseIdentifier licid)
        {
            List<byte[]> ttIDdata = new List<byte[]>();

            if (CMTools.cmApi == null)
                CMTools.cmApi = new CodeMeter.Api();
            CodeMeter.CmAccess2 cmAccess = CMTools.CreateCmAccess2(dongle, firmCode, licid);
            CodeMeter.HCMSysEntry boxhandle = CMTools.cmApi.CmAccess2(CodeMeter.CmAccessOption.FIRSTMATCH, cmAccess);
            if (boxhandle == null)
            {
                CMTools.cmApi.CmGetLastErrorText();
                return null;
            }

            CodeMeter.CmEntryData[] entryData = (CodeMeter.CmEntryData[])CMTools.cmApi.CmGetInfo(boxhandle, CmGetInfoOption.ENTRYDATA);
            CMTools.cmApi.CmGetLastErrorText();
            byte[] retTicketID = null;
            if (entryData.Length > 0)
            {
                foreach (var item in entryData)
                {
                    // Only the low half of Ctrl is compared. For example, Ctrl 0x00010200 masks to
                    // 0x200 (512) and is handled as ENTRY_TICKETID.
                    uint flgs = item.Ctrl & 0xffff;
                    uint entrycontrol = item.Ctrl;
                    uint dataLen = item.DataLen;
                    switch (flgs)
                    {
                        // When several ticket id entries exist, each later one replaces the
                        // earlier result.
                        case ENTRY_TICKETID:
                            retTicketID = item.Data;
                            continue;
                        case ENTRY_USERDATA:
                            // Data longer than TTID_LEN is cut to its first 29 bytes. Shorter data
                            // keeps its length.
                            byte[] temp = item.Data;
                            if (temp.Length > TTID_LEN)
                                Array.Resize(ref temp, TTID_LEN);
                            ttIDdata.Add(temp);
                            continue;
                        case ENTRY_USERLICDATA:
                            string temp1 = System.Text.Encoding.Unicode.GetString(item.Data).Substring(0, (int)item.DataLen);
                            continue;
                    }
                }
            }
            else
            {
                CMTools.logger.Info("ReadUserData(): no Product Item Options found.");
            }

            // The handle is released on every path that opened it, including when no entry data
            // was found.
            CMTools.cmApi.CmRelease(boxhandle);
            return retTicketID;
        }

        /// <summary>
        /// Get the license data ATTR and PROD from the file manager ticket
        /// </summary>
        /// <param name="entries"></param>
        /// <param name="id"></param>
        /// <returns></returns>
        protected static string GetSpecificEntryData(List<EntryData> entries, uint id)
        {
            // Returns the Value of the first non-null entry whose ID equals id. A null or empty
            // list, null items and no match all give String.Empty.
            if ((entries == null) || (entries.Count == 0))
                return String.Empty;

            // search the entries
            foreach (var item in entries)
            {
                if (item != null)
                {
                    if (item.ID == id)
                    {
                        return item.Value;
                    }
                }
            }
            return String.Empty;
        }

        /// <summary>
        /// Get the license information for every license on the dongle
        /// </summary>
        /// <param name="dongle"></param>
        /// <param name="firmCode"></param>
        /// <returns></returns>
        public static List<UserLicenseInformation> ReadLicenseInfosFromDongle(string dongle, uint firmCode)
        {
            List<UserLicenseInformation> licenseInfos = CMTools.ListLicenses(dongle, firmCode);
            if (licenseInfos != null)
            {
                // Fills ProductName from the ENTRY_USERLICDATA entry and TicketID from the
                // ENTRY_TICKETID entry of each license's Data, in place. A null list from
                // ListLicenses is returned as it is, and null items are skipped.
                foreach (var item in licenseInfos)
                {
                    if (item != null)
                    {
                        item.ProductName = GetSpecificEntryData(item.Data, ENTRY_USERLICDATA);
                        item.TicketID = GetSpecificEntryData(item.Data, ENTRY_TICKETID);
                    }
                }
            }
            return licenseInfos;
        }

        /// <summary>
        /// Utility method that will control the LED of CmDongle
        /// </summary>
        /// <param name="dongle"></param>
        /// <param name="ledOption"></param>
        public static void ProgramDongleBlink(string dongle, eDongleLED ledOption)
        {
            const byte LED_OFF = 0;
            const byte LED_GREEN = 1;
            const byte LED_RED = 2;
            const byte LED_BLINK_ORANGE = 3;
            const byte MASK_LED = 3;
            uint boxmask, serial;
            // ledVal stays LED_OFF for any enum value outside the four named cases.
            uint ledVal = LED_OFF;

            switch (ledOption)
            {
                case eDongleLED.None:
                    ledVal = LED_OFF;
                    break;
                case eDongleLED.Green:
                    ledVal = LED_GREEN;
                    break;
                case eDongleLED.Red:
                    ledVal = LED_RED;
                    break;
                case eDongleLED.Both:
                    ledVal = LED_BLINK_ORANGE;
                    break;
                default:
                    break;
            }

            CodeMeter.HCMSysEntry boxhandle = new CodeMeter.HCMSysEntry();
            //Open the dongle
            CodeMeter.CmAccess2 cmAccess = CMTools.CreateCmAccess2(dongle);
            // When no access structure can be built, nothing is opened and the LED stays
            // unchanged.
            if (cmAccess == null)
            {
                return;
            }
            CodeMeter.CmBoxControl boxctl = new CodeMeter.CmBoxControl();
            CodeMeter.CmProgramBoxControl progboxctl = new CodeMeter.CmProgramBoxControl();
            boxmask = 0;//filtering box with boxmask and serial number
            serial = 0;

            // The access structure is widened to Option.ANY with firm code and product code both 0
            // before FIRSTMATCH opens the container.
            cmAccess.Ctrl = CmAccess.Option.ANY;
            cmAccess.FirmCode = boxmask; cmAccess.ProductCode = serial;
            boxhandle = CMTools.cmApi.CmAccess2(CmAccessOption.FIRSTMATCH, cmAccess);
            //check the result of access to dongle
            if (boxhandle == null)
            {
                return;
            }

            // The current box control structure is read first so its other indicator bits can be
            // preserved.
            boxctl = (CmBoxControl)CMTools.cmApi.CmGetInfo(boxhandle, CmGetInfoOption.BOXCONTROLSTRUCT);
            //generate the array to program
            boxctl.GetSize();

            progboxctl.Ctrl = CmProgramBoxControl.Option.NONE;
            // Only the two lowest indicator bits are replaced. For example, current flags 0x0D
            // with Red (2) give (0x0D & ~3) | 2 = 0x0C | 2 = 0x0E.
            progboxctl.IndicatorFlags = (ushort)((boxctl.IndicatorFlags & (~MASK_LED)) | ledVal);
            progboxctl.Reserve = 0;

            // The new control structure is serialized with CodeMeter.Managing.Serializer and
            // written with the BOXCONTROL programming option.
            bool ok = CMTools.cmApi.CmProgram(boxhandle, GlobalProgrammingOption.BOXCONTROL, CodeMeter.Managing.Serializer.ToByteArray(progboxctl));

            CMTools.cmApi.CmRelease(boxhandle);
        }

        /// <summary>
        /// This method reads the serial of dongle plugged in to machine using network access mode
        /// </summary>
        /// <returns></returns>
        public static string[] ReadSerialsFromConnectedCmBoxes_Network(string server)
        {
            if (CMTools.cmApi == null)
                CMTools.cmApi = new CodeMeter.Api();
            // A fresh access structure with ANY_MEMBER and NETWORK, opened with LAN on the named
            // server, does not filter by firm code.
            CmAccess2 cmAccess = new CmAccess2();
            cmAccess.Ctrl |= CmAccess.Option.ANY_MEMBER;
            cmAccess.Ctrl |= CmAccess.Option.NETWORK;
            cmAccess.Servername = server;

            CodeMeter.HCMSysEntry boxhandle = CMTools.cmApi.CmAccess2(CodeMeter.CmAccessOption.LAN, cmAccess);
            if (boxhandle == null)
            {
                logger.Error(String.Format("ReadSerialsFromConnectedCmBoxes_Network() failed:..."));
            }

            // Get the Information about all connected dongles
            var boxes = CMTools.cmApi.CmGetBoxes(boxhandle, CmGetBoxesOption.DEFAULT);
            List<string> Serials = new List<string>();
            if ((boxes != null) && (boxes.Length > 0))
            {
                foreach (var box in boxes)
                {
                    Serials.Add(box.BoxMask + "-" + box.SerialNumber);
                }
            }
            return Serials.ToArray();
        }

        /// <summary>
        /// This method read the the ticket identification for Flex access from a FM/Resource dongle driving network access mode
        /// </summary>
        /// <param name="cmBoxSerial"></param>
        /// <param name="firmCode"></param>
        /// <param name="server"></param>
        /// <returns></returns>
        public static string[] ReadTicketIdentificationsFromDongle_Network(string cmBoxSerial, uint firmCode, uint featureCode, string server)
        {
            // For each product code found on the server, reads that product's ticket id bytes,
            // decodes them as ASCII, removes NUL characters and trims whitespace. Each distinct
            // string is kept once, in first-seen order.
            List<string> ttIdentifications = new List<string>();
            var licIds = ReadProductCodesFromContainer_Network(cmBoxSerial, firmCode, server);
            if (licIds != null)
            {
                foreach (var licId in licIds)
                {
                    var ticketId = ReadUserData_Network(cmBoxSerial, firmCode, licId, featureCode, server);
                    if (ticketId != null)
                    {
                        string hex = BitConverter.ToString(ticketId);
                        hex.Split(new char[] { '-' });

                        // For example, the bytes 'A','B',0,0 become "AB\0\0" and then "AB". Equal
                        // results from different products are added only once.
                        string strTicket = Encoding.ASCII.GetString(ticketId);
                        strTicket = strTicket.Replace("\0", "").Trim();
                        if (!ttIdentifications.Contains(strTicket))
                            ttIdentifications.Add(strTicket);
                    }
                }
            }
            return ttIdentifications.ToArray();
        }

        /// <summary>
        ///  This method is used to read the product codes in a dongle
        /// </summary>
        /// <param name="cmBoxSerial"></param>
        /// <param name="firmCode"></param>
        /// <returns></returns>
        protected static List<LicenseIdentifier> ReadProductCodesFromContainer_Network(string cmBoxSerial, uint firmCode, string server)
        {
            if (CMTools.cmApi == null)
                CMTools.cmApi = new CodeMeter.Api();
            // ANY_MEMBER together with the server name lets the LAN access open the container
            // through that server.
            CmAccess2 cmAccess = CMTools.CreateCmAccess2(cmBoxSerial, firmCode);
            cmAccess.Ctrl |= CmAccess.Option.ANY_MEMBER;
            cmAccess.Servername = server;

            CodeMeter.HCMSysEntry boxhandle = CMTools.cmApi.CmAccess2(CodeMeter.CmAccessOption.LAN, cmAccess);
            if (boxhandle == null)
            {
                logger.Error(String.Format("ReadProductCodesFromContainer_Network() failed:..."));
                CMTools.cmApi.CmGetLastErrorText();
                return null;
            }

            var retVal = new List<LicenseIdentifier>();
            // The box info passed to CmGetBoxContents2 carries the mask and serial parsed from
            // cmBoxSerial, so the listing covers that container and firm code.
            CmBoxInfo sBoxInfo = new CmBoxInfo();
            sBoxInfo.BoxMask = CMTools.BoxMaskFromCmBoxSerial(cmBoxSerial);
            sBoxInfo.SerialNumber = CMTools.SerialNumberFromCmBoxSerial(cmBoxSerial);
            var boxEntries = CMTools.cmApi.CmGetBoxContents2(boxhandle, CmGetBoxContentsOption.PRODUCTS, firmCode, sBoxInfo);
            CMTools.cmApi.CmGetLastErrorText();

            if (boxEntries.Length == 0)
            {
                logger.Error(String.Format("ReadProductCodesFromContainer_Network() failed: no box entries"));
            }

            if (boxEntries.Length > 0)
            {
                foreach (var be in boxEntries)
                {
                    // CmGetBoxContents2 not always delivers good box entries (e.g. if dongle is plugged out)
                    // filter them out here
                    if (be.ProductCode > 0)
                    {
                        // Each kept entry becomes a LicenseIdentifier of product code and product
                        // item reference.
                        retVal.Add(new LicenseIdentifier(be.ProductCode, be.ProductItemRef));
                    }
                }
            }
            else
            {
                logger.Info("ReadProductCodesFromContainer_Network(): no Product Item Options found.");
            }

            // Returns an empty list when no usable entries exist, and null only when the container
            // cannot be opened.
            CMTools.cmApi.CmRelease(boxhandle);
            return retVal;
        }

        /// <summary>
        /// This method reads the ticket identification from the user data of a Flex dongle with network access mode
        /// </summary>
        /// <param name="cmBoxSerial"></param>
        /// <param name="firmCode"></param>
        /// <param name="licid"></param>
        /// <param name="featureCode"></param>
        /// <returns></returns>
        public static byte[] ReadUserData_Network(string cmBoxSerial, uint firmCode, LicenseIdentifier licid, uint featureCode, string server)
        {
            // Reads the same entry data as ReadUserData, but opens the entry through the server
            // with LAN access. Returns the last ENTRY_TICKETID data, or null.
            List<byte[]> ttIDdata = new List<byte[]>();

            if (CMTools.cmApi == null)
                CMTools.cmApi = new CodeMeter.Api();
            CodeMeter.CmAccess2 cmAccess = CMTools.CreateCmAccess2(cmBoxSerial, firmCode, licid);
            cmAccess.Ctrl |= CmAccess.Option.ANY_MEMBER;
            cmAccess.Servername = server;

            CodeMeter.HCMSysEntry boxhandle = CMTools.cmApi.CmAccess2(CodeMeter.CmAccessOption.LAN, cmAccess);
            if (boxhandle == null)
            {
                CMTools.cmApi.CmGetLastErrorText();
                return null;
            }

            CodeMeter.CmEntryData[] entryData = (CodeMeter.CmEntryData[])CMTools.cmApi.CmGetInfo(boxhandle, CmGetInfoOption.ENTRYDATA);
            CMTools.cmApi.CmGetLastErrorText();
            byte[] retTicketID = null;
            // An empty entry list is logged as an error here and as information below, and the
            // result stays null.
            if (entryData.Length == 0)
            {
                logger.Error(String.Format("ReadUserData_Network() failed: no box entries"));
            }

            if (entryData.Length > 0)
            {
                foreach (var item in entryData)
                {
                    // As in ReadUserData, only the low 16 bits of Ctrl select the case.
                    uint flgs = item.Ctrl & 0xffff;
                    uint entrycontrol = item.Ctrl;
                    uint dataLen = item.DataLen;
                    switch (flgs)
                    {
                        case ENTRY_TICKETID:
                            retTicketID = item.Data;
                            continue;
                        case ENTRY_USERDATA:
                            byte[] temp = item.Data;
                            if (temp.Length > TTID_LEN)
                                Array.Resize(ref temp, TTID_LEN);
                            ttIDdata.Add(temp);
                            continue;
                        case ENTRY_USERLICDATA:
                            Encoding.Unicode.GetString(item.Data).Substring(0, (int)item.DataLen);
                            continue;
                    }
                }
            }
            else
            {
                CMTools.logger.Info("ReadUserData_Network(): no Product Item Options found.");
            }

            // The handle is released on every path that opened it.
            CMTools.cmApi.CmRelease(boxhandle);
            return retTicketID;
        }

        /// <summary>
        /// This method read license information from Flex dongle with network access mode
        /// </summary>
        /// <param name="dongle"></param>
        /// <param name="firmCode"></param>
        /// <param name="server"></param>
        /// <returns></returns>
        public static List<UserLicenseInformation> ReadLicenseInfosFromDongle_Network(string dongle, uint firmCode, string server)
        {
            List<UserLicenseInformation> licenseInfos = ListLicenses_Network(dongle, firmCode, server);
            if (licenseInfos != null)
            {
                // Fills ProductName and TicketID from each license's entry data, just like
                // ReadLicenseInfosFromDongle, but for the list built through the server.
                foreach (var item in licenseInfos)
                {
                    if (item != null)
                    {
                        item.ProductName = GetSpecificEntryData(item.Data, ENTRY_USERLICDATA);
                        item.TicketID = GetSpecificEntryData(item.Data, ENTRY_TICKETID);
                    }
                }
            }
            return licenseInfos;
        }

        /// <summary>
        /// Lists the licenses of one container through a server. It opens the container, asks for
        /// its license entries, then opens each entry on its own to read its entry data. Returns
        /// null only when the container cannot be opened.
        /// </summary>
        public static List<UserLicenseInformation> ListLicenses_Network(string cmBoxSerial, uint firmCode, string server)
        {
            if (CMTools.cmApi == null)
                CMTools.cmApi = new CodeMeter.Api();
            CmAccess2 cmAccess = CMTools.CreateCmAccess2(cmBoxSerial, firmCode);
            cmAccess.Ctrl |= CmAccess.Option.ANY_MEMBER;
            cmAccess.Servername = server;

            CodeMeter.HCMSysEntry boxhandle = CMTools.cmApi.CmAccess2(CodeMeter.CmAccessOption.LAN, cmAccess);
            if (boxhandle == null)
            {
                CMTools.cmApi.CmGetLastErrorText();
                return null;
            }

            var retVal = new List<UserLicenseInformation>();
            CmBoxInfo sBoxInfo = new CmBoxInfo();
            sBoxInfo.BoxMask = CMTools.BoxMaskFromCmBoxSerial(cmBoxSerial);
            sBoxInfo.SerialNumber = CMTools.SerialNumberFromCmBoxSerial(cmBoxSerial);
            var boxEntries = CMTools.cmApi.CmGetBoxContents2(boxhandle, CmGetBoxContentsOption.LICENSES, firmCode, sBoxInfo);
            // A second handle is opened for each license, keyed by its product code and item
            // reference, because entry data is read per entry. Licenses whose handle cannot be
            // opened are left out of the result.
            foreach (var be in boxEntries)
            {
                CodeMeter.CmAccess2 cmEntryAccess = CMTools.CreateCmAccess2(cmBoxSerial, firmCode);
                cmEntryAccess.Ctrl |= CmAccess.Option.ANY_MEMBER;
                cmEntryAccess.Servername = server;
                cmEntryAccess.ProductCode = be.ProductCode;
                cmEntryAccess.ProductItemReference = be.ProductItemRef;

                CodeMeter.HCMSysEntry cmEntryHandle = CMTools.cmApi.CmAccess2(CodeMeter.CmAccessOption.LAN, cmEntryAccess);
                if (cmEntryHandle != null)
                {
                    UserLicenseInformation lInfo = new UserLicenseInformation();
                    // Timestamps, counters, feature map, maintenance period and quantity are
                    // copied from the box entry, not from the entry handle.
                    lInfo.ActivationTime = be.ActivationTime.GetDateTime();
                    lInfo.ExpirationTime = be.ExpirationTime.GetDateTime();
                    lInfo.LicenseID = new LicenseIdentifier(be.ProductCode, be.ProductItemRef);
                    lInfo.UnitCounter = be.UnitCounter;
                    lInfo.FeatureMap = be.FeatureMap;
                    lInfo.MaintenancePeriodStart = be.MaintenancePeriodStart.GetDateTime();
                    lInfo.MaintenancePeriodEnd = be.MaintenancePeriodEnd.GetDateTime();
                    lInfo.LicenseQuantity = be.LicenseQuantity;

                    CodeMeter.CmEntryData[] entryData = (CodeMeter.CmEntryData[])CMTools.cmApi.CmGetInfo(cmEntryHandle, CmGetInfoOption.ENTRYDATA);
                    foreach (CodeMeter.CmEntryData eData in entryData)
                    {
                        string value = string.Empty;
                        // Data is decoded as UTF-16 only when the full Ctrl equals
                        // ENTRY_USERLICDATA, and as ASCII otherwise. NUL characters are then
                        // removed from either result. Unlike the readers above, Ctrl is not masked
                        // here.
                        if (eData.Ctrl == ENTRY_USERLICDATA)
                        {
                            value = Encoding.Unicode.GetString(eData.Data);
                        }
                        else
                        {
                            value = Encoding.ASCII.GetString(eData.Data);
                        }
                        value = value.Replace("\0", "");
                        lInfo.Data.Add(new EntryData(eData.Ctrl, value));
                    }

                    retVal.Add(lInfo);
                }
                // Each per-entry handle is released inside the loop before the next license is
                // processed.
                CMTools.cmApi.CmRelease(cmEntryHandle);
                CMTools.cmApi.CmGetLastErrorText();
            }

            // The container handle is released only after all per-entry handles.
            CMTools.cmApi.CmRelease(boxhandle);
            return retVal;
        }

        /// <summary>
        /// This method is used to read the pending update context details
        /// </summary>
        /// <param name="ticketIdentification"></param>
        /// <param name="cmBoxSerial"></param>
        /// <param name="messObj"></param>
        /// <returns></returns>
        public static string GetPendingUpdateContext(string ticketIdentification, string cmBoxSerial, out MessageObject messObj)
        {
            string retValue = string.Empty;
            // Asks the server to send the pending license update again for this ticket and serial.
            // The reply language is fixed to English.
            string url = UrlServer + URLPaths.UrlGetLicenseUpdateAgain;
            string urlParameter = string.Format("id={0}&serial={1}&lang=en", ticketIdentification, cmBoxSerial);
            string errorText, contents;

            JsonReturnType rawRV = DoWebRequest(url, urlParameter, out contents, out errorText);
            messObj = new MessageObject(rawRV, errorText);

            // A server error returns null. A parse failure or a missing Result returns
            // String.Empty, so the two outcomes differ only by null versus empty.
            if (CMTools.IsServerError(messObj))
            {
                logger.Error("GetPendingUpdateContext(): {0} - {1}", rawRV.ToString(), errorText);
                return null;
            }
            try
            {
                var jsonObjects = Newtonsoft.Json.JsonConvert.DeserializeObject<JsonGetLicenses>(contents);
                if ((jsonObjects != null) && (jsonObjects.Result != null))
                {
                    retValue = jsonObjects.Result.UpdateContext;
                }
            }
            catch
            {
                logger.Error("GetPendingUpdateContext(): {0}", JsonReturnType.UnknownError);
            }

            return retValue;
        }

        /// <summary>
        /// This method sends the license ids with ticket identification to server
        /// </summary>
        /// <param name="ticketIdentification"></param>
        /// <param name="contextContent"></param>
        /// <param name="messObj"></param>
        /// <returns></returns>
        public static bool SendReceipt(string ticketIdentification, string contextContent, out MessageObject messObj)
        {
            string url = UrlServer + URLPaths.UrlConfirmLicenseUpdate;

            // Retrieve further licenseIDs for this dongle
            long[] TicketLicenseIds = CMTools.GetAllTicketLicenseIds(ticketIdentification, out messObj);
            if ((TicketLicenseIds != null) && (TicketLicenseIds.Length > 0))
            {
                string licIds = CreateTicketLicenseIdsParameter(TicketLicenseIds);
                // The ids are joined into a single parameter by CreateTicketLicenseIdsParameter
                // and sent together with the ticket and the context.
                string urlParameter = string.Format("id={0}&context={1}&ticketlicenseids={2}&lang=en", ticketIdentification, contextContent, licIds);
                string errorText, contents;

                JsonReturnType rawRV = DoWebRequest(url, urlParameter, out contents, out errorText);
                messObj = new MessageObject(rawRV, errorText);

                if (CMTools.IsServerError(messObj))
                {
                    logger.Error("SendReceipt(): {0} - {1}", rawRV.ToString(), errorText);
                    return false;
                }

                try
                {
                    logger.Info("SendReceipt() Raw Response: {0}", contents);

                    JsonConfirmLicenseUpdate jret = Newtonsoft.Json.JsonConvert.DeserializeObject<JsonConfirmLicenseUpdate>(contents);
                    // A Status of false is only logged, and the method still returns true. A reply
                    // with no Result throws inside the try and is reported as UnknownError with
                    // false.
                    if (jret.Result.Status == false)
                    {
                        logger.Error("SendReceipt(): {0}", jret.ReturnMessage.ErrorText);
                    }
                }
                catch (Exception ex)
                {
                    logger.Error("SendReceipt(): {0}", ex.Message);
                    messObj = new MessageObject(JsonReturnType.UnknownError, ex.Message);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// ReadBoxVersion
        /// </summary>
        /// <param name="cmBoxSerial"></param>
        /// <returns></returns>
        public static bool ReadBoxVersion(string cmBoxSerial, out byte major, out byte minor)
        {
            // Both outputs are zeroed first, so every failure path leaves version 0.0.
            major = 0;
            minor = 0;
            try
            {
                // Opens the container by serial alone. Any exception is logged and turned into
                // false.
                CodeMeter.CmAccess2 cmAccess = CreateCmAccess2(cmBoxSerial);
                CodeMeter.HCMSysEntry boxhandle = CMTools.cmApi.CmAccess2(CmAccessOption.FIRSTMATCH, cmAccess);
                if (boxhandle == null)
                {
                    CMTools.logger.Error("ReadBoxVersion(): {0}", CMTools.cmApi.CmGetLastErrorText());
                    return false;
                }

                CodeMeter.CmBoxInfo ret = (CodeMeter.CmBoxInfo)CMTools.cmApi.CmGetInfo(boxhandle, CmGetInfoOption.BOXINFO);
                if (ret != null)
                {
                    major = ret.MajorVersion;
                    minor = ret.MinorVersion;
                    return true;
                }
                CMTools.logger.Error("ReadBoxVersion(): Empty CmBoxInfo for serial {0}", cmBoxSerial);
            }
            catch (Exception ex)
            {
                CMTools.logger.Error("ReadBoxVersion(): {0}", ex.Message);
            }
            return false;
        }

        /// <summary>
        /// This method is used to read CMDongle box version via network access
        /// </summary>
        /// <param name="cmBoxSerial"></param>
        /// <param name="server"></param>
        /// <param name="major"></param>
        /// <param name="minor"></param>
        /// <returns></returns>
        public static bool ReadBoxVersion_Network(string cmBoxSerial, string server, out byte major, out byte minor)
        {
            major = 0;
            minor = 0;
            try
            {
                // Adds ANY_MEMBER, NETWORK and the server name so the LAN access reaches the
                // container through that server. Failures are handled as in ReadBoxVersion.
                CodeMeter.CmAccess2 cmAccess = CreateCmAccess2(cmBoxSerial);
                cmAccess.Ctrl |= CmAccess.Option.ANY_MEMBER;
                cmAccess.Ctrl |= CmAccess.Option.NETWORK;
                cmAccess.Servername = server;

                CodeMeter.HCMSysEntry boxhandle = CMTools.cmApi.CmAccess2(CmAccessOption.LAN, cmAccess);
                if (boxhandle == null)
                {
                    CMTools.logger.Error("ReadBoxVersion(): {0}", CMTools.cmApi.CmGetLastErrorText());
                    return false;
                }

                CodeMeter.CmBoxInfo ret = (CodeMeter.CmBoxInfo)CMTools.cmApi.CmGetInfo(boxhandle, CmGetInfoOption.BOXINFO);
                if (ret != null)
                {
                    major = ret.MajorVersion;
                    minor = ret.MinorVersion;
                    return true;
                }
                CMTools.logger.Error("ReadBoxVersion_Network(): Empty CmBoxInfo for serial {0}", cmBoxSerial);
            }
            catch (Exception ex)
            {
                CMTools.logger.Error("ReadBoxVersion_Network(): {0}", ex.Message);
            }
            return false;
        }

        #region ENUMERATIONS
        /// <summary>
        /// Each value equals the LED constant that ProgramDongleBlink writes. Both selects the
        /// blinking orange value 3.
        /// </summary>
        public enum eDongleLED
        {
            None = 0,
            Green = 1,
            Red = 2,
            Both = 3
        }
        #endregion
    }

}
