/*
 * Extends CMTools with CodeMeter container operations. It can read or write a container's license
 * context, import an update file, write and read product item user data, list licenses with their
 * entry data, set the box LEDs, and read box serials and versions. Several operations come in a
 * local form and a `_Network` form. The container methods share one static cmApi and follow one
 * order: build a CmAccess2, open a handle with CmAccess2, query or program through that handle,
 * then release it with CmRelease. GetPendingUpdateContext and SendReceipt instead post form
 * parameters to UrlServer through DoWebRequest and parse the JSON replies into the JsonResults
 * types.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using CodeMeter;
using fmUtils;


namespace CodeMeterTools
{
    /// <summary>
    /// Every member is static, so there is no instance state. The container methods share the cmApi
    /// field, and most of them create it on first use when it is still null.
    /// </summary>
    public class CMTools_FM : CMTools
    {
        /// <summary>
        /// Shadows the base GetContextBuffer of the same signature and adds a fallback for callers
        /// of this class.
        /// </summary>
        public static string GetContextBuffer(string cmBoxSerial, uint firmCode)
        {
            string buffer = CMTools.GetContextBuffer(cmBoxSerial, firmCode);
            // A null or empty context from the base class makes the method ask GetNewContextBuffer
            // for the same box and firm code, and that result is returned in its place.
            if (String.IsNullOrEmpty(buffer))
            {
                buffer = GetNewContextBuffer(cmBoxSerial, firmCode);
            }
            return buffer;
        }

        /// <summary>
        /// Writes the context from GetContextBuffer, including its fallback, to fileName and
        /// overwrites any existing file. Any exception, whether from the container or the file
        /// system, does not propagate: it is reported and the method returns false.
        /// </summary>
        public static bool WriteContextFile(string fileName, string dongle, uint firmCode)
        {
            try
            {
                string buffer = GetContextBuffer(dongle, firmCode);
                File.WriteAllText(fileName, buffer);
            }
            catch (Exception ex)
            {
                // Exceptions are reported through HandleMessage as a CommonMessage with code 1 and
                // an empty type, tagged with the method name.
                HandleMessage(new CommonMessage(1, String.Format("WriteContextFile(): {0}", ex.Message), ""), "WriteContextFile()");
                return false;
            }
            
            return true;
        }

        /// <summary>
        /// Reads the whole update file as text and hands it to ActivateLicense for this dongle and
        /// firm code. It then returns the context read after activation, so the caller sees the
        /// container's updated state. Errors while reading the file are not caught here.
        /// </summary>
        public static string ImportUpdateFile(FileInfo updateFile, string comment, uint firmCode, string dongle)
        {
            // Read the update file into a string
            string updateFileContent = File.ReadAllText(updateFile.FullName);

            // Pass the string to codemeter to earn the license
            try
            {
                // CloseLock is raised only while ActivateLicense runs. The finally block clears it
                // even if activation throws, so the flag cannot stay set after a failure.
                Globals.CloseLock = true;
                ActivateLicense(dongle, firmCode, updateFileContent);
            }
            finally
            {
                Globals.CloseLock = false;
            }

            // Read the updated context from the codemeter container
            return GetContextBuffer(dongle, firmCode);
        }

        /// <summary>
        /// Writes userData as a user data option of the product item that licid addresses. It opens
        /// a local handle and reads the box info and the entry list. It then adds a product code
        /// option and a user data option to the handle, builds a programming sequence and programs
        /// it into the container. Only a failed open ends the method early; later API errors are
        /// logged with numbered tags [1] to [4], and execution continues.
        /// </summary>
        public static void WriteUserData(string cmBoxSerial, uint firmCode, LicenseIdentifier licid, byte[] userData)
        {
            // cmApi is shared static state; it is created here only if no earlier call has created
            // it.
            if (cmApi == null)
                cmApi = new Api();

            CmCreatePioText cmCreatePioText = new CmCreatePioText();

            // define data structure which we want to insert into product item
            CmCreatePioUserData cmUserData = new CmCreatePioUserData();
            CmCreatePioProtectedData cmProtectedData = new CmCreatePioProtectedData();
            CmCreatePioExtendedProtectedData cmProtectedData1 = new CmCreatePioExtendedProtectedData();
            CmCreatePioSecretData cmSecretData = new CmCreatePioSecretData();
            CmCreatePioHiddenData cmHiddenData = new CmCreatePioHiddenData();

            // define key structure
            CmProgramUpdateProductItem cmProgUpdateProdItem = new CmProgramUpdateProductItem();

            // create programming sequence
            CmCreateItem cmCreateItem = new CmCreateItem();

            // access dongle - we need to know the CmBoxInfo and CmBoxEntry first
            CmAccess2 cmAccess2 = CreateCmAccess2(cmBoxSerial, firmCode, licid);
            // A null handle means access failed. The error text is logged and nothing is
            // programmed, and there is no handle to release on this path.
            HCMSysEntry hCmSysEntry = cmApi.CmAccess2(CmAccessOption.Local, cmAccess2);
            if (hCmSysEntry == null)
            {
                logger.Error("WriteUserData()[0]: {0}", cmApi.CmGetLastErrorText());
                return;
            }
			           
            // read CmBoxInfo (serial number, aso)
            CmBoxInfo cmBoxInfo = (CmBoxInfo)cmApi.CmGetInfo(hCmSysEntry, CmGetInfoOption.CmBox);

            // read CmBoxEntry (firmcode, aso)
            CmBoxEntry cmBoxEntry = (CmBoxEntry)cmApi.CmGetInfo(hCmSysEntry, CmGetInfoOption.CmBoxEntry);

            // CmBoxContents returns one CmInternalEntryInfo per product item of the entry. The
            // position of licid's item among them picks the FirmItemReference used below.
            CmInternalEntryInfo[] cmInternalEntryInfos;

            // get entry infos, there can be more than one product item in an entry
            // find position of current productitemreference
            cmInternalEntryInfos = (CmInternalEntryInfo[])cmApi.CmGetInfo(hCmSysEntry, CmGetInfoOption.CmBoxContents);
            if (cmInternalEntryInfos.Length == 0)
            {
                logger.Error("WriteUserData()[1]: {0}", cmApi.CmGetLastErrorText());
            }
				
            // Linear search for licid's ProductItemReference. With three entries and the match at
            // the second, the loop stops with iPosition 1. With no match it ends at 3, and the
            // check after the loop resets that to 0, so the first entry is used.
            uint iPosition = 0;
            for (; iPosition < cmInternalEntryInfos.Length; iPosition++)
            {
                if (cmInternalEntryInfos[iPosition].ProductItemReference == licid.ProductItemReference)
                    break;
            }
            if (iPosition >= cmInternalEntryInfos.Length)
                iPosition = 0;
				
                CmEntryData[] cmEntryDatas = (CmEntryData[])cmApi.CmGetInfo(hCmSysEntry, CmGetInfoOption.CmBoxEntryContents);
				
            if (cmApi.CmGetLastErrorCode2() != ErrorCodes2.Success)
            {
                logger.Error("WriteUserData()[2]: {0}", cmApi.CmGetLastErrorText());
            }

            // define structure for creating product item within an ACTUAL entry
            CmCreatePioProductCode cmCreatePioProductCode = new CmCreatePioProductCode();
            // The product code option mixes two sources: FirmItemReference comes from the matched
            // (or first) entry, while ProductItemReference and ProductCode come from licid.
            cmCreatePioProductCode.TvbCtrl = CmCreatePioProductCode.Option.Default;
            cmCreatePioProductCode.FirmItemReference = cmInternalEntryInfos[iPosition].FirmItemReference;
            cmCreatePioProductCode.ProductItemReference = licid.ProductItemReference;
            cmCreatePioProductCode.ProductCode = licid.ProductCode;

            // create product item
            CmCreatePioUserData cmCreateUserData = new CmCreatePioUserData();
            // DataLen is a ushort, so the cast keeps only the low 16 bits of the length: an array
            // of 65536 bytes would be recorded as 0. A null userData throws here.
            cmCreateUserData.Data = userData;
            cmCreateUserData.DataLen = (ushort)userData.Length;

            // write producitem options into buffer
            bool cmCreateProductItemOptionOption = cmApi.CmCreateProductItemOption(
                hCmSysEntry,
                CmCreateProductItemOptionOption.ProdCode,
                cmCreatePioProductCode);

            if (!cmCreateProductItemOptionOption)
            {
                logger.Error("WriteUserData()[3]: {0}", cmApi.CmGetLastErrorText());
            }  
            
            // The user data option is added to the same handle after the product code option, and
            // both calls report failure through their bool result.
            bool cmPioUserData = cmApi.CmCreateProductItemOption(hCmSysEntry, CmCreateProductItemOptionOption.UserData,
                                                                    cmCreateUserData);
            if (!cmPioUserData)
            {
                logger.Error("WriteUserData()[4]: {0}", cmApi.CmGetLastErrorText());
            }

            // we have to restrict this process to entry 0 ==> we take first firmitemreference
            cmProgUpdateProdItem.FirmItemReference = cmInternalEntryInfos[0].FirmItemReference;

            // addressing product item to be created
            cmProgUpdateProdItem.ProductItemReference = cmInternalEntryInfos[0].ProductItemReference;
            
            // create sequence
            cmCreateItem.FirmCode = firmCode;
            // The firm item type, update counter and item reference all come from entry 0. The box
            // info read earlier names the target box, and ProductCode comes from licid.
            cmCreateItem.FirmItemType = cmInternalEntryInfos[0].FirmItemType;
            cmCreateItem.FirmUpdateCounter = cmInternalEntryInfos[0].FirmUpdateCounter;
            cmCreateItem.BoxInfoUser = cmBoxInfo;
            cmCreateItem.ProductCode = licid.ProductCode;

            byte[] sCreateProgSequence = CodeMeter.Managing.Serializer.ToByteArray(cmCreateItem);
            // CmCreateSequence builds the sequence from cmCreateItem and the addressed product
            // item, with both the firm item and product item update counters selected. CmProgram
            // then writes it with PIUpdateCntr.
            sCreateProgSequence = cmApi.CmCreateSequence(hCmSysEntry, (GlobalProgrammingOption.FIUpdateCntr | GlobalProgrammingOption.PIUpdateCntr), ref cmCreateItem, cmProgUpdateProdItem);
            string cmCreateSeqErr = cmApi.CmGetLastErrorText();
            bool bProgramm = cmApi.CmProgram(hCmSysEntry, GlobalProgrammingOption.PIUpdateCntr, sCreateProgSequence);
            string strError = cmApi.CmGetLastErrorText();
            // Every path that opened a handle reaches this release.
            cmApi.CmRelease(hCmSysEntry);

            logger.Info("UserData for Entry{0}:{1} written successfully", firmCode, licid.ProductCode);
        }

        /// <summary>
        /// Reads the entry data of the product item that licid addresses in the local container. It
        /// returns the Data of the last entry whose low 16 control bits are 0x0200. It returns null
        /// if no such entry exists or the handle cannot be opened.
        /// </summary>
        public static byte[] ReadUserData(string dongle, uint firmCode, LicenseIdentifier licid)
        {
            List<byte[]> userData = new List<byte[]>();

            if (cmApi == null)
                cmApi = new Api();

            CmAccess2 cmAccess2 = CreateCmAccess2(dongle, firmCode, licid);
            HCMSysEntry hCmSysEntry = cmApi.CmAccess2(CmAccessOption.Local, cmAccess2);
            if (hCmSysEntry == null)
            {
                cmApi.CmGetLastErrorText();
                return null;
            }

            // get entry info
            CmEntryData[] cmEntryDatas = (CmEntryData[])cmApi.CmGetInfo(hCmSysEntry, CmGetInfoOption.CmBoxEntryContents);
            string strError = cmApi.CmGetLastErrorText();

            // check product items
            byte[] currentBuffer = null;
            if (cmEntryDatas.Length > 0)
            {
                foreach (CmEntryData cmEntryData in cmEntryDatas)
                {
                    // Only the low 16 bits of Ctrl are compared: a Ctrl of 0x00010200 masks to
                    // 0x0200 and takes the first case.
                    uint ctrl = (cmEntryData.Ctrl & 0x0000FFFF);
                    switch (ctrl)
                    {
                        // Each matching entry overwrites currentBuffer, so when there are several,
                        // the last one in container order is returned.
                        case 0x0200:
                            {
                                currentBuffer = cmEntryData.Data;
                            }
                            break;

                        case 0x40:
                            {
                                byte[] theKey = cmEntryData.Data;

                                // Array.Resize keeps the first 29 bytes of a longer key; keys of
                                // 29 bytes or fewer are added unchanged.
                                if (theKey.Length > 29)
                                    Array.Resize(ref theKey, 29);

                                userData.Add(theKey);
                            }
                            break;

                        case 0x0400:
                            {
                                // text is fill up with 0x0000 to 30 bayte, remove trailing 0x0000
                                Encoding.Unicode.GetString(cmEntryData.Data).Substring(0, cmEntryData.DataLen);
                            }
                            break;

                        default:
                            {
                            }
                            break;
                    }
                }
            }
            else
            {
                logger.Info("ReadUserData(): no Product Item Options found.");
            }

            // The handle is released whether or not any entry data was found, before the buffer is
            // returned.
            cmApi.CmRelease(hCmSysEntry);

            return currentBuffer;
        }

        /// <summary>
        /// Returns the Value of the first entry whose ID equals id, skipping null items. A null or
        /// empty list, or no match, gives string.Empty rather than null, so callers can assign the
        /// result to a string property without a null check.
        /// </summary>
        protected static string GetSpecificEntryData(List<EntryData> entries, uint id)
        {
            if (entries == null || entries.Count == 0)
            {
                return string.Empty;
            }

            foreach (EntryData oneEntry in entries)
            {
                if (oneEntry == null)
                {
                    continue;  // just in case
                }
                else if (oneEntry.ID == id)
                {
                    // we found it
                    return oneEntry.Value;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// Lists the licenses with ListLicenses and fills each one's ProductName from its 0x0400
        /// entry data and TicketID from its 0x0200 entry data. Either field becomes string.Empty
        /// when that entry is absent. A null list is returned unchanged.
        /// </summary>
        public static List<UserLicenseInformation> ReadLicenseInfosFromDongle(string dongle, uint firmCode)
        {
            #region Modified Code
            List<UserLicenseInformation> result = ListLicenses(dongle, firmCode);
            if (result != null)
            {
                foreach (UserLicenseInformation info in result)
                {
                    if (info == null)
                    {
                        continue;  // just in case
                    }
                    info.ProductName = GetSpecificEntryData(info.Data, 0x0400);
                    info.TicketID = GetSpecificEntryData(info.Data, 0x0200); // 0x0200:    Ticket?
                }
            }
            return result;
            #endregion
        }

        /// <summary>
        /// Chooses which LEDs ProgramDongleBlink switches on; None switches both off.
        /// </summary>
        public enum eDongleLED
        {
            None,
            Green,
            Red,
            Both
        }

        /// <summary>
        /// Sets the two LED indicator bits of the box with the given serial. It reads the current
        /// CmBoxControl, keeps every indicator flag except the lowest two, puts the chosen LED bits
        /// into those two, and programs the result as box-internal data. An access failure ends the
        /// method silently.
        /// </summary>
        public static void ProgramDongleBlink(string dongle, eDongleLED ledOption)
        {
            const uint boxLEDOff = 0x0000;
            const uint boxLEDOnGreen = 0x0001;
            const uint boxLEDOnRed = 0x0002;
            // Both is the OR of the green and red bits, 0x0003.
            const uint boxLEDOnDouble = boxLEDOnGreen | boxLEDOnRed;

            var toSetVal = boxLEDOff;
            switch (ledOption)
            {
                case eDongleLED.None:
                    toSetVal = boxLEDOff;
                    break;

                case eDongleLED.Green:
                    toSetVal = boxLEDOnGreen;
                    break;

                case eDongleLED.Red:
                    toSetVal = boxLEDOnRed;
                    break;

                case eDongleLED.Both:
                    toSetVal = boxLEDOnDouble;
                    break;
            }

            // define structures we want to access dongle
            HCMSysEntry hCmSysEntry = new HCMSysEntry();
            // Builds the access structure from the serial alone; a null result ends the method
            // before anything is programmed.
            CmAccess2 cmAccess2 = CreateCmAccess2(dongle);

            if (cmAccess2 == null)
                return;

            // define containers for box information
            CmBoxControl cmBoxControl = new CmBoxControl();
            CmProgramBoxControl cmProgramBoxControl = new CmProgramBoxControl();

            // firm code and product code is not relevant 
            uint nFirmCode = 0;
            uint nProdCode = 0;

            // access control 
            cmAccess2.Ctrl = CmAccess.Option.NetworkAccess;

            // set our firm code and product code in container
            cmAccess2.FirmCode = nFirmCode;
            cmAccess2.ProductCode = nProdCode;

            // do access
            hCmSysEntry = cmApi.CmAccess2(CmAccessOption.Local, cmAccess2);

            // error handling if access failed
            if (hCmSysEntry == null)
            {
                return;
            }

            // read CmBoxControl
            cmBoxControl = (CmBoxControl)cmApi.CmGetInfo(hCmSysEntry, CmGetInfoOption.CmBoxControl);

            // get size of structure
            uint nSize = cmBoxControl.GetSize();

            cmProgramBoxControl.Ctrl = CmProgramBoxControl.Option.Default;
            // The mask 0xfffc clears bits 0 and 1 and keeps the rest. For example, current flags
            // 0x0005 with Red give (0x0005 & 0xfffc) | 0x0002 = 0x0004 | 0x0002 = 0x0006.
            cmProgramBoxControl.IndicatorFlags = (ushort)((cmBoxControl.IndicatorFlags & 0xfffc) | toSetVal);
            cmProgramBoxControl.Reserve = 0;

            // The new flags go to the box with the CmBoxInternal option, after which the handle is
            // released.
            cmApi.CmProgram(hCmSysEntry, GlobalProgrammingOption.CmBoxInternal,
                CodeMeter.Managing.Serializer.ToByteArray(cmProgramBoxControl));

            // release
            cmApi.CmRelease(hCmSysEntry);
        }

        /// <summary>
        /// Returns one "BoxMask-SerialNumber" string per box that CmGetBoxes reports through the
        /// named server. A mask of 3 with serial 1234567 gives "3-1234567". The array is empty when
        /// CmGetBoxes returns null or no boxes.
        /// </summary>
        public static string[] ReadSerialsFromConnectedCmBoxes_Network(string server)
        {
            if (cmApi == null)
                cmApi = new Api();

            // A fresh CmAccess2 is used here rather than CreateCmAccess2, so no box serial or firm
            // code narrows the access.
            CmAccess2 cmAccess2 = new CmAccess2();

            var ctrl = CmAccess.Option.NetworkAccess; // actovate network access
            ctrl |= CmAccess.Option.DisableAllLAN; // disable all dongles we see
            cmAccess2.Ctrl |= ctrl;

            cmAccess2.Servername = server;

            // access entry
            HCMSysEntry hCmSysEntry = cmApi.CmAccess2(CmAccessOption.Lan, cmAccess2);
            if( hCmSysEntry == null ) {
                logger.Error(string.Format("ReadSerialsFromConnectedCmBoxes_Network() failed:..."));
            }
            CmBoxInfo[] boxInfos = cmApi.CmGetBoxes(hCmSysEntry, CmGetBoxesOption.ContainerMask);
			
            List<string> result = new List<string>();

            if (boxInfos != null && boxInfos.Length > 0)
            {
                foreach (var oneBox in boxInfos)
                {
                    result.Add(oneBox.BoxMask + "-" + oneBox.SerialNumber);
                }
            }
            return result.ToArray();
        }

        /// <summary>
        /// Collects the ticket strings of every product item in a networked container. It lists the
        /// license identifiers, reads each item's 0x0200 data, and decodes that data as ASCII. The
        /// result holds each distinct string once, in the order first seen. featureCode is passed
        /// on to ReadUserData_Network.
        /// </summary>
        public static string[] ReadTicketIdentificationsFromDongle_Network(string cmBoxSerial, uint firmCode, uint featureCode, string server)
        {
            List<string> result = new List<string>();

            // A null list, returned when network access fails, leaves the result empty.
            List<LicenseIdentifier> licids = ReadProductCodesFromContainer_Network(cmBoxSerial, firmCode, server);
            if (licids != null)
            {
                foreach (var oneLicId in licids)
                {
                    // ProdItemRef = im Netzwerkmodus ggf nicht bekannt
                    byte[] ticket = ReadUserData_Network(cmBoxSerial, firmCode, oneLicId, featureCode, server);
                    if (ticket != null)
                    {
                        string[] tickArray = System.BitConverter.ToString(ticket).Split('-');
                        string trimTick = Encoding.ASCII.GetString(ticket);
                        // Every NUL is removed, not only trailing ones, and surrounding whitespace
                        // is trimmed. For example, bytes 41 42 00 00 decode to "AB\0\0" and become
                        // "AB".
                        trimTick = trimTick.Replace("\0", "").Trim();
                        // List.Contains compares with ordinal string equality, so tickets that
                        // differ only in case are kept as separate entries.
                        if (!result.Contains(trimTick))
                            result.Add(trimTick);
                    }
                }
            }
            return result.ToArray();
        }

        /// <summary>
        /// Opens the container through the server and returns a LicenseIdentifier for each box
        /// entry with a nonzero ProductCode. It returns null when access fails and an empty list
        /// when the firm code has no entries.
        /// </summary>
        protected static List<LicenseIdentifier> ReadProductCodesFromContainer_Network(string cmBoxSerial, uint firmCode, string server)
        {
            if( cmApi == null )
                cmApi = new Api();

            CmAccess2 cmAccess2 = CreateCmAccess2(cmBoxSerial, firmCode);
            cmAccess2.Ctrl |= CmAccess.Option.NetworkAccess; // actovate network access
            cmAccess2.Servername = server;

            HCMSysEntry hCmSysEntry = cmApi.CmAccess2(CmAccessOption.Lan, cmAccess2);
            if( hCmSysEntry == null ) {
                logger.Error( string.Format("ReadProductCodesFromContainer_Network() failed:..."));
                cmApi.CmGetLastErrorText();
                return null;
            }

            List<LicenseIdentifier> result = new List<LicenseIdentifier>();
            CmBoxInfo boxInfo = new CmBoxInfo();
            // CmGetBoxContents2 takes the box as a CmBoxInfo, so the mask and serial number are
            // split out of cmBoxSerial by the base helpers.
            boxInfo.BoxMask = BoxMaskFromCmBoxSerial(cmBoxSerial);
            boxInfo.SerialNumber = SerialNumberFromCmBoxSerial(cmBoxSerial);
            CmBoxEntry2[] cmBoxEntries = cmApi.CmGetBoxContents2(hCmSysEntry, CmGetBoxContentsOption.ContainerEntries2, firmCode, boxInfo);
            string strError = cmApi.CmGetLastErrorText();

            if (cmBoxEntries.Length == 0)
            {
                logger.Error( string.Format("ReadProductCodesFromContainer_Network() failed: no box entries") );
            }

            if (cmBoxEntries.Length != 0)
            {
                foreach (var oneBoxEntry in cmBoxEntries)
                {
                    // Entries with ProductCode 0 are skipped. Duplicates are not removed, so two
                    // items with the same code yield two identifiers, each with its own
                    // ProductItemRef.
                    if (oneBoxEntry.ProductCode > 0)
                    { 
                        result.Add( new LicenseIdentifier(oneBoxEntry.ProductCode, oneBoxEntry.ProductItemRef));
                    }
                }
            }
            else
            {
                logger.Info("ReadProductCodesFromContainer_Network(): no Product Item Options found.");                    
            }

            cmApi.CmRelease(hCmSysEntry);

            return result;
        }

        /// <summary>
        /// Network form of ReadUserData. It applies the same switch over the low 16 Ctrl bits and
        /// returns the last 0x0200 data or null, but it opens the handle through server with
        /// NetworkAccess and CmAccessOption.Lan.
        /// </summary>
        public static byte[] ReadUserData_Network(string cmBoxSerial, uint firmCode, LicenseIdentifier licid, uint featureCode, string server)
        {
            List<byte[]> userData = new List<byte[]>();

            if (cmApi == null)
                cmApi = new Api();

            // licid's ProductItemReference goes into the access structure, so the handle targets
            // that single product item.
            CmAccess2 cmAccess2 = CreateCmAccess2(cmBoxSerial, firmCode, licid);
            cmAccess2.Ctrl |= CmAccess.Option.NetworkAccess; // actovate network access
            cmAccess2.Servername = server;
            
            HCMSysEntry hCmSysEntry = cmApi.CmAccess2(CmAccessOption.Lan, cmAccess2);
            if (hCmSysEntry == null)
            {
                cmApi.CmGetLastErrorText();
                return null;
            }

            // get entry info
            CmEntryData[] cmEntryDatas = (CmEntryData[]) cmApi.CmGetInfo(hCmSysEntry, CmGetInfoOption.CmBoxEntryContents);
            string strError = cmApi.CmGetLastErrorText();

            // check product items
            byte[] currentTicket = null;
            if( cmEntryDatas.Length == 0 ) {
              logger.Error( string.Format("ReadUserData_Network() failed: no box entries") );
            }
            if (cmEntryDatas.Length > 0)
            {
                foreach (CmEntryData cmEntryData in cmEntryDatas)
                {
                    // Same masking as in ReadUserData: 0x00010200 is treated as 0x0200.
                    uint ctrl = (cmEntryData.Ctrl & 0x0000FFFF);
                    switch (ctrl)
                    {
                        case 0x0200:
                        {
                            currentTicket = cmEntryData.Data; 
                        } 
                        break;

                        case 0x40:
                        {
                            byte[] theKey = cmEntryData.Data;
                            
                            if (theKey.Length > 29)
                              Array.Resize(ref theKey, 29);
                            userData.Add(theKey);
                        }
                        break;

                        case 0x0400:
                        {
                            // text is fill up with 0x0000 to 30 bayte, remove trailing 0x0000
                            Encoding.Unicode.GetString(cmEntryData.Data).Substring(0, cmEntryData.DataLen);
                        }
                        break;

                      default:
                      {
                      }
                      break;
                    }
                }
            }
            else
            {
                logger.Info("ReadUserData_Network(): no Product Item Options found.");                    
            }

            cmApi.CmRelease(hCmSysEntry);

            return currentTicket;
        }

        /// <summary>
        /// Applies the ProductName and TicketID post-processing of ReadLicenseInfosFromDongle to
        /// the list from ListLicenses_Network.
        /// </summary>
        public static List<UserLicenseInformation> ReadLicenseInfosFromDongle_Network(string dongle, uint firmCode, string server)
        {
            #region Modified Code (ModifiedCode)
            List<UserLicenseInformation> result = ListLicenses_Network(dongle, firmCode, server);
            if (result != null)
            {
                foreach (UserLicenseInformation info in result)
                {
                    if (info == null)
                    {
                        continue;  // just in case
                    }
                    info.ProductName = GetSpecificEntryData(info.Data, 0x0400);
                    info.TicketID = GetSpecificEntryData(info.Data, 0x0200); // 0x0200:    Ticket?
                }
            }
            return result;
            #endregion
        }

        /// <summary>
        /// Builds one UserLicenseInformation per box entry of firmCode on the networked box. For
        /// each entry it opens a second handle narrowed to that entry's ProductCode and
        /// ProductItemRef, and copies times, counters, feature map and quantity from the entry.
        /// Each CmEntryData becomes an EntryData holding its full Ctrl and a decoded string.
        /// Entries whose handle fails are left out, and a failed outer handle gives null.
        /// </summary>
        public static List<UserLicenseInformation> ListLicenses_Network(string cmBoxSerial, uint firmCode, string server)
        {
            if (cmApi == null)
            {
                cmApi = new Api();
            }

            CmAccess2 cmAccess2 = CreateCmAccess2(cmBoxSerial, firmCode);
            cmAccess2.Ctrl |= CmAccess.Option.NetworkAccess; // actovate network access
            cmAccess2.Servername = server; 

            HCMSysEntry hCmSysEntry = cmApi.CmAccess2(CmAccessOption.Lan, cmAccess2);
            if (hCmSysEntry == null)
            {
                cmApi.CmGetLastErrorText();
                return null;
            }

            List<UserLicenseInformation> userLicenses = new List<UserLicenseInformation>();

            CmBoxInfo boxInfo = new CmBoxInfo();
            boxInfo.BoxMask = BoxMaskFromCmBoxSerial(cmBoxSerial);
            boxInfo.SerialNumber = SerialNumberFromCmBoxSerial(cmBoxSerial);
            // The outer handle only enumerates entries; reading each entry's data needs the
            // narrowed per-entry handle opened in the loop.
            var boxEntries = cmApi.CmGetBoxContents2(hCmSysEntry, CmGetBoxContentsOption.ContainerEntries, firmCode, boxInfo);
            foreach(var oneEntry in boxEntries)
            {
                // Each entry gets its own access structure with the same server and network flag,
                // differing only in ProductCode and ProductItemReference.
                CmAccess2 accessLicData = CreateCmAccess2(cmBoxSerial, firmCode);
                accessLicData.Ctrl |= CmAccess.Option.NetworkAccess; // actovate network access
                accessLicData.Servername = server; 
                accessLicData.ProductCode = oneEntry.ProductCode;
                accessLicData.ProductItemReference = oneEntry.ProductItemRef;
                HCMSysEntry hCmSysEntryLic = cmApi.CmAccess2(CmAccessOption.Lan, accessLicData);
                if (hCmSysEntryLic != null)
                {
                    UserLicenseInformation info = new UserLicenseInformation();
                    info.ActivationTime = oneEntry.ActivationTime.GetDateTime();
                    info.ExpirationTime = oneEntry.ExpirationTime.GetDateTime();
                    info.LicenseID = new LicenseIdentifier(oneEntry.ProductCode, oneEntry.ProductItemRef);
                    info.UnitCounter = oneEntry.UnitCounter;
                    info.FeatureMap = oneEntry.FeatureMap;
                    info.MaintenancePeriodStart = oneEntry.MaintenancePeriodStart.GetDateTime();
                    info.MaintenancePeriodEnd = oneEntry.MaintenancePeriodEnd.GetDateTime();
                    info.LicenseQuantity = oneEntry.LicenseQuantity;

                    var temp = (CmEntryData[])cmApi.CmGetInfo(hCmSysEntryLic, CmGetInfoOption.CmBoxEntryContents);
                    foreach (var oneData in temp)
                    {
                        string strVal = string.Empty;
                        // Here the full Ctrl is compared, not its low 16 bits: only a value of
                        // exactly 0x0400 is decoded as UTF-16, and anything else is decoded as
                        // ASCII.
                        if (oneData.Ctrl == 0x0400)
                            strVal = Encoding.Unicode.GetString(oneData.Data);
                        else
                            strVal = Encoding.ASCII.GetString(oneData.Data);
                        // All NUL characters are dropped after decoding. For example, UTF-16 bytes
                        // 4F 00 4B 00 00 00 decode to "OK\0" and are stored as "OK".
                        strVal = strVal.Replace("\0", "");

                        info.Data.Add(new EntryData(oneData.Ctrl, strVal));
                    }

                    userLicenses.Add(info);
                }
                // The per-entry handle is released at the end of each iteration, before the next
                // entry's handle is opened.
                cmApi.CmRelease(hCmSysEntryLic);
                cmApi.CmGetLastErrorText();
            }
            // The outer handle is released only after all per-entry handles.
            cmApi.CmRelease(hCmSysEntry);    
            return userLicenses;
        }

        /// <summary>
        /// Asks the license server for the pending update context of a ticket and box serial. It
        /// returns null when IsServerError reports a server error, and Result.UpdateContext on
        /// success. It returns string.Empty when the body cannot be deserialized or has no Result.
        /// messObj is assigned on every path, from the web request outcome.
        /// </summary>
        public static string GetPendingUpdateContext(string ticketIdentification, string cmBoxSerial, out MessageObject messObj)
        {
            string bufferX = string.Empty;
            string fullUrl = UrlServer + URLPaths.UrlGetLicenseUpdateAgain;
            // The parameters are form-style key=value pairs joined by '&', with English requested
            // for server messages.
            string reqParam = String.Format("id={0}&serial={1}&lang=en", ticketIdentification, cmBoxSerial);
            
            string responseBody;
            string userMessage;

            JsonReturnType result = DoWebRequest(fullUrl, reqParam, out responseBody, out userMessage);
            messObj = new MessageObject(result, userMessage);
            if (IsServerError(messObj))
            {
                logger.Error("GetPendingUpdateContext(): {0} - {1}", result.ToString(), userMessage);
                return null;
            }

            try
            {
                var resultObj = Newtonsoft.Json.JsonConvert.DeserializeObject<JsonGetLicenses>(responseBody);
                if (resultObj != null &&
                    resultObj.Result != null)
                {
                    // We read the update context
                    bufferX = resultObj.Result.UpdateContext;
                }

            }
            catch
            {

                // A parse failure is logged but messObj keeps the request outcome, so the caller
                // sees no error there and gets string.Empty back.
                logger.Error("GetPendingUpdateContext(): {0}", JsonReturnType.UnknownError);
                
            }
            return bufferX;
        }

        /// <summary>
        /// Confirms a license update to the server. It fetches the ticket's license ids and, only
        /// if there are any, posts the ticket id, the context and those ids. It returns false on a
        /// server error or an unparsable reply. With no ids, no request is sent and the method
        /// returns true.
        /// </summary>
        public static bool SendReceipt(string ticketIdentification, string contextContent, out MessageObject messObj)
        {
            string fullUrl = UrlServer + URLPaths.UrlConfirmLicenseUpdate;
            
            // Get ticketLicenseIds which are not created
            long[] ticketLicenseIds = GetAllTicketLicenseIds(ticketIdentification, out messObj);

            if (ticketLicenseIds != null
                && ticketLicenseIds.Length > 0)
            {
                // CreateTicketLicenseIdsParameter turns the id array into the single value of the
                // ticketlicenseids parameter.
                string ticketLicenseIdsParams = CreateTicketLicenseIdsParameter(ticketLicenseIds);

                string reqParam = String.Format("id={0}&context={1}&ticketlicenseids={2}&lang=en", ticketIdentification, contextContent, ticketLicenseIdsParams);

                string responseBody;
                string userMessage;

                JsonReturnType result = DoWebRequest(fullUrl, reqParam, out responseBody, out userMessage);
                messObj = new MessageObject(result, userMessage);
                if (IsServerError(messObj))
                {
                    logger.Error("SendReceipt(): {0} - {1}", result.ToString(), userMessage);
                    return false;
                }

                try
                {
                    logger.Info("SendReceipt() Raw Response: {0}", responseBody);

                    var resultObj = Newtonsoft.Json.JsonConvert.DeserializeObject<JsonConfirmLicenseUpdate>(responseBody);
                    // A null reply object or Result throws here and goes to the catch below, which
                    // returns false. A Status of false is logged, and the method still returns
                    // true.
                    if (resultObj.Result.Status == false)
                    {
                        logger.Error("SendReceipt(): {0}", resultObj.ReturnMessage.ErrorText);
                    }
                }
                catch (Exception ex)
                {
                    logger.Error("SendReceipt(): {0}", ex.Message);
                    // messObj is replaced, so the caller sees the exception text instead of the
                    // web request outcome.
                    messObj = new MessageObject(JsonReturnType.UnknownError, ex.Message);

                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Opens the local box by serial and copies the major and minor version from its CmBoxInfo.
        /// Both out values stay 0 unless true is returned. An access failure, a null box info or
        /// any exception gives false with a log entry.
        /// </summary>
        public static bool ReadBoxVersion(string cmBoxSerial, out byte major, out byte minor)
        {
            major = 0;
            minor = 0;
            try
            {
                CmAccess2 cmAccess2 = CreateCmAccess2(cmBoxSerial);
                HCMSysEntry hCmSysEntry = cmApi.CmAccess2(CmAccessOption.Local, cmAccess2);

                if (hCmSysEntry == null)
                {
                    logger.Error("ReadBoxVersion(): {0}", cmApi.CmGetLastErrorText());
                    return false;
                }

                CmBoxInfo cmBoxInfo = (CmBoxInfo)cmApi.CmGetInfo(hCmSysEntry, CmGetInfoOption.CmBox);

                if (cmBoxInfo != null)
                {
                    major = cmBoxInfo.MajorVersion;
                    minor = cmBoxInfo.MinorVersion;

                    return true;
                }
                else
                {
                    logger.Error("ReadBoxVersion(): Empty CmBoxInfo for serial {0}", cmBoxSerial);
                }
            }
            catch (Exception ex)
            {
                logger.Error("ReadBoxVersion(): {0}", ex.Message);
            }
            return false;
        }

        /// <summary>
        /// Network form of ReadBoxVersion. It adds NetworkAccess and DisableAllLAN, names the
        /// server and opens the handle with CmAccessOption.Lan; the out values and failure handling
        /// are the same.
        /// </summary>
        public static bool ReadBoxVersion_Network(string cmBoxSerial, string server, out byte major, out byte minor)
        {
            major = 0;
            minor = 0;
            try
            {
                CmAccess2 cmAccess2 = CreateCmAccess2(cmBoxSerial);
                cmAccess2.Ctrl |= CmAccess.Option.NetworkAccess; // actovate network access
                cmAccess2.Ctrl |= CmAccess.Option.DisableAllLAN;

                cmAccess2.Servername = server;

                HCMSysEntry hCmSysEntry = cmApi.CmAccess2(CmAccessOption.Lan, cmAccess2);

                if (hCmSysEntry == null)
                {
                    logger.Error("ReadBoxVersion(): {0}", cmApi.CmGetLastErrorText());
                    return false;
                }

                CmBoxInfo cmBoxInfo = (CmBoxInfo)cmApi.CmGetInfo(hCmSysEntry, CmGetInfoOption.CmBox);

                if (cmBoxInfo != null)
                {
                    major = cmBoxInfo.MajorVersion;
                    minor = cmBoxInfo.MinorVersion;

                    return true;
                }
                else
                {
                    logger.Error("ReadBoxVersion_Network(): Empty CmBoxInfo for serial {0}", cmBoxSerial);
                }
            }
            catch (Exception ex)
            {
                logger.Error("ReadBoxVersion_Network(): {0}", ex.Message);
            }
            return false;
        }
    }
}
