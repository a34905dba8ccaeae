/*
 * One ticket read from a dongle; ProductId holds the shifted product code, and Overlay may be
 * null.
 */
using System.Diagnostics;

namespace telvaVo
{
    [DebuggerDisplay("{TicketId} : {ProductId}{string.IsNullOrEmpty(Overlay) ? string.Empty : \" (\\\"\" + Overlay + \"\\\")\",nq}")]
    public sealed class TicketInfo
    {
        public string TicketId  { get; set; }
        public int    ProductId { get; set; }
        public string Overlay   { get; set; }
    }

}
