/*
 * Drives the server-side registration of license tickets and dongles through RegAPICall. It checks
 * whether a ticket or dongle has an entry, creates and links missing ones, and decides from the
 * stored next-registration date and status whether registration or verification is still needed.
 * When one is, the request methods open a modal registration window and then check again to report
 * the outcome. Every server call returns an exit code where 0 and 1 are normal answers and any
 * other code is an error mapped to a message prefix. The wait cursor is set around the calls and
 * reset in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using InfoBox;
using Sylenix.Registration;
using zalviNor.Utilities;
using landaRex;
using CodeMeterTools;

namespace renveDor.DataHandling
{
    public sealed class UserRegistration
    {
        #region Enums

        /// <summary>
        /// Outcome of a check. The first three values tell the caller what UI is still needed. The
        /// Error_ values name where the check stopped: bad input, an inconsistent server answer, or
        /// exit codes 12, 13, 11 and any other code, in that order.
        /// </summary>
        public enum RegRequestResult
        {
            NothingRequired = 0,
            RegistrationNeeded = 1,
            VerificationNeeded = 2,
            Error_Input = 3,
            Error_Consistency = 4,
            Error_Server = 5,
            Error_XMLResult = 6,
            Error_RemoteCall = 7,
            Error_Unknown = 8
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Checks a ticket/dongle pair. If registration or verification is needed, it runs the
        /// interactive process and checks again, so the result and errMsg describe the state after
        /// the window closed. Error results return at once without any window.
        /// </summary>
        public static RegRequestResult RegistrationRequest_NewTicket(string ticketID, string dongleID, out string errMsg)
        {
            RegRequestResult result = CheckUserRegistration(ticketID, dongleID, out errMsg);

            if (result == RegRequestResult.RegistrationNeeded || result == RegRequestResult.VerificationNeeded)
            {
                UserRegistrationProcess(ticketID, dongleID);
                result = CheckUserRegistration(ticketID, dongleID, out errMsg);
            }

            return result;
        }

        /// <summary>
        /// Follows the same check, process and recheck sequence for a dongle alone. The dongle
        /// check may first create entries for the tickets stored on the dongle and link them.
        /// </summary>
        public static RegRequestResult RegistrationRequest_UpdateDongle(string dongleID, out string errMsg)
        {
            RegRequestResult result = CheckUserRegistration(dongleID, out errMsg);

            if (result == RegRequestResult.RegistrationNeeded || result == RegRequestResult.VerificationNeeded)
            {
                UserRegistrationProcess(dongleID);
                result = CheckUserRegistration(dongleID, out errMsg);
            }

            return result;
        }

        /// <summary>
        /// Asks the server to remove the dongle info for a ticket and returns true only for exit
        /// code 0. Exceptions are swallowed: NotSupportedException gives 12, any other exception
        /// leaves -1, and both return false.
        /// </summary>
        public static bool RegistrationRequest_ReturnTicket(string ticketID, bool isUIThread, out string errMsg)
        {
            errMsg = string.Empty;
            int exitCode = -1;

            try
            {
                // Mouse.OverrideCursor may only be touched on the UI thread, so callers on a
                // worker thread pass false and get no wait cursor.
                if (isUIThread)
                {
                    Mouse.OverrideCursor = Cursors.Wait;
                }

                exitCode = RegAPICall.RemoveDongleInfoForProductId(ticketID, ref errMsg);
            }
            catch (NotSupportedException)
            {
                exitCode = 12; // Server connection error 
            }
            catch (Exception)
            {
            }
            finally
            {
                if (isUIThread)
                {
                    Mouse.OverrideCursor = null;
                }
            }

            return (exitCode == 0);
        }

        /// <summary>
        /// Links a dongle to a ticket with the last flag false and succeeds only for exit code 0.
        /// Unlike ReturnTicket, it always sets the cursor, so it must run on the UI thread.
        /// </summary>
        public static bool RegistrationRequest_SetDongleInfo(string ticketID, string dongleID,  out string errMsg)
        {
            errMsg = string.Empty;
            int exitCode = -1;

            try
            {
                Mouse.OverrideCursor = Cursors.Wait;
                exitCode = RegAPICall.SetDongleInfoForProductId(ticketID, dongleID, false, ref errMsg);
            }
            catch (NotSupportedException)
            {
                exitCode = 12; // Server connection error 
            }
            catch (Exception)
            {
            }
            finally
            {
                Mouse.OverrideCursor = null;
            }

            return (exitCode == 0);
        }

        /// <summary>
        /// Returns true for exit code 0. It returns false with an empty message for 1, and false
        /// with a prefixed message for any error code or thrown exception. isVerifiedOut keeps
        /// whatever the server call wrote.
        /// </summary>
        public static bool RegistrationRequest_RegistrationAvailable(string dongleID, out bool isVerifiedOut, out string errMsgOut)
        {
            errMsgOut = string.Empty;
            isVerifiedOut = false;

            // An empty serial is rejected before any server call and before the cursor is touched.
            if (string.IsNullOrEmpty(dongleID))
            {
                errMsgOut = MultiLanguageUtil.TranslateStringID("LicCenter_Error_EmptyDongle|Dongle serial is empty.");
                return false;
            }

            string errMsg = string.Empty;
            int exitCode = -1;

            try
            {
                Mouse.OverrideCursor = Cursors.Wait;

                string productId = string.Empty;
                exitCode = RegAPICall.RegistrationForDongleAvailable(dongleID, productId, ref isVerifiedOut, ref errMsg);

                // Returning from inside try still runs finally, so the cursor is reset on these
                // paths too.
                if (exitCode == 0)
                {
                    // Dongle Registration is possible
                    return true;
                }
                else if (exitCode == 1)
                {
                    // Dongle Registration is not possible
                    return false;
                }
            }
            catch (NotSupportedException)
            {
                exitCode = 12; // Server connection error 
            }
            catch (Exception)
            {
            }
            finally
            {
                Mouse.OverrideCursor = null;
            }

            // Reached only for error codes or after an exception. For example, code 12 gives
            // "Server connection error: " plus the call's message, and -1 from an unexpected
            // exception takes the default text.
            switch (exitCode)
            {
                case 11:
                    errMsgOut = "RemoteCall error: " + errMsg;
                    break;
                case 12:
                    errMsgOut = "Server connection error: " + errMsg;
                    break;
                case 13:
                    errMsgOut = "Resulting xml request error: " + errMsg;
                    break;
                default:
                    errMsgOut = "Unknown error occured: " + errMsg;
                    break;
            }

            return false;
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Turns an exit code into an early-exit decision for the checks. 0 and 1 are normal
        /// answers and return false with NothingRequired. Every other code returns true with a
        /// prefixed message and a matching result: for example, 11 gives Error_RemoteCall and 5
        /// gives Error_Unknown.
        /// </summary>
        private static bool HandleException(int exitCode, string errorMsg, out string errMsgOut, out RegRequestResult regReqResult)
        {
            errMsgOut = string.Empty;
            regReqResult = RegRequestResult.NothingRequired;

            if (exitCode == 0 || exitCode == 1)
            {
                return false;
            } 
            
            switch (exitCode)
            {
                case 11:
                    errMsgOut = "RemoteCall error: " + errorMsg;
                    regReqResult = RegRequestResult.Error_RemoteCall;
                    return true;
                case 12:
                    errMsgOut = "Server connection error: " + errorMsg;
                    regReqResult = RegRequestResult.Error_Server;
                    return true;
                case 13:
                    errMsgOut = "Resulting xml request error: " + errorMsg;
                    regReqResult = RegRequestResult.Error_XMLResult;
                    return true;
                default:
                    errMsgOut = "Unknown error occured: " + errorMsg;
                    regReqResult = RegRequestResult.Error_Unknown;
                    return true;
            }
        }

        /// <summary>
        /// Checks a ticket/dongle pair step by step. It first makes sure the ticket has a server
        /// entry. A known dongle is then linked and its own record read; an unknown dongle leads to
        /// reading the ticket's record and linking the dongle to it. After each HandleException
        /// call only 0 or 1 remain, and 1 at a step that must succeed yields Error_Consistency.
        /// </summary>
        private static RegRequestResult CheckUserRegistration(string ticketID, string dongleID, out string errMsgOut)
        {
            bool isProductIdAvailable = false, isDongleAvileable = false;
            CRMData regData = null;

            errMsgOut = string.Empty;

            // if ticket id or either dongle id are not valid request is not possible
            if (string.IsNullOrEmpty(ticketID))
            {
                errMsgOut = MultiLanguageUtil.TranslateStringID("LicCenter_Error_EmptyTicket|Ticket id is empty.");
                return RegRequestResult.Error_Input;
            }
            if (string.IsNullOrEmpty(dongleID))
            {
                errMsgOut = MultiLanguageUtil.TranslateStringID("LicCenter_Error_EmptyDongle|Dongle serial is empty.");
                return RegRequestResult.Error_Input;
            }

            string errMsg = string.Empty;
            int exitCode = -1;

            try
            {
                Mouse.OverrideCursor = Cursors.Wait;
                         
                string productId = string.Empty;
                // The flag written here tells whether the ticket already has a server entry.
                exitCode = RegAPICall.RegistrationForProductIdAvailable(ticketID, ref isProductIdAvailable, ref errMsg);

                string errMsgExt;
                RegRequestResult regResult;
                if (HandleException(exitCode, errMsg, out errMsgExt, out regResult))
                {
                    errMsgOut = errMsgExt;
                    return regResult;
                }

                // A ticket without an entry gets one created from an empty CRMData before the
                // dongle is looked at. A refusal (1) stops the check.
                if (!isProductIdAvailable)
                {
                    exitCode = RegAPICall.EnterRegistrationForProductId(ticketID, new CRMData(), ref errMsg);

                    if (HandleException(exitCode, errMsg, out errMsgExt, out regResult))
                    {
                        errMsgOut = errMsgExt;
                        return regResult;
                    }
                    
                    if (exitCode == 1)
                    {
                        // do return immediately - not consistent

                        errMsgOut = "Failed to set data on server:\nRegAPICall::EnterRegistrationForProductId\n" + errMsg;
                        return RegRequestResult.Error_Consistency;
                    }
                }

                // Exit code 0 here means the dongle is known and takes the link-then-read-dongle
                // branch. 1 takes the branch that reads the ticket's record instead.
                exitCode = RegAPICall.RegistrationForDongleAvailable(dongleID, productId, ref isDongleAvileable, ref errMsg);
                if (HandleException(exitCode, errMsg, out errMsgExt, out regResult))
                {
                    errMsgOut = errMsgExt;
                    return regResult;
                }

                if (exitCode == 0)
                {
                    // The link flag is true in this branch, but false in the other branch and in
                    // the dongle-only check.
                    exitCode = RegAPICall.SetDongleInfoForProductId(ticketID, dongleID, true, ref errMsg);

                    if (HandleException(exitCode, errMsg, out errMsgExt, out regResult))
                    {
                        errMsgOut = errMsgExt;
                        return regResult;
                    }
                    if (exitCode == 0)
                    {
                        exitCode = RegAPICall.ReadRegistrationForDongle(dongleID, productId, ref regData, ref errMsg);

                        if (HandleException(exitCode, errMsg, out errMsgExt, out regResult))
                        {
                            errMsgOut = errMsgExt;
                            return regResult;
                        }
                        if (exitCode == 0)
                        {
                            // Registration is due when the next date is today or earlier. Because
                            // this test runs first, a NextReg of today gives RegistrationNeeded
                            // even while verification is pending.
                            if ((DateTime)regData.NextReg <= ConverterUtil.InvariantDateNow.Date)
                            {
                                return RegRequestResult.RegistrationNeeded;
                            }
                            // The status is compared case-sensitively against this exact spelling.
                            if (regData.Status == "VerificiationPending")
                            {
                                return RegRequestResult.VerificationNeeded;
                            }
                            return RegRequestResult.NothingRequired;
                        }
                        if (exitCode == 1)
                        {
                            errMsgOut = "Failed to get data from server:\nRegAPICall::ReadRegistrationForDongle\n" + errMsg;
                            return RegRequestResult.Error_Consistency;
                        }
                    }
                    else if (exitCode == 1)
                    {
                        errMsgOut = "Failed to set data on server:\nRegAPICall::SetDongleInfoForProductId\n" + errMsg;
                        return RegRequestResult.Error_Consistency;
                    }
                }
                else if (exitCode == 1)
                {
                    // Repeats the ticket query. Only its exit code steers the branch below: 0
                    // reads the ticket's record, and 1 means the user must register.
                    exitCode = RegAPICall.RegistrationForProductIdAvailable(ticketID, ref isDongleAvileable, ref errMsg);
                    if (HandleException(exitCode, errMsg, out errMsgExt, out regResult))
                    {
                        errMsgOut = errMsgExt;
                        return regResult;
                    }
                    if (exitCode == 0)
                    {
                        exitCode = RegAPICall.ReadRegistrationForProductId(ticketID, ref regData, ref errMsg);

                        if (HandleException(exitCode, errMsg, out errMsgExt, out regResult))
                        {
                            errMsgOut = errMsgExt;
                            return regResult;
                        }
                        if (exitCode == 0)
                        {
                            // set Dongle ID for a product code (there can only be on dongle valid for a product code even if more dongles are in the users property)
                            exitCode = RegAPICall.SetDongleInfoForProductId(ticketID, dongleID, false, ref errMsg);
                            // A link refused with 1 is treated as inconsistent, because the
                            // ticket's record was just read.
                            if (HandleException(exitCode, errMsg, out errMsgExt, out regResult))
                            {
                                errMsgOut = errMsgExt;
                                return regResult;
                            }
                            if (exitCode == 0)
                            {
                                // A missing record or date counts as an inconsistent server answer
                                // rather than a due registration.
                                if (regData != null && regData.NextReg != null)
                                {
                                    if ((DateTime)regData.NextReg <= ConverterUtil.InvariantDateNow.Date)
                                    {       
                                        // Show registration AND activation
                                        return RegRequestResult.RegistrationNeeded;
                                    }
                                    if (regData.Status == "VerificiationPending")
                                    {
                                        return RegRequestResult.VerificationNeeded;
                                    }
                                    return RegRequestResult.NothingRequired;
                                }
                                // do return immediately - scenario is not possible => check RegAPICall
                                errMsgOut = "Empty data set:\nRegAPICall::ReadRegistrationForProductId\n" + errMsg;
                                return RegRequestResult.Error_Consistency;
                            }
                            if (exitCode == 1)
                            {
                                // do return immediately - not consistent
                                errMsgOut = "Failed to set data on server:\nRegAPICall::SetDongleInfoForProductId\n" + errMsg;
                                return RegRequestResult.Error_Consistency;
                            }
                        }
                        else if (exitCode == 1)
                        {
                            // do return immediately - not consistent
                            errMsgOut = "Failed to get data from server:\nRegAPICall::ReadRegistrationForProductId\n" + errMsg;
                            return RegRequestResult.Error_Consistency;
                        }
                    }
                    else if (exitCode == 1)
                    {
                        // Show registration
                        return RegRequestResult.RegistrationNeeded;
                    }
                }
            }
            catch (NotSupportedException)
            {
                exitCode = 12; // Server connection error 
            }
            catch (Exception)
            {
            }
            finally
            {
                Mouse.OverrideCursor = null;
            }

            // Reached only when an exception leaves the try block. NotSupportedException forces
            // 12; any other exception keeps the last code received, so a failure after a
            // successful call (0 or 1) reports Error_Unknown.
            switch (exitCode)
            {
                case 11:
                    errMsgOut = "RemoteCall error: " + errMsg;
                    return RegRequestResult.Error_RemoteCall;
                case 12:
                    errMsgOut = "Server connection error: " + errMsg;
                    return RegRequestResult.Error_Server;
                case 13:
                    errMsgOut = "Resulting xml request error: " + errMsg;
                    return RegRequestResult.Error_XMLResult;
                default:
                    errMsgOut = "Unknown error occured: " + errMsg;
                    return RegRequestResult.Error_Unknown;
            }
        }

        /// <summary>
        /// Checks a dongle alone. If the server does not know the dongle (1), it reads the ticket
        /// ids stored on the dongle, ensures each has an entry, links the dongle to it and queries
        /// the dongle again. It then reads the dongle's record, or returns RegistrationNeeded if
        /// the dongle is still unknown.
        /// </summary>
        private static RegRequestResult CheckUserRegistration(string dongleID, out string errMsgOut)
        {
            bool isDongleAvileable = false, isProductIdAvailable = false;
            CRMData regData = null;

            errMsgOut = string.Empty;

            // if dongle id is not valid request is not possible
            if (string.IsNullOrEmpty(dongleID))
            {
                errMsgOut = MultiLanguageUtil.TranslateStringID("LicCenter_Error_EmptyDongle|Dongle serial is empty.");
                return RegRequestResult.Error_Input;
            }

            string errMsg = string.Empty;
            int exitCode = -1;

            try
            {
                Mouse.OverrideCursor = Cursors.Wait;

                string productId = string.Empty;
                exitCode = RegAPICall.RegistrationForDongleAvailable(dongleID, productId, ref isDongleAvileable, ref errMsg);

                string errMsgExt;
                RegRequestResult regResult;
                if (HandleException(exitCode, errMsg, out errMsgExt, out regResult))
                {
                    errMsgOut = errMsgExt;
                    return regResult;
                }
                if (exitCode == 1)
                {
                    // register the tickets stored on the dongle and assign them to the dongle
                    List<string> ticketIDs;
                    // The loop runs only when reading from the dongle returns code 0 with at least
                    // one id. Otherwise the dongle is simply queried again.
                    if (CMTools_ExternAPI.ReadTicketIdentificationsFromDongle(dongleID, out ticketIDs).Code == 0 && ticketIDs != null && ticketIDs.Count > 0)
                    {
                        int ticketExitCode;
                        // The first failing ticket ends the whole check, and links already made
                        // for earlier tickets stay on the server.
                        foreach (string ticketID in ticketIDs)
                        {
                            if (ticketID != null)
                            {
                                // The same create-if-missing step as in the pair check, done per
                                // ticket.
                                ticketExitCode = RegAPICall.RegistrationForProductIdAvailable(ticketID, ref isProductIdAvailable, ref errMsg);
                                if (HandleException(ticketExitCode, errMsg, out errMsgExt, out regResult))
                                {
                                    errMsgOut = errMsgExt;
                                    return regResult;
                                }
                                if (!isProductIdAvailable)
                                {
                                    ticketExitCode = RegAPICall.EnterRegistrationForProductId(ticketID, new CRMData(), ref errMsg);
                                    if (HandleException(ticketExitCode, errMsg, out errMsgExt, out regResult))
                                    {
                                        errMsgOut = errMsgExt;
                                        return regResult;
                                    }
                                    if (ticketExitCode == 1)
                                    {
                                        errMsgOut = "Failed to set data on server:\nRegAPICall::EnterRegistrationForProductId\n" + errMsg;
                                        return RegRequestResult.Error_Consistency;
                                    }
                                }

                                // Each stored ticket is linked with the flag false.
                                ticketExitCode = RegAPICall.SetDongleInfoForProductId(ticketID, dongleID, false, ref errMsg);
                                if (HandleException(ticketExitCode, errMsg, out errMsgExt, out regResult))
                                {
                                    errMsgOut = errMsgExt;
                                    return regResult;
                                }
                                if (ticketExitCode == 1)
                                {
                                    errMsgOut = "Failed to set Dongle info:\nRegAPICall::SetDongleInfoForProductId\n" + errMsg;
                                    return RegRequestResult.Error_Consistency;
                                }
                            }
                        }
                    }

                    // The new exit code decides the branch below: 0 reads the dongle's record, and
                    // 1 still means registration is needed.
                    exitCode = RegAPICall.RegistrationForDongleAvailable(dongleID, productId, ref isDongleAvileable, ref errMsg);
                    if (HandleException(exitCode, errMsg, out errMsgExt, out regResult))
                    {
                        errMsgOut = errMsgExt;
                        return regResult;
                    }
                }

                if (exitCode == 0)
                {
                    exitCode = RegAPICall.ReadRegistrationForDongle(dongleID, productId, ref regData, ref errMsg);

                    if (HandleException(exitCode, errMsg, out errMsgExt, out regResult))
                    {
                        errMsgOut = errMsgExt;
                        return regResult;
                    }
                    if (exitCode == 0)
                    {
                        // The same decision as in the pair check: a date due today or earlier,
                        // then a pending verification, otherwise nothing to do. A missing record
                        // or date gives Error_Consistency.
                        if (regData != null && regData.NextReg != null)
                        {
                            if ((DateTime)regData.NextReg <= ConverterUtil.InvariantDateNow.Date)
                            {
                                return RegRequestResult.RegistrationNeeded;
                            }
                            if (regData.Status == "VerificiationPending")
                            {
                                return RegRequestResult.VerificationNeeded;
                            }
                            return RegRequestResult.NothingRequired;
                        }
                        // do return immediately - scenario is not possible => check RegAPICall
                        errMsgOut = "Empty data set:\nRegAPICall::ReadRegistrationForProductId\n" + errMsg;
                        return RegRequestResult.Error_Consistency;
                    }
                    if (exitCode == 1)
                    {
                        errMsgOut = "Failed to get data from server:\nRegAPICall::ReadRegistrationForDongle\n" + errMsg;
                        return RegRequestResult.Error_Consistency;
                    }
                }
                else if (exitCode == 1)
                {
                    // Show registration
                    return RegRequestResult.RegistrationNeeded;
                }
            }
            catch (NotSupportedException)
            {
                exitCode = 12; // Server connection error 
            }
            catch (Exception)
            {
            }
            finally
            {
                Mouse.OverrideCursor = null;
            }

            // Reached only after an exception, with the same mapping as in the pair check.
            switch (exitCode)
            {
                case 11:
                    errMsgOut = "RemoteCall error: " + errMsg;
                    return RegRequestResult.Error_RemoteCall;
                case 12:
                    errMsgOut = "Server connection error: " + errMsg;
                    return RegRequestResult.Error_Server;
                case 13:
                    errMsgOut = "Resulting xml request error: " + errMsg;
                    return RegRequestResult.Error_XMLResult;
                default:
                    errMsgOut = "Unknown error occured: " + errMsg;
                    return RegRequestResult.Error_Unknown;
            }
        }

        #endregion

        #region Registration Process

        /// <summary>
        /// Interactive process for a ticket. It reads the ticket's record and opens the
        /// registration window in registration mode when no activation code is stored, or in
        /// verification mode when one is. Exit code 1 from either query, or code 0 without a
        /// record, opens registration with an empty CRMData. Any other code shows an error box
        /// instead.
        /// </summary>
        public static void UserRegistrationProcess(string ticketID, string dongleID)
        {
            CRMData regData = null;
            string errMsg = string.Empty;
            int exitCode = -1;
            // Filled by the availability query and passed to the window unchanged.
            bool isVerified = false;

            try
            {
                Mouse.OverrideCursor = Cursors.Wait;
                exitCode = RegAPICall.RegistrationForProductIdAvailable(ticketID, ref isVerified, ref errMsg);
                if (exitCode == 0)
                {
                    exitCode = RegAPICall.ReadRegistrationForProductId(ticketID, ref regData, ref errMsg);
                }
            }
            catch (NotSupportedException)
            {
                exitCode = 12; // Server connection error 
            }
            catch (Exception)
            {
            }
            finally
            {
                // The cursor is reset before any window opens, so the dialog shows the normal
                // cursor.
                Mouse.OverrideCursor = null;
            }

            if (exitCode == 0)
            {
                if (regData != null)
                {
                    if (string.IsNullOrEmpty(regData.ActivationCode))
                    {
                        // Registration
                        PerformRegistration(dongleID, regData, isVerified);
                    }
                    else
                    {
                        // Verification
                        PerformActivation(dongleID, regData, isVerified);
                    }
                }
                else
                {
                    PerformRegistration(dongleID, new CRMData(), isVerified);
                }
            }
            else if (exitCode == 1)
            {
                PerformRegistration(dongleID, new CRMData(), isVerified);
            }
            else
            {
                // Uses the same prefixes as HandleException, but the message is shown in a box
                // titled "User registration" instead of being returned.
                string msg;
                switch (exitCode)
                {
                    case 11:
                        msg = "RemoteCall error: " + errMsg;
                        break;
                    case 12:
                        msg = "Server connection error: " + errMsg;
                        break;
                    case 13:
                        msg = "Resulting xml request error: " + errMsg;
                        break;
                    default:
                        msg = "Unknown error occured: " + errMsg;
                        break;
                }

                CustomMessageBox.ShowMessageBox(msg, "User registration",
                    InformationBoxButtons.OK, InformationBoxIcon.Error);
            }
        }

        /// <summary>
        /// The same flow keyed by the dongle alone, querying and reading with an empty product id.
        /// </summary>
        public static void UserRegistrationProcess(string dongleID)
        {
            CRMData regData = null;
            string errMsg = string.Empty;
            int exitCode = -1;
            bool isVerified = false;

            try
            {
                Mouse.OverrideCursor = Cursors.Wait;
                exitCode = RegAPICall.RegistrationForDongleAvailable(dongleID, string.Empty, ref isVerified, ref errMsg);
                if (exitCode == 0)
                {
                    exitCode = RegAPICall.ReadRegistrationForDongle(dongleID, string.Empty, ref regData, ref errMsg);
                }
            }
            catch (NotSupportedException)
            {
                exitCode = 12; // Server connection error 
            }
            catch (Exception)
            {
            }
            finally
            {
                Mouse.OverrideCursor = null;
            }

            if (exitCode == 0)
            {
                if (regData != null)
                {
                    if (string.IsNullOrEmpty(regData.ActivationCode))
                    {
                        // Registration
                        PerformRegistration(dongleID, regData, isVerified);
                    }
                    else
                    {
                        // Verification
                        PerformActivation(dongleID, regData, isVerified);
                    }
                }
                else
                {
                    PerformRegistration(dongleID, new CRMData(), isVerified);
                }
            }
            else if (exitCode == 1)
            {
                PerformRegistration(dongleID, new CRMData(), isVerified);
            }
            else
            {
                string msg;
                switch (exitCode)
                {
                    case 11:
                        msg = "RemoteCall error: " + errMsg;
                        break;
                    case 12:
                        msg = "Server connection error: " + errMsg;
                        break;
                    case 13:
                        msg = "Resulting xml request error: " + errMsg;
                        break;
                    default:
                        msg = "Unknown error occured: " + errMsg;
                        break;
                }

                CustomMessageBox.ShowMessageBox(msg, "User registration",
                    InformationBoxButtons.OK, InformationBoxIcon.Error);
            }
        }

        /// <summary>
        /// Opens the window in show-data mode for the dongle's stored record. Exit code 1 (no
        /// entry) opens nothing, and any other non-zero code shows the error box.
        /// </summary>
        public static void ShowUserRegistration(string dongleID)
        {
            CRMData regData = null;
            string errMsg = string.Empty;
            int exitCode = -1;
            bool isVerified = false;

            try
            {
                Mouse.OverrideCursor = Cursors.Wait;
                exitCode = RegAPICall.RegistrationForDongleAvailable(dongleID, string.Empty, ref isVerified, ref errMsg);
                if (exitCode == 0)
                {
                    exitCode = RegAPICall.ReadRegistrationForDongle(dongleID, string.Empty, ref regData, ref errMsg);
                }
            }
            catch (NotSupportedException)
            {
                exitCode = 12; // Server connection error 
            }
            catch (Exception)
            {
            }
            finally
            {
                Mouse.OverrideCursor = null;
            }

            if (exitCode == 0)
            {
                PerformShowData(dongleID, regData, isVerified);
            }
            else if (exitCode == 1)
            {
                // do nothing
            }
            else
            {
                string msg;
                switch (exitCode)
                {
                    case 11:
                        msg = "RemoteCall error: " + errMsg;
                        break;
                    case 12:
                        msg = "Server connection error: " + errMsg;
                        break;
                    case 13:
                        msg = "Resulting xml request error: " + errMsg;
                        break;
                    default:
                        msg = "Unknown error occured: " + errMsg;
                        break;
                }

                CustomMessageBox.ShowMessageBox(msg, "User registration",
                    InformationBoxButtons.OK, InformationBoxIcon.Error);
            }
        }

        /// <summary>
        /// Returns the dongle's record without opening the registration window. Code 0 gives the
        /// record as read, 1 gives a new empty CRMData, and any other code shows an error box and
        /// gives null, so callers can tell an empty result from a failure.
        /// </summary>
        public static CRMData GetCRMData(string dongleID)
        {
            CRMData regData = null;
            string errMsg = string.Empty;
            int exitCode = -1;
            bool isVerified = false;

            try
            {
                Mouse.OverrideCursor = Cursors.Wait;
                exitCode = RegAPICall.RegistrationForDongleAvailable(dongleID, string.Empty, ref isVerified, ref errMsg);

                if (exitCode == 0)
                {
                    exitCode = RegAPICall.ReadRegistrationForDongle(dongleID, string.Empty, ref regData, ref errMsg);
                }
            }
            catch (NotSupportedException)
            {
                exitCode = 12; // Server connection error 
            }
            catch (Exception)
            {
            }
            finally
            {
                Mouse.OverrideCursor = null;
            }

            if (exitCode == 0)
            {
                return regData;
            }
            else if (exitCode == 1)
            {
                return new CRMData();
            }
            else
            {
                string msg;
                switch (exitCode)
                {
                    case 11:
                        msg = "RemoteCall error: " + errMsg;
                        break;
                    case 12:
                        msg = "Server connection error: " + errMsg;
                        break;
                    case 13:
                        msg = "Resulting xml request error: " + errMsg;
                        break;
                    default:
                        msg = "Unknown error occured: " + errMsg;
                        break;
                }

                CustomMessageBox.ShowMessageBox(msg, "User registration",
                    InformationBoxButtons.OK, InformationBoxIcon.Error);

                return null;
            }
        }

        #endregion

        #region Private Members

        /// <summary>
        /// Each Perform method opens a modal RegistrationWindow for one step, owned by the main
        /// window. The call blocks until that window closes.
        /// </summary>
        private static void PerformRegistration(string dongleID, CRMData crmData, bool isVerified)
        {
            RegistrationWindow regDataWin = new RegistrationWindow(dongleID, crmData, RegistrationStep.Registration, isVerified);
            regDataWin.ShowDialog(Globals.GetInstance().GetMainAppWindow());
        }

        private static void PerformActivation(string dongleID, CRMData crmData, bool isVerified)
        {
            RegistrationWindow regDataWin = new RegistrationWindow(dongleID, crmData, RegistrationStep.Verification, isVerified);
            regDataWin.ShowDialog(Globals.GetInstance().GetMainAppWindow());
        }

        private static void PerformShowData(string dongleID, CRMData crmData, bool isVerified)
        {
            // Unlike the registration and verification steps, this step is given the inverse of
            // isVerified.
            RegistrationWindow regDataWin = new RegistrationWindow(dongleID, crmData, RegistrationStep.ShowData, !isVerified);
            regDataWin.ShowDialog(Globals.GetInstance().GetMainAppWindow());
        }

        #endregion
    }
}
