using CodeMeterTools;
using zalviNor.Utilities;

namespace renveDor.Controls
{
    /// <summary>
    /// Saves a combination of ticket id and ticket update result as int and ready for display string.
    /// </summary>
    public sealed class TicketUpdateInfo
    {
        public string TicketID { get; set; }
        public int InfoID { get; set; }
        public string Message { get; set; }

        /// <summary>
        /// InfoID is a fixed code per result (NoChanges 0, Updated 1, Activated 2, ProcessFailed 3). Any other
        /// enum value also gets 0, with an empty message instead of "No changes", so only the
        /// message tells it apart from NoChanges.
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
                case CMTools_ExternAPI.eTicketUpdate.ProcessFailed:
                    InfoID = 3;
                    Message = MultiLanguageUtil.TranslateStringID("LicCenter_DongleUpdateProcess_TicketError", "Error while updating");
                    break;
                default:
                    InfoID = 0;
                    Message = string.Empty;
                    break;
            }
        }
    }
}
