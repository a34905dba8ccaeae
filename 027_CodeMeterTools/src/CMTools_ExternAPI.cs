/*
 * Wraps the license-container helpers in CMTools and CMTools_FM behind static calls that return a
 * CommonMessage (code 0 for success, non-zero with text on failure) instead of throwing. Ticket
 * operations follow one pattern: read the dongle's context buffer, ask the server for an update
 * context, write it to the dongle with ActivateLicense while Globals.CloseLock is true, re-read
 * the buffer and send it as a receipt. A server error ends the operation at once through
 * HandleJsonReturnType. Local failures are kept in a result variable that later failures
 * overwrite, and processing continues. After activation, licenses whose user data holds an empty
 * ticket id are tagged with the current ticket id.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

using Sylenix.Utils;

namespace CodeMeterTools
{
    /// <summary>
    /// Stateless static facade; the only state it touches is shared static state outside it
    /// (CMTools.IpAddress, Globals.CloseLock, Globals.FM_FirmCode and Globals.FM_FeatureCode). Each
    /// logged method writes an opening banner inside try and a closing line in finally, so the
    /// closing line is logged on every return path.
    /// </summary>
    public class CMTools_ExternAPI
    {
        /// <summary>
        /// Per-ticket outcome reported by UpdateDongle, which assigns only Updated, NoChanges or
        /// ProcessFailed. NotDefined is 0 and the rest count up implicitly from 1.
        /// </summary>
        public enum eTicketUpdate
        {
            NotDefined = 0,
            NoChanges,
            Updated,
            Activated,
            ProcessFailed,
            ExpirationExpected,
            EndOfMaintenanceExpected
        }

        /// <summary>
        /// Stores the address in the static CMTools.IpAddress. It stays in effect for every later
        /// call in the process until it is set again.
        /// </summary>
        public static void SetIpAddress(string ipAddress)
        {
            CMTools.IpAddress = ipAddress;
        }

        /// <summary>
        /// Returns code 1 if either read throws. The local read always runs, and the network read
        /// runs only when lanAccess is true. Without LAN access, serialsLanOut stays null even on
        /// success.
        /// </summary>
        public static CommonMessage ReadSerialsFromConnectedCmBoxes(bool lanAccess, string server, out string[] serialsLocalOut, out string[] serialsLanOut)
        {
            Logger logger = new Logger("CodeMeterTools.CMTools_ExternAPI.ReadSerialsFromConnectedCmBoxes");
            try
            {
            logger.Log_Info("+====== ReadSerialsFromConnectedCmBoxes ======+");
            logger.Log_Info(string.Format("ReadLicenseInfosFromDongle - lanAccess: {0}, server: {1}", lanAccess, server));
            
                // Both outputs start as null so they are defined on every exit. If the network
                // read throws after the local read succeeded, serialsLocalOut keeps the local
                // serials while the message reports failure.
                serialsLocalOut = null;
                serialsLanOut = null;
                try
                {
                    serialsLocalOut = CMTools.ReadSerialsFromConnectedCmBoxes();
                    if (lanAccess)
                    {
                        serialsLanOut = CMTools_FM.ReadSerialsFromConnectedCmBoxes_Network(server);
                    }
                }
                catch (System.Exception ex)
                {
                    return new CommonMessage(1, string.Format("Failed to read Serials from connected CmBoxes: {0}", ex.Message), "ReadSerialsFromConnectedCmBoxes");
                }

                return new CommonMessage(0, "Success", "ReadSerialsFromConnectedCmBoxes");
            }
            finally
            {
                logger.Log_Info("|______ ReadSerialsFromConnectedCmBoxes ______|");
            }
        }

        /// <summary>
        /// Sets emptyTIDContained when any ticket id read from the dongle is the empty string. The
        /// read drops null ids, so only "" counts; for example, ids ["A", "", "A"] become ["A", ""]
        /// and give true. The read's message is passed through unchanged. A failed read yields an
        /// empty list and therefore false.
        /// </summary>
        public static CommonMessage ContainsEmptyTicketID(string dongle, out bool emptyTIDContained)
        {
            emptyTIDContained = false; // default is false
            CommonMessage result;
            List<string> dongleTIDs;
            // The list is never null here because the read method assigns it before any return,
            // but the null check keeps the loop safe either way.
            result = ReadTicketIdentificationsFromDongle(dongle, out dongleTIDs);
            if (dongleTIDs != null)
            {
                foreach (string currTID in dongleTIDs)
                {
                    if (string.IsNullOrEmpty(currTID))
                    {
                        emptyTIDContained = true;
                        break;
                    }
                }
            }
            return result;
        }


        /// <summary>
        /// Local-only overload: no LAN access and an empty server name.
        /// </summary>
        public static CommonMessage ReadTicketIdentificationsFromDongle(string dongle, out List<string> tickets)
        {
            return ReadTicketIdentificationsFromDongle(dongle, false, string.Empty, out tickets);
        }

        /// <summary>
        /// Reads ticket ids for Globals.FM_FirmCode and Globals.FM_FeatureCode, from the network
        /// server when lanAccess is true, otherwise from the local dongle. Returns code 1 for an
        /// empty dongle number or a read exception.
        /// </summary>
        public static CommonMessage ReadTicketIdentificationsFromDongle(string dongle, bool lanAccess, string server, out List<string> tickets)
        {
            Logger logger = new Logger("CodeMeterTools.CMTools_ExternAPI.ReadTicketIdentificationsFromDongle");
            try
            {
            logger.Log_Info("+====== ReadTicketIdentificationsFromDongle ======+");
            logger.Log_Info(string.Format("ReadTicketIdentificationsFromDongle - dongle: {0}, lanAccess: {1}, server: {2}", dongle, lanAccess, server));

            // Assigned before the dongle check, so callers always get a non-null list, even on
            // failure. On failure it stays empty or holds the ids gathered before the exception.
            tickets = new List<string>();
            if (string.IsNullOrEmpty(dongle))
            {
                return new CommonMessage(1, "Empty dongle number", "ReadTicketIdentificationsFromDongle");
            }

                try
                {
                    string[] ticketIDs;
                    if (lanAccess)
                    {
                        ticketIDs = CMTools_FM.ReadTicketIdentificationsFromDongle_Network(dongle, Globals.FM_FirmCode, Globals.FM_FeatureCode, server);
                    }
                    else
                    {
                        ticketIDs = CMTools.ReadTicketIdentificationsFromDongle(dongle, Globals.FM_FirmCode, Globals.FM_FeatureCode);
                    }
                // Null ids are dropped and duplicates kept once, in first-seen order: ["T1", null,
                // "T1", "T2"] becomes ["T1", "T2"]. UpdateDongle relies on this because it uses
                // each id as a dictionary key.
                if ((ticketIDs != null) &&
                    (ticketIDs.Length > 0))
                {
                    foreach (string currTicketID in ticketIDs)
                    {
                        if ((currTicketID != null) &&
                            (!tickets.Contains(currTicketID)))
                        {
                            tickets.Add(currTicketID);
                        }
                    }
                }
                }
                catch (System.Exception ex)
                {
                    return new CommonMessage(1, string.Format("Failed to read ticket ids from dongle: {0}", ex.Message), "ReadTicketIdentificationsFromDongle");
                }

                return new CommonMessage(0, "Success", "ReadTicketIdentificationsFromDongle");
            }
            finally
            {
                logger.Log_Info("|______ ReadTicketIdentificationsFromDongle ______|");
            }
        }


        /// <summary>
        /// Maps the boolean from CMTools.PerformCertifiedTimeUpdate to code 0 or code 1 ("Time
        /// servers not reachable"). The logger writes a single line with the result and has no
        /// banner.
        /// </summary>
        public static CommonMessage PerformCertifiedTimeUpdate(string dongle, bool isLanDongle = false)
        {
            Logger logger = new Logger("CodeMeterTools.CMTools_ExternAPI.PerformCertifiedTimeUpdate");
            CommonMessage result;

            // do certified time update
            if (CMTools.PerformCertifiedTimeUpdate(dongle, isLanDongle))
            {
                result = new CommonMessage(0, "Success", "CertifiedTimeUpdate");
            }
            else
            {
                result = new CommonMessage(1, "Time servers not reachable", "CertifiedTimeUpdate");
            }

            // Logged after the outcome is known so the line carries the result text.
            logger.Log_Info(string.Format("dongle={0};isLanDongle={1};result.Text={2}", dongle, isLanDongle, result.Text));

            return result;
        }

        /// <summary>
        /// Runs a time update on every connected dongle, local and LAN. It reads serials with LAN
        /// access and an empty server name, and ignores the read's own message. Serials left null
        /// by a failed read are simply skipped.
        /// </summary>
        public static CommonMessage PerformCertifiedTimeUpdate()
        {
            // container for dongles with update failure
            List<string> dquForFailure = new List<string>();
            string[] serialsLocal;
            string[] serialsLan;
            ReadSerialsFromConnectedCmBoxes(true, string.Empty, out serialsLocal, out serialsLan);
            if (serialsLocal != null)
            {
                foreach (string currDonSerial in serialsLocal)
                {
                    // Only local dongles whose update returns a non-zero code are collected for
                    // the failure message.
                    if (PerformCertifiedTimeUpdate(currDonSerial).Code != 0)
                    {
                        dquForFailure.Add(currDonSerial);
                    }
                }
            }
            if (serialsLan != null)
            {
                foreach (string currDonSerial in serialsLan)
                {
                    // LAN dongles are updated with isLanDongle true. Their results are not added
                    // to the failure list, so they never change the returned code.
                    PerformCertifiedTimeUpdate(currDonSerial, true);
                }
            }
            if (dquForFailure.Count > 0)
            {
                // Lists the failed serials comma-separated, for example "Time update failed for
                // dongles: 123,456".
                return new CommonMessage(1, "Time update failed for dongles: " + String.Join(",", dquForFailure), "CertifiedTimeUpdate");
            }
            return new CommonMessage(0, "Success", "CertifiedTimeUpdate");
        }


        /// <summary>
        /// Local-only overload: no LAN access and an empty server name, with the firm code given by
        /// the caller.
        /// </summary>
        public static CommonMessage ReadLicenseInfosFromDongle(string dongle, uint firmCode, out List<UserLicenseInformation> licensesOut)
        {
            return ReadLicenseInfosFromDongle(dongle, firmCode, false, string.Empty, out licensesOut);
        }

        /// <summary>
        /// Reads the license list for the given firm code, over the network when lanAccess is true.
        /// On an exception it returns code 1 and licensesOut stays null.
        /// </summary>
        public static CommonMessage ReadLicenseInfosFromDongle(string dongle, uint firmCode, bool lanAccess, string server, out List<UserLicenseInformation> licensesOut)
        {
            Logger logger = new Logger("CodeMeterTools.CMTools_ExternAPI.ReadLicenseInfosFromDongle");
            try
            {
            logger.Log_Info("+====== ReadLicenseInfosFromDongle ======+");
            logger.Log_Info(string.Format("ReadLicenseInfosFromDongle - dongle: {0}, firmCode: {1}, lanAccess: {2}, server: {3}",
                                          new object[] { dongle, firmCode, lanAccess, server }));
            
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
                catch (System.Exception ex)
                {
                    return new CommonMessage(1, string.Format("Failed to read license infos from dongle: {0}", ex.Message), "ReadLicenseInfosFromDongle");
                }

                return new CommonMessage(0, "Success", "ReadLicenseInfosFromDongle");
            }
            finally
            {
                logger.Log_Info("|______ ReadLicenseInfosFromDongle ______|");
            }
        }

        /// <summary>
        /// Asks the server for a ticket's details. Returns code 1 for an empty id, code 2 for an
        /// exception and 404 via HandleJsonReturnType for a server error; ticketResult can be set
        /// even when a server error is returned.
        /// </summary>
        public static CommonMessage SearchTicket(string ticketID, out JsonGetTicketInformationResult ticketResult)
        {
            Logger logger = new Logger("CodeMeterTools.CMTools_ExternAPI.SearchTicket");
            try
            {
            logger.Log_Info("+====== SearchTicket ======+");
            logger.Log_Info(string.Format("SearchTicket - ticketID: {0}", ticketID));

                CMTools.MessageObject serverMsg = null;
                // Null until the server call returns, so every early exit leaves ticketResult
                // null.
                ticketResult = null;

            if (string.IsNullOrEmpty(ticketID))
            {
                return new CommonMessage(1, "Ticket-ID is invalid", "SearchTicket");
            }

                try
                {
                    ticketResult = CMTools.GetTicketInformation(ticketID, out serverMsg);
                    if (CMTools.IsServerError(serverMsg))
                    {     // maybe a connection issue, in this case we should not continue working in this thread context and better notify the user
                        return HandleJsonReturnType(serverMsg);
                    }
                }
                catch (Exception ex)
                {
                    return new CommonMessage(2, string.Format("Failed to search ticket: {0}", ex.Message), "SearchTicket");
                }

                return new CommonMessage(0, "Success", "UpdateDongle");
            }
            finally
            {
                logger.Log_Info("|______ SearchTicket ______|");
            }
        }

        /// <summary>
        /// Refreshes every ticket on the dongle. For each ticket, a pending update is applied
        /// first, then a regular update, then a receipt is sent, and the outcome is recorded in
        /// ticketUpdateMsgs. The returned message is the last error stored in result, or success if
        /// none was stored. Server errors and the empty-ticket-id check stop the loop early,
        /// leaving the dictionary partly filled.
        /// </summary>
        public static CommonMessage UpdateDongle(string dongle, out Dictionary<string, eTicketUpdate> ticketUpdateMsgs)
        {
            Logger logger = new Logger("CodeMeterTools.CMTools_ExternAPI.UpdateDongle");
            try
            {
            logger.Log_Info("+======UpdateDongle ======+");
            logger.Log_Info(string.Format("UpdateDongle - dongle: {0}", dongle));

            CommonMessage result = null;
                CMTools.MessageObject serverMsg = null;
                // Created before validation so callers always get a non-null dictionary, even for
                // an invalid dongle number.
                ticketUpdateMsgs = new Dictionary<string, eTicketUpdate>();

            if (string.IsNullOrEmpty(dongle))
            {
                return new CommonMessage(1, "Dongle no. is invalid", "UpdateDongle");
            }

            try
            {
                bool emptyTIDContained;
                // Stops with code 6 when the dongle already holds a license with an empty ticket
                // id. WriteTicketIdIntoUData tags exactly those licenses with the ticket being
                // processed, so such a license would be attributed to whichever ticket comes
                // first.
                ContainsEmptyTicketID(dongle, out emptyTIDContained);
                if (emptyTIDContained)
                {
                    return new CommonMessage(6, "Unable to continue - Licenses with empty ticket id field contained. Contact the support for help.", "ContainsEmptyTicketID");
                }
                List<string> tickets = null;
                try
                {
                        // A failed read is recorded as code 2 but does not stop the method. The
                        // list is then empty, the loop is skipped, and this code 2 becomes the
                        // return value.
                        if (ReadTicketIdentificationsFromDongle(dongle, out tickets).Code != 0)
                    {
                        result = new CommonMessage(2, "Failed to read tickets from dongle", "UpdateDongle");
                    }
                }
                catch
                {
                    result = new CommonMessage(2, "Failed to read tickets from dongle", "UpdateDongle");
                }

                string contextBuffer = string.Empty;

                // An empty list skips the loop, leaving ticketUpdateMsgs empty.
                if ((tickets != null) &&
                    (tickets.Count > 0))
                {
                    foreach (string currTicket in tickets)
                    {



                        if (!string.IsNullOrEmpty(currTicket))
                        {
                            try
                            {
                                bool licenseActivated = false;

                                // Checked again for every ticket, because the previous iteration
                                // may have written new licenses to the dongle.
                                emptyTIDContained = false;
                                    ContainsEmptyTicketID(dongle, out emptyTIDContained);
                                if (emptyTIDContained)
                                {
                                    return new CommonMessage(6, "Unable to continue - Licenses with empty ticket id field contained. Contact the support for help.", "ContainsEmptyTicketID");
                                }

                                logger.Log_Debug(string.Format("{0}: Get possible pending update context for given ticketid and dongle no.", currTicket));
                                string pendUpdateContext = string.Empty;
                                try
                                {
                                    // A pending context means an update for this ticket and dongle
                                    // was prepared on the server but not yet written to the
                                    // hardware. A server error returns at once, and an exception
                                    // is stored as code 101 with the ticket continuing.
                                    pendUpdateContext = CMTools_FM.GetPendingUpdateContext(currTicket, dongle, out serverMsg);
                                    if (CMTools.IsServerError(serverMsg))
                                    { // maybe a connection issue, in this case we should not continue working in this thread context and better notify the user
                                        return HandleJsonReturnType(serverMsg);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    pendUpdateContext = string.Empty;
                                    result = new CommonMessage(101, string.Format("Problem during get pending information from server: {0}", ex.Message), "GetPendingUpdateContext");
                                }

                                // An empty context means nothing is pending, so activation and
                                // tagging are skipped for this step.
                                if (!string.IsNullOrEmpty(pendUpdateContext))
                                {
                                    logger.Log_Debug(string.Format("{0}: Activate pending licenses", currTicket));
                                    try
                                    {
                                        // CloseLock is true only while the context is written, and
                                        // the finally resets it even when ActivateLicense throws.
                                        // An activation failure is stored as code 101 and does not
                                        // abort the ticket.
                                        Globals.CloseLock = true;
                                        try
                                        {
                                            CMTools.ActivateLicense(dongle, Globals.FM_FirmCode, pendUpdateContext);
                                            licenseActivated = true;
                                        }
                                        catch (Exception ex)
                                        {
                                            result = new CommonMessage(101, string.Format("Problem during license activation to hardware: {0}", ex.Message), "ActivateLicense");
                                        }
                                    }
                                    finally
                                    {
                                        Globals.CloseLock = false;
                                    }
                                    try
                                    {
                                        // Writes the ticket id into the user data of every license
                                        // whose ticket id is empty, which after activation
                                        // includes licenses just written for this ticket.
                                        WriteTicketIdIntoUData(string.Empty, currTicket, dongle);
                                    }
                                    catch (Exception ex)
                                    {
                                        result = new CommonMessage(101, string.Format("Problem during ticket id writing to hardware: {0}", ex.Message), "WriteTicketIdIntoUData");
                                    }
                                }

                                // Re-read after the pending activation so the regular update
                                // request is built from the dongle's current state. A read failure
                                // leaves an empty buffer and the server call still runs.
                                contextBuffer = string.Empty;
                                try
                                {
                                    contextBuffer = CMTools_FM.GetContextBuffer(dongle, Globals.FM_FirmCode);
                                }
                                catch
                                {
                                    contextBuffer = string.Empty;
                                }
                                pendUpdateContext = string.Empty;

                                logger.Log_Debug(string.Format("{0}: Get Regular Update context", currTicket));
                                try
                                {
                                    // Same handling as the pending step: a server error returns at
                                    // once, and an exception becomes code 101 with an empty
                                    // context.
                                    pendUpdateContext = CMTools.GetLicensesForUpdate(currTicket, Globals.FM_FirmCode, contextBuffer, out serverMsg);
                                    if (CMTools.IsServerError(serverMsg))
                                    { // maybe a connection issue, in this case we should not continue working in this thread context and better notify the user
                                        return HandleJsonReturnType(serverMsg);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    pendUpdateContext = string.Empty;
                                    result = new CommonMessage(101, string.Format("Problem during get license information from server: {0}", ex.Message), "GetLicensesForUpdate");
                                }

                                if (!string.IsNullOrEmpty(pendUpdateContext))
                                {
                                    logger.Log_Debug(string.Format("{0}: Activate connected licenses", currTicket));
                                    try
                                    {
                                        // Same locking as the pending activation. licenseActivated
                                        // becomes true if either activation step succeeds, which
                                        // decides Updated versus NoChanges.
                                        Globals.CloseLock = true;
                                        try
                                        {
                                            CMTools.ActivateLicense(dongle, Globals.FM_FirmCode, pendUpdateContext);
                                            licenseActivated = true;
                                        }
                                        catch (Exception ex)
                                        {
                                            result = new CommonMessage(101, string.Format("Problem during license activation to hardware: {0}", ex.Message), "ActivateLicense");
                                        }
                                    }
                                    finally
                                    {
                                        Globals.CloseLock = false;
                                    }
                                }

                                try
                                {
                                    // Read once more so the receipt describes the dongle after
                                    // both activation steps.
                                    contextBuffer = CMTools_FM.GetContextBuffer(dongle, Globals.FM_FirmCode);
                                }
                                catch
                                {
                                    contextBuffer = string.Empty;
                                }

                                try
                                {
                                    // A server error returns at once. A false result stores the
                                    // server's message as code 101, or a fixed text when no
                                    // message came back.
                                    bool receiptResult = CMTools_FM.SendReceipt(currTicket, contextBuffer, out serverMsg);
                                    if (CMTools.IsServerError(serverMsg))
                                    { // maybe a connection issue, in this case we should not continue working in this thread context and better notify the user
                                        return HandleJsonReturnType(serverMsg);
                                    }
                                    if (!receiptResult)
                                    {
                                        if (serverMsg != null)
                                        {
                                            result = new CommonMessage(101, serverMsg.Message, "SendReceipt");
                                        }
                                        else
                                        {
                                            result = new CommonMessage(101, "Failed to send receipt.", "SendReceipt");
                                        }
                                    }
                                }
                                catch (Exception ex)
                                {
                                    result = new CommonMessage(101, string.Format("Problem during sending receipt to server (1): {0}", ex.Message), "SendReceipt");
                                }
                                try
                                {
                                    // Tags again, covering licenses written by the regular update
                                    // that the earlier tagging could not see.
                                    WriteTicketIdIntoUData(string.Empty, currTicket, dongle);
                                }
                                catch (Exception ex)
                                {
                                    result = new CommonMessage(101, string.Format("Problem during ticket id writing to hardware: {0}", ex.Message), "WriteTicketIdIntoUData");
                                }

                                // Recorded even when result holds an error for this ticket,
                                // because errors caught above do not leave this block; only
                                // exceptions escaping the handled calls reach ProcessFailed.
                                ticketUpdateMsgs.Add(currTicket, licenseActivated ? eTicketUpdate.Updated : eTicketUpdate.NoChanges);
                            }
                            catch
                            {
                                // Catches exceptions that escape the guarded calls, for example
                                // from logging or ContainsEmptyTicketID, and marks the ticket as
                                // failed while the loop continues.
                                ticketUpdateMsgs.Add(currTicket, eTicketUpdate.ProcessFailed);
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Code 3 for exceptions outside the per-ticket block, such as one thrown by the
                // first empty-ticket-id check.
                return new CommonMessage(3, string.Format("Failed to update tickets: {0}", ex.Message), "UpdateDongle");
            }

                // Holds only the most recent error: if ticket A fails activation and ticket B
                // fails its receipt, the receipt error is returned.
                if (result != null)
                {
                    return result;
                }
                else
                {
                    return new CommonMessage(0, "Success", "UpdateDongle");
                }
            }
            finally
            {
                logger.Log_Info("|______ UpdateDongle ______|");
            }
        }


        /// <summary>
        /// Activates a new ticket on the dongle: a pending context from the server first, then the
        /// ticket's licenses, then a receipt and ticket-id tagging. Later errors overwrite earlier
        /// ones in result. A server error, a receipt exception or the empty-ticket-id check returns
        /// at once.
        /// </summary>
        public static CommonMessage EnterTicket(string ticketID, string dongle)
        {
            Logger logger = new Logger("CodeMeterTools.CMTools_ExternAPI.EnterTicket");
            try
            {
            logger.Log_Info("+======EnterTicket ======+");
            logger.Log_Info(string.Format("Enter Ticket - ticket: {0}, dongle: {1}", ticketID, dongle));

            if (string.IsNullOrEmpty(dongle))
            {
                return new CommonMessage(1, "Dongle no. is invalid", "EnterTicket");
            }

            // The dongle is validated before the ticket id, so both empty gives code 1, not 2.
            if (string.IsNullOrEmpty(ticketID))
            {
                return new CommonMessage(2, "Ticket-ID is invalid", "EnterTicket");
            }

            CommonMessage result = null;
                CMTools.MessageObject serverMsg = null;

            try
            {
                bool emptyTIDContained;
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
                // Unlike UpdateDongle, an unreadable or empty context buffer stops here with code
                // 3, before any server call.
                if (string.IsNullOrEmpty(contextBuffer))
                {
                    return new CommonMessage(3, "Current ContextContent for given firmcode is empty", "EnterTicket"); 
                }


                logger.Log_Debug(string.Format("{0}: Get possible pending update context for given ticketid and dongle no.", ticketID));
                string pendUpdateContext = string.Empty;
                try
                {
                    // A server error returns at once; an exception is stored as code 101 and the
                    // method continues with an empty context.
                    pendUpdateContext = CMTools_FM.GetPendingUpdateContext(ticketID, dongle, out serverMsg);
                    if (CMTools.IsServerError(serverMsg))
                    { // maybe a connection issue, in this case we should not continue working in this thread context and better notify the user
                        return HandleJsonReturnType(serverMsg);
                    }
                }
                catch (Exception ex)
                {
                    pendUpdateContext = string.Empty;
                    result = new CommonMessage(101, string.Format("Problem during get pending information from server: {0}", ex.Message), "GetPendingUpdateContext");
                }

                // Remembers that a pending context was applied, so the empty-context check further
                // down does not report failure when only the pending step had data.
                string pendUpdateContextForReceipt = null;
                if (!string.IsNullOrEmpty(pendUpdateContext))
                {
                    pendUpdateContextForReceipt = pendUpdateContext;
                    logger.Log_Debug(string.Format("{0}: Activate pending licenses", ticketID));
                    try
                    {
                        Globals.CloseLock = true;
                        try
                        {
                            CMTools.ActivateLicense(dongle, Globals.FM_FirmCode, pendUpdateContext);
                        }
                        catch (Exception ex)
                        {
                            result = new CommonMessage(101, string.Format("Problem during license activation to hardware: {0}", ex.Message), "ActivateLicense");
                        }
                    }
                    finally
                    {
                        Globals.CloseLock = false;
                    }
                    try
                    {
                        // Tags licenses with an empty ticket id right after the pending
                        // activation; a failure is stored as code 101.
                        WriteTicketIdIntoUData(string.Empty, ticketID, dongle);
                    }
                    catch (Exception ex)
                    {
                        result = new CommonMessage(101, string.Format("Problem during ticket id writing to hardware: {0}", ex.Message), "WriteTicketIdIntoUData");
                    }

                    logger.Log_Debug(string.Format("{0}: Test for pending activation context again", ticketID));
                }

                contextBuffer = string.Empty;
                try
                {
                    contextBuffer = CMTools_FM.GetContextBuffer(dongle, Globals.FM_FirmCode);
                }
                catch
                {
                    contextBuffer = string.Empty;
                }
                pendUpdateContext = string.Empty;
                
                logger.Log_Debug(string.Format("{0}: Get connected licenses from ticket", ticketID));
                try
                {
                    // Requests the ticket's licenses for activation against the buffer re-read
                    // after the pending step.
                    pendUpdateContext = CMTools.GetLicensesForActivation(ticketID, Globals.FM_FirmCode, contextBuffer, out serverMsg);
                    if (CMTools.IsServerError(serverMsg))
                    { // maybe a connection issue, in this case we should not continue working in this thread context and better notify the user
                        return HandleJsonReturnType(serverMsg);
                    }
                }
                catch (Exception ex)
                {
                    pendUpdateContext = string.Empty;
                    result = new CommonMessage(101, string.Format("Problem during get license information from server: {0}", ex.Message), "GetLicensesForActivation");
                }

                if (!string.IsNullOrEmpty(pendUpdateContext))
                {
                    logger.Log_Debug(string.Format("{0}: Activate connected licenses", ticketID));
                    try
                    {
                        Globals.CloseLock = true;
                        try
                        {
                            CMTools.ActivateLicense(dongle, Globals.FM_FirmCode, pendUpdateContext);
                        }
                        catch (Exception ex)
                        {
                            result = new CommonMessage(101, string.Format("Problem during license activation to hardware: {0}", ex.Message), "ActivateLicense");
                        }
                    }
                    finally
                    {
                        Globals.CloseLock = false;
                    }
                }

                // Set when neither step returned a context: no pending update and no licenses from
                // the ticket. It overwrites any earlier error, yet a receipt is still sent
                // afterwards.
                if (string.IsNullOrEmpty(pendUpdateContextForReceipt) && 
					string.IsNullOrEmpty(pendUpdateContext))
                {
                    result = new CommonMessage(101, "Update Context for given Ticket-ID and firmcode is empty", "EnterTicket");
                }

                try
                {
                    contextBuffer = CMTools_FM.GetContextBuffer(dongle, Globals.FM_FirmCode);
                }
                catch
                {
                    contextBuffer = string.Empty;
                }

                try
                {
                    // Same handling as in UpdateDongle, except that an exception returns at once
                    // instead of being stored.
                    bool receiptResult = CMTools_FM.SendReceipt(ticketID, contextBuffer, out serverMsg);
                    if (CMTools.IsServerError(serverMsg))
                    { // maybe a connection issue, in this case we should not continue working in this thread context and better notify the user
                        return HandleJsonReturnType(serverMsg);
                    }
                    if (!receiptResult)
                    {
                        if (serverMsg != null)
                        {
                            result = new CommonMessage(101, serverMsg.Message, "SendReceipt");
                        }
                        else
                        {
                            result = new CommonMessage(101, "Failed to send receipt.", "SendReceipt");
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Returns right away, so the final ticket-id tagging is skipped when sending
                    // the receipt throws.
                    return new CommonMessage(101, string.Format("Problem during sending receipt to server (2): {0}", ex.Message), "SendReceipt");
                }

                try
                {
                    // Final tagging for licenses written by the activation step.
                    WriteTicketIdIntoUData(string.Empty, ticketID, dongle);
                }
                catch (Exception ex)
                {
                    result = new CommonMessage(101, string.Format("Problem during ticket id writing to hardware: {0}", ex.Message), "WriteTicketIdIntoUData");
                }
            }
            catch (System.Exception ex)
            {
                return new CommonMessage(5, string.Format("Failed to get ticket: {0}", ex.Message), "EnterTicket");
            }

                // If both steps returned no context and the receipt succeeded, the returned
                // message is the code 101 "Update Context ... is empty".
                if (result != null)
                {
                    return result;
                }

            return new CommonMessage(0, "Success", "EnterTicket");
            }
            finally
            {
                logger.Log_Info("|______ EnterTicket ______|");
            }
        }

        /// <summary>
        /// Returns a ticket's licenses. It sends the dongle's context buffer to the server and
        /// writes the returned context to the dongle, then sends a receipt. Its server steps have
        /// no local catches, so an exception from reading the buffer, the return request or
        /// activation ends the method with code 4.
        /// </summary>
        public static CommonMessage ReturnTicket(string ticketID, string dongle)
        {
            Logger logger = new Logger("CodeMeterTools.CMTools_ExternAPI.ReturnTicket");
            try
            {
            logger.Log_Info("+======ReturnTicket ======+");
            logger.Log_Info(string.Format("ReturnTicket - ticketID: {0}, dongle: {1}", ticketID, dongle));

            if (string.IsNullOrEmpty(dongle))
            {
                return new CommonMessage(1, "Dongle no. is invalid", "ReturnTicket");
            }

            if (string.IsNullOrEmpty(ticketID))
            {
                return new CommonMessage(2, "Ticket-ID is invalid", "ReturnTicket");
            }

                CMTools.MessageObject serverMsg = null;

            try
            {
                // No fallback here: a read exception goes straight to the outer catch.
                string contextBuffer = CMTools_FM.GetContextBuffer(dongle, Globals.FM_FirmCode);

                string pendUpdateContext = CMTools.ReturnLicense(ticketID, Globals.FM_FirmCode, contextBuffer, out serverMsg);
                if (CMTools.IsServerError(serverMsg))
                { // maybe a connection issue, in this case we should not continue working in this thread context and better notify the user
                    return HandleJsonReturnType(serverMsg);
                }
                // An empty return context gives code 3 with the server's message, or an empty text
                // if the server sent none.
                if (string.IsNullOrEmpty(pendUpdateContext))
                {
                    return new CommonMessage(3, serverMsg != null ? serverMsg.Message : string.Empty, "ReturnTicket");
                }

                        // If ActivateLicense throws, the next line is skipped and CloseLock is
                        // cleared by the finally below.
                        Globals.CloseLock = true;
                        CMTools.ActivateLicense(dongle, Globals.FM_FirmCode, pendUpdateContext);
                Globals.CloseLock = false;
                // Re-read after writing the return context so the receipt reflects the dongle
                // without the returned licenses.
                contextBuffer = CMTools_FM.GetContextBuffer(dongle, Globals.FM_FirmCode);

                try
                {
                    bool receiptResult = CMTools_FM.SendReceipt(ticketID, contextBuffer, out serverMsg);
                    if (CMTools.IsServerError(serverMsg))
                    { // maybe a connection issue, in this case we should not continue working in this thread context and better notify the user
                        return HandleJsonReturnType(serverMsg);
                    }
                    if (!receiptResult)
                    {
                        if (serverMsg != null)
                        {
                            return new CommonMessage(101, serverMsg.Message, "SendReceipt");
                        }
                        else
                        {
                            return new CommonMessage(101, "Failed to send receipt.", "SendReceipt");
                        }
                    }
                }
                catch (Exception ex)
                {
                    return new CommonMessage(101, string.Format("Problem during sending receipt to server (3): {0}", ex.Message), "SendReceipt");
                }
            }
            catch (System.Exception ex)
            {
                return new CommonMessage(4, string.Format("Failed to return ticket: {0}", ex.Message), "ReturnTicket");
            }
            finally
            {
                // Runs on every exit from the inner try, so CloseLock is false whether the method
                // returns early, fails or succeeds.
                Globals.CloseLock = false;
            }

            return new CommonMessage(0, "Success", "ReturnTicket");
            }
            finally
            {
                logger.Log_Info("|______ ReturnTicket ______|");
            }
        }

        /// <summary>
        /// Imports an update file onto the dongle and writes the text it produces to the export
        /// path. Import errors are passed through unchanged; a write failure gives code 2.
        /// </summary>
        public static CommonMessage ImportDongleUpdateFromFileAndExportToReceipt(string fileNameToImport, string fileNameToExport, string dongle)
        {
            Logger logger = new Logger("CodeMeterTools.CMTools_ExternAPI.ImportDongleUpdateFromFileAndExportToReceipt");
            try
            {

                logger.Log_Info("+======ImportDongleUpdateFromFileAndExportToReceipt ======+");
                logger.Log_Info(string.Format("ImportDongleUpdateFromFileAndExportToReceipt - fileNameToImport: {0}, dongle: {1}", fileNameToImport, dongle));
                try
                {
                string contextContent = string.Empty;
                    // The export file is written only when the import reports code 0.
                    CommonMessage commonMessage = ImportDongleUpdateFromFile(fileNameToImport, dongle, out contextContent);
                        if (commonMessage != null && commonMessage.Code == 0)
                        {
                            try
                            {
                                // Writes contextContent as text, replacing any existing file at
                                // that path.
                                File.WriteAllText(fileNameToExport, contextContent);
                            }
                            catch
                            {
                                return new CommonMessage(2, "Export failed", "ImportDongleUpdateFromFileAndExportToReceipt");
                            }
                        }
                        else
                        {
                            if (commonMessage != null)
                            {
                                return commonMessage;
                            }
                            return new CommonMessage(1, string.Format("Import failed: No message retrieved by ImportDongleUpdateFromFile()."), "ImportDongleUpdateFromFileAndExportToReceipt");
                        }                    
                }
                catch(System.Exception ex)
                {
                    return new CommonMessage(1, string.Format("Import failed: {0}", ex.Message), "ImportDongleUpdateFromFileAndExportToReceipt");
                }                
                return new CommonMessage(0, "Success", "ImportDongleUpdateFromFileAndExportToReceipt");
            }
            finally
            {
                logger.Log_Info("|______ ImportDongleUpdateFromFileAndExportToReceipt ______|");
            }
        }

        /// <summary>
        /// Imports the file through CMTools_FM.ImportUpdateFile for Globals.FM_FirmCode. On failure
        /// contextContent stays empty and code 1 is returned.
        /// </summary>
        private static CommonMessage ImportDongleUpdateFromFile(string fileNameToImport, string dongle, out string contextContent)
        {
            Logger logger = new Logger("CodeMeterTools.CMTools_ExternAPI.ImportDongleUpdateFromFile");
            try
            {
                logger.Log_Info("+======ImportDongleUpdateFromFile ======+");
                logger.Log_Info(string.Format("ImportDongleUpdateFromFile - fileNameToImport: {0}, dongle: {1}", fileNameToImport, dongle));
                
                contextContent = string.Empty;
                try
                {
                    // The description passed along names the dongle and the local time of the
                    // import.
                    string msgText = string.Format("Updating CmContainer {0} at {1}", dongle, System.DateTime.Now.ToString());
                    contextContent = CMTools_FM.ImportUpdateFile(new FileInfo(fileNameToImport), msgText, Globals.FM_FirmCode, dongle);
                }
                catch (System.Exception ex)
                {
                    return new CommonMessage(1, string.Format("Failed to import file: {0}", ex.Message), "ImportDongleUpdateFromFile");
                }
                return new CommonMessage(0, "Success", "ImportDongleUpdateFromFile");
            }
            finally
            {
                logger.Log_Info("|______ ImportDongleUpdateFromFile ______|");
            }
        }

        /// <summary>
        /// Writes the dongle's context for Globals.FM_FirmCode to the given file; any exception
        /// becomes code 1 with its message.
        /// </summary>
        public static CommonMessage ExportDongleContextToFile(string fileNameToExport, string dongle)
        {
            Logger logger = new Logger("CodeMeterTools.CMTools_ExternAPI.ExportDongleContextToFile");
            try
            {

                logger.Log_Info("+======ExportDongleContextToFile ======+");
                logger.Log_Info(string.Format("ExportDongleContextToFile - fileNameToExport: {0}, dongle: {1}", fileNameToExport, dongle));
            
                try
                {
                    CMTools_FM.WriteContextFile(fileNameToExport, dongle, Globals.FM_FirmCode);
                }
                catch (System.Exception ex)
                {
                    return new CommonMessage(1, string.Format("ExportDongleContextToFile(): {0}", ex.Message), "ExportDongleContextToFile");
                }
            return new CommonMessage(0, "Success", "ExportDongleContextToFile");
            }
            finally
            {
                logger.Log_Info("|______ ExportDongleContextToFile ______|");
            }
        }

        /// <summary>
        /// Writes newTicketID into the user data of each license whose ticket id equals
        /// oldTicketID. Read and write failures are swallowed, so the method returns code 0 even
        /// when nothing was written. The callers here pass string.Empty as oldTicketID, which tags
        /// untagged licenses.
        /// </summary>
        public static CommonMessage WriteTicketIdIntoUData(string oldTicketID, string newTicketID, string dongle)
        {
            Logger logger = new Logger("CodeMeterTools.CMTools_ExternAPI.WriteTicketIdIntoUData");
            try
            {
                logger.Log_Info("+======WriteTicketIdIntoUData ======+");
            logger.Log_Info(string.Format("WriteTicketIdIntoUData - oldTicketID: {0}, newTicketID: {1}, dongle: {2}", oldTicketID, newTicketID, dongle));

            // CloseLock stays true for the whole read-and-write loop and is reset by the finally.
            Globals.CloseLock = true;
            try
            {
                List<UserLicenseInformation> containerLicenses = null;

                try
                {
                    // A read failure leaves the list null, so no license is written and success is
                    // still returned.
                    containerLicenses = CMTools_FM.ReadLicenseInfosFromDongle(dongle, Globals.FM_FirmCode);
                }
                catch (System.Exception)
                {
                    // can not find licenses
                }

                if ((containerLicenses != null) && (containerLicenses.Count > 0))
                {
                    foreach (UserLicenseInformation currUli in containerLicenses)
                    {
                        // Exact string comparison: a license whose TicketID is null does not match
                        // string.Empty. With ticket ids ["", "T1", ""], old "" and new "T9", two
                        // licenses are written.
                        if ((currUli != null) && (currUli.TicketID == oldTicketID))
                        {
                            try
                            {
                                // Encodes with Encoding.Default, whose code page depends on the
                                // runtime and system. A failed write skips that license only.
                                CMTools_FM.WriteUserData(dongle, Globals.FM_FirmCode, currUli.LicenseID, System.Text.Encoding.Default.GetBytes(newTicketID));
                            }
                            catch (System.Exception)
                            {
                            }
                        }
                    }
                }
            }
                catch(System.Exception ex)
                {
                    return new CommonMessage(1, string.Format("WriteTicketIdIntoUData(): {0}", ex.Message), "WriteTicketIdIntoUData");
                }
            finally
            {
                Globals.CloseLock = false;
                }
            // Returned whenever no exception escaped the inner blocks, regardless of how many
            // licenses matched.
            return new CommonMessage(0, "Success", "WriteTicketIdIntoUData");
            }
            finally
            {
                logger.Log_Info("|______ WriteTicketIdIntoUData ______|");
            }
        }

        /// <summary>
        /// Sends the dongle's current context buffer as the receipt for the ticket. The ticket id
        /// is not validated here.
        /// </summary>
        public static CommonMessage SendReceipt(string ticketID, string dongle)
        {
            Logger logger = new Logger("CodeMeterTools.CMTools_ExternAPI.SendReceipt");
            try
            {
            logger.Log_Info("+======SendReceipt ======+");
            logger.Log_Info(string.Format("SendReceipt - ticketID: {0}, dongle: {1}", ticketID, dongle));

                CommonMessage result = null;
                CMTools.MessageObject serverMsg = null;

            string contextBuffer = string.Empty;
            try
            {
                contextBuffer = CMTools_FM.GetContextBuffer(dongle, Globals.FM_FirmCode);
            }
            catch
            {
                contextBuffer = string.Empty;
            }

            // An unreadable or empty buffer gives code 1 with the text "Error" and the source
            // "GetContextBuffer", and no receipt is sent.
            if(string.IsNullOrEmpty(contextBuffer))
            {
                return new CommonMessage(1, "Error", "GetContextBuffer");
            }

            try
            {
                // A server error goes through HandleJsonReturnType. A false result gives code 101
                // with the server's message or a fixed text, and an exception gives code 101.
                bool receiptResult = CMTools_FM.SendReceipt(ticketID, contextBuffer, out serverMsg);
                if (CMTools.IsServerError(serverMsg))
                { // maybe a connection issue, in this case we should not continue working in this thread context and better notify the user
                    return HandleJsonReturnType(serverMsg);
                }
                if (!receiptResult)
                {
                    if (serverMsg != null)
                    {
                        return new CommonMessage(101, serverMsg.Message, "SendReceipt");
                    }
                    else
                    {
                        return new CommonMessage(101, "Failed to send receipt.", "SendReceipt");
                    }
                }
            }
            catch (Exception ex)
            {
                return new CommonMessage(101, string.Format("Problem during sending receipt to server (4): {0}", ex.Message), "SendReceipt");
            }

            if (result != null)
            {
                return result;
                }

                return new CommonMessage(0, "Success", "SendReceipt");
            }
            finally
            {
                logger.Log_Info("|______ SendReceipt ______|");
            }
        }

        public static CommonMessage PerformDongleBlink(string dongle)
        {
            // The blink sequence runs on a pool thread, so this method returns success before any
            // LED is programmed and never reports a blink failure; an exception thrown inside the
            // delegate is dropped.
            ThreadPool.QueueUserWorkItem(delegate (object threadContext)
            {
                try
                {
                // Green, red, both, then none, with 50 ms sleeps, so the sequence takes at least
                // about 150 ms and ends with the LEDs set to None.
                CMTools_FM.ProgramDongleBlink(dongle, CMTools_FM.eDongleLED.Green);
                Thread.Sleep(50);
                CMTools_FM.ProgramDongleBlink(dongle, CMTools_FM.eDongleLED.Red);
                Thread.Sleep(50);
                CMTools_FM.ProgramDongleBlink(dongle, CMTools_FM.eDongleLED.Both);
                Thread.Sleep(50);
                CMTools_FM.ProgramDongleBlink(dongle, CMTools_FM.eDongleLED.None);
                }
                catch
                {
                }
            });
            return new CommonMessage(0, "Success", "DongleBlink"); 
        }

        /// <summary>
        /// Turns a server message into a CommonMessage: code 1 "Unknown error" when it is null,
        /// otherwise code 404 with the server text. The callers above reach it only after
        /// CMTools.IsServerError reports an error.
        /// </summary>
        public static CommonMessage HandleJsonReturnType(CMTools.MessageObject messObj)
        {
            if (messObj == null)
            {
                return new CommonMessage(1, "Unknown error", "Error");
            }
            // The JsonResult value, as a string, becomes the message's third field in place of a
            // method name.
            return new CommonMessage(404, messObj.Message, messObj.JsonResult.ToString());
        }
    }
}
