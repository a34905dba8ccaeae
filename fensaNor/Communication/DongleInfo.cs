using System.Collections.Generic;

namespace fensaNor.Communication
{
  /// <summary>
  /// A dongle the licence centre reported, with its tickets.
  /// </summary>
  public class DongleInfo
  {
    public string Serial { get; set; }

    public List<TicketInfo> TicketInfos { get; set; } = new List<TicketInfo>();
  }
}
