/*
 * Pairs a ticket ID with its activation result, shown in the debugger as "id : result".
 */
using System.Diagnostics;

using zalviNor.DataBinding;

namespace renveDor.DataHandling
{
  [DebuggerDisplay("{TicketId} : {Result}")]
  public sealed class TicketActivation
  {
    public TicketActivation(string ticketId)
    {
      TicketId = ticketId;
    }

    public string TicketId { get; set; }

    public ActivationResult Result { get; set; }
  }
}
