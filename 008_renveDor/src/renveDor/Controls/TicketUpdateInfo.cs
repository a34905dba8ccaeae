/*
 * Turns a ticket update result into a numeric InfoID and a display message for one ticket ID.
 */
using CodeMeterTools;
using zalviNor.Utilities;

namespace renveDor.Controls
{
    /// <summary>
    /// Simple data storage for ticket update info
    /// </summary>
    public sealed class TicketUpdateInfo
    {
        public string TicketID { get; set; }
        public int InfoID { get; set; }
        public string Message { get; set; }

        /// <summary>
        /// NoChanges, Updated, Activated and Error map to 0, 1, 2 and 3. Activated is the only case
        /// whose message is not passed through translation.
        /// </summary>
        public TicketUpdateInfo(string ticketID, CMTools_ExternAPI.eTicketUpdate infoID)
        {
            TicketID = ticketID;

            switch (infoID)
            {
                case CMTools_ExternAPI.eTicketUpdate.NoChanges:
                    InfoID = 0;
                    Message = MultiLanguageUtil.TranslateStringID("LicCenter_DongleUpdateProcess_TicketNoChanges", "No changes");
                    break;

                case CMTools_ExternAPI.eTicketUpdate.Updated:
                    InfoID = 1;
                    Message = MultiLanguageUtil.TranslateStringID("LicCenter_DongleUpdateProcess_TicketUpdated", "Updated");
                    break;

                case CMTools_ExternAPI.eTicketUpdate.Activated:
                    InfoID = 2;
                    Message = "Activated";
                    break;

                case CMTools_ExternAPI.eTicketUpdate.Error:
                    InfoID = 3;
                    Message = MultiLanguageUtil.TranslateStringID("LicCenter_DongleUpdateProcess_TicketError", "Error while updating");
                    break;

                // Any other value gets InfoID 0, the same as NoChanges, but an empty message.
                default:
                    InfoID = 0;
                    Message = string.Empty;
                    break;
            }
        }
    }
}
