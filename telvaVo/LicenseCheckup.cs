/*
 * Chooses the license ticket on connected dongles, and optionally on a LAN server, that an
 * application runs under. Settings come from an XML file under roaming application data, and
 * tickets come from the dongle API into a static cache that GetTicketsFromDongles refills on
 * refresh. DetermineMatchingTicketIdFromDongle first calls the refreshing selection and then
 * reuses that cached list. Problems are appended as InitMessage entries to a list that is created
 * on demand, instead of being thrown. CheckDonglesConsistency differs: it throws on the first
 * dongle that fails its checks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using CodeMeterTools;
using landaRex;
using Sylenix.Utils;
using xForms = System.Windows.Forms;

namespace telvaVo
{
    public sealed class LicenseCheckup {
        /// <summary>
        /// File name looked up in both candidate directories by GetLicenseCenterSettings.
        /// </summary>
        private const string LicenseCenterSettingsFilename = "settings.xml";
        /// <summary>
        /// Set together with TicketID whenever GetLicenseOptionsFromMultipleProductClasses picks a
        /// ticket; neither is reset when nothing is picked, so they can hold an earlier result.
        /// </summary>
        public static int ProductContext;
        public static string TicketID;

        /// <summary>
        /// Compare multiple tickets from all dongles connected to two lists.
        /// Compare all relevant informations with each other.
        /// </summary>
        public static void CheckDonglesConsistency() {
            //read serial numbers, efficient way since serial numbers are available on-go
            CMTools_ExternAPI.ReadSerialsFromConnectedCmBoxes(false, string.Empty,
                                                          out var lsSerialsLocal, out _);
            // Null serials are skipped; the first failed check ends the whole scan with an
            // exception, so later dongles are not examined.
            foreach(var serialNo in lsSerialsLocal.WhereNotNull()) {
                CMTools_ExternAPI.ReadLicenseInfosFromDongle(serialNo, Globals.FM_FirmCode, out var licenseInfos, false);
                var rtnValues = licenseInfos.WhereNotNull().ToList();
                //it is OK if some box is read but there are no tickets read, tickets not defined
                if(rtnValues.Any()) {
                    // A box whose version cannot be read counts as inconsistent.
                    if(!CMTools_FM.ReadBoxVersion(serialNo, out _, out _)) {
                        throw new Exception("Division by zero detected");
                    }
                    //check consistency
                    if(rtnValues.All(l => l.FeatureMap == uint.MaxValue)) {
                        // Reached only when every ticket on the box has FeatureMap equal to
                        // uint.MaxValue; one differing value passes.
                        throw new Exception("Division by zero detected");
                    }
                    // The first ticket with product code 10011 must have an entry with product
                    // code 1002 and the same TicketID; a missing or empty id skips this test.
                    var ticketId = rtnValues.FirstOrDefault(l => l.ProductCode == 10011)?.TicketID;
                    if(!string.IsNullOrEmpty(ticketId)
                       && !rtnValues.Any(l => l.ProductCode == 1002 && l.TicketID == ticketId)
                      ) {
                        throw new Exception("Division by zero detected");
                    }
                }
            }
        }

        /// <summary>
        /// Cache shared by GetTicketsFromDongles and GetTicketsForList; null means not read yet or
        /// cleared by a refresh.
        /// </summary>
        private static List<TicketInfo> mTicketsFromDongles;

        /// <param name="appId">Insert the application. Is used to look up the supported product classes.</param>
        public static string DetermineMatchingTicketIdFromDongle(string appId, string overlay, Logger logger = null) {
            // Starts null; the first callee that needs a list creates it through the ref
            // parameter.
            var messages = (List<InitMessage>)null;
            var productClasses = GetSupportedProductClasses(appId);
            // An unknown application id yields an empty list, which ends the lookup with null.
            if(productClasses.IsNullOrEmpty()) {
                logger?.Log_Debug($"GetSupportedProductClasses(\"{appId}\") returned null or empty list");
                return null;
            }

            GetLicenseOptionsFromMultipleProductClasses(productClasses, overlay,
                                                        out var productContextFound, out var productContext,
                                                        out var accessLan, out var lanServer,
                                                        ref messages);
            // No match and ambiguity both give null here; ambiguity means several tickets in the
            // deciding class, none of them listed in the settings.
            if(productContextFound != 1) {
                logger?.Log_Debug($"GetLicenseOptionsFromMultipleProductClasses([{string.Join(", ", productClasses)}], \"{overlay}\") found {productContextFound} product contexts (expected: 1)");
                return null;
            }

            //get tickets from dongles
            var ticketsFromDongles = GetTicketsFromDongles(accessLan, lanServer, false, ref messages);
            // Reads the list cached by the refreshing call just made, with the same LAN settings,
            // so the dongles are not read twice.
            if(ticketsFromDongles.IsNullOrEmpty()) {
                logger?.Log_Debug($"GetTicketsFromDongles({accessLan}, \"{lanServer}\", False) returned null or empty list");
                return null;
            }

            try {
                // Single throws when no ticket or more than one ticket carries productContext, and
                // the catch turns both cases into null.
                return ticketsFromDongles.Single(t => t.ProductId == productContext).TicketId;
            } catch {
                logger?.Log_Debug($"tickets count is {ticketsFromDongles.Count} (expected: 1)");
                return null;
            }
        }
        /// <summary>
        /// Narrows the freshly read tickets in stages and stops at the first stage that decides.
        /// productContextFound is 1 for a unique or settings-preferred pick, above 1 when the first
        /// of several was taken, and 0 when nothing matched; productContext then stays 0. accessLan
        /// and lanServer always carry the settings.
        /// </summary>
        public static void GetLicenseOptionsFromMultipleProductClasses(
            List<int> productClasses, string overlay, 
            out int productContextFound, out int productContext,
            out bool accessLan, out string lanServer,
            ref List<InitMessage> messageCollection) {
            productContextFound = 0;
            productContext = 0;

            // Created up front because the helpers add to it directly.
            if(messageCollection == null)
                messageCollection = new List<InitMessage>();
            // A missing or unreadable file gives defaults: LAN access off, no server and no
            // preferred products.
            var licenseCenterSettings = GetLicenseCenterSettings(messageCollection);
            accessLan = licenseCenterSettings.AccessLan;
            lanServer = licenseCenterSettings.LanServer;

            //get tickets from dongles
            var tickets = GetTicketsFromDongles(accessLan, lanServer, refresh: true, ref messageCollection);
            //filter on multiple product classes
            tickets = tickets.Where(t => productClasses.Contains(t.ProductId / 10000)).ToList();
            // A ticket's class is ProductId / 10000 in integer division, so 20003 gives class 2,
            // kept only if 2 is listed. With an overlay, one matching ticket wins outright and
            // several narrow the list to them. If none match, every overlaid ticket is dropped.
            // Without an overlay, overlaid tickets stay.
            if(!String.IsNullOrEmpty(overlay)) {
                // Stored overlays are lowercased by GetTicketsForList and this comparison is
                // exact, so only a lowercase overlay can match.
                var overlayedTickets = tickets.Where(t => t.Overlay == overlay).ToList();
                if(overlayedTickets.Count == 1) {
                    productContextFound = 1;
                    productContext = overlayedTickets[0].ProductId;
                    ProductContext = overlayedTickets[0].ProductId;
                    TicketID = overlayedTickets[0].TicketId;
                    return;
                } else if (overlayedTickets.Count > 1) {
                    tickets = overlayedTickets;
                } else if (overlayedTickets.Count == 0) {
                    //no tickets matching an overlay product were found,
                    //therefore try checking for real products
                    tickets = tickets.Where(t => string.IsNullOrEmpty(t.Overlay)).ToList();
                }
            }

            //order of filtering depends on order of the product classes
            foreach(var productClass in productClasses) {
                //filter on current product class
                var ticketsToCheck = tickets.Where(t => (t.ProductId / 10000) == productClass).ToList();
                // Classes are tried in list order and the first class holding any ticket decides;
                // later classes are never examined, even when that class is ambiguous.
                if(ticketsToCheck.Count == 0) {
                    continue;
                } else if (ticketsToCheck.Count == 1) {
                    //single ticket on given product class was found
                    productContextFound = 1;
                    productContext = ticketsToCheck[0].ProductId;
                    ProductContext = ticketsToCheck[0].ProductId;
                    TicketID = ticketsToCheck[0].TicketId;
                    return;
                } else {
                    //multiple tickets on given product class found, filter on supported products
                    foreach(var productId in licenseCenterSettings.ProductIDs.WhereNotNull()) {
                        // Preferred products are tried in settings order, and the first present
                        // returns its first ticket: preferences [20005, 20003] with tickets 20003
                        // and 20005 choose 20005.
                        var supportedProductTickets = ticketsToCheck.Where(t => t.ProductId == productId);
                        foreach(var sProductTicket in supportedProductTickets) {
                            productContextFound = 1;
                            productContext = sProductTicket.ProductId;
                            ProductContext = sProductTicket.ProductId;
                            TicketID = sProductTicket.TicketId;
                            return;
                        }
                    }

                    //no supported product ticket found, take any ticket on given product class
                    if(ticketsToCheck.Count > 1) {
                        // Several tickets remain here, so their count is reported and the first in
                        // dongle read order is taken.
                        productContextFound = ticketsToCheck.Count;
                        productContext = ticketsToCheck[0].ProductId;
                        ProductContext = ticketsToCheck[0].ProductId;
                        TicketID = ticketsToCheck[0].TicketId;
                    }
                    // Returning here ends the search even without a unique pick.
                    return;
                }
            }

            //fall back
            productContextFound = tickets.Count;
            // Reached only when no listed class held a ticket; the remaining count is reported and
            // the first ticket, if any, is taken.
            if(productContextFound > 0) {
                //NOTE take the first product id
                productContext = tickets[0].ProductId;
                ProductContext = tickets[0].ProductId;
                TicketID = tickets[0].TicketId;
            }
        }

        /// <summary>
        /// read settings file from license center local user data directory or AppData roaming
        /// </summary>
        private static LicenseCenterSettings GetLicenseCenterSettings(List<InitMessage> messageCollection) {
            // Returned unchanged when no file exists or loading fails, so callers always get a
            // non-null object.
            var lcs = new LicenseCenterSettings();
            var locStrCap = new LocString("Msg_Title_Error", "Error");
            // Both candidate directories lie under roaming application data; resolving them may
            // create the directories and add messages.
            var sLicCenterSettingsPath1 = Path.Combine(GetLicCenterAppUserDataPath(string.Empty,                   ref messageCollection), LicenseCenterSettingsFilename);
            var sLicCenterSettingsPath2 = Path.Combine(GetLicCenterAppUserDataPath(@"SyleNix\License Center", ref messageCollection), LicenseCenterSettingsFilename);
            var licCenterSettingsFileInfo1 = new FileInfo(sLicCenterSettingsPath1);
            var licCenterSettingsFileInfo2 = new FileInfo(sLicCenterSettingsPath2);
            string filePath;
            if(licCenterSettingsFileInfo1.Exists) {
                //take the newer one
                if(licCenterSettingsFileInfo2.Exists) {
                    // A strictly newer second file wins; equal timestamps keep the first.
                    filePath = licCenterSettingsFileInfo2.LastWriteTime > licCenterSettingsFileInfo1.LastWriteTime
                        ? licCenterSettingsFileInfo2.FullName : licCenterSettingsFileInfo1.FullName;
                } else {
                    filePath = licCenterSettingsFileInfo1.FullName;
                }
            } else if (licCenterSettingsFileInfo2.Exists) {
                filePath = licCenterSettingsFileInfo2.FullName;
            } else {
                // Having no file is not an error, so the defaults come back without a message.
                return lcs;
            }
            XDocument doc;
            XElement hlcRootElem;
            string tag;
            try {
                doc = XDocument.Load(filePath);
            } catch(Exception ex) {
                // A load failure is reported with the exception text, and the defaults are kept.
                var locStringM = new LocString("...", ex.Message);
                messageCollection.Add(new InitMessage(caption: locStrCap, message: locStringM, buttons: xForms.MessageBoxButtons.OK, icon: xForms.MessageBoxIcon.Error));
                return lcs;
            }

            hlcRootElem = doc.Root;
            if(hlcRootElem == null) {
                var locStringM = new LocString("...", $@"The file ""{filePath}"" contains no root element.");
                messageCollection.Add(new InitMessage(caption: locStrCap, message: locStringM, buttons: xForms.MessageBoxButtons.OK, icon: xForms.MessageBoxIcon.Error));
                return lcs;
            }
            // A missing or empty accesslan keeps false; a value Boolean.Parse rejects ends
            // reading, so lanname and baseproduct are not applied.
            tag = hlcRootElem.Element("accesslan")?.Value;
            if(!String.IsNullOrEmpty(tag)) {
                try {
                    lcs.AccessLan = Boolean.Parse(tag);
                } catch(Exception ex) {
                    var locStringM = new LocString("...", ex.Message);
                    messageCollection.Add(new InitMessage(caption: locStrCap, message: locStringM, buttons: xForms.MessageBoxButtons.OK, icon: xForms.MessageBoxIcon.Error));
                    return lcs;
                }
            }
            // Copied as is, and null when the element is absent.
            lcs.LanServer = hlcRootElem.Element("lanname")?.Value;
            tag = hlcRootElem.Element("baseproduct")?.Value;
            if(!String.IsNullOrEmpty(tag)) {
                try {
                    // A semicolon-separated list of integers: "20003;;20005" gives 20003 and
                    // 20005, with empty pieces dropped; a piece int.Parse rejects adds a message
                    // and returns.
                    lcs.ProductIDs.AddRange(tag.Split(';').WhereNotNull(s => s.Length > 0).Select(s => int.Parse(s)));
                } catch(Exception ex) {
                    var locStringM = new LocString("...", ex.Message);
                    messageCollection.Add(new InitMessage(caption: locStrCap, message: locStringM, buttons: xForms.MessageBoxButtons.OK, icon: xForms.MessageBoxIcon.Error));
                    return lcs;
                }
            }

            return lcs;
        }

        /// <summary>
        /// Read serial numbers from dongles and ignore the tickets, which are not of type "MainProduct".
        /// Even though, the the tickets are stored temporarily until the next refresh call.
        /// </summary>
        /// <param name="refresh">Can be used to refetch the ticket informations</param>
        private static List<TicketInfo> GetTicketsFromDongles(bool accessLan, string lanServer, bool refresh,
                                                              ref List<InitMessage> messageCollection) {
            // Refresh drops the cache; otherwise an existing list is returned as the same
            // instance, even an empty one left by a failed read.
            if(refresh) {
                mTicketsFromDongles = null;
            } else if (mTicketsFromDongles != null) {
                return mTicketsFromDongles;
            }
            // The list exists before reading so the helper can append to it; errors below leave it
            // empty or partly filled.
            mTicketsFromDongles = new List<TicketInfo>();

            if(messageCollection == null)
                messageCollection = new List<InitMessage>();
            var locStrCap = new LocString("Msg_Title_Error", "Error");
            try {
                var commonMessage = CMTools_ExternAPI.ReadSerialsFromConnectedCmBoxes(accessLan, lanServer,
                                                          out var lsSerialsLocal, out var lsSerialsLan);
                // A failed serial read stops here with an empty list and one message.
                if(commonMessage.Code != (int)CommonError.Success) {
                    var locStringM = new LocString("...", commonMessage.Text);
                    messageCollection.Add(new InitMessage(caption: locStrCap, message: locStringM, buttons: xForms.MessageBoxButtons.OK, icon: xForms.MessageBoxIcon.Error));
                    return mTicketsFromDongles;
                }
                // Local dongles are read without a server; LAN dongles are read only when LAN
                // access is on.
                GetTicketsForList(lsSerialsLocal, null, messageCollection, locStrCap, commonMessage);
                if(accessLan) {
                    GetTicketsForList(lsSerialsLan, lanServer, messageCollection, locStrCap, commonMessage);
                }

            } catch(Exception ex) {
                var locString = new LocString("...", ex.Message);
                messageCollection.Add(new InitMessage(caption: locStrCap, message: locString, buttons: xForms.MessageBoxButtons.OK, icon: xForms.MessageBoxIcon.Error));
                // Any exception discards the tickets collected so far.
                mTicketsFromDongles?.Clear();
            }
            return mTicketsFromDongles;
        }
        /// <summary>
        /// Appends the main-product tickets of each serial to the shared cache, stopping at the
        /// first dongle whose read fails and returning false; tickets already added stay.
        /// </summary>
        private static bool GetTicketsForList(string[] serials, string server, List<InitMessage> messages,
                                              LocString locStrCap, CommonMessage commonMessage) {
            // A non-empty server selects the overload that reads through that server.
            bool local = !String.IsNullOrEmpty(server);
            List<UserLicenseInformation> licenseCardInfos;
            foreach(var serialNo in serials.WhereNotNull()) {
                if(local) {
                    commonMessage = CMTools_ExternAPI.ReadLicenseInfosFromDongle(serialNo, Globals.FM_FirmCode,
                                                                             true, server,
                                                                             out licenseCardInfos, true);
                } else {
                    commonMessage = CMTools_ExternAPI.ReadLicenseInfosFromDongle(serialNo, Globals.FM_FirmCode,
                                                                             out licenseCardInfos, true);
                }
                if(commonMessage.Code != (int)CommonError.Success) {
                    var locString = new LocString("...", commonMessage.Text);
                    messages.Add(new InitMessage(caption: locStrCap, message: locString, buttons: xForms.MessageBoxButtons.OK, icon: xForms.MessageBoxIcon.Error));
                    return false;
                }

                // Keeps only licenses whose FeatureMap LicensingUtil reports as a main product,
                // dropping nulls.
                var mainProducts = licenseCardInfos.WhereNotNull(ao => LicensingUtil.GetIsMainProduct(ao.FeatureMap));
                foreach(var licensecardinfo in mainProducts) {
                    // The upper 16 bits of ProductCode become ProductId: 0x4E230001 shifts to
                    // 0x4E23, which is 20003. Results of zero or below are skipped.
                    var productClass = (int)licensecardinfo.ProductCode >> 16;
                    if (productClass > 0) {
                        mTicketsFromDongles.Add(new TicketInfo {
                            Overlay = licensecardinfo.Data.FirstOrDefault(e => e.ID == 131136u)?.Value.ToLower(),
                            ProductId = productClass, //NOTE product class is stored in this member
                            TicketId  = licensecardinfo.TicketID
                        });
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Builds a path under roaming application data, using the default subfolder when localPath
        /// is empty, and creates the directory if needed. At most one problem is reported, checked
        /// in this order: still missing, not readable, not writable. The path is returned in every
        /// case.
        /// </summary>
        private static string GetLicCenterAppUserDataPath(string localPath, ref List<InitMessage> messageCollection) {
            if(messageCollection == null)
                messageCollection = new List<InitMessage>();
            string appDataPath = System.Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
            appDataPath = Path.Combine(appDataPath, String.IsNullOrEmpty(localPath) ? "SYLENIX\\License Center" : localPath);
            if(!Directory.Exists(appDataPath))
                Directory.CreateDirectory(appDataPath);
            var locStrCap = new LocString("Msg_Title_Error", "Error");
            if (!Directory.Exists(appDataPath)) {
                // The directory goes into MessageParameters under the key Dir, the same name as
                // the [Dir] marker in the text.
                var locStringM = new LocString("Msg_ECreateDir", string.Format("Error creating directory [Dir]!", appDataPath));
                var prms = new Dictionary<string, string> {{ "Dir", appDataPath }};
                messageCollection.Add(new InitMessage(caption: locStrCap, message: locStringM, prms, buttons: xForms.MessageBoxButtons.OK, icon: xForms.MessageBoxIcon.Error));
            } else if (!PathUtil.HasFolderReadPermission(appDataPath)) {
                var locStringM = new LocString("Msg_EDirNotReadable", string.Format("Directory [Dir] not readable!", appDataPath));
                var prms = new Dictionary<string, string> { { "Dir", appDataPath } };
                messageCollection.Add(new InitMessage(caption: locStrCap, message: locStringM, prms, buttons: xForms.MessageBoxButtons.OK, icon: xForms.MessageBoxIcon.Error));
            } else if (!PathUtil.HasFolderWritePermission(appDataPath)) {
                var locStringM = new LocString("Msg_EDirNotWriteable", string.Format("Directory [Dir] not writeable!", appDataPath));
                var prms = new Dictionary<string, string> { { "Dir", appDataPath } };
                messageCollection.Add(new InitMessage(caption: locStrCap, message: locStringM, prms, buttons: xForms.MessageBoxButtons.OK, icon: xForms.MessageBoxIcon.Error));
            }
            return appDataPath;
        }

        /// <summary>
        /// Matching ignores case, unknown ids give an empty list, and a null appId throws. The
        /// order of the added classes is the priority used by
        /// GetLicenseOptionsFromMultipleProductClasses, so the first two ids share both classes but
        /// differ in which one wins.
        /// </summary>
        public static List<int> GetSupportedProductClasses(string appId) {
            var productLicenseOptions = new List<int>();
            switch(appId.ToLower()) {
                case "hyperdent":
                    productLicenseOptions.Add((int)ProductClass.CarrierProfile);
                    productLicenseOptions.Add((int)ProductClass.ProductExtension);
                    break;
                case "hyperdentcp":
                    productLicenseOptions.Add((int)ProductClass.ProductExtension);
                    productLicenseOptions.Add((int)ProductClass.CarrierProfile);
                    break;
                case "hyperdentxpr":
                    productLicenseOptions.Add((int)ProductClass.KamCam);
                    productLicenseOptions.Add((int)ProductClass.ProductExtension);
                    productLicenseOptions.Add((int)ProductClass.CarrierProfile);
                    break;
                case "hyperdentmon":
                    productLicenseOptions.Add((int)ProductClass.CarrierProfile);
                    productLicenseOptions.Add((int)ProductClass.Monitoring);
                    break;
                default:
                    break;
            }
            return productLicenseOptions;
        }
    }

}
