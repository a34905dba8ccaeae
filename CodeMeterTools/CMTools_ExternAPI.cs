/*
 * Static entry points for dongle work: reading dongle serials and ticket ids, certified time
 * updates, reading license info, and applying, updating or returning server-issued licenses for a
 * ticket. Most methods turn the CMTools and CMTools_FM calls into a CommonMessage, where Code 0
 * means success, instead of throwing. UpdateDongle, EnterTicket and ReturnTicket take
 * DongleOperationsLock first and release it in a finally. Between those two steps they read the
 * dongle context, ask the server for a context, apply it with CMTools.ActivateLicense while
 * Globals.CloseLock is true, read the context again and send it as a receipt. A server error
 * detected by CMTools.IsServerError ends the operation at once through HandleJsonReturnType, which
 * gives Code 404.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

namespace CodeMeterTools
{
    /// <summary>
    /// All members are static, so callers use the class without creating an instance, and the only
    /// state it touches lives in CMTools, Globals and DongleOperationsLock.
    /// </summary>
    public class CMTools_ExternAPI
    {
        #region Constants and Enumerations

        /// <summary>
        /// Per-ticket outcome written by UpdateDongle into its result dictionary, keyed by ticket
        /// id.
        /// </summary>
        public enum eTicketUpdate
        {
            NotDefined,
            NoChanges,
            Updated,
            Activated,
            ProcessFailed,
            EndOfLicenseExpected,
            EndOfMaintenanceExpected,
            LicenseCenterAlreadyRunning
        }

        /// <summary>
        /// Dictionary key UpdateDongle uses when the lock is held elsewhere and no ticket has been
        /// read yet.
        /// </summary>
        public const string UnknownTicketId = "unknown";

        #endregion Constants and Enumerations

        #region Public Methods

        /// <summary>
        /// Sets the static CMTools.IpAddress, so the value is shared by every caller in the
        /// process.
        /// </summary>
        public static void SetIpAddress(string ipAddress)
        {
            CMTools.IpAddress = ipAddress;
        }

        /// <summary>
        /// Local serials are always read, but network serials only when lanAccess is true;
        /// otherwise serialsLanOut stays null.
        /// </summary>
        public static CommonMessage ReadSerialsFromConnectedCmBoxes(bool lanAccess, string server, out string[] serialsLocalOut, out string[] serialsLanOut)
        {
            serialsLocalOut = null;
            serialsLanOut = null;
            try
            {
                // read local
                serialsLocalOut = CMTools.ReadSerialsFromConnectedCmBoxes();

                // read lan
                if (lanAccess)
                {
                    // If this network read throws, serialsLocalOut keeps the local serials already
                    // read even though Code 1 is returned.
                    serialsLanOut = CMTools_FM.ReadSerialsFromConnectedCmBoxes_Network(server);
                }
            }
            catch (Exception ex)
            {
                // Code 1 covers a failure of either the local or the network read, and the
                // exception text is the only way to tell which one failed.
                return new CommonMessage(1, string.Format("Failed to read Serials from connected CmBoxes: {0}", ex.Message), "ReadSerialsFromConnectedCmBoxes");
            }
            return new CommonMessage(0, "Success", "ReadSerialsFromConnectedCmBoxes");
        }

        /// <summary>
        /// emptyTIDContained is true only for an empty-string id.
        /// ReadTicketIdentificationsFromDongle drops null ids before they reach this loop. A failed
        /// read also leaves the flag false, and the read's message is passed back as the result.
        /// </summary>
        public static CommonMessage ContainsEmptyTicketID(string dongle, out bool emptyTIDContained)
        {
            emptyTIDContained = false;

            CommonMessage ret;

            List<string> ticketIds;
            // Whatever message the read returns becomes this method's result, so a read failure
            // surfaces here even though the flag stays false.
            ret = ReadTicketIdentificationsFromDongle(dongle, out ticketIds);
            if (ticketIds != null)
            {
                foreach (string ticketId in ticketIds)
                {
                    if (String.IsNullOrEmpty(ticketId))
                    {
                        emptyTIDContained = true;
                        break;
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Local-only overload that reads ticket ids without network access.
        /// </summary>
        public static CommonMessage ReadTicketIdentificationsFromDongle(string dongle, out List<string> tickets)
        {
            return ReadTicketIdentificationsFromDongle(dongle, false, string.Empty, out tickets);
        }

        /// <summary>
        /// tickets is never null, even on failure, and keeps first-seen order with nulls and
        /// duplicates removed. For example, the ids {"A", null, "A", "B"} give ["A", "B"]. An empty
        /// dongle id returns Code 1 before any hardware or network call.
        /// </summary>
        public static CommonMessage ReadTicketIdentificationsFromDongle(string dongle, bool lanAccess, string server, out List<string> tickets)
        {
            tickets = new List<string>();
            if (string.IsNullOrEmpty(dongle))
                return new CommonMessage(1, "Empty dongle number", "ReadTicketIdentificationsFromDongle");

            try
            {
                string[] ticketIdents;
                if (lanAccess)
                {
                    // Globals.FM_FirmCode and Globals.FM_FeatureCode select which entries on the
                    // dongle are read, both over the network and locally.
                    ticketIdents = CMTools_FM.ReadTicketIdentificationsFromDongle_Network(dongle, Globals.FM_FirmCode, Globals.FM_FeatureCode, server);
                }
                else
                {
                    ticketIdents = CMTools.ReadTicketIdentificationsFromDongle(dongle, Globals.FM_FirmCode, Globals.FM_FeatureCode);
                }
                // A null or empty result simply leaves tickets empty and is still reported as
                // success.
                if (ticketIdents != null && ticketIdents.Length > 0)
                {
                    foreach (string ticketIdent in ticketIdents)
                    {
                        if (ticketIdent == null)
                            continue;
                        // The linear Contains check keeps each ticket id once, so callers such as
                        // UpdateDongle can use the ids as dictionary keys.
                        if (tickets.Contains(ticketIdent) == false)
                            tickets.Add(ticketIdent);
                    }
                }
            }
            catch (Exception ex)
            {
                return new CommonMessage(1, string.Format("Failed to read ticket ids from dongle: {0}", ex.Message), "ReadTicketIdentificationsFromDongle");
            }
            return new CommonMessage(0, "Success", "ReadTicketIdentificationsFromDongle");
        }

        /// <summary>
        /// Code 1 when CMTools reports false. Exceptions from CMTools are not caught here and reach
        /// the caller.
        /// </summary>
        public static CommonMessage PerformCertifiedTimeUpdate(string dongle, bool isLanDongle = false)
        {
            CommonMessage result;
            if (CMTools.PerformCertifiedTimeUpdate(dongle, isLanDongle))
                result = new CommonMessage(0, "Success", "CertifiedTimeUpdate");
            else
                result = new CommonMessage(1, "Time servers not reachable", "CertifiedTimeUpdate");
            return result;
        }

        /// <summary>
        /// performs a certified time update on all connected dongles and returns the local dongles that failed as string
        /// </summary>
        public static CommonMessage PerformCertifiedTimeUpdate()
        {
            List<string> failedTimeUpdateDongles = new List<string>();

            // local dongles
            string[] serialsLocal;
            string[] serialsLan;
            // The result message is ignored: a failed read leaves one or both arrays null and
            // those groups are skipped. An empty server string is passed for the network read.
            ReadSerialsFromConnectedCmBoxes(true, string.Empty, out serialsLocal, out serialsLan);

            // handle local dongles
            if (serialsLocal != null)
            {
                // Each local serial is tried in turn. A failure is collected and the loop
                // continues with the next dongle.
                foreach (string serial in serialsLocal)
                {
                    // try to update
                    if (CMTools_ExternAPI.PerformCertifiedTimeUpdate(serial).Code != 0)
                    {
                        failedTimeUpdateDongles.Add(serial);
                    }
                }
            }

            // handle lan dongles
            if (serialsLan != null)
            {
                // Network dongles are updated, but their results are discarded. For example, if
                // local "A" and network "B" both fail, the message is "Time update failed for
                // dongles: A".
                foreach (string serial in serialsLan)
                {
                    // try to update
                    CMTools_ExternAPI.PerformCertifiedTimeUpdate(serial, true);
                }
            }

            // send return message
            if (failedTimeUpdateDongles.Count <= 0)
                return new CommonMessage(0, "Success", "CertifiedTimeUpdate");
            else
                return new CommonMessage(1, "Time update failed for dongles: " + String.Join(",", failedTimeUpdateDongles), "CertifiedTimeUpdate");
        }

        /// <summary>
        /// Local-only overload without the access-error check.
        /// </summary>
        public static CommonMessage ReadLicenseInfosFromDongle(string dongle, uint firmCode, out List<UserLicenseInformation> licensesOut)
        {
            return ReadLicenseInfosFromDongle(dongle, firmCode, false, string.Empty, out licensesOut);
        }

        /// <summary>
        /// licensesOut stays null when the call throws. A null list returned without an exception
        /// still gives Code 0 here.
        /// </summary>
        public static CommonMessage ReadLicenseInfosFromDongle(string dongle, uint firmCode, bool lanAccess, string server, out List<UserLicenseInformation> licensesOut)
        {
            licensesOut = null;
            try
            {
                if (lanAccess)
                {
                    licensesOut = CMTools_FM.ReadLicenseInfosFromDongle_Network(dongle, firmCode, server);
                }
                else
                {
                    licensesOut = CMTools_FM.ReadLicenseInfosFromDongle(dongle, firmCode);
                }
            }
            catch (Exception ex)
            {
                return new CommonMessage(1, string.Format("Failed to read license infos from dongle: {0}", ex.Message), "ReadLicenseInfosFromDongle");
            }
            return new CommonMessage(0, "Success", "ReadLicenseInfosFromDongle");
        }

        /// <summary>
        /// Local-only overload that passes reportAccessError on.
        /// </summary>
        public static CommonMessage ReadLicenseInfosFromDongle(string dongle, uint firmCode, out List<UserLicenseInformation> licensesOut, bool reportAccessError)
        {
            return ReadLicenseInfosFromDongle(dongle, firmCode, false, string.Empty, out licensesOut, reportAccessError);
        }

        /// <summary>
        /// With reportAccessError, a dongle that the CodeMeter API cannot open gives the API's
        /// error code and text instead of success with a null list.
        /// </summary>
        public static CommonMessage ReadLicenseInfosFromDongle(string dongle, uint firmCode, bool lanAccess, string server, out List<UserLicenseInformation> licensesOut, bool reportAccessError)
        {
            CommonMessage message = ReadLicenseInfosFromDongle(dongle, firmCode, lanAccess, server, out licensesOut);
            // Only a success that delivered no list is replaced. A thrown failure keeps its own
            // Code 1 message.
            if (reportAccessError && message.Code == 0 && licensesOut == null)
                return CMTools.GetLastCmError("ReadLicenseInfosFromDongle");
            return message;
        }

        /// <summary>
        /// An empty id gives Code 1, a thrown exception Code 2, and a server error Code 404 through
        /// HandleJsonReturnType.
        /// </summary>
        public static CommonMessage SearchTicket(string ticketID, out JsonGetTicketInformationResult ticketResult)
        {
            CMTools.MessageObject messageObject = null;
            ticketResult = null;

            if (string.IsNullOrEmpty(ticketID))
                return new CommonMessage(1, "Ticket-ID is invalid", "SearchTicket");

            try
            {
                // ticketResult is assigned before the server-error check, so it can hold a value
                // even when an error message is returned.
                ticketResult = CMTools.GetTicketInformation(ticketID, out messageObject);
                if (CMTools.IsServerError(messageObject))
                    return HandleJsonReturnType(messageObject);
            }
            catch (Exception ex)
            {
                return new CommonMessage(2, string.Format("Failed to search ticket: {0}", ex.Message), "SearchTicket");
            }

            return new CommonMessage(0, "Success", "UpdateDongle");
        }

        /// <summary>
        /// For each ticket id on the dongle, applies any pending activation context first and then
        /// any update context. It then sends a receipt built from the fresh dongle context and
        /// stamps the ticket id into licenses whose ticket id is empty. A failure in one step is
        /// stored in sendMsg and processing goes on, so the last stored failure becomes the result
        /// while ticketUpdateMsgs still lists every ticket. A server error stops the whole loop.
        /// </summary>
        public static CommonMessage UpdateDongle(string dongle, out Dictionary<string, eTicketUpdate> ticketUpdateMsgs)
        {
            ticketUpdateMsgs = new Dictionary<string, eTicketUpdate>();
            // When the lock is refused, this returns Code 1001 before the try, so the finally
            // below does not unlock a lock this call never took.
            if (!DongleOperationsLock.Lock())
            {
                ticketUpdateMsgs.Add(UnknownTicketId, eTicketUpdate.LicenseCenterAlreadyRunning);
                return new CommonMessage(1001, "Dongle operations locked by another instance", "UpdateDongle");
            }

            try
            {
                CommonMessage sendMsg = null;
                CMTools.MessageObject sendMsgObj = null;

                // An empty dongle id is rejected only after the lock has been taken.
                if (string.IsNullOrEmpty(dongle))
                {
                    // release lock
                    DongleOperationsLock.Unlock();
                    return new CommonMessage(1, "Dongle no. is invalid", "UpdateDongle");
                }

                // 
                // first read all ticket-id's into a List
                //

                try
                {
                    bool emptyTIDContained;
                    // Any license that already carries an empty ticket id would be relabelled by
                    // WriteTicketIdIntoUData("", ticketID, ...) with whichever ticket runs next,
                    // so the update stops with Code 6.
                    ContainsEmptyTicketID(dongle, out emptyTIDContained);
                    if (emptyTIDContained)
                    {
                        return new CommonMessage(6, "Unable to continue - Licenses with empty ticket id field contained. Contact the support for help.", "ContainsEmptyTicketID");
                    }

                    List<string> ticketIdents = null;
                    try
                    {
                        // The list is created before the read, so a failed read leaves
                        // ticketIdents empty. No ticket is then processed and this Code 2 message
                        // is returned.
                        if (ReadTicketIdentificationsFromDongle(dongle, out ticketIdents).Code != 0)
                        {
                            sendMsg = new CommonMessage(2, "Failed to read tickets from dongle", "UpdateDongle");
                        }
                    }
                    catch
                    {
                        sendMsg = new CommonMessage(2, "Failed to read tickets from dongle", "UpdateDongle");
                    }

                    // for all tickets in the dongle do:
                    // get the latest update informations
                    // and apply it if necessary
                    // and sent a receipt

                    if (ticketIdents != null && ticketIdents.Count > 0)
                    {
                        foreach (string ticketID in ticketIdents)
                        {
                            if (!String.IsNullOrEmpty(ticketID))
                            {
                                try
                                {
                                    // Becomes true only when an ActivateLicense call returns
                                    // without throwing, and decides between Updated and NoChanges.
                                    bool isTicketHandled = false;

                                    // recheck, because during already gained informations another ticket
                                    //   may have gained new permanent licenses within same ticket
                                    ContainsEmptyTicketID(dongle, out emptyTIDContained);
                                    if (emptyTIDContained)
                                    {
                                        return new CommonMessage(6, "Unable to continue - Licenses with empty ticket id field contained. Contact the support for help.", "ContainsEmptyTicketID");
                                    }

                                    #region pending licenses are the first

                                    // call pending activation licenses first (this are licenses that are configured but were not toggle for activation)

                                    string reqContexBuf = string.Empty;
                                    try
                                    {
                                        // A server error returns from inside the foreach. The
                                        // finally still unlocks, but later tickets are skipped and
                                        // ticketUpdateMsgs keeps only the earlier entries.
                                        reqContexBuf = CMTools_FM.GetPendingUpdateContext(ticketID, dongle, out sendMsgObj);

                                        if (CMTools.IsServerError(sendMsgObj))
                                            return HandleJsonReturnType(sendMsgObj);
                                    }
                                    catch (Exception ex)
                                    {
                                        reqContexBuf = string.Empty;
                                        // The pending step failed, so the empty buffer skips
                                        // activation and the loop goes on to the update step for
                                        // the same ticket.
                                        sendMsg = new CommonMessage(101, string.Format("Problem during get pending information from server: {0}", ex.Message), "GetPendingUpdateContext");
                                    }
                                    if (!string.IsNullOrEmpty(reqContexBuf))
                                    {
                                        try
                                        {
                                            try
                                            {
                                                // CloseLock is true only while ActivateLicense runs.
                                                // The finally resets it even when activation throws.
                                                Globals.CloseLock = true;
                                                CMTools.ActivateLicense(dongle, Globals.FM_FirmCode, reqContexBuf);
                                                isTicketHandled = true;
                                            }
                                            catch (Exception ex)
                                            {
                                                sendMsg = new CommonMessage(101, string.Format("Problem during license activation to hardware: {0}", ex.Message), "ActivateLicense");
                                            }
                                        }
                                        finally
                                        {
                                            Globals.CloseLock = false;
                                        }

                                        try
                                        {
                                            // Relabels licenses whose ticket id is empty with this
                                            // ticket id. Its returned message is discarded, so
                                            // only an exception escaping it lands in sendMsg.
                                            WriteTicketIdIntoUData("", ticketID, dongle);
                                        }
                                        catch (Exception ex)
                                        {
                                            sendMsg = new CommonMessage(101, string.Format("Problem during ticket id writing to hardware: {0}", ex.Message), "WriteTicketIdIntoUData");
                                        }
                                    }

                                    #endregion

                                    // updates are the second because of license fusion requests 

                                    string contextBuffer = string.Empty;
                                    try
                                    {
                                        // On failure, an empty context is still passed to
                                        // GetLicensesForUpdate, not treated as fatal.
                                        contextBuffer = CMTools_FM.GetContextBuffer(dongle, Globals.FM_FirmCode);
                                    }
                                    catch
                                    {
                                        contextBuffer = string.Empty;
                                    }

                                    reqContexBuf = string.Empty;
                                    try
                                    {
                                        // The dongle context was read after the pending step, so
                                        // this request reflects any pending licenses just applied.
                                        reqContexBuf = CMTools.GetLicensesForUpdate(ticketID, Globals.FM_FirmCode, contextBuffer, out sendMsgObj);

                                        if (CMTools.IsServerError(sendMsgObj))
                                            return HandleJsonReturnType(sendMsgObj);
                                    }
                                    catch (Exception ex)
                                    {
                                        reqContexBuf = string.Empty;
                                        sendMsg = new CommonMessage(101, string.Format("Problem during get license information from server: {0}", ex.Message), "GetLicensesForUpdate");
                                    }
                                    if (!string.IsNullOrEmpty(reqContexBuf))
                                    {
                                        try
                                        {
                                            try
                                            {
                                                Globals.CloseLock = true;
                                                CMTools.ActivateLicense(dongle, Globals.FM_FirmCode, reqContexBuf);
                                                isTicketHandled = true;
                                            }
                                            catch (Exception ex)
                                            {
                                                // An update activation failure overwrites any
                                                // earlier stored failure for this or previous
                                                // tickets.
                                                sendMsg = new CommonMessage(101, string.Format("Problem during license activation to hardware: {0}", ex.Message), "ActivateLicense");
                                            }
                                        }
                                        finally
                                        {
                                            Globals.CloseLock = false;
                                        }
                                    }

                                    // get context buffer again, needed for send receipt
                                    try
                                    {
                                        // The context is read again after activation so the
                                        // receipt describes the dongle state that resulted from
                                        // this ticket's changes.
                                        contextBuffer = CMTools_FM.GetContextBuffer(dongle, Globals.FM_FirmCode);
                                    }
                                    catch
                                    {
                                        contextBuffer = string.Empty;
                                    }

                                    try
                                    {
                                        // If the send fails without a server error, the result is
                                        // Code 101 with the server's message if one came back,
                                        // otherwise a generic text.
                                        bool onRes = CMTools_FM.SendReceipt(ticketID, contextBuffer, out sendMsgObj);

                                        if (CMTools.IsServerError(sendMsgObj))
                                            return HandleJsonReturnType(sendMsgObj);

                                        if (!onRes)
                                        {
                                            if (sendMsgObj != null)
                                                sendMsg = new CommonMessage(101, sendMsgObj.Message, "SendReceipt");
                                            else
                                                sendMsg = new CommonMessage(101, "Failed to send receipt.", "SendReceipt");
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        sendMsg = new CommonMessage(101, string.Format("Problem during sending receipt to server (1): {0}", ex.Message), "SendReceipt");
                                    }

                                    try
                                    {
                                        // Runs after the receipt, whether or not any activation
                                        // happened for this ticket.
                                        WriteTicketIdIntoUData("", ticketID, dongle);
                                    }
                                    catch (Exception ex)
                                    {
                                        sendMsg = new CommonMessage(101, string.Format("Problem during ticket id writing to hardware: {0}", ex.Message), "WriteTicketIdIntoUData");
                                    }

                                    //--- fill resulting list -----------------------------------------------------
                                    ticketUpdateMsgs.Add(ticketID, isTicketHandled ? eTicketUpdate.Updated : eTicketUpdate.NoChanges);
                                }
                                catch // exception at certain ticket
                                {
                                    // Only exceptions escaping the inner try blocks reach here,
                                    // and the loop then continues with the next ticket.
                                    ticketUpdateMsgs.Add(ticketID, eTicketUpdate.ProcessFailed);
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // An exception outside the per-ticket handling, for example from
                    // ContainsEmptyTicketID, ends the update with Code 3.
                    return new CommonMessage(3, string.Format("Failed to update tickets: {0}", ex.Message), "UpdateDongle");
                }

                // The last stored step failure wins even when other tickets succeeded. For
                // example, with two tickets where only the second receipt fails, the result is
                // Code 101 from SendReceipt while both tickets appear in ticketUpdateMsgs.
                if (sendMsg != null)
                    return sendMsg;
            }
            finally
            {
                // Runs on every path after the lock was taken, including the early returns from
                // inside the ticket loop.
                DongleOperationsLock.Unlock();
            }

            return new CommonMessage(0, "Success", "UpdateDongle");
        }

        /// <summary>
        /// Brings a ticket onto a dongle: applies the pending context first, then the context from
        /// GetLicensesForActivation, then sends a receipt and stamps the ticket id. Like
        /// UpdateDongle, step failures are stored and the last one is returned, but a readable
        /// non-empty dongle context is required before any server call is made.
        /// </summary>
        public static CommonMessage EnterTicket(string ticketID, string dongle)
        {
            if (!DongleOperationsLock.Lock())
            {
                return new CommonMessage(1001, "Dongle operations locked by another instance", "UpdateDongle");
            }

            try
            {
                // Both ids are checked inside the try, so the finally unlocks on these early
                // returns too.
                if (string.IsNullOrEmpty(dongle))
                    return new CommonMessage(1, "Dongle no. is invalid", "EnterTicket");

                if (string.IsNullOrEmpty(ticketID))
                    return new CommonMessage(2, "Ticket-ID is invalid", "EnterTicket");

                CommonMessage sendMsg = null;
                CMTools.MessageObject sendMsgObj = null;

                try
                {
                    bool emptyTIDContained;
                    // Stops with Code 6 for the same reason as in UpdateDongle: a license with an
                    // empty ticket id would be relabelled with this ticket.
                    ContainsEmptyTicketID(dongle, out emptyTIDContained);
                    if (emptyTIDContained)
                    {
                        return new CommonMessage(6, "Unable to continue - Licenses with empty ticket id field contained. Contact the support for help.", "ContainsEmptyTicketID");
                    }

                    string contextBuffer = string.Empty;
                    try
                    {
                        contextBuffer = CMTools_FM.GetContextBuffer(dongle, Globals.FM_FirmCode);
                    }
                    catch
                    {
                        contextBuffer = string.Empty;
                    }
                    // Unlike UpdateDongle, an unreadable or empty context stops here with Code 3
                    // instead of being sent to the server.
                    if (string.IsNullOrEmpty(contextBuffer))
                        return new CommonMessage(3, "Current ContextContent for given firmcode is empty", "EnterTicket");

                    //--- pending activation licenses are the first -------------------------------------------

                    string reqContexBuf = string.Empty;
                    try
                    {
                        reqContexBuf = CMTools_FM.GetPendingUpdateContext(ticketID, dongle, out sendMsgObj);

                        if (CMTools.IsServerError(sendMsgObj))
                            return HandleJsonReturnType(sendMsgObj);
                    }
                    catch (Exception ex)
                    {
                        reqContexBuf = string.Empty;
                        sendMsg = new CommonMessage(101, string.Format("Problem during get pending information from server: {0}", ex.Message), "GetPendingUpdateContext");
                    }
                    // Remembers whether the pending step produced a context, for the later check
                    // that neither step found any licenses.
                    string activationTmp = null;
                    if (!string.IsNullOrEmpty(reqContexBuf))
                    {
                        activationTmp = reqContexBuf;

                        try
                        {
                            Globals.CloseLock = true;
                            // CloseLock is set only around this call and cleared in the finally,
                            // whether or not activation throws.
                            CMTools.ActivateLicense(dongle, Globals.FM_FirmCode, reqContexBuf);
                        }
                        catch (Exception ex)
                        {
                            sendMsg = new CommonMessage(101, string.Format("Problem during license activation to hardware: {0}", ex.Message), "ActivateLicense");
                        }
                        finally
                        {
                            Globals.CloseLock = false;
                        }

                        try
                        {
                            WriteTicketIdIntoUData("", ticketID, dongle);
                        }
                        catch (Exception ex)
                        {
                            sendMsg = new CommonMessage(101, string.Format("Problem during ticket id writing to hardware: {0}", ex.Message), "WriteTicketIdIntoUData");
                        }
                    }

                    //--- get context buffer again, needed for send receipt ------------------------

                    contextBuffer = string.Empty;
                    try
                    {
                        // The context is read again after the pending activation so
                        // GetLicensesForActivation sees the dongle as it is now.
                        contextBuffer = CMTools_FM.GetContextBuffer(dongle, Globals.FM_FirmCode);
                    }
                    catch
                    {
                        contextBuffer = string.Empty;
                    }

                    //--- update licenses are the second because of license fusion requests ---------

                    reqContexBuf = string.Empty;
                    try
                    {
                        // An empty contextBuffer from a failed re-read is still sent to the server
                        // here.
                        reqContexBuf = CMTools.GetLicensesForActivation(ticketID, Globals.FM_FirmCode, contextBuffer, out sendMsgObj);

                        if (CMTools.IsServerError(sendMsgObj))
                            return HandleJsonReturnType(sendMsgObj);
                    }
                    catch (Exception ex)
                    {
                        reqContexBuf = string.Empty;
                        sendMsg = new CommonMessage(101, string.Format("Problem during get license information from server: {0}", ex.Message), "GetLicensesForActivation");
                    }
                    if (!string.IsNullOrEmpty(reqContexBuf))
                    {
                        try
                        {
                            Globals.CloseLock = true;
                            CMTools.ActivateLicense(dongle, Globals.FM_FirmCode, reqContexBuf);
                        }
                        catch (Exception ex)
                        {
                            sendMsg = new CommonMessage(101, string.Format("Problem during license activation to hardware: {0}", ex.Message), "ActivateLicense");
                        }
                        finally
                        {
                            Globals.CloseLock = false;
                        }
                    }

					// no licence found in Context ...
                    if (string.IsNullOrEmpty(activationTmp) && string.IsNullOrEmpty(reqContexBuf))
                    {
						sendMsg = new CommonMessage(101, "Update Context for given Ticket-ID and firmcode is empty", "EnterTicket");
					}

                    //--- update context if exist ----------------------------------------
                    contextBuffer = string.Empty;
                    try
                    {
                        // A third read captures the state after both activations, and this is what
                        // the receipt reports.
                        contextBuffer = CMTools_FM.GetContextBuffer(dongle, Globals.FM_FirmCode);
                    }
                    catch
                    {
                        contextBuffer = string.Empty;
                    }

                    try
                    {
                        // A false result without a server error stores Code 101 with the server's
                        // text if available, otherwise a generic message.
                        bool onRes = CMTools_FM.SendReceipt(ticketID, contextBuffer, out sendMsgObj);

                        if (CMTools.IsServerError(sendMsgObj))
                            return HandleJsonReturnType(sendMsgObj);

                        if (!onRes)
                        {
                            if (sendMsgObj != null)
                                sendMsg = new CommonMessage(101, sendMsgObj.Message, "SendReceipt");
                            else
                                sendMsg = new CommonMessage(101, "Failed to send receipt.", "SendReceipt");
                        }
                    }
                    catch (Exception ex)
                    {
                        // Unlike the other step failures, an exception while sending the receipt
                        // returns at once and skips the ticket id write.
                        return new CommonMessage(101, string.Format("Problem during sending receipt to server (2): {0}", ex.Message), "SendReceipt");
                    }

                    try
                    {
                        // Stamps the ticket id into licenses whose ticket id is empty. This runs
                        // even after earlier failures were stored.
                        WriteTicketIdIntoUData("", ticketID, dongle);
                    }
                    catch (Exception ex)
                    {
                        sendMsg = new CommonMessage(101, string.Format("Problem during ticket id writing to hardware: {0}", ex.Message), "WriteTicketIdIntoUData");
                    }
                }
                catch (Exception ex)
                {
                    // Code 5 covers exceptions not handled by the per-step blocks, for example
                    // from ContainsEmptyTicketID.
                    return new CommonMessage(5, string.Format("Failed to get ticket: {0}", ex.Message), "EnterTicket");
                }

                if (sendMsg != null)
                    return sendMsg;
            }
            finally
            {
                DongleOperationsLock.Unlock();
            }

            return new CommonMessage(0, "Success", "EnterTicket");
        }

        /// <summary>
        /// Asks the server for a return context built from the current dongle context, applies it,
        /// and sends a receipt. Hardware steps are not wrapped one by one, so any exception while
        /// reading the context or activating ends with Code 4. No ticket id is written afterwards.
        /// </summary>
        public static CommonMessage ReturnTicket(string ticketID, string dongle)
        {
            if (!DongleOperationsLock.Lock())
            {
                return new CommonMessage(1001, "Dongle operations locked by another instance", "UpdateDongle");
            }

            try
            {
                if (string.IsNullOrEmpty(dongle))
                    return new CommonMessage(1, "Dongle no. is invalid", "ReturnTicket");

                if (string.IsNullOrEmpty(ticketID))
                    return new CommonMessage(2, "Ticket-ID is invalid", "ReturnTicket");

                CMTools.MessageObject sendMsgObj = null;

                try
                {
                    // Any exception from this read goes straight to the Code 4 handler instead of
                    // being replaced by an empty buffer.
                    string contextBuffer = CMTools_FM.GetContextBuffer(dongle, Globals.FM_FirmCode);

                    string retContext = CMTools.ReturnLicense(ticketID, Globals.FM_FirmCode, contextBuffer, out sendMsgObj);

                    if (CMTools.IsServerError(sendMsgObj))
                        return HandleJsonReturnType(sendMsgObj);

                    // An empty return context gives Code 3, carrying the server's message or an
                    // empty text.
                    if (string.IsNullOrEmpty(retContext))
                        return new CommonMessage(3, (sendMsgObj != null) ? sendMsgObj.Message : string.Empty, "ReturnTicket");

                    Globals.CloseLock = true;
                    CMTools.ActivateLicense(dongle, Globals.FM_FirmCode, retContext);
                    // If ActivateLicense throws, the outer finally below still clears CloseLock.
                    Globals.CloseLock = false;

                    // The context is read after the return so the receipt reflects the dongle
                    // without the returned licenses.
                    contextBuffer = CMTools_FM.GetContextBuffer(dongle, Globals.FM_FirmCode);
                    try
                    {
                        bool onRes = CMTools_FM.SendReceipt(ticketID, contextBuffer, out sendMsgObj);

                        if (CMTools.IsServerError(sendMsgObj))
                            return HandleJsonReturnType(sendMsgObj);

                        // A false result without a server error returns Code 101 at once, with the
                        // server's text when present.
                        if (!onRes)
                            return (sendMsgObj != null)
                                ? new CommonMessage(101, sendMsgObj.Message, "SendReceipt")
                                : new CommonMessage(101, "Failed to send receipt.", "SendReceipt");
                    }
                    catch (Exception ex2)
                    {
                        return new CommonMessage(101, string.Format("Problem during sending receipt to server (3): {0}", ex2.Message), "SendReceipt");
                    }
                }
                catch (Exception ex)
                {
                    return new CommonMessage(4, string.Format("Failed to return ticket: {0}", ex.Message), "ReturnTicket");
                }
                finally
                {
                    Globals.CloseLock = false;
                }
            }
            finally
            {
                // Releases the lock on every path after it was acquired, including all the returns
                // above.
                DongleOperationsLock.Unlock();
            }

            return new CommonMessage(0, "Success", "ReturnTicket");
        }

        /// <summary>
        /// Exports only when the import returned Code 0, and passes any import failure message on
        /// unchanged. File.WriteAllText creates the export file or overwrites an existing one.
        /// </summary>
        public static CommonMessage ImportDongleUpdateFromFileAndExportToReceipt(string fileNameToImport, string fileNameToExport, string dongle)
        {
            try
            {
                string contextContent = string.Empty;
                CommonMessage commonMessage = ImportDongleUpdateFromFile(fileNameToImport, dongle, out contextContent);

                if ((commonMessage != null) && (commonMessage.Code == 0))
                {
                    try
                    {
                        // Writes the context content that ImportDongleUpdateFromFile returned for
                        // this dongle.
                        System.IO.File.WriteAllText(fileNameToExport, contextContent);
                    }
                    catch
                    {
                        // A write failure reports only "Export failed"; the exception text is
                        // dropped.
                        return new CommonMessage(2, "Export failed", "ImportDongleUpdateFromFileAndExportToReceipt");
                    }
                }
                else
                {
                    if (commonMessage != null)
                        return commonMessage;
                    else
                        return new CommonMessage(1, string.Format("Import failed: No message retrieved by ImportDongleUpdateFromFile().", string.Empty), "ImportDongleUpdateFromFileAndExportToReceipt");
                }
            }
            catch (Exception ex)
            {
                return new CommonMessage(1, string.Format("Import failed: {0}", ex.Message), "ImportDongleUpdateFromFileAndExportToReceipt");
            }
            return new CommonMessage(0, "Success", "ImportDongleUpdateFromFileAndExportToReceipt");
        }

        /// <summary>
        /// contextContent stays empty when the import throws. The description text combines the
        /// dongle id with the local time in the current culture's format.
        /// </summary>
        private static CommonMessage ImportDongleUpdateFromFile(string fileNameToImport, string dongle, out string contextContent)
        {
            contextContent = string.Empty;

            try
            {
                string descriptionMessage = string.Format("Updating CmContainer {0} at {1}", dongle, DateTime.Now.ToString());
                // Wraps the path in FileInfo and passes it, with the description, firm code and
                // dongle id, to CMTools_FM.ImportUpdateFile.
                contextContent = CMTools_FM.ImportUpdateFile(new FileInfo(fileNameToImport), descriptionMessage, Globals.FM_FirmCode, dongle);
            }
            catch (Exception ex)
            {
                return new CommonMessage(1, string.Format("Failed to import file: {0}", ex.Message), "ImportDongleUpdateFromFile");
            }

            return new CommonMessage(0, "Success", "ImportDongleUpdateFromFile");
        }

        public static CommonMessage ExportDongleContextToFile(string fileNameToExport, string dongle)
        {
            try
            {
                // Lets CMTools_FM write the dongle's context for Globals.FM_FirmCode to the given
                // file. Any exception becomes Code 1 carrying the exception text.
                CMTools_FM.WriteContextFile(fileNameToExport, dongle, Globals.FM_FirmCode);
            }
            catch (Exception ex)
            {
                return new CommonMessage(1, string.Format("ExportDongleContextToFile(): {0}", ex.Message), "ExportDongleContextToFile");
            }
            return new CommonMessage(0, "Success", "ExportDongleContextToFile");
        }

        /// <summary>
        /// Overwrites the user data of every license on the dongle whose TicketID equals
        /// oldTicketID with the bytes of newTicketID. Failures while reading or while writing a
        /// single license are swallowed, so Code 0 is returned even when nothing was written, for
        /// example when no licenses could be read.
        /// </summary>
        public static CommonMessage WriteTicketIdIntoUData(string oldTicketID, string newTicketID, string dongle)
        {
            try
            {
                // CloseLock stays true for the whole read-and-write pass and is cleared in the
                // finally.
                Globals.CloseLock = true;

                // find licenses of delivered ticket
                List<UserLicenseInformation> li = null;
                try
                {
                    // A failed read leaves li null, and the method then skips all writes.
                    li = CMTools_FM.ReadLicenseInfosFromDongle(dongle, Globals.FM_FirmCode);
                }
                catch (Exception) { }

                if (li != null && li.Count > 0)
                {
                    foreach (UserLicenseInformation entry in li)
                    {
                        if (entry == null)
                            continue;

                        // compare ticket ids
                        if (entry.TicketID == oldTicketID)
                        {
                            // Each license is written separately, so one failed write does not
                            // stop the others. The bytes come from Encoding.Default, whose code
                            // page depends on the runtime and machine.
                            try
                            {
                                // write user data
                                CMTools_FM.WriteUserData(dongle, Globals.FM_FirmCode, entry.LicenseID, System.Text.Encoding.Default.GetBytes(newTicketID));
                            }
                            catch (Exception) { }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                return new CommonMessage(1, string.Format("WriteTicketIdIntoUData(): {0}", ex.Message), "WriteTicketIdIntoUData");
            }
            finally
            {
                Globals.CloseLock = false;
            }

            return new CommonMessage(0, "Success", "WriteTicketIdIntoUData");
        }

        /// <summary>
        /// Sends a receipt built from the current dongle context without taking
        /// DongleOperationsLock and without checking ticketID. An unreadable or empty context gives
        /// Code 1 with the source GetContextBuffer.
        /// </summary>
        public static CommonMessage SendReceipt(string ticketID, string dongle)
        {
            CommonMessage ret = null;
            CMTools.MessageObject sendMsgObj = null;
            string contextBuffer = string.Empty;

            try
            {
                contextBuffer = CMTools_FM.GetContextBuffer(dongle, Globals.FM_FirmCode);
            }
            catch
            {
                contextBuffer = string.Empty;
            }
            if (string.IsNullOrEmpty(contextBuffer))
                return new CommonMessage(1, "Error", "GetContextBuffer");

            try
            {
                // A server error maps to Code 404. A false result without one maps to Code 101
                // with the server text when present.
                bool onRes = CMTools_FM.SendReceipt(ticketID, contextBuffer, out sendMsgObj);

                if (CMTools.IsServerError(sendMsgObj))
                    return HandleJsonReturnType(sendMsgObj);

                if (!onRes)
                    return (sendMsgObj != null)
                        ? new CommonMessage(101, sendMsgObj.Message, "SendReceipt")
                        : new CommonMessage(101, "Failed to send receipt.", "SendReceipt");
            }
            catch (Exception ex)
            {
                return new CommonMessage(101, string.Format("Problem during sending receipt to server (4): {0}", ex.Message), "SendReceipt");
            }

            if (ret != null)
                return ret;

            return new CommonMessage(0, "Success", "SendReceipt");
        }

        /// <summary>
        /// Queues the LED sequence Green, Red, Both, None, with 50 ms pauses, on a thread-pool
        /// thread and returns success at once. The result therefore says nothing about whether the
        /// blink worked. Exceptions in the worker are swallowed, and no DongleOperationsLock is
        /// taken.
        /// </summary>
        public static CommonMessage PerformDongleBlink(string dongle)
        {
            ThreadPool.QueueUserWorkItem((c) =>
            {
                try
                {
                CMTools_FM.ProgramDongleBlink(dongle, CMTools_FM.eDongleLED.Green);
                Thread.Sleep(50);
                CMTools_FM.ProgramDongleBlink(dongle, CMTools_FM.eDongleLED.Red);
                Thread.Sleep(50);
                CMTools_FM.ProgramDongleBlink(dongle, CMTools_FM.eDongleLED.Both);
                Thread.Sleep(50);
                CMTools_FM.ProgramDongleBlink(dongle, CMTools_FM.eDongleLED.None);
                }
                catch (Exception) { }
            });

            return new CommonMessage(0, "Success", "DongleBlink");
        }

        #endregion Public Methods

        #region Helper Methods

        /// <summary>
        /// Turns a server message object into Code 404, with its Message as the text and the string
        /// form of JsonResult in the third argument. A null object gives Code 1 with "Unknown
        /// error".
        /// </summary>
        public static CommonMessage HandleJsonReturnType(CMTools.MessageObject messObj)
        {
            if (messObj == null)
                return new CommonMessage(1, "Unknown error", "Error");
            return new CommonMessage(404, messObj.Message, messObj.JsonResult.ToString());
        }

        #endregion Helper Methods
    }
}
