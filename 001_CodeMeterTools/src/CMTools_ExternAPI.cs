/*
 * Wraps CodeMeter dongle operations and license-server calls in static methods that catch
 * exceptions from the underlying calls and report every outcome as a CommonMessage, with Code 0
 * for success and a nonzero code for failure. The read helpers list serials, ticket ids and
 * license infos from a local or networked container. UpdateDongle, EnterTicket and ReturnTicket
 * follow a similar sequence: read the dongle's context buffer, ask the server for an update
 * context, activate that context on the dongle while Globals.CloseLock is raised, read the context
 * again, and send it back as a receipt. Server-side errors reported through CMTools.MessageObject
 * become code 404 through HandleJsonReturnType. UpdateDongle and EnterTicket first call
 * ContainsEmptyTicketID and stop with code 6 if it finds an empty id. Afterwards they call
 * WriteTicketIdIntoUData to write the ticket id into licenses whose ticket id is empty.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using WibuCmNET;
using System.IO;
using CommonTools;
using System.Windows.Forms;

namespace CodeMeterTools
{
    /// <summary>
    /// The class CMTools_ExternAPI consists of functions which are included by others but they are outside of CodeMeterTools.
    /// </summary>
    public class CMTools_ExternAPI
    {
        /// <summary>
        /// The address is kept in the static CMTools.IpAddress, so one call changes the setting for
        /// the whole process rather than for a single request. Nothing here checks the format of
        /// the string.
        /// </summary>
        public static void SetIpAddress(string ipAddress) {

            CMTools.IpAddress = ipAddress;
        }

        /// <summary>
        /// Enumeration for predefined message types
        /// </summary>
        public enum eTicketUpdate
        {
            /// <summary>
            /// The members take the implicit values 0 to 4 in declaration order, so NotDefined is
            /// what default(eTicketUpdate) yields.
            /// </summary>
            NotDefined,
            /// <summary>
            /// UpdateDongle records this for a ticket when neither the pending nor the regular
            /// update context was activated on the dongle.
            /// </summary>
            NoChanges,
            /// <summary>
            /// UpdateDongle records this when at least one of the two activations for a ticket
            /// completed without throwing.
            /// </summary>
            Updated,
            Activated,
            /// <summary>
            /// UpdateDongle records this when an exception escapes the per-ticket block, and the
            /// loop then moves on to the next ticket.
            /// </summary>
            ProcessFailed
        }


        // ----------------------------------------
        // Wrapper methods for global usage
        // ----------------------------------------

        /// <summary>
        /// Function reads the CmBoxes which are connected to system (or network) and returns it to given output variables
        /// </summary>
        /// <param name="lanAccess">Indicator wether local job should be done (false) or network (true).</param>
        /// <param name="server">Channel information where the computer is located (use "Localhost" for pc itself or network path).</param>
        /// <param name="serialsLocalOut">Contains ouput of local CmBoxes</param>
        /// <param name="serialsLanOut">Contains ouput of CmBoxes in network lan</param>
        /// <returns>CommonMessage object with encoded information and message.</returns>
        public static CommonMessage ReadSerialsFromConnectedCmBoxes(bool lanAccess, string server, out string[] serialsLocalOut, out string[] serialsLanOut)
        {
            // Each wrapper builds its own logger, writes an entry banner, and writes an exit
            // banner in finally. The exit line is therefore logged on every return path, including
            // early validation returns.
            Sylenix.Utils.Logger log = new Sylenix.Utils.Logger("CodeMeterTools.CMTools_ExternAPI.ReadSerialsFromConnectedCmBoxes");
            try
            {
                log.Log_Info("+====== ReadSerialsFromConnectedCmBoxes ======+");
                log.Log_Info(string.Format("ReadLicenseInfosFromDongle - lanAccess: {0}, server: {1}", lanAccess, server));
                // Both outputs are set before the inner try because C# requires out parameters to
                // be assigned on every path, including the catch that returns early.
                serialsLocalOut = null;
                serialsLanOut = null;

                try
                {
                    // Read Local Cmboxes
                    serialsLocalOut = CMTools.ReadSerialsFromConnectedCmBoxes();

                    // Read LAN Cmboxes if user wants
                    if (lanAccess)
                    {
                        // The network read runs only when lanAccess is true, so serialsLanOut
                        // stays null for a local-only call. If this read throws, serialsLocalOut
                        // already holds the local serials while the method returns code 1.
                        serialsLanOut = CMTools_FM.ReadSerialsFromConnectedCmBoxes_Network(server);
                    }
                }
                catch (Exception ex)
                {
                    // Code 1 covers a failure of either the local or the network read. Only the
                    // exception text in the message tells them apart.
                    return new CommonMessage(1, string.Format("Failed to read Serials from connected CmBoxes: {0}", ex.Message), "ReadSerialsFromConnectedCmBoxes");
                }

                return new CommonMessage(0, "Success", "ReadSerialsFromConnectedCmBoxes");
            }
            finally
            {
                log.Log_Info("|______ ReadSerialsFromConnectedCmBoxes ______|");
            }
        }


        /// <summary>
        /// Checks if given dongle no has some empty ticket ids
        /// </summary>
        /// <param name="dongle">The dongle number which will be searched for.</param>
        /// <param name="emptyTIDContained">Return value. True if empty ticket ids found. False if not found.</param>
        /// <returns>CommonMessage object with encoded information and message.</returns>
        public static CommonMessage ContainsEmptyTicketID(string dongle, out bool emptyTIDContained)
        {
            // The flag starts false and is set true only on a match. A read that fails, or returns
            // no tickets, therefore also reports no empty ids.
            emptyTIDContained = false;

            List<string> tickets = null;
            // Uses the local-only overload. The read's CommonMessage is passed back unchanged, so
            // callers get both the read status and the flag.
            CommonMessage ret = ReadTicketIdentificationsFromDongle(dongle, out tickets);
            if (tickets != null)
            {
                foreach (string tID in tickets)
                {
                    // The list from ReadTicketIdentificationsFromDongle has its nulls removed, so
                    // a match here means an empty-string id. Example: tickets {"T1", "", "T2"}
                    // sets the flag at the second entry and stops scanning.
                    if (String.IsNullOrEmpty(tID))
                    {
                        emptyTIDContained = true;
                        break;
                    }
                }
            }

            return ret;
        }

        // OverLoad 1
        public static CommonMessage ReadTicketIdentificationsFromDongle(string dongle, out List<string> tickets)
        {
            // Local read only: overload 2 ignores the empty server string whenever lanAccess is
            // false.
            return ReadTicketIdentificationsFromDongle(dongle, false, string.Empty, out tickets);
        }

        //OverLoad 2
        public static CommonMessage ReadTicketIdentificationsFromDongle(string dongle, bool lanAccess, string server, out List<string> tickets)
        {
            Sylenix.Utils.Logger log = new Sylenix.Utils.Logger("CodeMeterTools.CMTools_ExternAPI.ReadTicketIdentificationsFromDongle");
            try
            {
                log.Log_Info("+====== ReadTicketIdentificationsFromDongle ======+");
                log.Log_Info(string.Format("ReadTicketIdentificationsFromDongle - dongle: {0}, lanAccess: {1}, server: {2}", dongle, lanAccess, server));

                // The list is created before the dongle check, so the out value is never null.
                // This holds on the empty-dongle return and when the read throws.
                tickets = new List<string>();
                if (String.IsNullOrEmpty(dongle))
                {
                    // An empty or null dongle number returns code 1 before any container access.
                    return new CommonMessage(1, "Empty dongle number", "ReadTicketIdentificationsFromDongle");
                }

                string[] tickets2 = null;
                try
                {
                    if (lanAccess)
                    {
                        // The network and local reads both use the firm and feature codes from
                        // Globals. Only the network variant also takes the server.
                        tickets2 = CMTools_FM.ReadTicketIdentificationsFromDongle_Network(dongle, Globals.FM_FirmCode, Globals.FM_FeatureCode, server);
                    }
                    else
                    {
                        tickets2 = CMTools.ReadTicketIdentificationsFromDongle(dongle, Globals.FM_FirmCode, Globals.FM_FeatureCode);
                    }

                    // Nulls are dropped and repeated ids are kept once, in first-seen order, while
                    // empty strings pass through. Example: {"A", null, "A", ""} becomes {"A", ""}.
                    // UpdateDongle relies on this uniqueness when it adds each ticket as a
                    // dictionary key.
                    if ((tickets2 != null) && (tickets2.Length > 0))
                    {
                        foreach (string ticket in tickets2)
                        {
                            if ((ticket != null) &&
                                  (!tickets.Contains(ticket)))
                            {
                                tickets.Add(ticket);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any read failure becomes code 1, the same code as the empty-dongle case, and
                    // the exception text is the only difference.
                    return new CommonMessage(1, string.Format("Failed to read ticket ids from dongle: {0}", ex.Message), "ReadTicketIdentificationsFromDongle");
                }

                return new CommonMessage(0, "Success", "ReadTicketIdentificationsFromDongle");
            }
            finally
            {
                log.Log_Info("|______ ReadTicketIdentificationsFromDongle ______|");
            }
        }


        // OverLoad 1
        public static CommonMessage ReadLicenseInfosFromDongle(string dongle, uint firmCode, out List<UserLicenseInformation> licensesOut)
        {
            // Local-only form: it forwards with lanAccess false and an empty server.
            return ReadLicenseInfosFromDongle(dongle, firmCode, false, string.Empty, out licensesOut);
        }

        // OverLoad 2
        public static CommonMessage ReadLicenseInfosFromDongle(string dongle, uint firmCode, bool lanAccess, string server, out List<UserLicenseInformation> licensesOut)
        {
            Sylenix.Utils.Logger log = new Sylenix.Utils.Logger("CodeMeterTools.CMTools_ExternAPI.ReadLicenseInfosFromDongle");
            try
            {
                log.Log_Info("+====== ReadLicenseInfosFromDongle ======+");
                log.Log_Info(string.Format("ReadLicenseInfosFromDongle - dongle: {0}, firmCode: {1}, lanAccess: {2}, server: {3}", dongle, firmCode, lanAccess, server));
                // The list stays null when the read throws, so callers must check Code before
                // using it.
                licensesOut = null;

                try
                {
                    if (lanAccess)
                    {
                        // Both branches go through CMTools_FM, whereas the local ticket-id read
                        // above uses CMTools.
                        licensesOut = CMTools_FM.ReadLicenseInfosFromDongle_Network(dongle, firmCode, server);
                    } else {
                        licensesOut = CMTools_FM.ReadLicenseInfosFromDongle(dongle, firmCode);
                    }
                }
                catch (Exception ex)
                {
                    // Read failures are reported as code 1, with the exception text in the
                    // message.
                    return new CommonMessage(1, string.Format("Failed to read license infos from dongle: {0}", ex.Message), "ReadLicenseInfosFromDongle");
                }

                return new CommonMessage(0, "Success", "ReadLicenseInfosFromDongle");
            }
            finally
            {
                log.Log_Info("|______ ReadLicenseInfosFromDongle ______|");
            }
        }


        /// <summary>
        /// Returns the result of search ticket call
        /// </summary>
        /// <param name="ticketID">The ticket id to search for</param>
        /// <param name="ticketResult">The result (if success, null else)</param>
        /// <returns>CommonMessage object with encoded information and message.</returns>
        public static CommonMessage SearchTicket(string ticketID, out JsonGetTicketInformationResult ticketResult)
        {
            Sylenix.Utils.Logger log = new Sylenix.Utils.Logger("CodeMeterTools.CMTools_ExternAPI.SearchTicket");
            try
            {
                log.Log_Info("+====== SearchTicket ======+");
                log.Log_Info(string.Format("SearchTicket - ticketID: {0}", ticketID));
                // Both values are cleared first, so ticketResult is null on the invalid-id path
                // and on any exception raised before the server call returns.
                CMTools.MessageObject messageObject = null;
                ticketResult = null;

                if (String.IsNullOrEmpty(ticketID))
                {
                    return new CommonMessage(1, "Ticket-ID is invalid", "SearchTicket");
                }

                try
                {
                    // The server's status comes back through messageObject. A server error takes
                    // precedence over any returned result and is mapped to code 404 by
                    // HandleJsonReturnType, even though ticketResult may already hold a value.
                    ticketResult = CMTools.GetTicketInformation(ticketID, out messageObject);
                    if (CMTools.IsServerError(messageObject))
                    {
                        return HandleJsonReturnType(messageObject);
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions map to code 2, which keeps them apart from the code 1 used for an
                    // empty ticket id.
                    return new CommonMessage(2, string.Format("Failed to search ticket: {0}", ex.Message), "SearchTicket");
                }


                return new CommonMessage(0, "Success", "UpdateDongle");
            }
            finally
            {
                log.Log_Info("|______ SearchTicket ______|");
            }
        }


        /// <summary>
        /// Wrapper function to update dongle no. parameter
        /// </summary>
        /// <param name="dongle">Dongle no. to update</param>
        /// <param name="ticketUpdateMsgs">Dictionary which holds the update results for every update try. If Success field is set the message can be retrieved from it.</param>
        /// <returns>CommonMessage object with encoded information and message. Success field is windows focused (true => good; false => error), error is CM => distinct value, Message is CM Message</returns>
        public static CommonMessage UpdateDongle(string dongle, out Dictionary<string, eTicketUpdate> ticketUpdateMsgs)
        {
            Sylenix.Utils.Logger log = new Sylenix.Utils.Logger("CodeMeterTools.CMTools_ExternAPI.UpdateDongle");
            try
            {
                log.Log_Info("+======UpdateDongle ======+");
                log.Log_Info(string.Format("UpdateDongle - dongle: {0}", dongle));
                // errMsg collects non-fatal step failures, and each new failure replaces the
                // previous one. Only the last recorded failure is returned at the end. Example: if
                // the receipt fails and then the final ticket-id write fails, the caller sees the
                // write failure, code 101 from WriteTicketIdIntoUData.
                CommonMessage errMsg = null;
                CMTools.MessageObject messageObject = null;
                // The dictionary is created before validation, so the out value is never null. It
                // gains one entry for each non-empty ticket handled before the method finishes or
                // returns early.
                ticketUpdateMsgs = new Dictionary<string, eTicketUpdate>();

                if (String.IsNullOrEmpty(dongle))
                {
                    return new CommonMessage(1, "Dongle no. is invalid", "UpdateDongle");
                }

                try
                {
                    // Test empty ticket id existence
                    bool emptyTI = false;
                    // The returned message is not checked; only the flag decides whether to stop
                    // with code 6 before any server call.
                    ContainsEmptyTicketID(dongle, out emptyTI);
                    if (emptyTI)
                    {
                        return new CommonMessage(6, "Unable to continue - Licenses with empty ticket id field contained. Contact the support for help.", "ContainsEmptyTicketID");
                    }

                    // Read all tickets from current dongle context
                    List<string> tickets = null;
                    try
                    {
                        // A failed read is recorded as code 2 but does not stop the method. The
                        // loop still runs over whatever list came back, and code 2 is returned at
                        // the end unless a later step replaces errMsg.
                        if (ReadTicketIdentificationsFromDongle(dongle, out tickets).Code != 0)
                        {
                            errMsg = new CommonMessage(2, "Failed to read tickets from dongle", "UpdateDongle");
                        }
                    }
                    catch
                    {
                        errMsg = new CommonMessage(2, "Failed to read tickets from dongle", "UpdateDongle");
                    }
                    // contextBuffer is shared across loop iterations and is reassigned before each
                    // use inside the loop.
                    string contextBuffer = string.Empty;
                    if ((tickets != null) && (tickets.Count > 0))
                    {
                        // Processing each ticket for server commands
                        foreach (string ticket in tickets)
                        {
                            if (!String.IsNullOrEmpty(ticket))
                            {
                                // An exception that no inner step catches lands in the catch
                                // below. It marks only this ticket as ProcessFailed, and the
                                // remaining tickets are still processed.
                                try
                                {
                                    // Becomes true when either activation for this ticket
                                    // completes. It decides between Updated and NoChanges at the
                                    // end of the iteration.
                                    bool activateDone = false;



                                    // Test empty ticket id existence
                                    emptyTI = false;
                                    // The check is repeated before every ticket. An empty id found
                                    // at any point stops the whole update with code 6, and the
                                    // dictionary keeps the results of the tickets already
                                    // processed.
                                    ContainsEmptyTicketID(dongle, out emptyTI);
                                    if (emptyTI)
                                    {
                                        return new CommonMessage(6, "Unable to continue - Licenses with empty ticket id field contained. Contact the support for help.", "ContainsEmptyTicketID");
                                    }


                                    // Each ticket gets two server requests: first a pending
                                    // context for this ticket and dongle, then the regular update
                                    // context.
                                    log.Log_Debug(string.Format("{0}: Get possible pending update context for given ticketid and dongle no.", ticket));
                                    string pendingUpdate = string.Empty;
                                    try
                                    {
                                        // A server error returns at once with code 404 and
                                        // abandons the remaining tickets. Their results are
                                        // missing from the dictionary.
                                        pendingUpdate = CMTools_FM.GetPendingUpdateContext(ticket, dongle, out messageObject);
                                        if (CMTools.IsServerError(messageObject))
                                        {
                                            return HandleJsonReturnType(messageObject);
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        // A transport failure is recorded as 101, and the pending
                                        // step is skipped instead of ending the method.
                                        pendingUpdate = string.Empty;
                                        errMsg = new CommonMessage(101, string.Format("Problem during get pending information from server: {0}", ex.Message), "GetPendingUpdateContext");
                                    }

                                    if (!String.IsNullOrEmpty(pendingUpdate))
                                    {
                                        log.Log_Debug(string.Format("{0}: Activate pending licenses", ticket));
                                        try
                                        {
                                            // CloseLock is raised only while the activation runs.
                                            // It is cleared in finally, so it does not stay set
                                            // when ActivateLicense throws.
                                            Globals.CloseLock = true;
                                            CMTools.ActivateLicense(dongle, Globals.FM_FirmCode, pendingUpdate);
                                            activateDone = true;
                                        }
                                        catch (Exception ex)
                                        {
                                            errMsg = new CommonMessage(101, string.Format("Problem during license activation to hardware: {0}", ex.Message), "ActivateLicense");
                                        }
                                        finally
                                        {
                                            Globals.CloseLock = false;
                                        }

                                        try
                                        {
                                            // With an empty old id, this writes the ticket id into
                                            // every license whose ticket id is currently an empty
                                            // string.
                                            WriteTicketIdIntoUData("", ticket, dongle);
                                        }
                                        catch (Exception ex)
                                        {
                                            errMsg = new CommonMessage(101, string.Format("Problem during ticket id writing to hardware: {0}", ex.Message), "WriteTicketIdIntoUData");
                                        }
                                    }

                                    // The pending activation may have changed the dongle, so the
                                    // buffer is read again before the regular update request. A
                                    // read failure sends an empty buffer rather than stopping.
                                    contextBuffer = string.Empty;
                                    try
                                    {
                                        contextBuffer = CMTools_FM.GetContextBuffer(dongle, Globals.FM_FirmCode);
                                    }
                                    catch
                                    {
                                        contextBuffer = string.Empty;
                                    }


                                    pendingUpdate = string.Empty;
                                    log.Log_Debug(string.Format("{0}: Get Regular Update context", ticket));
                                    try
                                    {
                                        // The regular update request uses the fresh buffer. It
                                        // follows the same rules as the pending step: empty on
                                        // transport failure, immediate 404 return on a server
                                        // error.
                                        pendingUpdate = CMTools.GetLicensesForUpdate(ticket, Globals.FM_FirmCode, contextBuffer, out messageObject);
                                        if (CMTools.IsServerError(messageObject))
                                        {
                                            return HandleJsonReturnType(messageObject);
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        pendingUpdate = string.Empty;
                                        errMsg = new CommonMessage(101, string.Format("Problem during get license information from server: {0}", ex.Message), "GetLicensesForUpdate");
                                    }

                                    if (!string.IsNullOrEmpty(pendingUpdate))
                                    {
                                        log.Log_Debug(string.Format("{0}: Activate connected licenses", ticket));
                                        try
                                        {
                                            Globals.CloseLock = true;
                                            CMTools.ActivateLicense(dongle, Globals.FM_FirmCode, pendingUpdate);
                                            activateDone = true;
                                        }
                                        catch (Exception ex)
                                        {
                                            errMsg = new CommonMessage(101, string.Format("Problem during license activation to hardware: {0}", ex.Message), "ActivateLicense");
                                        }
                                        finally
                                        {
                                            Globals.CloseLock = false;
                                        }
                                    }

                                    try
                                    {
                                        // The buffer is read once more so the receipt describes
                                        // the dongle after both activations for this ticket.
                                        contextBuffer = CMTools_FM.GetContextBuffer(dongle, Globals.FM_FirmCode);
                                    }
                                    catch
                                    {
                                        contextBuffer = string.Empty;
                                    }

                                    try
                                    {
                                        // A failure can come back in two ways: as a server error
                                        // in messageObject, which returns 404 at once, or as a
                                        // false result. A false result is recorded as 101, with
                                        // the server's message when one came back and a fixed text
                                        // otherwise.
                                        bool ret = CMTools_FM.SendReceipt(ticket, contextBuffer, out messageObject);
                                        if (CMTools.IsServerError(messageObject))
                                        {
                                            return HandleJsonReturnType(messageObject);
                                        }

                                        if (!ret)
                                        {
                                            if (messageObject != null)
                                            {
                                                errMsg = new CommonMessage(101, messageObject.Message, "SendReceipt");
                                            }
                                            else
                                            {
                                                errMsg = new CommonMessage(101, "Failed to send receipt.", "SendReceipt");
                                            }
                                        }
                                    }
                                    catch (Exception ex)
                                    {
                                        errMsg = new CommonMessage(101, string.Format("Problem during sending receipt to server: {0}", ex.Message), "SendReceipt");
                                    }


                                    try
                                    {
                                        // The write runs again after the regular activation and
                                        // the receipt. Licenses whose ticket id is still empty at
                                        // this point also receive this ticket's id.
                                        WriteTicketIdIntoUData("", ticket, dongle);
                                    }
                                    catch (Exception ex)
                                    {
                                        errMsg = new CommonMessage(101, string.Format("Problem during ticket id writing to hardware: {0}", ex.Message), "WriteTicketIdIntoUData");
                                    }

                                    // Keys are unique because the ticket list was deduplicated
                                    // when it was read. Example: the pending activation finds
                                    // nothing, but the regular activation completes, so
                                    // activateDone is true and the ticket is stored as Updated.
                                    ticketUpdateMsgs.Add(ticket, activateDone ? eTicketUpdate.Updated : eTicketUpdate.NoChanges);
                                }
                                catch
                                {
                                    ticketUpdateMsgs.Add(ticket, eTicketUpdate.ProcessFailed);
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Only exceptions outside the per-ticket block reach this catch, such as one
                    // from the first empty-id check. They produce code 3.
                    return new CommonMessage(3, string.Format("Failed to update tickets: {0}", ex.Message), "UpdateDongle");
                }

                // Code 0 is returned only if no step recorded a failure. Otherwise the last
                // failure is returned, even though the dictionary may list some tickets as
                // Updated.
                if (errMsg != null)
                {
                    return errMsg;
                } else {
                    return new CommonMessage(0, "Success", "UpdateDongle");
                }
            }
            finally
            {
                log.Log_Info("|______ UpdateDongle ______|");
            }
        }


        /// <summary>
        /// Wrapper function to do a ticket update (either renew or retrieve)
        /// </summary>
        /// <param name="ticketID">Ticket id to retrieve</param>
        /// <param name="dongle">Dongle no. to perform the update</param>
        /// <returns>CommonMessage object with encoded information and message. Success field is windows focused (true => good; false => error), error is CM => distinct value, Message is CM Message</returns>
        public static CommonMessage EnterTicket(string ticketID, string dongle)
        {
            Sylenix.Utils.Logger log = new Sylenix.Utils.Logger("CodeMeterTools.CMTools_ExternAPI.EnterTicket");
            try 
            {
                log.Log_Info("+======EnterTicket ======+");
                log.Log_Info(string.Format("Enter Ticket - ticket: {0}, dongle: {1}", ticketID, dongle));

                CommonMessage errMsg = null;
                CMTools.MessageObject messageObject = null;

                // The dongle is checked before the ticket id, so a call with both empty gets code
                // 1.
                if (String.IsNullOrEmpty(dongle))
                {
                    return new CommonMessage(1, "Dongle no. is invalid", "EnterTicket");
                }
                if (String.IsNullOrEmpty(ticketID))
                {
                    return new CommonMessage(2, "Ticket-ID is invalid", "EnterTicket");
                }

                try
                {
                    // Test empty ticket id existence
                    bool emptyTI = false;
                    // The empty-id check runs once here, before any buffer read or server call. As
                    // in UpdateDongle, its returned message is not checked.
                    ContainsEmptyTicketID(dongle, out emptyTI);
                    if (emptyTI)
                    {
                        return new CommonMessage(6, "Unable to continue - Licenses with empty ticket id field contained. Contact the support for help.", "ContainsEmptyTicketID");
                    }


                    string contextBuffer = string.Empty;
                    try
                    {
                        // Unlike UpdateDongle, an unreadable or empty context buffer is fatal
                        // here. It returns code 3 before any server request.
                        contextBuffer = CMTools_FM.GetContextBuffer(dongle, Globals.FM_FirmCode);
                    }
                    catch
                    {
                        contextBuffer = string.Empty;
                    }

                    if (string.IsNullOrEmpty(contextBuffer))
                    {
                        return new CommonMessage(3, "Current ContextContent for given firmcode is empty", "EnterTicket");
                    }

                    log.Log_Debug(string.Format("{0}: Get possible pending update context for given ticketid and dongle no.", ticketID));
                    string pendingUpdate = string.Empty;
                    try
                    {
                        pendingUpdate = CMTools_FM.GetPendingUpdateContext(ticketID, dongle, out messageObject);
                        // A server error on the pending request returns 404 immediately, and
                        // nothing has been written to the dongle at that point.
                        if (CMTools.IsServerError(messageObject))
                        {
                            return HandleJsonReturnType(messageObject);
                        }
                    }
                    catch (Exception ex)
                    {
                        pendingUpdate = string.Empty;
                        errMsg = new CommonMessage(101, string.Format("Problem during get pending information from server: {0}", ex.Message), "GetPendingUpdateContext");
                    }

                    // prev_update_context records whether a pending context was found. It is used
                    // after the activation step to detect the case where both requests came back
                    // empty.
                    string prev_update_context = null;
                    if (!String.IsNullOrEmpty(pendingUpdate))
                    {
                        prev_update_context = pendingUpdate;
                        
                        log.Log_Debug(string.Format("{0}: Activate pending licenses", ticketID));
                        try
                        {
                            // CloseLock is held only around ActivateLicense and is always cleared
                            // in finally.
                            Globals.CloseLock = true;
                            CMTools.ActivateLicense(dongle, Globals.FM_FirmCode, pendingUpdate);
                        }
                        catch (Exception ex)
                        {
                            errMsg = new CommonMessage(101, string.Format("Problem during license activation to hardware: {0}", ex.Message), "ActivateLicense");
                        }
                        finally
                        {
                            Globals.CloseLock = false;
                        }

                        try
                        {
                            // The ticket id is written only when a pending context existed. The
                            // unconditional write near the end of the method covers the other
                            // case.
                            WriteTicketIdIntoUData("", ticketID, dongle);
                        }
                        catch (Exception ex)
                        {
                            errMsg = new CommonMessage(101, string.Format("Problem during ticket id writing to hardware: {0}", ex.Message), "WriteTicketIdIntoUData");
                        }


                        // Gather context again, because it has changed
                        log.Log_Debug(string.Format("{0}: Test for pending activation context again", ticketID));
                    }






                    // The buffer is read again after the pending step, so the activation request
                    // is based on the dongle's current state.
                    contextBuffer = string.Empty;
                    try
                    {
                        contextBuffer = CMTools_FM.GetContextBuffer(dongle, Globals.FM_FirmCode);
                    }
                    catch
                    {
                        contextBuffer = string.Empty;
                    }


                    pendingUpdate = string.Empty;
                    log.Log_Debug(string.Format("{0}: Get connected licenses from ticket", ticketID));
                    try
                    {
                        // This flow uses GetLicensesForActivation where UpdateDongle uses
                        // GetLicensesForUpdate. The failure handling is the same as for the
                        // pending request.
                        pendingUpdate = CMTools.GetLicensesForActivation(ticketID, Globals.FM_FirmCode, contextBuffer, out messageObject);
                        if (CMTools.IsServerError(messageObject))
                        {
                            return HandleJsonReturnType(messageObject);
                        }
                    }
                    catch (Exception ex)
                    {
                        pendingUpdate = string.Empty;
                        errMsg = new CommonMessage(101, string.Format("Problem during get license information from server: {0}", ex.Message), "GetLicensesForActivation");
                    }

                    if (!string.IsNullOrEmpty(pendingUpdate))
                    {
                        log.Log_Debug(string.Format("{0}: Activate connected licenses", ticketID));
                        try
                        {
                            Globals.CloseLock = true;
                            CMTools.ActivateLicense(dongle, Globals.FM_FirmCode, pendingUpdate);
                        }
                        catch (Exception ex)
                        {
                            errMsg = new CommonMessage(101, string.Format("Problem during license activation to hardware: {0}", ex.Message), "ActivateLicense");
                        }
                        finally
                        {
                            Globals.CloseLock = false;
                        }                        
                    }

                    // Code 101 is recorded only when both requests returned nothing, and the flow
                    // still goes on to send a receipt. Example: pending empty and activation
                    // non-empty records nothing here.
                    if (String.IsNullOrEmpty(prev_update_context) && String.IsNullOrEmpty(pendingUpdate)) {
                        errMsg = new CommonMessage(101, "Update Context for given Ticket-ID and firmcode is empty", "EnterTicket");
                    }








                    try
                    {
                        // The buffer is read once more so the receipt reflects both activations.
                        contextBuffer = CMTools_FM.GetContextBuffer(dongle, Globals.FM_FirmCode);
                    }
                    catch
                    {
                        contextBuffer = string.Empty;
                    }

                    try
                    {
                        // A false result is recorded as 101 and the method continues. A server
                        // error returns 404 at once.
                        bool ret = CMTools_FM.SendReceipt(ticketID, contextBuffer, out messageObject);
                        if (CMTools.IsServerError(messageObject))
                        {
                            return HandleJsonReturnType(messageObject);
                        }

                        if (!ret)
                        {
                            if (messageObject != null)
                            {
                                errMsg = new CommonMessage(101, messageObject.Message, "SendReceipt");
                            }
                            else
                            {
                                errMsg = new CommonMessage(101, "Failed to send receipt.", "SendReceipt");
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Unlike the other steps, an exception while sending the receipt returns
                        // immediately, so the ticket-id write below is skipped.
                        return new CommonMessage(101, string.Format("Problem during sending receipt to server: {0}", ex.Message), "SendReceipt");
                    }


                    try
                    {
                        WriteTicketIdIntoUData("", ticketID, dongle);
                    }
                    catch (Exception ex)
                    {
                        errMsg = new CommonMessage(101, string.Format("Problem during ticket id writing to hardware: {0}", ex.Message), "WriteTicketIdIntoUData");
                    }
                } 
                catch (Exception ex)
                {
                    // Exceptions not caught by a step, such as from the empty-id check, give code
                    // 5.
                    return new CommonMessage(5, string.Format("Failed to get ticket: {0}", ex.Message), "EnterTicket");
                }

                // The last recorded step failure wins over success, as in UpdateDongle.
                if (errMsg != null)
                {
                    return errMsg;
                } else {
                    return new CommonMessage(0, "Success", "EnterTicket");
                }
            } 
            finally
            {
                log.Log_Info("|______ EnterTicket ______|");
            }
        }


        /// <summary>
        /// Wrapper function to do a ticket return update
        /// </summary>
        /// <param name="ticketID">Ticket id to retrieve</param>
        /// <param name="dongle">Dongle no. to perform the update</param>
        /// <returns>CommonMessage object with encoded information and message. Success field is windows focused (true => good; false => error), error is CM => distinct value, Message is CM Message</returns>
        public static CommonMessage ReturnTicket(string ticketID, string dongle)
        {
            Sylenix.Utils.Logger log = new Sylenix.Utils.Logger("CodeMeterTools.CMTools_ExternAPI.ReturnTicket");
            try
            {
                log.Log_Info("+======ReturnTicket ======+");
                log.Log_Info(string.Format("ReturnTicket - ticketID: {0}, dongle: {1}", ticketID, dongle));

                CMTools.MessageObject messageObject = null;

                if (String.IsNullOrEmpty(dongle))
                {
                    return new CommonMessage(1, "Dongle no. is invalid", "ReturnTicket");
                }
                if (String.IsNullOrEmpty(ticketID))
                {
                    return new CommonMessage(2, "Ticket-ID is invalid", "ReturnTicket");
                }

                // After validation, every step here is fatal: the first failure returns
                // immediately, and no errMsg is collected.
                string pendingUpdate, contextBuffer;
                try
                {
                    // The current context goes to the server. ReturnLicense answers with the
                    // context that the dongle must then apply.
                    contextBuffer = CMTools_FM.GetContextBuffer(dongle, Globals.FM_FirmCode);
                    pendingUpdate = CMTools.ReturnLicense(ticketID, Globals.FM_FirmCode, contextBuffer, out messageObject);
                    if (CMTools.IsServerError(messageObject))
                    {
                        return HandleJsonReturnType(messageObject);
                    }

                    // An empty answer ends with code 3. The message is the server's text if a
                    // message object came back, and an empty string otherwise.
                    if (string.IsNullOrEmpty(pendingUpdate))
                    {
                        return new CommonMessage(3, (messageObject != null) ? messageObject.Message : string.Empty, "ReturnTicket");
                    }

                    // CloseLock is cleared right after the activation and again in the finally
                    // below. The finally covers an exception thrown from ActivateLicense.
                    Globals.CloseLock = true;
                    CMTools.ActivateLicense(dongle, Globals.FM_FirmCode, pendingUpdate);
                    Globals.CloseLock = false;

                    // The buffer is read again after the activation, so the receipt describes the
                    // dongle after the return.
                    contextBuffer = CMTools_FM.GetContextBuffer(dongle, Globals.FM_FirmCode);
                    try
                    {
                        bool ret = CMTools_FM.SendReceipt(ticketID, contextBuffer, out messageObject);
                        if (CMTools.IsServerError(messageObject))
                        {
                            return HandleJsonReturnType(messageObject);
                        }

                        // A false result returns 101 at once, with the server message when there
                        // is one.
                        if (!ret)
                        {
                            if (messageObject != null)
                            {
                                return new CommonMessage(101, messageObject.Message, "SendReceipt");
                            }
                            else
                            {
                                return new CommonMessage(101, "Failed to send receipt.", "SendReceipt");
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        return new CommonMessage(101, string.Format("Problem during sending receipt to server: {0}", ex.Message), "SendReceipt");
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions from the context reads, ReturnLicense or the activation give code
                    // 4. Receipt exceptions are caught separately and give 101.
                    return new CommonMessage(4, string.Format("Failed to return ticket: {0}", ex.Message), "ReturnTicket");
                }
                finally
                {
                    Globals.CloseLock = false;
                }

                return new CommonMessage(0, "Success", "ReturnTicket");
            }
            finally
            {
                log.Log_Info("|______ ReturnTicket ______|");
            }
        }


        /// <summary>
        /// Internal file format importing
        /// </summary>
        /// <param name="fileNameToImport">Filename to import</param>
        /// <param name="fileNameToExport">Context buffer will be dumped to this file</param>
        /// <param name="dongle">Dongle to perform the update</param>
        /// <returns>CommonMessage object with encoded information and message. Success field is windows focused (true => good; false => error), error is CM => distinct value, Message is CM Message</returns>
        public static CommonMessage ImportDongleUpdateFromFileAndExportToReceipt(string fileNameToImport, string fileNameToExport, string dongle)
        {
            Sylenix.Utils.Logger log = new Sylenix.Utils.Logger("CodeMeterTools.CMTools_ExternAPI.ImportDongleUpdateFromFileAndExportToReceipt");
            try
            {
                log.Log_Info("+======ImportDongleUpdateFromFileAndExportToReceipt ======+");
                log.Log_Info(string.Format("ImportDongleUpdateFromFileAndExportToReceipt - fileNameToImport: {0}, dongle: {1}", fileNameToImport, dongle));
                try
                {

                    string contextContent = string.Empty;
                    // The import yields context content, and only a code 0 result leads to the
                    // export file being written.
                    CommonMessage errMsg = ImportDongleUpdateFromFile(fileNameToImport, dongle, out contextContent);

                    if ((errMsg != null) && (errMsg.Code == 0))
                    {
                        // Write into file
                        try
                        {
                            // File.WriteAllText creates or overwrites the target file. Any I/O
                            // failure becomes code 2 without the exception text.
                            File.WriteAllText(fileNameToExport, contextContent);
                        }
                        catch {
                            return new CommonMessage(2, "Export failed", "ImportDongleUpdateFromFileAndExportToReceipt");
                        }
                    } else {
                        if (errMsg != null)
                        {
                            // An import failure is passed through unchanged, keeping its code,
                            // message and source.
                            return errMsg;
                        }
                        else
                        {
                            return new CommonMessage(1, string.Format("Import failed: No message retrieved by ImportDongleUpdateFromFile()."), "ImportDongleUpdateFromFileAndExportToReceipt");
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions outside the export write, such as from the import call itself,
                    // give code 1.
                    return new CommonMessage(1, string.Format("Import failed: {0}", ex.Message), "ImportDongleUpdateFromFileAndExportToReceipt");
                }

                return new CommonMessage(0, "Success", "ImportDongleUpdateFromFileAndExportToReceipt");
            }
            finally
            {
                log.Log_Info("|______ ImportDongleUpdateFromFileAndExportToReceipt ______|");
            }
        }


        /// <summary>
        /// Internal file format importing
        /// </summary>
        /// <param name="fileNameToImport">Filename to import</param>
        /// <param name="dongle">Dongle to perform the update</param>
        /// <param name="contextContent">Holds the context buffer content imported from given file</param>
        /// <returns>CommonMessage object with encoded information and message. Success field is windows focused (true => good; false => error), error is CM => distinct value, Message is CM Message</returns>
        private static CommonMessage ImportDongleUpdateFromFile(string fileNameToImport, string dongle, out string contextContent)
        {
            Sylenix.Utils.Logger log = new Sylenix.Utils.Logger("CodeMeterTools.CMTools_ExternAPI.ImportDongleUpdateFromFile");
            try
            {
            log.Log_Info("+======ImportDongleUpdateFromFile ======+");
            log.Log_Info(string.Format("ImportDongleUpdateFromFile - fileNameToImport: {0}, dongle: {1}", fileNameToImport, dongle));
            // The content stays empty if the import throws, so the caller only uses it after
            // checking for code 0.
            contextContent = string.Empty;
            try
            {
                // The note combines the container number with the local time, formatted in the
                // current culture. It is passed along with the update file.
                string note = string.Format("Updating CmContainer {0} at {1}", dongle, System.DateTime.Now.ToString());
                // The import runs against the firm code from Globals, and the returned string is
                // the context content used by the caller for the receipt.
                contextContent = CMTools_FM.ImportUpdateFile(new System.IO.FileInfo(fileNameToImport), note, Globals.FM_FirmCode, dongle);
            }
            catch (Exception ex)
            {
                // Import exceptions give code 1, with the exception text.
                CommonMessage cMessage = new CommonMessage(1, string.Format("Failed to import file: {0}", ex.Message), "ImportDongleUpdateFromFile");
                return cMessage;
            }

            	return new CommonMessage(0, "Success", "ImportDongleUpdateFromFile");
            }
            finally
            {
                log.Log_Info("|______ ImportDongleUpdateFromFile ______|");
            }
        }




        /// <summary>
        /// Function to export context buffer to a given filename
        /// </summary>
        /// <param name="fileNameToExport">Filename to export</param>
        /// <param name="dongle">Dongle no. to export</param>
        /// <returns>CommonMessage object with encoded information and message. Success field is windows focused (true => good; false => error), error is CM => distinct value, Message is CM Message</returns>
        public static CommonMessage ExportDongleContextToFile(string fileNameToExport, string dongle)
        {
            Sylenix.Utils.Logger log = new Sylenix.Utils.Logger("CodeMeterTools.CMTools_ExternAPI.ExportDongleContextToFile");
            try
            {
                log.Log_Info("+======ExportDongleContextToFile ======+");
                log.Log_Info(string.Format("ExportDongleContextToFile - fileNameToExport: {0}, dongle: {1}", fileNameToExport, dongle));
                try
                {
                    // WriteContextFile does both the context read and the file write. This wrapper
                    // only maps exceptions to code 1.
                    CMTools_FM.WriteContextFile(fileNameToExport, dongle, Globals.FM_FirmCode);
                }
                catch (Exception ex)
                {
                    return new CommonMessage(1, string.Format("ExportDongleContextToFile(): {0}", ex.Message), "ExportDongleContextToFile");
                }

                return new CommonMessage(0, "Success", "ExportDongleContextToFile");
            }
            finally
            {
                log.Log_Info("|______ ExportDongleContextToFile ______|");
            }
        }

        // -----------------------------------------------
        // Hack to get around internal code meter ticket receipt bug
        // -----------------------------------------------
        public static CommonMessage WriteTicketIdIntoUData(string oldTicketID, string newTicketID, string dongle)
        {
            Sylenix.Utils.Logger log = new Sylenix.Utils.Logger("CodeMeterTools.CMTools_ExternAPI.WriteTicketIdIntoUData");
            try
            {
                log.Log_Info("+======WriteTicketIdIntoUData ======+");
                log.Log_Info(string.Format("WriteTicketIdIntoUData - oldTicketID: {0}, newTicketID: {1}, dongle: {2}", oldTicketID, newTicketID, dongle));
                // CloseLock is raised for the whole read-and-write sequence and cleared in finally
                // on every exit path.
                Globals.CloseLock = true;

                List<UserLicenseInformation> licenseInfos = null;
                try
                {
                    // A read failure is swallowed and leaves licenseInfos null. In that case
                    // nothing is written, and the method still returns code 0.
                    licenseInfos = CMTools_FM.ReadLicenseInfosFromDongle(dongle, Globals.FM_FirmCode);
                }
                catch (Exception)
                {
                }

                if ((licenseInfos != null) &&
                      (licenseInfos.Count > 0))
                {
                    foreach (UserLicenseInformation uLic in licenseInfos)
                    {
                        if (uLic != null)
                        {
                            // Matching is an exact string comparison. Callers here pass "", so
                            // only licenses whose ticket id is an empty string are rewritten, and
                            // ones where it is null are not.
                            if (uLic.TicketID == oldTicketID)
                            {
                                try
                                {
                                    // The new id is encoded with Encoding.Default, the platform
                                    // default encoding, and stored as the license's user data. A
                                    // failed write for one license is ignored, and the loop
                                    // continues with the rest.
                                    CMTools_FM.WriteUserData(dongle, Globals.FM_FirmCode, uLic.LicenseID, Encoding.Default.GetBytes(newTicketID));
                                }
                                catch (Exception)
                                {
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions not swallowed by the inner read and write calls are reported as code
                // 1.
                return new CommonMessage(1, string.Format("WriteTicketIdIntoUData(): {0}", ex.Message), "WriteTicketIdIntoUData");
            }
            finally
            {
                Globals.CloseLock = false;
                log.Log_Info("|______ WriteTicketIdIntoUData ______|");
            }

            return new CommonMessage(0, "Success", "WriteTicketIdIntoUData");
        }

        /// <summary>
        /// Function to retrieve the contextbuffer needed for check calls and send it to server
        /// </summary>
        /// <param name="ticketID">Ticket id to perform the send</param>
        /// <param name="dongle">Dongle no. to perform the send</param>
        /// <returns>CommonMessage object with encoded information and message. Success field is windows focused (true => good; false => error), error is CM => distinct value, Message is CM Message</returns>
        public static CommonMessage SendReceipt(string ticketID, string dongle)
        {
            Sylenix.Utils.Logger log = new Sylenix.Utils.Logger("CodeMeterTools.CMTools_ExternAPI.SendReceipt");
            try
            {
                log.Log_Info("+======SendReceipt ======+");
                log.Log_Info(string.Format("SendReceipt - ticketID: {0}, dongle: {1}", ticketID, dongle));

                CommonMessage errMsg = null;
                CMTools.MessageObject messageObject = null;

                string contextBuffer = string.Empty;
                try
                {
                    // The current context is read and sent to the server for the given ticket. An
                    // unreadable or empty buffer returns code 1 before any server call.
                    contextBuffer = CMTools_FM.GetContextBuffer(dongle, Globals.FM_FirmCode);
                }
                catch
                {
                    contextBuffer = string.Empty;
                }

                if (string.IsNullOrEmpty(contextBuffer))
                {
                    return new CommonMessage(1, "Error", "GetContextBuffer");
                }

                try
                {
                    // Every failure returns immediately: a server error gives 404, and a false
                    // result or an exception gives 101.
                    bool ret = CMTools_FM.SendReceipt(ticketID, contextBuffer, out messageObject);
                    if (CMTools.IsServerError(messageObject))
                    {
                        return HandleJsonReturnType(messageObject);
                    }

                    if (!ret)
                    {
                        if (messageObject != null)
                        {
                            return new CommonMessage(101, messageObject.Message, "SendReceipt");
                        }
                        else
                        {
                            return new CommonMessage(101, "Failed to send receipt.", "SendReceipt");
                        }
                    }
                }
                catch (Exception ex)
                {
                    return new CommonMessage(101, string.Format("Problem during sending receipt to server: {0}", ex.Message), "SendReceipt");
                }



                if (errMsg != null)
                {
                    return errMsg;
                }
                else
                {
                    return new CommonMessage(0, "Success", "SendReceipt");
                }
            }
            finally
            {
                log.Log_Info("|______ SendReceipt ______|");
            }
        }

        /// <summary>
        /// Function to perform dongle blinking with three different colors
        /// </summary>
        /// <param name="dongle">Dongle no. to perform the blink</param>
        /// <returns>CommonMessage object with encoded information and message. Success field is windows focused (true => good; false => error), error is CM => distinct value, Message is CM Message</returns>
        public static CommonMessage PerformDongleBlink(string dongle)
        {
            // The blink runs on a thread-pool thread, so this method returns code 0 at once,
            // before any LED call runs. Errors during the blink are swallowed and never reach the
            // caller.
            ThreadPool.QueueUserWorkItem(new WaitCallback(c =>
            {
                try
                {
                // Async doing - Because it blocks certain operations!!
                CMTools_FM.ProgramDongleBlink(dongle, CMTools_FM.eDongleLED.Green);
                // Pauses of fifty milliseconds separate the four states Green, Red, Both and
                // finally None. That adds about 150 ms of sleeping, plus the time of the LED
                // calls.
                System.Threading.Thread.Sleep(50);
                CMTools_FM.ProgramDongleBlink(dongle, CMTools_FM.eDongleLED.Red);
                System.Threading.Thread.Sleep(50);
                CMTools_FM.ProgramDongleBlink(dongle, CMTools_FM.eDongleLED.Both);
                System.Threading.Thread.Sleep(50);
                CMTools_FM.ProgramDongleBlink(dongle, CMTools_FM.eDongleLED.None);
                }
                catch (Exception)
                {
                }
            }));

            return new CommonMessage(0, "Success", "DongleBlink");
        }

        // -----------------------------------------------
        // Some helper functions
        // -----------------------------------------------

        public static CommonMessage HandleJsonReturnType(CMTools.MessageObject messObj)
        {
            // A null message object yields the generic code 1, "Unknown error".
            if (messObj == null)
            {
                return new CommonMessage(1, "Unknown error", "Error");
            }

            // Every server error maps to code 404 whatever status the server reported. The server
            // text becomes the message, and the JsonResult text fills the source slot, so in this
            // case the source is not a method name.
            return new CommonMessage(404, messObj.Message, messObj.JsonResult.ToString());
        }
    }
}
